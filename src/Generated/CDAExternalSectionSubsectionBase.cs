/*
 * Reads and writes ExternalSection_Subsection rows as CEExternalSectionSubsection entities, mostly
 * through stored procedures and in one case through SQL text built by the caller. Save and both
 * Delete overloads resolve a CConnectionTx with CConnectionTx.GetConnectionTx and run their
 * commands on it. They commit on success, roll back and rethrow on any exception, and close the
 * connection in finally. The read methods build commands with no transaction and pass them to
 * CDataCommon.ExecuteSafeDataReader, with PopulateFromDataReader or PopulateSingleFromDataReader
 * as the callback that turns rows into CEExternalSectionSubsectionExt objects. The paged reads
 * then take a total count from an @NumItems output parameter once ExecuteSafeDataReader has
 * returned.
 */
namespace Base.Data.DataAccess.Generated
{
    using Base.Business.Entities;
    using Base.Business.Entities.Generated;
    using Base.Data.DataAccess;
    using Base.Data.DataAccess.Generated;
    using Welravia.Library;
    using Welravia.Library.Entities;
    using Welravia.Library.Utils;
    using Welravia.Web.Utils;
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Every member is virtual, so a derived data-access class can replace one operation and
    /// inherit the rest.
    /// </summary>
    public class CDAExternalSectionSubsectionBase
    {
        
        public virtual CEExternalSectionSubsection Save(int AuthUserID, CEExternalSectionSubsection ExternalSectionSubsection, CConnectionTx cnnTx)
        {
            // Reassigning the parameter only changes this method's copy, so the caller's variable
            // keeps whatever it held before the call.
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                System.Data.SqlClient.SqlCommand command = CDataCommon.GetNewCommand("gsp_ExternalSection_Subsection_Save", cnnTx);
                command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", ExternalSectionSubsection.SectionID, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", ExternalSectionSubsection.SubsectionID, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@SubsectionType_ID", ExternalSectionSubsection.SubsectionTypeID, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@Order_No", ExternalSectionSubsection.OrderNo, SqlDbType.Int));
                // InputOutput sends the entity's current TransactionID in and lets the procedure
                // write a new one back into the same parameter.
                command.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalSectionSubsection.TransactionID, SqlDbType.Int, ParameterDirection.InputOutput));
                CDataCommon.ExecuteNonQuery(command);
                // The result is always wrapped as a non-null int?, so after a successful save
                // TransactionID has a value even if it was null before; 0 is the fallback handed
                // to ForceInt.
                ExternalSectionSubsection.TransactionID = new Nullable<int>(CLibraryUtils.ForceInt(command.Parameters["@Transaction_ID"].Value, 0));
                // Reached only after ExecuteNonQuery and the output read both succeed; an
                // exception from either goes to the catch instead, and no commit happens.
                cnnTx.Commit();
            }
            catch (Exception exception)
            {
                // Roll back first, then rethrow the same exception object so the caller still sees
                // the failure; finally still runs afterwards.
                cnnTx.Rollback();
                throw exception;
            }
            finally
            {
                // Runs after Commit on success and after Rollback on failure, so the connection is
                // closed on both paths.
                cnnTx.Close();
            }
            return ExternalSectionSubsection;
        }
        
        /// <summary>
        /// Deletes the one row identified by SectionID and SubsectionID. TransactionID goes in as a
        /// plain input, and because the entity holds it as int? the procedure may receive null.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEExternalSectionSubsection ExternalSectionSubsection, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                System.Data.SqlClient.SqlCommand command = CDataCommon.GetNewCommand("gsp_ExternalSection_Subsection_Delete", cnnTx);
                command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", ExternalSectionSubsection.TransactionID, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", ExternalSectionSubsection.SectionID, SqlDbType.Int));
                command.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", ExternalSectionSubsection.SubsectionID, SqlDbType.Int));
                CDataCommon.ExecuteNonQuery(command);
                cnnTx.Commit();
            }
            catch (Exception exception)
            {
                cnnTx.Rollback();
                throw exception;
            }
            finally
            {
                cnnTx.Close();
            }
        }
        
        /// <summary>
        /// Runs the delete procedure once per item on one connection and commits once after the
        /// loop. If the third of five items throws, Rollback is called and Commit is never reached.
        /// An empty collection runs no command and goes straight to Commit.
        /// </summary>
        public virtual void Delete(int AuthUserID, CEExternalSectionSubsections ExternalSectionSubsections, CConnectionTx cnnTx)
        {
            cnnTx = CConnectionTx.GetConnectionTx(cnnTx);
            try
            {
                foreach (CEExternalSectionSubsection item in ExternalSectionSubsections)
                {
                    // A fresh command per item, since each one carries that item's own key and
                    // TransactionID values.
                    System.Data.SqlClient.SqlCommand command = CDataCommon.GetNewCommand("gsp_ExternalSection_Subsection_Delete", cnnTx);
                    command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
                    command.Parameters.Add(CDataCommon.CreateParameter("@Transaction_ID", item.TransactionID, SqlDbType.Int));
                    command.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", item.SectionID, SqlDbType.Int));
                    command.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", item.SubsectionID, SqlDbType.Int));
                    CDataCommon.ExecuteNonQuery(command);
                }
                cnnTx.Commit();
            }
            catch (Exception exception)
            {
                cnnTx.Rollback();
                throw exception;
            }
            finally
            {
                cnnTx.Close();
            }
        }
        
        /// <summary>
        /// The callback is the one-argument PopulateSingleFromDataReader, which calls Read itself
        /// and returns null when there is no row. So a key that matches nothing yields null from
        /// the callback rather than an exception.
        /// </summary>
        public virtual CEExternalSectionSubsection GetByPrimaryKey(int AuthUserID, int Section_ID, int Subsection_ID)
        {
            System.Data.SqlClient.SqlCommand command = CDataCommon.GetNewCommand("gsp_ExternalSection_Subsection_GetByPrimaryKey");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", Section_ID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", Subsection_ID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEExternalSectionSubsection>(command, new Func<CSafeDataReader, CEExternalSectionSubsection>(this.PopulateSingleFromDataReader));
        }
        
        public virtual CEExternalSectionSubsections GetByForeignKey(int AuthUserID, int Section_ID, int Subsection_ID, Nullable<int> SubsectionType_ID, int PresentationVersionID, enColExternalSectionSubsection SortColumn, bool SortAscending, int PageSize, int PageNum)
        {
            System.Data.SqlClient.SqlCommand command = CDataCommon.GetNewCommand("gsp_ExternalSection_Subsection_GetByForeignKey");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", Section_ID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", Subsection_ID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SubsectionType_ID", SubsectionType_ID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@PresentationVersionID", PresentationVersionID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            // Starts at 0 and is InputOutput so the procedure can write the total back. It is read
            // only after ExecuteSafeDataReader returns.
            command.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEExternalSectionSubsections temp = CDataCommon.ExecuteSafeDataReader<CEExternalSectionSubsections>(command, new Func<CSafeDataReader, CEExternalSectionSubsections>(this.PopulateFromDataReader));
            temp.NumItems = CLibraryUtils.ForceInt(command.Parameters["@NumItems"].Value, 0);
            return temp;
        }
        
        /// <summary>
        /// Same filters as GetByForeignKey plus a keyword. Here the paging arguments come before
        /// the sort arguments, so positional callers must follow this signature and not the other
        /// one.
        /// </summary>
        public virtual CEExternalSectionSubsections GetSearchByForeignKey(int AuthUserID, int Section_ID, int Subsection_ID, Nullable<int> SubsectionType_ID, int PresentationVersionID, string Keyword, int PageSize, int PageNum, enColExternalSectionSubsection SortColumn, bool SortAscending)
        {
            // Only the text returned by ParseSQLSearchText is sent to the procedure; the raw
            // Keyword is not used after this line.
            string Keyword2 = CUtils.ParseSQLSearchText(Keyword);
            System.Data.SqlClient.SqlCommand command = CDataCommon.GetNewCommand("gsp_ExternalSection_Subsection_GetSearchByForeignKey");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Section_ID", Section_ID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Subsection_ID", Subsection_ID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SubsectionType_ID", SubsectionType_ID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@PresentationVersionID", PresentationVersionID, SqlDbType.Int));
            // SqlDbType.VarChar sends the parsed keyword as a non-Unicode string.
            command.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword2, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SortColumn", SortColumn, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@SortAscending", SortAscending, SqlDbType.Bit));
            command.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEExternalSectionSubsections temp = CDataCommon.ExecuteSafeDataReader<CEExternalSectionSubsections>(command, new Func<CSafeDataReader, CEExternalSectionSubsections>(this.PopulateFromDataReader));
            temp.NumItems = CLibraryUtils.ForceInt(command.Parameters["@NumItems"].Value, 0);
            return temp;
        }
        
        public virtual CEExternalSectionSubsections GetAll(int AuthUserID)
        {
            System.Data.SqlClient.SqlCommand command = CDataCommon.GetNewCommand("gsp_ExternalSection_Subsection_GetAll");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEExternalSectionSubsections>(command, new Func<CSafeDataReader, CEExternalSectionSubsections>(this.PopulateFromDataReader));
        }
        
        public virtual CEExternalSectionSubsections GetSearch(int AuthUserID, string Keyword, int PageSize, int PageNum)
        {
            string Keyword2 = CUtils.ParseSQLSearchText(Keyword);
            System.Data.SqlClient.SqlCommand command = CDataCommon.GetNewCommand("gsp_ExternalSection_Subsection_GetSearch");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword2, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageSize", PageSize, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@PageNum", PageNum, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@NumItems", 0, SqlDbType.Int, ParameterDirection.InputOutput));
            CEExternalSectionSubsections temp = CDataCommon.ExecuteSafeDataReader<CEExternalSectionSubsections>(command, new Func<CSafeDataReader, CEExternalSectionSubsections>(this.PopulateFromDataReader));
            temp.NumItems = CLibraryUtils.ForceInt(command.Parameters["@NumItems"].Value, 0);
            return temp;
        }
        
        public virtual CEExternalSectionSubsections GetSearchTop(int AuthUserID, string Keyword, int TopNum)
        {
            string Keyword2 = CUtils.ParseSQLSearchText(Keyword);
            System.Data.SqlClient.SqlCommand command = CDataCommon.GetNewCommand("gsp_ExternalSection_Subsection_GetSearchTop");
            command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", AuthUserID, SqlDbType.Int));
            command.Parameters.Add(CDataCommon.CreateParameter("@Keyword", Keyword2, SqlDbType.VarChar));
            command.Parameters.Add(CDataCommon.CreateParameter("@TopNum", TopNum, SqlDbType.Int));
            return CDataCommon.ExecuteSafeDataReader<CEExternalSectionSubsections>(command, new Func<CSafeDataReader, CEExternalSectionSubsections>(this.PopulateFromDataReader));
        }
        
        public virtual CEExternalSectionSubsection PerformActionSingle(int AuthUserID, IServiceAction action)
        {
            return null;
        }
        
        public virtual CEExternalSectionSubsections PerformActionMultiple(int AuthUserID, IServiceAction action)
        {
            if (action is IQueryAction<CEExternalSectionSubsection>)
            {
                IQueryAction<CEExternalSectionSubsection> action2 = ((IQueryAction<CEExternalSectionSubsection>)(action));
                // The select source is taken from a new entity instance, not from anything the
                // caller passes in.
                action2.SelectFrom = new CEExternalSectionSubsection().DBSelectFrom;
                try
                {
                    string str = action2.ToSQL();
                    System.Data.SqlClient.SqlCommand command = CDataCommon.GetNewCommand(str);
                    // str holds SQL text rather than a procedure name, so the command type is set
                    // to Text.
                    command.CommandType = CommandType.Text;
                    // When IgnoreUserPermission is true, the admin user ID from
                    // CDAUser.GetAdminUserID replaces AuthUserID. Either way a non-null int? is
                    // sent.
                    command.Parameters.Add(CDataCommon.CreateParameter("@Auth_User_ID", (action2.IgnoreUserPermission ? new Nullable<int>(CDAUser.GetAdminUserID()) : new Nullable<int>(AuthUserID)), SqlDbType.Int));
                    foreach (CSQLParam param in action2.Params)
                    {
                        // Each action parameter keeps the name, value and database type the action
                        // gave it.
                        command.Parameters.Add(CDataCommon.CreateParameter(param.Name, param.Value, param.DBType));
                    }
                    CEExternalSectionSubsections temp = CDataCommon.ExecuteSafeDataReader<CEExternalSectionSubsections>(command, new Func<CSafeDataReader, CEExternalSectionSubsections>(this.PopulateFromDataReader));
                    // There is no paging on this path, so the total is just the number of rows
                    // read: 12 rows give NumItems = 12.
                    temp.NumItems = temp.Count;
                    return temp;
                }
                catch (Exception ex)
                {
                    // ToSQL is run again to include the query text in the mail. The exception is
                    // rethrown after mailing, so the caller still sees the failure.
                    CUtils.SendEmail("sql.alerts@mail.example", "sql.alerts@mail.example", "", "Dynamic SQL Error", ex.ToString() + "<br/><br/>" + action2.ToSQL(), true, null, "");
                    throw;
                }
            }
            // This is returned when the action is not an IQueryAction of this entity.
            return new CEExternalSectionSubsections();
        }
        
        public virtual CEntityBase PerformActionSingleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        
        public virtual CEntityArrayReturn PerformActionMultipleCustom(int AuthUserID, IServiceAction action, CConnectionTx cnnTx)
        {
            return null;
        }
        
        /// <summary>
        /// Used as the callback for single-row reads: suppressRead is false, so the overload below
        /// calls Read itself.
        /// </summary>
        public virtual CEExternalSectionSubsection PopulateSingleFromDataReader(CSafeDataReader reader)
        {
            return this.PopulateSingleFromDataReader(reader, false);
        }
        
        /// <summary>
        /// With suppressRead false, this method advances the reader and returns null when no row is
        /// left. With it true, the caller has already called Read, as the loop in
        /// PopulateFromDataReader does, and the current row is mapped directly.
        /// </summary>
        public virtual CEExternalSectionSubsection PopulateSingleFromDataReader(CSafeDataReader reader, bool suppressRead)
        {
            if (!(suppressRead || reader.Read()))
            {
                return null;
            }
            // The Ext subtype is created so the joined name columns read below have properties to
            // land in; callers receive it as the base entity type.
            CEExternalSectionSubsectionExt entity = new CEExternalSectionSubsectionExt();
            object transactionID;
            object dateAdded;
            object dateModified;
            object updatedBy;
            
            entity.SectionID = ((int)(reader["Section_ID"]));
            entity.SubsectionID = ((int)(reader["Subsection_ID"]));
            entity.SectionID = ((int)(reader["Section_ID"]));
            entity.SubsectionID = ((int)(reader["Subsection_ID"]));
            entity.SubsectionTypeID = ((System.Nullable<int>)(reader["SubsectionType_ID"]));
            entity.OrderNo = ((int)(reader["Order_No"]));
            // Unboxing a null object to int? gives null, so these casts accept either a boxed
            // value or a null from the reader.
            transactionID = reader["Transaction_ID"];
            entity.TransactionID = ((System.Nullable<int>)(transactionID));
            dateAdded = reader["Date_Added"];
            entity.DateAdded = ((System.Nullable<System.DateTime>)(dateAdded));
            dateModified = reader["Date_Modified"];
            entity.DateModified = ((System.Nullable<System.DateTime>)(dateModified));
            updatedBy = reader["Updated_By"];
            entity.UpdatedBy = ((System.Nullable<int>)(updatedBy));
            // Convert.ChangeType with typeof(string) turns a non-string column value into its
            // string form and leaves a null reference as null.
            entity.SubsectionContent = ((string)(System.Convert.ChangeType(reader["Subsection_Content"], typeof(string))));
            entity.SubsectionDisplayName = ((string)(System.Convert.ChangeType(reader["Subsection_Display_Name"], typeof(string))));
            // These name columns are read for every row, so each result set handed to this mapper,
            // including text from PerformActionMultiple, is read for them.
            entity.SectionIDName = ((string)(System.Convert.ChangeType(reader["Section_ID_Name"], typeof(string))));
            entity.SubsectionIDName = ((string)(System.Convert.ChangeType(reader["Subsection_ID_Name"], typeof(string))));
            entity.SubsectionTypeIDName = ((string)(System.Convert.ChangeType(reader["SubsectionType_ID_Name"], typeof(string))));
            return entity;
        }
        
        /// <summary>
        /// Returns an empty collection without reading any rows when RecordsAffected is 0.
        /// Otherwise each row is mapped in turn, and the result keeps the reader's row order.
        /// </summary>
        public virtual CEExternalSectionSubsections PopulateFromDataReader(CSafeDataReader reader)
        {
            if ((reader.RecordsAffected == 0))
            {
                return new CEExternalSectionSubsections();
            }
            CEExternalSectionSubsections entities = new CEExternalSectionSubsections();
            while (reader.Read())
            {
                // Passing true stops the single-row mapper from calling Read a second time. With
                // rows A, B, C and false, the loop would read A, the mapper would read and map B,
                // the loop would read C, and the mapper's Read would then fail and add null,
                // giving [B, null].
                entities.Add(this.PopulateSingleFromDataReader(reader, true));
            }
            return entities;
        }
    }
}
