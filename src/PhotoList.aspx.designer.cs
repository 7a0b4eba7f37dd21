namespace AlreRex
{
    public partial class PhotoList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Table Table2;

        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
    }
}
