/*
 * Manages the indexGaleri image rows behind an admin session check. Page_Load redirects to the
 * login page when Session["yoneticiAd"] is missing and reads the row id and the islem action from
 * the query string. It binds DataList1 on the first request, then either deletes the row
 * (islem=sil) or shows Panel4 (islem=degistir). Button4 saves an uploaded file and inserts its
 * path as a new row, and Button7 saves a file and points the row named in the query string at it.
 * The other buttons only show or hide Panel1 and Panel2.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using cyroVio;

namespace cyroVio.yonetici
{
    public partial class admin1 : System.Web.UI.Page
    {
        sqlbaglantisi baglan = new sqlbaglantisi();
        private String islem = "";
        private String anasayfaResimID = "";
        private String indexreferansID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["yoneticiAd"] == null)
            {
                // Response.Redirect with one argument ends the response, so nothing below runs
                // without a logged-in admin.
                Response.Redirect("default.aspx");
            }
            anasayfaResimID = Request.QueryString["anasayfaResimID"];
            indexreferansID = Request.QueryString["indexreferansID"];
            islem = Request.QueryString["islem"];
            if (!Page.IsPostBack)
            {
                Panel4.Visible = false;
                SqlCommand cmd = new SqlCommand("Select * from indexGaleri", baglan.baglan());
                SqlDataReader dr = cmd.ExecuteReader();
                DataList1.DataSource = dr;
                DataList1.DataBind();
                // The close is needed because baglan() hands back an open connection that nothing
                // else closes; DataBind has already read every row by this point.
                cmd.Connection.Close();

            }
            if (islem == "sil")
            {
                SqlCommand cmdsil = new SqlCommand("delete from indexGaleri where anasayfaResimID=@id", baglan.baglan());
                cmdsil.Parameters.AddWithValue("@id", anasayfaResimID ?? "");
                cmdsil.ExecuteNonQuery();
                cmdsil.Connection.Close();
                // Redirecting to the bare page URL drops ?islem=sil, so a refresh does not delete
                // again and the list reloads without the row.
                Response.Redirect("admin1.aspx");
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

        protected void Button4_Click(object sender, EventArgs e)
        {
            if (resimDosyasi.uygun(fu_makaleDosya))
            {
                fu_makaleDosya.SaveAs(Server.MapPath("/anasayfaResim/" + fu_makaleDosya.FileName));
                SqlCommand cmd = new SqlCommand("insert into indexGaleri(indexResim) values(@resim)", baglan.baglan());
                // The path saved on disk and the path stored in indexResim are built from the same
                // file name; a second upload with that name replaces the file on disk.
                cmd.Parameters.AddWithValue("@resim", "/anasayfaResim/" + fu_makaleDosya.FileName);
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                Response.Redirect("admin1.aspx");
            
            }
            else
            {
                Button4.Text = "Resim Ekle!!";
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Panel2.Visible = true;
        }

        protected void Button5_Click(object sender, EventArgs e)
        {
            Panel2.Visible = false;
        }

        protected void Button7_Click(object sender, EventArgs e)
        {
            if (resimDosyasi.uygun(fuDosya))
            {
                fuDosya.SaveAs(Server.MapPath("/anasayfaResim/" + fuDosya.FileName));
                SqlCommand cmd = new SqlCommand("update indexGaleri set indexResim=@resim where anasayfaResimID=@id", baglan.baglan());
                cmd.Parameters.AddWithValue("@resim", "/anasayfaResim/" + fuDosya.FileName);
                cmd.Parameters.AddWithValue("@id", anasayfaResimID ?? "");
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                Response.Redirect("admin1.aspx");
                
            }
            else
            {
                Button7.Text = "Resim Ekle!!";
            }
        }
    }
}
