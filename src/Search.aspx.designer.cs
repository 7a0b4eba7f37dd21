namespace AlreRex
{
    public partial class Search
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Table Table2;

        protected global::System.Web.UI.WebControls.TextBox TextBox1;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton3;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton4;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton5;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton6;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton7;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton8;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
    }
}
