/*
 * Puts every data access class through its listing methods: paging, sort order, one foreign-key
 * filter and keyword search. ListAndSearch is handed to Entities.ForEveryClass and reaches each
 * listing method by reflection. Call builds each method's arguments by parameter name and neutral
 * defaults. Expect then checks both the row count and the NumItems total of the returned list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Base.Data.DataAccess.Tests
{
    public class ListingTests
    {
        [Fact]
        public void EveryDataAccessClassFiltersSortsPagesAndSearches()
        {
            Entities.ForEveryClass(ListAndSearch);
        }

        static void ListAndSearch(Entities entities)
        {
            // The table is emptied first so that the three rows saved next are the only ones,
            // which makes the expected counts exact.
            entities.DeleteAll(entities.GetAll());
            object[] rows = { entities.Save(entities.New()), entities.Save(entities.New()), entities.Save(entities.New()) };
            string first = entities.KeyOf(rows[0]);
            MethodInfo byForeignKey = entities.Method("GetByForeignKey");
            MethodInfo searchByForeignKey = entities.Method("GetSearchByForeignKey");

            // Page size 0 returns every row: 3 rows with NumItems 3. With page size 2, page 1
            // holds 2 rows and page 2 holds the remaining 1, while NumItems stays at 3 both times.
            Expect(Call(entities, byForeignKey, 0, 1, true), 3, 3, "every row");
            Expect(Call(entities, byForeignKey, 2, 1, true), 2, 3, "page 1 of 2");
            Expect(Call(entities, byForeignKey, 2, 2, true), 1, 3, "page 2 of 2");
            // Both reads sort on the column whose enum value is 1 (see Call), so the descending
            // keys, once reversed, must equal the ascending keys.
            List<string> ascending = Keys(entities, Call(entities, byForeignKey, 0, 1, true));
            List<string> descending = Keys(entities, Call(entities, byForeignKey, 0, 1, false));
            descending.Reverse();
            if (!ascending.SequenceEqual(descending)) throw new Exception("descending order is not ascending reversed");

            // The filter is the first parameter whose name matches a stored column, ignoring
            // underscores and case. SortColumn is excluded even if it matches.
            ParameterInfo filter = byForeignKey.GetParameters().FirstOrDefault(p => entities.Stored.Keys.Any(c => Same(c, p.Name)) && !Named(p, "SortColumn"));
            if (filter != null)
            {
                object value = entities.Stored[entities.Stored.Keys.First(c => Same(c, filter.Name))].GetValue(rows[0]);
                // A bool column value is passed as 1 or 0.
                if (value is bool flag) value = flag ? 1 : 0;
                IList matched = Call(entities, byForeignKey, 0, 1, true, filter.Name, value);
                if (!Keys(entities, matched).Contains(first)) throw new Exception("filter " + filter.Name + " misses its row");
                // Entities.Value builds a value of the parameter's type from 999999, and no saved
                // row is expected to have it, so the result must be 0 rows with NumItems 0.
                Expect(Call(entities, byForeignKey, 0, 1, true, filter.Name, Entities.Value(filter.ParameterType, 999999)), 0, 0, "filter " + filter.Name + " on a value no row has");
            }

            PropertyInfo text = entities.Stored.Values.FirstOrDefault(p => p.PropertyType == typeof(string));
            // The search word is the first space-separated word of the first string column of row
            // 0. With no string column, it is the part of row 0's key before the first '/'.
            string word = text != null ? ((string)text.GetValue(rows[0])).Split(' ')[0] : first.Split('/')[0];
            foreach (MethodInfo search in new[] { entities.Method("GetSearch"), searchByForeignKey })
            {
                List<string> found = Keys(entities, Call(entities, search, 0, 1, true, "Keyword", word));
                // With a text column, the search must return exactly row 0. Without one, it only
                // has to include row 0.
                if (text != null ? !found.SequenceEqual(new[] { first }) : !found.Contains(first)) throw new Exception(search.Name + " for " + word + " finds " + string.Join(",", found));
                Expect(Call(entities, search, 0, 1, true, "Keyword", "absentword"), 0, 0, search.Name + " for a word no row has");
            }
            // NumItems -1 makes Expect skip the total and check only that TopNum 2 returns 2 rows.
            Expect(Call(entities, entities.Method("GetSearchTop"), 0, 1, true, "TopNum", 2), 2, -1, "GetSearchTop 2");
        }

        /// <summary>Calls a listing method with every filter at "any" except the one named.</summary>
        static IList Call(Entities entities, MethodInfo method, int pageSize, int pageNum, bool ascending, string name = null, object value = null)
        {
            // Each parameter is matched by name. Other strings get "", dates get 1 January 2000
            // and nullables get null. Any other type gets -1 converted to that type, so an int
            // foreign key gets -1. TopNum defaults to 3.
            object[] args = method.GetParameters().Select(p =>
                p.Name == name ? value
                : Named(p, "AuthUserID") ? Entities.AuthUserID
                : Named(p, "SortColumn") ? Enum.ToObject(p.ParameterType, 1)
                : Named(p, "SortAscending") ? ascending
                : Named(p, "PageSize") ? pageSize
                : Named(p, "PageNum") ? pageNum
                : Named(p, "TopNum") ? 3
                : p.ParameterType == typeof(string) ? ""
                : p.ParameterType == typeof(DateTime) ? new DateTime(2000, 1, 1)
                : Nullable.GetUnderlyingType(p.ParameterType) != null ? null
                : Convert.ChangeType(-1, p.ParameterType)).ToArray();
            return (IList)method.Invoke(entities.DataAccess, args);
        }

        static void Expect(IList rows, int count, int numItems, string what)
        {
            // A negative numItems is copied into total, so the comparison can only fail on the row
            // count. Otherwise NumItems is read by reflection from the list's type.
            int total = numItems < 0 ? numItems : (int)rows.GetType().GetProperty("NumItems").GetValue(rows);
            if (rows.Count != count || total != numItems) throw new Exception(what + ": " + rows.Count + " rows of " + total + ", not " + count + " of " + numItems);
        }

        static List<string> Keys(Entities entities, IList rows)
        {
            return rows.Cast<object>().Select(entities.KeyOf).ToList();
        }

        static bool Same(string column, string parameter)
        {
            // For example, column "User_ID" and parameter "userid" match, since both become
            // "userid" once underscores go and case is ignored.
            return string.Equals(column.Replace("_", ""), parameter.Replace("_", ""), StringComparison.OrdinalIgnoreCase);
        }

        static bool Named(ParameterInfo p, string name)
        {
            return p.Name == name;
        }
    }
}
