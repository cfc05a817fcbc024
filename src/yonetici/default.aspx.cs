using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using cyroVio;

namespace cyroVio.yonetici
{
    public partial class _default : System.Web.UI.Page
    {
        sqlbaglantisi baglan = new sqlbaglantisi();
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            SqlCommand cmd = new SqlCommand("Select * from yonetici where yoneticiAd=@ad and yoneticiSifre=@sifre", baglan.baglan());
            cmd.Parameters.AddWithValue("@ad", TextBox1.Text);
            cmd.Parameters.AddWithValue("@sifre", TextBox2.Text);
            SqlDataReader dr = cmd.ExecuteReader();
            if(dr.Read())
            {
                Session["yoneticiAd"] = dr["yoneticiAd"];
                Response.Redirect("admin1.aspx");
            }
            else
            {
                Label1.Text = "Hatalı giriş yaptınız..!!";
            }
        }
    }
}
