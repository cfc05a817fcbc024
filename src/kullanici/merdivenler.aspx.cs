/*
 * Lists rows of the merdivenler table filtered by the category given in the merdiven query-string
 * value, and binds them to rptrProducts. Page_Load stores that value in kategori on each request.
 * BindProductRepeater is called only on the first request and picks one of six branches: the
 * values "1" to "5" each select that single category, and any other value, or a missing one,
 * selects categories 1, 2 and 3 together. Every branch fills a DataTable the same way and differs
 * only in its WHERE clause.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

namespace cyroVio.kullanici
{
    public partial class merdivenler : System.Web.UI.Page
    {
        sqlbaglantisi baglan = new sqlbaglantisi();
        /// <summary>
        /// Holds the raw query-string text; it starts empty but is overwritten on every load, so it
        /// can be null when the parameter is absent.
        /// </summary>
        private String kategori = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // QueryString returns null for an absent key; null matches none of the comparisons
            // below and falls to the default branch.
            kategori = Request.QueryString["merdiven"];
            if (!IsPostBack)
            {
                BindProductRepeater();

            }
        }
        private void BindProductRepeater()
        {
            string strConnString = ConfigurationManager.ConnectionStrings["baglanweb"].ConnectionString;

            using (SqlConnection con = new SqlConnection(strConnString))
            {
                // The comparison is exact string equality: ?merdiven=3 picks the third branch,
                // while "03" or " 3" are not equal to "3" and fall to the default branch with
                // categories 1 to 3.
                if (kategori == "1")
                {
                    string strQuery = "select * from merdivenler where kategori=1";
                    using (SqlCommand cmd = new SqlCommand("procBindAlProducts", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // The adapter is built from the strQuery text and the connection, so the
                        // rows come from that SELECT; Fill opens and closes the connection itself.
                        using (SqlDataAdapter sda = new SqlDataAdapter(strQuery, con))
                        {
                            DataTable dt = new DataTable();
                            sda.Fill(dt);
                            rptrProducts.DataSource = dt;
                            rptrProducts.DataBind();

                        }
                    }
                }
                else if (kategori == "2")
                {
                    // Same steps as the first branch, with only the category value in the filter
                    // changed.
                    string strQuery = "select * from merdivenler where kategori=2";
                    using (SqlCommand cmd = new SqlCommand("procBindAlProducts", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        using (SqlDataAdapter sda = new SqlDataAdapter(strQuery, con))
                        {
                            DataTable dt = new DataTable();
                            sda.Fill(dt);
                            rptrProducts.DataSource = dt;
                            rptrProducts.DataBind();

                        }
                    }
                }
                else if (kategori == "3")
                {
                    string strQuery = "select * from merdivenler where kategori=3";
                    using (SqlCommand cmd = new SqlCommand("procBindAlProducts", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        using (SqlDataAdapter sda = new SqlDataAdapter(strQuery, con))
                        {
                            DataTable dt = new DataTable();
                            sda.Fill(dt);
                            rptrProducts.DataSource = dt;
                            rptrProducts.DataBind();

                        }
                    }
                }
                else if (kategori == "4")
                {
                    string strQuery = "select * from merdivenler where kategori=4";
                    using (SqlCommand cmd = new SqlCommand("procBindAlProducts", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        using (SqlDataAdapter sda = new SqlDataAdapter(strQuery, con))
                        {
                            DataTable dt = new DataTable();
                            sda.Fill(dt);
                            rptrProducts.DataSource = dt;
                            rptrProducts.DataBind();

                        }
                    }
                }
                else if (kategori == "5")
                {
                    string strQuery = "select * from merdivenler where kategori=5";
                    using (SqlCommand cmd = new SqlCommand("procBindAlProducts", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        using (SqlDataAdapter sda = new SqlDataAdapter(strQuery, con))
                        {
                            DataTable dt = new DataTable();
                            sda.Fill(dt);
                            rptrProducts.DataSource = dt;
                            rptrProducts.DataBind();

                        }
                    }
                }
                else
                {
                    // Default case: for example, ?merdiven=7 or no parameter at all lists every
                    // row whose kategori is 1, 2 or 3, so rows in categories 4 and 5 appear only
                    // when asked for directly.
                    string strQuery = "select * from merdivenler where kategori=1 or kategori=2 or kategori=3";
                    using (SqlCommand cmd = new SqlCommand("procBindAlProducts", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        using (SqlDataAdapter sda = new SqlDataAdapter(strQuery, con))
                        {
                            DataTable dt = new DataTable();
                            sda.Fill(dt);
                            rptrProducts.DataSource = dt;
                            rptrProducts.DataBind();

                        }
                    }
                }
            }
        }
    }
}
