// Stand-in for the maker's CSafeDataReader (Welravia.Web.Utils): wraps the provider's reader, hands
// NULL columns back as null, and reports RecordsAffected as SQL Server does for a batch that selects.
using System.Data.Common;

namespace Welravia.Web.Utils
{
    public class CSafeDataReader
    {
        readonly DbDataReader m_reader;

        public CSafeDataReader(DbDataReader reader)
        {
            m_reader = reader;
        }

        public bool Read()
        {
            return m_reader.Read();
        }

        /// <summary>-1 where a result set came back (MariaDB says 0 after a CALL), else the provider's count.</summary>
        public int RecordsAffected
        {
            get { return m_reader.FieldCount > 0 ? -1 : m_reader.RecordsAffected; }
        }

        public dynamic this[string name]
        {
            get
            {
                object value = m_reader[name];
                return value is System.DBNull ? null : value;
            }
        }
    }
}
