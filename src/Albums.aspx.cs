/*
 * Builds the album index: each load reads every Photos row whose Type is "cover" and adds one
 * linked thumbnail per row to PlaceHolder1. Each link passes the row's Album value to
 * PhotoList.aspx as the album query parameter. The connection field is opened at the start of
 * Page_Load and closed in the finally block, so it lasts for this one query.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace AlreRex
{
    public partial class Albums : System.Web.UI.Page
    {
        private SqlConnection sqlConnection = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            string connectionStr = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
            sqlConnection = new SqlConnection(connectionStr);
            sqlConnection.Open();

            SqlDataReader sqlDataReader = null;

            // Only rows marked as covers are read here; PhotoList leaves out exactly these rows.
            SqlCommand sqlCommand = new SqlCommand("SELECT * FROM [Photos] WHERE [Type] = @Type", sqlConnection);
            sqlCommand.Parameters.AddWithValue("Type", "cover");

            try
            {
                sqlDataReader = sqlCommand.ExecuteReader();

                while (sqlDataReader.Read())
                {
                    HtmlGenericControl row = new HtmlGenericControl("tr");
                    row.Attributes["class"] = "mosaicflow__item";
                    // The album is URL-encoded because it becomes a query-string value, so an
                    // album "Sea 2" is sent as album=Sea+2 and Request.QueryString reads it back
                    // as "Sea 2".
                    row.InnerHtml = string.Format("<tr><td align='center'><a href='PhotoList.aspx?album={0}'><img src='foto/{1}' style='margin-bottom: 15px;' class='img-responsive img-rounded' /></a></td></tr>", HttpUtility.UrlEncode(Convert.ToString(sqlDataReader["Album"])), Convert.ToString(sqlDataReader["Name"]));
                    PlaceHolder1.Controls.Add(row);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (sqlDataReader != null && !sqlDataReader.IsClosed) sqlDataReader.Close();
                sqlConnection.Close();
            }
        }
    }
}
