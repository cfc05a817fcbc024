using System.Web;
using System.Data.SqlClient;



namespace cyroVio
{
    public class sqlbaglantisi
    {
        public SqlConnection baglan()
        {
            SqlConnection baglan1 = new SqlConnection(@"Server=	203.0.113.10; DataBase=solveliaDB; User ID=dbuser; Password=<DB_PASSWORD>; Integrated Security=false ");
            

            baglan1.Open();
            SqlConnection.ClearPool(baglan1);
            SqlConnection.ClearAllPools();
            return baglan1;
        }
    }
}
