/*
 * Admin editor for the merdivenler table, guarded by the yoneticiAd session value. Page_Load reads
 * merdivenID and islem from the query string and binds DataList1 with all rows on the first
 * request. It deletes the named row for islem=sil, and for islem=degistir it shows Panel4 and
 * hides Panel2. Button4 inserts a row from an uploaded image plus TextBox1 (kategori) and TextBox3
 * (kod). Button7 updates the named row's image, kategori and kod from fuDosya, TextBox2 and
 * TextBox4.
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
    public partial class merdivenduzen : System.Web.UI.Page
    {
        sqlbaglantisi baglan = new sqlbaglantisi();
        private String islem = "";
        private String merdivenID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["yoneticiAd"] == null)
            {
                Response.Redirect("default.aspx");
            }
            merdivenID = Request.QueryString["merdivenID"];
            islem = Request.QueryString["islem"];
            if (!Page.IsPostBack)
            {
                Panel4.Visible = false;
                SqlCommand cmd = new SqlCommand("Select * from merdivenler", baglan.baglan());
                SqlDataReader dr = cmd.ExecuteReader();
                DataList1.DataSource = dr;
                DataList1.DataBind();
                cmd.Connection.Close();
            }
            if (islem == "sil")
            {
                SqlCommand cmdsil = new SqlCommand("delete from merdivenler where merdivenID=@id", baglan.baglan());
                cmdsil.Parameters.AddWithValue("@id", merdivenID ?? "");
                cmdsil.ExecuteNonQuery();
                cmdsil.Connection.Close();
                Response.Redirect("merdivenDuzenle.aspx");
            }
            if (islem == "degistir")
            {
                Panel4.Visible = true;
                // Panel2 is hidden whenever the edit panel is shown, on postbacks too, since this
                // runs on every request carrying islem=degistir.
                Panel2.Visible = false;
            }
            
        }

        protected void Button7_Click(object sender, EventArgs e)
        {
            // The image check gates the whole update, so kategori and kod cannot be changed
            // without an accepted new file.
            if (resimDosyasi.uygun(fuDosya))
            {
                fuDosya.SaveAs(Server.MapPath("/merdivenler/" + fuDosya.FileName));
                SqlCommand cmd = new SqlCommand("update merdivenler set merdivenResim=@resim,kategori=@kategori,kod=@kod where merdivenID=@id", baglan.baglan());
                cmd.Parameters.AddWithValue("@resim", "/merdivenler/" + fuDosya.FileName);
                // kategori is stored as the typed text; the public merdivenler page lists a row
                // only for kategori 1 to 5, and its default view shows only 1, 2 and 3.
                cmd.Parameters.AddWithValue("@kategori", TextBox2.Text);
                cmd.Parameters.AddWithValue("@kod", TextBox4.Text);
                cmd.Parameters.AddWithValue("@id", merdivenID ?? "");
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                Response.Redirect("merdivenDuzenle.aspx");

            }
            else
            {
                Button7.Text = "Resim Ekle!!";
            }
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            if(resimDosyasi.uygun(fu_makaleDosya))
            {
                // The file lands in /merdivenler under its uploaded name, the same path that is
                // stored in merdivenResim.
                fu_makaleDosya.SaveAs(Server.MapPath("/merdivenler/" + fu_makaleDosya.FileName));
                SqlCommand cmd = new SqlCommand("insert into merdivenler(merdivenResim,kategori,kod) values(@resim,@kategori,@kod)", baglan.baglan());
                cmd.Parameters.AddWithValue("@resim", "/merdivenler/" + fu_makaleDosya.FileName);
                cmd.Parameters.AddWithValue("@kategori", TextBox1.Text);
                cmd.Parameters.AddWithValue("@kod", TextBox3.Text);
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                Response.Redirect("merdivenDuzenle.aspx");

            }
            else
            {
                Button4.Text = "Resim Ekle!!";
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
    }
}
