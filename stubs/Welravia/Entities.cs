// Stand-in for the maker's entity base types (Welravia.Library.Entities): what the data-access layer
// and its callers hand each other for entities and dynamic query actions.
using System.Collections.Generic;
using System.Data;

namespace Welravia.Library.Entities
{
    public abstract class CEntityBase
    {
        /// <summary>The table or view that the entity's rows are selected from.</summary>
        public abstract string DBSelectFrom { get; }
    }

    public class CEntityArrayReturn
    {
    }

    public interface IServiceAction
    {
    }

    /// <summary>A query that its caller writes against the entity's SelectFrom, with its own parameters.</summary>
    public interface IQueryAction<T> : IServiceAction
    {
        string SelectFrom { get; set; }
        bool IgnoreUserPermission { get; }
        IEnumerable<CSQLParam> Params { get; }
        string ToSQL();
    }

    public class CSQLParam
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public SqlDbType DBType { get; set; }
    }
}
