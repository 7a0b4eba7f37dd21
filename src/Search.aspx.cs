/*
 * Tag search page. The connection opens in Page_Load and closes in Page_Unload, so it stays open
 * while postback handlers run between them. SearchButton_Click runs a substring LIKE match on Tags
 * and adds one mosaic div per match. Tag_Click copies a LinkButton's text into the box and runs
 * the same search.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.UI.HtmlControls;
using System.Data;

namespace AlreRex
{
    public partial class Search : System.Web.UI.Page
    {
        private SqlConnection sqlConnection;

        protected void Page_Load(object sender, EventArgs e)
        {
            string connectionStr = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
            sqlConnection = new SqlConnection(connectionStr);
            sqlConnection.Open();
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // sqlConnection is still null if Page_Load threw before assigning it, and the state
            // check skips a connection that is already closed.
            if (sqlConnection != null && sqlConnection.State != ConnectionState.Closed) sqlConnection.Close();
        }

        protected void SearchButton_Click(object sender, EventArgs e)
        {
            if (Label1.Visible) Label1.Visible = false;

            string tag = TextBox1.Text;

            SqlDataReader sqlDataReader = null;
            // The wildcards are joined around the parameter inside SQL. The tag "sea" matches
            // "seascape, beach", and empty text gives '%%', which matches every row with non-null
            // Tags. A % or _ typed by the user also acts as a wildcard.
            SqlCommand sqlCommand = new SqlCommand("SELECT * FROM [Photos] WHERE [Tags] LIKE '%' + @Tag + '%'", sqlConnection);
            // The null fallback gives the parameter a value in every case; a null value would
            // leave it unsupplied.
            sqlCommand.Parameters.AddWithValue("Tag", tag ?? string.Empty);

            try
            {
                sqlDataReader = sqlCommand.ExecuteReader();

                while (sqlDataReader.Read())
                {
                    HtmlGenericControl div = new HtmlGenericControl("div");
                    div.Attributes["class"] = "mosaicflow__item";
                    div.InnerHtml = string.Format("<a class='fancyimage' rel='group' href='foto/{0}'> <img src='foto/{1}' /> </a>", Convert.ToString(sqlDataReader["Name"]), Convert.ToString(sqlDataReader["Name"]));
                    PlaceHolder1.Controls.Add(div);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Only the reader is closed here; the shared connection stays open until
                // Page_Unload.
                if (sqlDataReader != null && !sqlDataReader.IsClosed) sqlDataReader.Close();
            }
        }

        protected void Tag_Click(object sender, EventArgs e)
        {
            LinkButton lb = sender as LinkButton;

            if (lb != null)
            {
                TextBox1.Text = lb.Text;
                // lb is passed as sender, but SearchButton_Click reads only TextBox1, which was
                // just set.
                SearchButton_Click(lb, EventArgs.Empty);
            }
        }
    }
}
