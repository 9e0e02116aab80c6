// Stand-in for the maker's column attribute (Welravia.Library.SQL.Attributes): the database column
// behind an entity property.
using System;

namespace Welravia.Library.SQL.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class CSQLColumnAttribute : Attribute
    {
        public CSQLColumnAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
