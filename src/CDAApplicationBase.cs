/*
 * Provides shared data-access helpers: running SQL text, caching per entity type whether its
 * select source can be queried, and calling stored procedures that return summaries, permissions
 * and user lists. Each stored-procedure method gets a command from CDataCommon, adds typed
 * parameters and passes a virtual populate method to ExecuteSafeDataReader, which maps the reader
 * into a collection. Paged calls also send an @NumItems InputOutput parameter and copy its value
 * onto the result once the reader is done. Single-row populate methods can fill an object the
 * caller supplies, which lets calendar rows reuse the summary mapping. The type cache is a static
 * dictionary shared by all instances and guarded by one lock.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using Base.Business;
using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Welravia.Library;
using Welravia.Library.SQL;
using Welravia.Library.Utils;
using Welravia.Web.Utils;

#endregion

namespace Base.Data.DataAccess {
	[Serializable]
	public class CDAApplicationBase {
        /// <summary>
        /// Maps a type's full name to the result of its table probe. Because it is static, one
        /// probe per type serves every instance and thread until ClearCache swaps in an empty
        /// dictionary.
        /// </summary>
        static Dictionary<string, bool> m_lookupDefinedEntityTable = new Dictionary<string, bool>();
        /// <summary>
        /// Readonly and separate from the dictionary, so ClearCache can replace the dictionary
        /// while every thread keeps locking on the same object.
        /// </summary>
        static readonly object m_lookupDefinedEntityTableLock = new object();
        #region General
        #region Helpers

        #region ColumnExists

        /// <summary>
        /// Reports whether the select list and FROM text can be bound by the server. The WHERE 1 =
        /// 0 filter means no rows come back, but the statement is still compiled. For example,
        /// SelectClause "''" and FromStatement "T" run SELECT '' FROM T WHERE 1 = 0.
        /// </summary>
        public bool HasColumnSQL(
            int AuthUserID, 
            string SelectClause, 
            string FromStatement) 
        {
		    bool Result = false;
            
            // Both arguments go into the statement as text, so the FROM argument can be any table
            // expression that the SELECT accepts.
            string strSQL = string.Format("SELECT {0} FROM {1} WHERE 1 = 0", SelectClause, FromStatement);
            try {
                ExecuteSQL(strSQL, new SqlParameter[] {
                    CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int)
                    });
                Result = true;
            } catch (Exception) {
                Result = false;
            }
            
            return Result;
		}

        /// <summary>
        /// Answers from the cache when it can. Otherwise it reads the public instance property
        /// DBSelectFrom from a new instance of T and probes that source, which needs T to have a
        /// public parameterless constructor. A type without the property is recorded as false.
        /// </summary>
        public bool IsDefinedEntityTable<T>(int AuthUserID) {
            bool Result = false;

            Type t = typeof(T);
            string strT = t.FullName;

            // The probe runs outside the lock, so two threads can both miss and both probe; the
            // last write wins, and each gives the same answer.
            bool found;
            lock (m_lookupDefinedEntityTableLock) {
                found = m_lookupDefinedEntityTable.TryGetValue(strT, out Result);
            }
            if (!found) {
                PropertyInfo fromProperty = t.GetProperty("DBSelectFrom", BindingFlags.Instance | BindingFlags.Public);
                if (fromProperty != null) {
                    // The constant '' select list makes the result depend only on whether the FROM
                    // text can be queried, not on any column name.
                    Result = HasColumnSQL(AuthUserID,
                        "''",
                        (string)fromProperty.GetValue(Activator.CreateInstance(t), null));
                }

                // False results are cached too, so a probe that failed, even from a connection
                // error, is not retried until ClearCache runs.
                lock (m_lookupDefinedEntityTableLock) {
                    m_lookupDefinedEntityTable[strT] = Result;
                }
            }

            return Result;
        }
        /// <summary>
        /// Swaps in a new dictionary under the lock, so later calls probe again and readers see
        /// either the old map or the new one, never a partly cleared map.
        /// </summary>
        public void ClearCache() {
            lock (m_lookupDefinedEntityTableLock) {
                m_lookupDefinedEntityTable = new Dictionary<string, bool>();
            }
        }
        #endregion

        #region SQL

        /// <summary>
        /// Makes a text command from the given SQL. Parameters may be null, and then none are
        /// added.
        /// </summary>
        public static SqlCommand GetCommandSQL(
            string text, 
            SqlParameter[] parameters) {
            SqlCommand comm = CDataCommon.GetNewCommand(text);
            comm.CommandType = CommandType.Text;
            if (parameters != null) {
                comm.Parameters.AddRange(parameters);
            }
            return comm;
        }

        public static DataSet ExecuteSQL(
            string text, 
            SqlParameter[] parameters) {
            // Returns the whole DataSet. HasColumnSQL uses it only to find out whether execution
            // throws.
            return CDataCommon.ExecuteDataSet(CDAApplicationBase.GetCommandSQL(text, parameters));
        }
        /// <summary>
        /// ADO.NET treats a parameter whose Value is null as not supplied, so null is turned into
        /// DBNull.Value to send SQL NULL instead.
        /// </summary>
        public static object ForceParameterValue(object val) {
            return val ?? DBNull.Value;
        }
        #endregion

        #endregion

        #region OnlineModelUserModificationKey

        public string OnlineModelUserModificationKey(int AuthUserID) {
            SqlCommand comm = CDataCommon.GetNewCommand("csp_OnlineModelUserModificationKeyBase");

            comm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));

            // The populate method turns the reader into a single string, so the call returns the
            // key directly.
            return CDataCommon.ExecuteSafeDataReader<string>(comm, PopulateOnlineModelUserModificationKeyFromDataReader);
        }

        /// <summary>
        /// Returns "" when RecordsAffected is 0 or no row is read. If several rows come back, the
        /// loop overwrites the result each time and the last row's Modification_Key is returned.
        /// </summary>
        public virtual string PopulateOnlineModelUserModificationKeyFromDataReader(CSafeDataReader reader) {
            string result = "";
            if (reader.RecordsAffected != 0) {
                while (reader.Read()) {
                    result = (string)reader["Modification_Key"];
                }
            }
            return result;
        }
        #endregion

        #region Summary Views

        public virtual CEntitySummaryBases KOL_SummaryView(
            int AuthUserID,
            string ViewType,
            int FilterID,
            string FilterType,
            string Search,
            int CanAdmin,
            bool SortAscending,
            int PageSize,
            int PageNum)
        {
			SqlCommand comm = CDataCommon.GetNewCommand("csp_KOL_SummaryView");

			comm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			comm.Parameters.Add(CDataCommon.CreateParameter("@ViewType", ViewType, SqlDbType.VarChar));
			comm.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID, SqlDbType.Int));
			comm.Parameters.Add(CDataCommon.CreateParameter("@FilterType", FilterType, SqlDbType.VarChar));
			comm.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
			comm.Parameters.Add(CDataCommon.CreateParameter("@CanAdmin", CanAdmin, SqlDbType.Int));
			comm.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
			comm.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
			comm.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));

			// Sent as 0 and overwritten by the procedure. It is read only after
			// ExecuteSafeDataReader returns, because ADO.NET fills output parameters only once the
			// reader is closed.
			comm.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            var Result = CDataCommon.ExecuteSafeDataReader<CEntitySummaryBases>(comm, PopulateEntitySummaryFromDataReader);
            // If @NumItems comes back without a usable value, ForceInt's fallback of 0 is used.
            Result.NumItems = (CLibraryUtils.ForceInt((comm.Parameters["@NumItems"]).Value, 0));
			return Result;
        }

        public virtual CEntityCalendarSummaryBases KOL_CalendarView(
			int AuthUserID,
			string ViewType,
			int FilterID,
            string FilterType,
            string Search,
            int FilterYear)
        {
            SqlCommand comm = CDataCommon.GetNewCommand("csp_KOL_CalendarView");

            comm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            comm.Parameters.Add(CDataCommon.CreateParameter("@ViewType", ViewType, SqlDbType.VarChar));
            comm.Parameters.Add(CDataCommon.CreateParameter("@FilterID", FilterID, SqlDbType.Int));
            comm.Parameters.Add(CDataCommon.CreateParameter("@FilterType", FilterType, SqlDbType.VarChar));
            comm.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
            comm.Parameters.Add(CDataCommon.CreateParameter("@FilterYear", FilterYear, SqlDbType.Int));
            
            var Result = CDataCommon.ExecuteSafeDataReader<CEntityCalendarSummaryBases>(comm, PopulateEntityCalendarSummaryFromDataReader);
            return Result;
        }

        public virtual CEntitySummaryBases PopulateEntitySummaryFromDataReader(CSafeDataReader reader)
        {
            // No affected records gives an empty collection instead of null, so callers can
            // enumerate the result without a null check.
            if (reader.RecordsAffected == 0)
            {
                return new CEntitySummaryBases();
            }

            CEntitySummaryBases result = new CEntitySummaryBases();

            while (reader.Read())
            {
                // suppressRead is true because the loop has already moved the reader to this row.
                // Passing null makes the single-row method create the item.
                result.Add(PopulateSingleEntitySummaryFromDataReader(reader, true, null));
            }

            return result;
        }
        
		public virtual CEntityCalendarSummaryBases PopulateEntityCalendarSummaryFromDataReader(CSafeDataReader reader) {
            if (reader.RecordsAffected == 0) {
                return new CEntityCalendarSummaryBases();
            }

            CEntityCalendarSummaryBases result = new CEntityCalendarSummaryBases();

            while (reader.Read()) {
                CEntityCalendarSummaryBase item = new CEntityCalendarSummaryBase();
                // The calendar item is created here and passed in, so the single-row method fills
                // it instead of making its own.
                PopulateSingleEntityCalendarSummaryFromDataReader(reader, true, item);
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// With suppressRead false it reads the next row itself and returns null when no rows are
        /// left. It fills Item when one is given, or else a new summary, so subclasses of
        /// CEntitySummaryBase can reuse this mapping.
        /// </summary>
        public virtual CEntitySummaryBase PopulateSingleEntitySummaryFromDataReader(
            CSafeDataReader reader,
            bool suppressRead,
            CEntitySummaryBase Item)
        {
			if (!suppressRead) {
                if (!reader.Read()) {
                    return null;
                }
            }

			if (Item == null) {
				Item = new CEntitySummaryBase();
			}
            Item.EntityID = (int)reader["Entity_ID"];
            Item.EntityTypeID = (int)reader["EntityType_ID"];
            // Convert.ChangeType lets a non-string Name column come back as a string. The other
            // columns are cast directly and must already have the exact type.
            Item.Name = (string)Convert.ChangeType(reader["Name"], typeof(string));
            Item.IsDirect = (bool)reader["Is_Direct"];

			return Item;
        }
        
        public virtual CEntityCalendarSummaryBase PopulateSingleEntityCalendarSummaryFromDataReader(
			CSafeDataReader reader, 
            bool suppressRead, 
            CEntityCalendarSummaryBase Item) {
            if (!suppressRead) {
                if (!reader.Read()) {
                    return null;
                }
            }

            if (Item == null) {
                Item = new CEntityCalendarSummaryBase();
            }
            // Fills the shared summary columns on the same object. suppressRead is true so the
            // reader is not moved a second time.
            PopulateSingleEntitySummaryFromDataReader(reader, true, Item);
		    Item.StartDate = (DateTime)reader["Start_Date"];
            Item.EndDate = (DateTime)reader["End_Date"];
            Item.Description = (string)Convert.ChangeType(reader["Description"], typeof(string));
            Item.Venue = (string)Convert.ChangeType(reader["Venue"], typeof(string));
            // Only a value that ForceInt turns into 1 sets the flag. For example, 0, 2 or a
            // missing value all give false.
            Item.IsEntityAssociation = CLibraryUtils.ForceInt(reader["Is_Entity_Association"], 0) == 1;

            return Item;
        }
        #endregion

        #region Study Group Summaries
        /// <summary>
        /// Both branches start with an empty collection, so a result with no rows still returns an
        /// empty, non-null collection.
        /// </summary>
        protected virtual CStudyGroupSummaryBases PopulateStudyGroupSummariesFromDataReader(CSafeDataReader reader) {
            CStudyGroupSummaryBases Result = null;
            if (reader.RecordsAffected == 0) {
                Result = new CStudyGroupSummaryBases();
            } else {
                Result = new CStudyGroupSummaryBases();
                while (reader.Read()) {
                    CStudyGroupSummaryBase item = new CStudyGroupSummaryBase();
                    item.GroupID = (int)reader["Group_ID"];
                    item.NumItems = (int)reader["Num_Items"];

                    Result.Add(item);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Does not move the reader, so the caller must already be on a row. It fills the given
        /// item in place and returns nothing.
        /// </summary>
        protected virtual void PopulateSingleStudyGroupSummaryDetailFromDataReader(CSafeDataReader reader, CStudyGroupSummaryDetailBase item) {
            item.StudyID = (int)reader["Study_ID"];
            item.Title = (string)reader["Title"];
            item.Subtitle = (string)reader["Subtitle"];
            item.IconTooltip = (string)reader["IconTooltip"];
        }
        #endregion
        #region Get Platform Permissions
        public virtual CPlatformComponentUserRoleBases EffectiveUserPermissions(
            int AuthUserID, 
            int? UserID = null) {
			SqlCommand comm = CDataCommon.GetNewCommand("csp_EffectiveUserPermissions");

			comm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
			// A null UserID is sent as 0, through ForceInt's fallback.
			comm.Parameters.Add(CDataCommon.CreateParameter("@User_ID", CLibraryUtils.ForceInt(UserID, 0), SqlDbType.Int));

            var Result = CDataCommon.ExecuteSafeDataReader<CPlatformComponentUserRoleBases>(comm, PopulateEffectiveUserPermissionFromDataReader);
			return Result;
        }

        /// <summary>
        /// Maps each row to a platform, component and role entry. User_Role_ID is unboxed to a
        /// nullable int.
        /// </summary>
        protected virtual CPlatformComponentUserRoleBases PopulateEffectiveUserPermissionFromDataReader(CSafeDataReader reader) {
            if (reader.RecordsAffected == 0) {
                return new CPlatformComponentUserRoleBases();
            }

            CPlatformComponentUserRoleBases result = new CPlatformComponentUserRoleBases();

            while (reader.Read()) {
                CPlatformComponentUserRoleBase item = new CPlatformComponentUserRoleBase();
                item.PlatformID = (int)reader["Platform_ID"];
                item.ComponentID = (int)reader["Component_ID"];
                item.UserRoleID = (int?)reader["User_Role_ID"];
                item.IsActive = (bool)reader["Is_Active"];
                result.Add(item);
            }

            return result;
        }

        #endregion

        #region UserBaseSummary

        public virtual CUserBaseDetails UserBaseSummary(
            int AuthUserID,
            string Search = null,
            int SortColumn = 0,
            bool SortAscending = true,
            int PageSize = 0,
            int PageNum = 0,
            enCFilterUserBaseDetailsType FilterType = 0,
            int? EntityID = null)
        {
            SqlCommand comm = CDataCommon.GetNewCommand("csp_UserBaseSummary");

            comm.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            comm.Parameters.Add(CDataCommon.CreateParameter("@EntityID", EntityID, SqlDbType.Int));
            comm.Parameters.Add(CDataCommon.CreateParameter("@FilterType", (int)FilterType, SqlDbType.Int));
            comm.Parameters.Add(CDataCommon.CreateParameter("@Search", Search, SqlDbType.VarChar));
            comm.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            comm.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            comm.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            comm.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));

            comm.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));

            var Result = CDataCommon.ExecuteSafeDataReader<CUserBaseDetails>(comm, PopulateUserBaseSummaryFromDataReader);
            // Read after the reader finishes, as in KOL_SummaryView, with 0 used when no usable
            // value comes back.
            Result.NumItems = CLibraryUtils.ForceInt((comm.Parameters["@NumItems"]).Value, 0);
            return Result;
        }

        /// <summary>
        /// Maps each row to a user detail. An empty result still gives a non-null collection.
        /// </summary>
        protected virtual CUserBaseDetails PopulateUserBaseSummaryFromDataReader(CSafeDataReader reader) {
            if (reader.RecordsAffected == 0) {
                return new CUserBaseDetails();
            }

            CUserBaseDetails result = new CUserBaseDetails();

            while (reader.Read()) {
                CUserBaseDetail item = new CUserBaseDetail();
                item.UserID = (int)reader["User_ID"];
                item.Username = (string)reader["Username"];
                item.FirstName = (string)reader["First_Name"];
                item.LastName = (string)reader["Last_Name"];
                item.Email = (string)reader["Email"];
                item.DateAdded = (DateTime?)reader["Date_Added"];
                result.Add(item);
            }
            return result;
        }
        #endregion
        #endregion
        
    }
}
