/*
 * Test helper that drives any generated data-access class by reflection. It finds the entity and
 * collection types from the class's Save and GetAll, and reads the table's columns, primary keys
 * and auto-increment column from information_schema. Each column is mapped to the entity property
 * whose CSQLColumn attribute names it. Entities can then be filled with counter-based values, and
 * saved, read, listed, deleted and compared column by column, with user 1 and a null last argument
 * on every call. The assembly attribute turns off xUnit parallel runs, so the shared static
 * counter and the shared database see one test at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Base.Data.DataAccess;
using MySqlConnector;
using Welravia.Library.Entities;
using Welravia.Library.SQL.Attributes;
using Welravia.Web.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Base.Data.DataAccess.Tests
{
    /// <summary>
    /// Drives any CDA class by reflection, as the business layer calls it: makes entities with
    /// values, saves them and reads them back, and tells which properties the table stores.
    /// </summary>
    public class Entities
    {
        /// <summary>
        /// The first argument of every reflected call.
        /// </summary>
        public const int AuthUserID = 1;
        /// <summary>
        /// Raised before each use, so the first value is 1001 and no two stored values from New
        /// share a number.
        /// </summary>
        static int s_counter = 1000;

        public readonly object DataAccess;
        public readonly Type EntityType, CollectionType;
        public readonly string Table;
        /// <summary>Stored properties by column, and the auto-increment key column if the table has one.</summary>
        public readonly Dictionary<string, PropertyInfo> Stored = new Dictionary<string, PropertyInfo>();
        /// <summary>
        /// Primary-key columns in table order, the order that KeyOf joins them in.
        /// </summary>
        public readonly List<string> Keys = new List<string>();
        /// <summary>
        /// Stays null when the table has no auto_increment column.
        /// </summary>
        public readonly string Identity;

        public Entities(Type dataAccessType)
        {
            DataAccess = Activator.CreateInstance(dataAccessType);
            // The entity type is the second parameter of the Save overload chosen by Method.
            EntityType = Method("Save").GetParameters()[1].ParameterType;
            CollectionType = Method("GetAll").ReturnType;
            // The first three characters of the view name are dropped, so "vw_Activity" gives the
            // table "Activity".
            Table = ((CEntityBase)Activator.CreateInstance(EntityType)).DBSelectFrom.Substring(3);
            using (MySqlConnection connection = new MySqlConnection(CDataCommon.ConnectionString))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand("SELECT COLUMN_NAME, COLUMN_KEY, EXTRA FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @t ORDER BY ORDINAL_POSITION", connection);
                command.Parameters.AddWithValue("@t", Table);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string column = reader.GetString(0);
                        // Column throws when no property names this column, so that class fails in
                        // this constructor.
                        Stored[column] = Column(column);
                        if (reader.GetString(1) == "PRI") Keys.Add(column);
                        // MySQL allows at most one auto_increment column per table, so a single
                        // string is enough.
                        if (reader.GetString(2).Contains("auto_increment")) Identity = column;
                    }
                }
            }
        }

        /// <summary>Runs the job on every CDA class and fails naming each class it failed on.</summary>
        public static void ForEveryClass(Action<Entities> job)
        {
            List<string> failures = new List<string>();
            foreach (Type type in DataAccessTypes())
            {
                try
                {
                    job(new Entities(type));
                }
                catch (Exception e)
                {
                    // Invoke wraps whatever the called method throws in TargetInvocationException.
                    // The inner exception carries the real message.
                    if (e is TargetInvocationException) e = e.InnerException;
                    failures.Add(type.Name + ": " + e.Message);
                }
            }
            // One assertion at the end reports every failing class together, instead of stopping
            // at the first one.
            Assert.True(failures.Count == 0, failures.Count + " failed:\n" + string.Join("\n", failures));
        }

        public static IEnumerable<Type> DataAccessTypes()
        {
            // A class such as CDAUser qualifies by deriving from a type named CDAUserBase. Sorting
            // by name keeps the failure list in a steady order.
            return typeof(CDAUser).Assembly.GetTypes()
                .Where(t => t.Namespace == "Base.Data.DataAccess" && t.Name.StartsWith("CDA") && t.BaseType != null && t.BaseType.Name == t.Name + "Base")
                .OrderBy(t => t.Name);
        }

        public MethodInfo Method(string name)
        {
            // Only methods declared on the base class are considered, not the subclass's own
            // overloads. Among overloads of that name, the one with the most parameters wins.
            // First throws when there is none.
            return DataAccess.GetType().BaseType.GetMethods().Where(m => m.Name == name && m.DeclaringType == DataAccess.GetType().BaseType)
                .OrderByDescending(m => m.GetParameters().Length).First();
        }

        public PropertyInfo Column(string column)
        {
            // Properties without the attribute give null and never match a column name.
            return EntityType.GetProperties().FirstOrDefault(p => p.GetCustomAttribute<CSQLColumnAttribute>()?.Name == column)
                ?? throw new Exception(EntityType.Name + " has no property for " + column);
        }

        /// <summary>A new entity whose stored properties all hold fresh values (the identity key 0).</summary>
        public object New()
        {
            object entity = Activator.CreateInstance(EntityType);
            foreach (KeyValuePair<string, PropertyInfo> column in Stored)
            {
                // The identity is left at 0 so the database assigns it, and the three audit
                // columns are not set.
                if (column.Key == Identity || column.Key == "Date_Added" || column.Key == "Date_Modified" || column.Key == "Updated_By") continue;
                column.Value.SetValue(entity, Value(column.Value.PropertyType, ++s_counter));
            }
            return entity;
        }

        public static object Value(Type type, int n)
        {
            // A nullable type takes the value of its underlying type.
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            // Worked example for n = 1001: "word1001 text", short 1001, long 3003, a time 1001
            // minutes (16 h 41 min) past the base, decimal 1001.25, double 1001.5.
            if (t == typeof(string)) return "word" + n + " text";
            if (t == typeof(int)) return n;
            // The remainder keeps the value below short's maximum of 32767.
            if (t == typeof(short)) return (short)(n % 30000);
            if (t == typeof(long)) return (long)n * 3;
            if (t == typeof(bool)) return true;
            if (t == typeof(DateTime)) return new DateTime(2026, 1, 1, 8, 0, 0).AddMinutes(n);
            if (t == typeof(Guid)) return Guid.NewGuid();
            if (t == typeof(decimal)) return n + 0.25m;
            if (t == typeof(double)) return n + 0.5;
            throw new Exception("no value for " + type);
        }

        public object Save(object entity)
        {
            // The Save picked by Method must take exactly these three arguments, or Invoke throws.
            return Method("Save").Invoke(DataAccess, new object[] { AuthUserID, entity, null });
        }

        public void Delete(object entity)
        {
            DataAccess.GetType().GetMethod("Delete", new[] { typeof(int), EntityType, typeof(CConnectionTx) }).Invoke(DataAccess, new object[] { AuthUserID, entity, null });
        }

        public void DeleteAll(IEnumerable entities)
        {
            // This Delete overload takes the collection type, so the entities are copied into a
            // new instance of it.
            IList collection = (IList)Activator.CreateInstance(CollectionType);
            foreach (object entity in entities) collection.Add(entity);
            DataAccess.GetType().GetMethod("Delete", new[] { typeof(int), CollectionType, typeof(CConnectionTx) }).Invoke(DataAccess, new object[] { AuthUserID, collection, null });
        }

        public object Get(object entity)
        {
            MethodInfo get = Method("GetByPrimaryKey");
            // The first argument is the user. Each later parameter is filled from the key property
            // that its name matches.
            object[] args = get.GetParameters().Select((p, i) => i == 0 ? AuthUserID : Key(p.Name).GetValue(entity)).ToArray();
            return get.Invoke(DataAccess, args);
        }

        public IList GetAll()
        {
            return (IList)Method("GetAll").Invoke(DataAccess, new object[] { AuthUserID });
        }

        PropertyInfo Key(string parameter)
        {
            // Underscores and case are ignored, so a parameter "userID" matches the column
            // "User_ID".
            string column = Keys.First(k => k.Replace("_", "").Equals(parameter.Replace("_", ""), StringComparison.OrdinalIgnoreCase));
            return Stored[column];
        }

        public string KeyOf(object entity)
        {
            // Key values joined by "/", for example "5/7" for a two-column key.
            return string.Join("/", Keys.Select(k => Stored[k].GetValue(entity)));
        }

        /// <summary>The stored properties that differ between the two, as "Column: a != b".</summary>
        public IEnumerable<string> Differences(object expected, object actual)
        {
            foreach (KeyValuePair<string, PropertyInfo> column in Stored)
            {
                // The same audit columns that New leaves unset are skipped here.
                if (column.Key == "Date_Added" || column.Key == "Date_Modified" || column.Key == "Updated_By") continue;
                object a = column.Value.GetValue(expected), b = column.Value.GetValue(actual);
                // object.Equals compares boxed values by value and treats two nulls as equal.
                if (!Equals(a, b)) yield return column.Key + ": " + a + " != " + b;
            }
        }
    }
}
