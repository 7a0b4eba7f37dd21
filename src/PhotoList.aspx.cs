/*
 * Lists the non-cover photos chosen by the query string. An album parameter takes precedence;
 * otherwise genre filters the rows, and a missing, empty or "all" genre lists every non-cover
 * photo. Each row becomes a mosaic div whose link and image both point at the row's file under
 * foto/. As in Albums, the connection is opened at the start of each load and closed in the
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace AlreRex
{
    public partial class PhotoList : System.Web.UI.Page
    {
        private SqlConnection sqlConnection = null;
        /// <summary>
        /// The main page links each genre of this list; "all" is the value an empty genre falls
        /// back to.
        /// </summary>
        public static List<string> genres = new List<string>() { "landscape", "wildlife", "story", "flowers", "macro", "all" };

        protected void Page_Load(object sender, EventArgs e)
        {
            string connectionStr = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
            sqlConnection = new SqlConnection(connectionStr);
            sqlConnection.Open();

            SqlDataReader sqlDataReader = null;
            SqlCommand sqlCommand = null;

            string album = Request.QueryString["album"];

            // Album wins over genre, so ?album=X&genre=Y ignores genre entirely.
            if (!string.IsNullOrEmpty(album))
            {
                sqlCommand = new SqlCommand("SELECT * FROM [Photos] WHERE [Album]=@Album AND [Type]!=@Type", sqlConnection);
                sqlCommand.Parameters.AddWithValue("Album", album);
                sqlCommand.Parameters.AddWithValue("Type", "cover");
            }
            else
            {
                string genre = Request.QueryString["genre"];
                // IsNullOrEmpty covers both a missing parameter (null) and "?genre=" (an empty
                // string).
                if (string.IsNullOrEmpty(genre))
                {
                    genre = "all";
                }
                // The comparison is case-sensitive, so "All" is not treated as "all" and is
                // queried as a genre name.
                if (genre == "all")
                {
                    sqlCommand = new SqlCommand("SELECT * FROM [Photos] WHERE [Type] != @Type", sqlConnection);
                    sqlCommand.Parameters.AddWithValue("Type", "cover");
                }
                else
                {
                    // The genre is not checked against the genres list; any value is bound as a
                    // parameter, and only rows whose Genre equals it are returned.
                    sqlCommand = new SqlCommand("SELECT * FROM [Photos] WHERE [Genre] = @Genre AND [Type] != @Type", sqlConnection);
                    sqlCommand.Parameters.AddWithValue("Genre", genre);
                    sqlCommand.Parameters.AddWithValue("Type", "cover");
                }
            }

            try
            {
                sqlDataReader = sqlCommand.ExecuteReader();

                while (sqlDataReader.Read())
                {
                    HtmlGenericControl div = new HtmlGenericControl("div");
                    div.Attributes["class"] = "mosaicflow__item";
                    // The same Name fills both the link target and the thumbnail source, so both
                    // refer to one file.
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
                if (sqlDataReader != null && !sqlDataReader.IsClosed) sqlDataReader.Close();
                sqlConnection.Close();
            }
        }
    }
}
