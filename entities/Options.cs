using System.Collections.Generic;
using System.Data.SqlClient;

namespace Base.Business
{
    /// <summary>Names the procedure that a data-layer method runs, and the parameters it adds.</summary>
    public class CDataLayerMethodOption
    {
        public string StoredProcedureName { get; set; }
        public List<SqlParameter> Parameters { get; set; }
    }

    /// <summary>Which users UserBaseSummary keeps: all, or those linked to the entity it is given.</summary>
    public enum enCFilterUserBaseDetailsType
    {
        None = 0,
        Role = 1,
    }
}
