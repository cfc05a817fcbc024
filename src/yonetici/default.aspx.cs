/*
 * Checks an admin login by matching the typed name, and a hash derived from the typed password,
 * against the yonetici table. A matching row puts its yoneticiAd into the session, which the other
 * admin pages require before doing anything, and sends the browser to admin1.aspx. Otherwise the
 * connection is closed and Label1 shows an error.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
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
            // The salt uses the name exactly as typed, so "Admin" and "admin" give different
            // hashes, and only the spelling used when the hash was stored can match.
            cmd.Parameters.AddWithValue("@ad", TextBox1.Text);
            // The table keeps a hash of each password, PBKDF2 (HMAC-SHA256, 100000 rounds, salted with the name) in Base64.
            cmd.Parameters.AddWithValue("@sifre", Convert.ToBase64String(new Rfc2898DeriveBytes(TextBox2.Text, Encoding.UTF8.GetBytes("yonetici:" + TextBox1.Text), 100000, HashAlgorithmName.SHA256).GetBytes(32)));
            SqlDataReader dr = cmd.ExecuteReader();
            if(dr.Read())
            {
                Session["yoneticiAd"] = dr["yoneticiAd"];
                cmd.Connection.Close();
                Response.Redirect("admin1.aspx");
            }
            else
            {
                cmd.Connection.Close();
                Label1.Text = "Hatalı giriş yaptınız..!!";
            }
        }
    }
}
