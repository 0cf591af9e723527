/*
 * Builds MySQL connections from the "POS" configured connection string and runs SQL text into an
 * in-memory DataTable.
 */
using System.Configuration;
using System.Data;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class CDBUtil
    {
        public MySqlConnection EstablishConnection()
        {
            // The connection comes back unopened, and the caller owns it.
            return new MySqlConnection(ConfigurationManager.ConnectionStrings["POS"].ConnectionString);
        }

        public DataTable List(string strSQL, MySqlConnection objConn)
        {
            DataTable dt = new DataTable();
            // Fill opens a closed connection and closes it again afterwards; an already open
            // connection stays open.
            new MySqlDataAdapter(strSQL, objConn).Fill(dt);
            return dt;
        }
    }
}
