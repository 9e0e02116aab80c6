/*
 * Checks that each data access class round-trips a row. A saved row reads back equal after insert
 * and after an update of one plain column. It is listed by GetAll and is gone after Delete, and a
 * collection of two rows goes with DeleteAll.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Base.Data.DataAccess.Tests
{
    public class PersistenceTests
    {
        [Fact]
        public void EveryDataAccessClassSavesReadsListsAndDeletes()
        {
            Entities.ForEveryClass(RoundTrip);
        }

        static void RoundTrip(Entities entities)
        {
            object entity = entities.Save(entities.New());
            // When the table has an identity column, the saved entity must come back with a
            // positive id.
            if (entities.Identity != null && Convert.ToInt64(entities.Stored[entities.Identity].GetValue(entity)) <= 0)
                throw new Exception("no new id came back");
            Check(entities, entity, entities.Get(entity), "after insert");

            // Key columns and the four named bookkeeping columns are left out, so the update
            // changes an ordinary value of the same row.
            PropertyInfo changed = entities.Stored.Where(c => !entities.Keys.Contains(c.Key) && c.Key != "Transaction_ID"
                && c.Key != "Date_Added" && c.Key != "Date_Modified" && c.Key != "Updated_By").Select(c => c.Value).FirstOrDefault();
            if (changed != null)
            {
                // Entities.Value turns 7 into a value of the column's type. The entity is saved
                // again and must then read back equal.
                changed.SetValue(entity, Entities.Value(changed.PropertyType, 7));
                entities.Save(entity);
                Check(entities, entity, entities.Get(entity), "after update");
            }
            if (!entities.GetAll().Cast<object>().Any(e => entities.KeyOf(e) == entities.KeyOf(entity)))
                throw new Exception("GetAll misses the row");

            entities.Delete(entity);
            if (entities.Get(entity) != null) throw new Exception("the row is still there after Delete");

            object[] two = { entities.Save(entities.New()), entities.Save(entities.New()) };
            entities.DeleteAll(two);
            if (two.Any(e => entities.Get(e) != null)) throw new Exception("a row is still there after deleting the collection");
        }

        static void Check(Entities entities, object expected, object actual, string when)
        {
            // Check fails if the row is not found, then fails with every difference that
            // Entities.Differences reports, joined by "; ".
            if (actual == null) throw new Exception("GetByPrimaryKey found nothing " + when);
            string differences = string.Join("; ", entities.Differences(expected, actual));
            if (differences.Length > 0) throw new Exception(when + ": " + differences);
        }
    }
}
