// Stand-in for the maker's CConnectionTx (Welravia.Web.Utils): one open MariaDB connection with a
// transaction, which the commands made with CDataCommon.GetNewCommand(text, cnnTx) run on.
using MySqlConnector;

namespace Welravia.Web.Utils
{
    public class CConnectionTx
    {
        public MySqlConnection Connection { get; private set; }
        public MySqlTransaction Transaction { get; private set; }

        /// <summary>The given connection, or a new one with its transaction begun when none is given.</summary>
        public static CConnectionTx GetConnectionTx(CConnectionTx cnnTx)
        {
            if (cnnTx != null)
            {
                return cnnTx;
            }
            CConnectionTx result = new CConnectionTx { Connection = CDataCommon.OpenConnection() };
            result.Transaction = result.Connection.BeginTransaction();
            return result;
        }

        public void Commit()
        {
            Transaction?.Commit();
            Transaction = null;
        }

        public void Rollback()
        {
            Transaction?.Rollback();
            Transaction = null;
        }

        public void Close()
        {
            Transaction?.Dispose();
            Transaction = null;
            Connection?.Dispose();
            Connection = null;
        }
    }
}
