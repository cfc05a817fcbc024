/*
 * Loads the home page's image list by running the indexResimCekme stored procedure into a
 * DataTable and binding it to Repeater1. The query and the bind happen only on the first request,
 * and postbacks skip them both.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace cyroVio
{
    public partial class _default : System.Web.UI.Page
    {
        sqlbaglantisi baglan = new sqlbaglantisi();
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack)
            {
                BindProductRepeater();
            }
        }

        private void BindProductRepeater()
        {
            // The connection string is read from the baglanweb entry on every bind, the same entry
            // the other listing pages and sqlbaglantisi use.
            string strConnString = ConfigurationManager.ConnectionStrings["baglanweb"].ConnectionString;
           
            using (SqlConnection con = new SqlConnection(strConnString))
            {
                using (SqlCommand cmd = new SqlCommand("indexResimCekme", con))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                    {
                        DataTable dt = new DataTable();
                        // Fill opens the closed connection and closes it again itself, so no Open
                        // call is needed before it.
                        sda.Fill(dt);

                        Repeater1.DataSource = dt;
                        Repeater1.DataBind();
                    }
                }
            }
        }
    }
}
