/*
 * Creates a connection from the baglanweb setting and returns it already open, so each caller must
 * close it. Clearing the pools after Open marks pooled connections, this one included, to be
 * discarded on close instead of reused.
 */
using System.Web;
using System.Data.SqlClient;
using System.Configuration;



namespace cyroVio
{
    public class sqlbaglantisi
    {
        public SqlConnection baglan()
        {
            SqlConnection baglan1 = new SqlConnection(ConfigurationManager.ConnectionStrings["baglanweb"].ConnectionString);
            

            baglan1.Open();
            SqlConnection.ClearPool(baglan1);
            SqlConnection.ClearAllPools();
            return baglan1;
        }
    }
}
