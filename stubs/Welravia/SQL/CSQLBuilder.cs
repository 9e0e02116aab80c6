// Stand-in for the maker's CSQLBuilder (Welravia.Library.SQL): builds a SELECT over an entity's
// DBSelectFrom with the WHERE clauses its callers add. Columns come from the properties' CSQLColumn
// attributes; each table is aliased by its entity type's name; values stay parameters.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;

namespace Welravia.Library.SQL
{
    public class CSQLBuilder<T> where T : CEntityBase, new()
    {
        readonly List<string> m_where = new List<string>();

        /// <summary>Keeps the rows whose column equals the parameter, unless the parameter is -1.</summary>
        public void AddWhereClauseTriState<TProp>(string parameterName, Expression<Func<T, TProp>> column)
        {
            AddWhere(string.Format("{0} = -1 OR {1} = {0}", parameterName, Column(column)));
        }

        /// <summary>Keeps the rows that have a row of TInner whose column matches theirs.</summary>
        public void AddColumnExists<TProp, TInner, TInnerProp>(Expression<Func<T, TProp>> column, Expression<Func<TInner, TInnerProp>> innerColumn)
            where TInner : CEntityBase, new()
        {
            AddWhere(GetSqlWhereClauseColumnExists(column, innerColumn, null));
        }

        public void AddWhere(string clause)
        {
            m_where.Add("(" + clause + ")");
        }

        public override string ToString()
        {
            string sql = string.Format("SELECT {0}.* FROM {1} {0}", typeof(T).Name, new T().DBSelectFrom);
            return m_where.Count == 0 ? sql : sql + " WHERE " + string.Join(" AND ", m_where);
        }

        /// <summary>True when the parameter is NULL or holds its "any" value.</summary>
        public static string GetSqlWhereClauseOptionalParameter(string parameterName, object anyValue)
        {
            return string.Format("{0} IS NULL OR {0} = {1}", parameterName, anyValue);
        }

        public static string GetSqlWhereClauseColumnExists<TOuter, TOuterProp, TInner, TInnerProp>(
            Expression<Func<TOuter, TOuterProp>> column, Expression<Func<TInner, TInnerProp>> innerColumn, string innerWhere)
            where TInner : CEntityBase, new()
        {
            string sql = string.Format("EXISTS (SELECT 1 FROM {0} {1} WHERE {2} = {3}", new TInner().DBSelectFrom, typeof(TInner).Name, Column(innerColumn), Column(column));
            return sql + (string.IsNullOrEmpty(innerWhere) ? ")" : " AND (" + innerWhere + "))");
        }

        public static string GetSqlWhereClauseEqual<TEntity, TProp>(Expression<Func<TEntity, TProp>> column, string parameterName)
        {
            return string.Format("{0} = {1}", Column(column), parameterName);
        }

        static string Column<TEntity, TProp>(Expression<Func<TEntity, TProp>> column)
        {
            Expression body = column.Body is UnaryExpression convert ? convert.Operand : column.Body;
            MemberInfo member = ((MemberExpression)body).Member;
            CSQLColumnAttribute attribute = member.GetCustomAttribute<CSQLColumnAttribute>();
            return typeof(TEntity).Name + "." + (attribute != null ? attribute.Name : member.Name);
        }
    }
}
