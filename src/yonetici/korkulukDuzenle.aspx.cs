/*
 * Admin editor for the korkuluklar table, reachable only with yoneticiAd in the session. Page_Load
 * takes korkulukID and the islem action from the query string and fills DataList1 with every row
 * on the first request. It deletes the named row for islem=sil and shows Panel4 for
 * islem=degistir. Button4 adds a row for a newly uploaded image, and Button7 swaps the image of
 * the row named in the query string; both save under /korkuluklar and redirect back to this page.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using cyroVio;

namespace cyroVio.yonetici
{
    public partial class korkulukduzen : System.Web.UI.Page
    {
        sqlbaglantisi baglan = new sqlbaglantisi();
        private String islem = "";
        private String korkulukID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["yoneticiAd"] == null)
            {
                Response.Redirect("default.aspx");
            }
            korkulukID = Request.QueryString["korkulukID"];
            islem = Request.QueryString["islem"];
            if (!Page.IsPostBack)
            {
                Panel4.Visible = false;
                SqlCommand cmd = new SqlCommand("Select * from korkuluklar", baglan.baglan());
                SqlDataReader dr = cmd.ExecuteReader();
                DataList1.DataSource = dr;
                DataList1.DataBind();
                cmd.Connection.Close();
            }
            // The delete check runs on every request, postbacks included, after the list is bound;
            // the redirect then reloads the list without the deleted row.
            if (islem == "sil")
            {
                SqlCommand cmdsil = new SqlCommand("delete from korkuluklar where korkulukID=@id", baglan.baglan());
                cmdsil.Parameters.AddWithValue("@id", korkulukID ?? "");
                cmdsil.ExecuteNonQuery();
                cmdsil.Connection.Close();
                Response.Redirect("korkulukDuzenle.aspx");
            }
            if (islem == "degistir")
            {
                Panel4.Visible = true;
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Panel1.Visible = true;
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            Panel1.Visible = false;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Panel2.Visible = true;
        }

        protected void Button5_Click(object sender, EventArgs e)
        {
            Panel2.Visible = false;
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            // Nothing is saved or inserted unless resimDosyasi.uygun accepts the upload; a
            // rejected file only changes the button caption.
            if (resimDosyasi.uygun(fu_makaleDosya))
            {
                fu_makaleDosya.SaveAs(Server.MapPath("/korkuluklar/" + fu_makaleDosya.FileName));
                SqlCommand cmd = new SqlCommand("insert into korkuluklar(korkulukResim) values(@resim)", baglan.baglan());
                cmd.Parameters.AddWithValue("@resim", "/korkuluklar/" + fu_makaleDosya.FileName);
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                Response.Redirect("korkulukDuzenle.aspx");

            }
            else
            {
                Button4.Text = "Resim Ekle!!";
            }
        }

        protected void Button7_Click(object sender, EventArgs e)
        {
            if (resimDosyasi.uygun(fuDosya))
            {
                fuDosya.SaveAs(Server.MapPath("/korkuluklar/" + fuDosya.FileName));
                SqlCommand cmd = new SqlCommand("update korkuluklar set korkulukResim=@resim where korkulukID=@id", baglan.baglan());
                cmd.Parameters.AddWithValue("@resim", "/korkuluklar/" + fuDosya.FileName);
                // korkulukID was set by Page_Load, which runs before this click handler, so this
                // update targets the row named in the URL the form posts to; without an id, an
                // empty string is sent.
                cmd.Parameters.AddWithValue("@id", korkulukID ?? "");
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                Response.Redirect("korkulukDuzenle.aspx");

            }
            else
            {
                Button7.Text = "Resim Ekle!!";
            }
        }
    }
}
