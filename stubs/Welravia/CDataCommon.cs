// Stand-in for the maker's CDataCommon (Welravia.Web.Utils): runs each SqlCommand that the data-access
// layer builds on MariaDB through MySqlConnector, keeping its text, type, parameter names, values,
// types and directions, and copying output values back onto the SqlParameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using MySqlConnector;

namespace Welravia.Web.Utils
{
    public static class CDataCommon
    {
        /// <summary>Setting: the connection string, from the environment variable BACKEND_DB.</summary>
        public static string ConnectionString
        {
            get
            {
                return Environment.GetEnvironmentVariable("BACKEND_DB")
                    ?? "Server=localhost;Database=backend;User ID=backend;Password=backend";
            }
        }

        static readonly ConditionalWeakTable<SqlCommand, CConnectionTx> s_transactions = new ConditionalWeakTable<SqlCommand, CConnectionTx>();

        static readonly Dictionary<SqlDbType, MySqlDbType> s_types = new Dictionary<SqlDbType, MySqlDbType>
        {
            { SqlDbType.Int, MySqlDbType.Int32 }, { SqlDbType.SmallInt, MySqlDbType.Int16 }, { SqlDbType.BigInt, MySqlDbType.Int64 },
            { SqlDbType.TinyInt, MySqlDbType.UByte }, { SqlDbType.Bit, MySqlDbType.Bool }, { SqlDbType.Decimal, MySqlDbType.Decimal },
            { SqlDbType.Money, MySqlDbType.Decimal }, { SqlDbType.Float, MySqlDbType.Double }, { SqlDbType.Real, MySqlDbType.Float },
            { SqlDbType.DateTime, MySqlDbType.DateTime }, { SqlDbType.SmallDateTime, MySqlDbType.DateTime }, { SqlDbType.Date, MySqlDbType.Date },
            { SqlDbType.VarChar, MySqlDbType.VarChar }, { SqlDbType.NVarChar, MySqlDbType.VarChar }, { SqlDbType.Char, MySqlDbType.VarChar },
            { SqlDbType.NChar, MySqlDbType.VarChar }, { SqlDbType.Text, MySqlDbType.Text }, { SqlDbType.NText, MySqlDbType.Text },
            { SqlDbType.Xml, MySqlDbType.Text }, { SqlDbType.UniqueIdentifier, MySqlDbType.Guid },
            { SqlDbType.VarBinary, MySqlDbType.Blob }, { SqlDbType.Image, MySqlDbType.Blob },
        };

        public static SqlCommand GetNewCommand(string text)
        {
            return new SqlCommand(text) { CommandType = CommandType.StoredProcedure };
        }

        public static SqlCommand GetNewCommand(string text, CConnectionTx cnnTx)
        {
            SqlCommand command = GetNewCommand(text);
            if (cnnTx != null)
            {
                s_transactions.AddOrUpdate(command, cnnTx);
            }
            return command;
        }

        public static SqlParameter CreateParameter(string name, object value, SqlDbType type)
        {
            return CreateParameter(name, value, type, ParameterDirection.Input);
        }

        public static SqlParameter CreateParameter(string name, object value, SqlDbType type, ParameterDirection direction)
        {
            return new SqlParameter(name, type) { Value = value ?? DBNull.Value, Direction = direction };
        }

        public static int ExecuteNonQuery(SqlCommand command)
        {
            return Execute(command, c => c.ExecuteNonQuery());
        }

        public static T ExecuteSafeDataReader<T>(SqlCommand command, Func<CSafeDataReader, T> populate)
        {
            return Execute(command, c =>
            {
                using (MySqlDataReader reader = c.ExecuteReader())
                {
                    return populate(new CSafeDataReader(reader));
                }
            });
        }

        public static DataSet ExecuteDataSet(SqlCommand command)
        {
            return Execute(command, c =>
            {
                DataSet dataSet = new DataSet();
                new MySqlDataAdapter(c).Fill(dataSet);
                return dataSet;
            });
        }

        internal static MySqlConnection OpenConnection()
        {
            MySqlConnection connection = new MySqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        static T Execute<T>(SqlCommand command, Func<MySqlCommand, T> run)
        {
            s_transactions.TryGetValue(command, out CConnectionTx cnnTx);
            MySqlConnection own = cnnTx == null ? OpenConnection() : null;
            try
            {
                using (MySqlCommand mysql = new MySqlCommand(command.CommandText, own ?? cnnTx.Connection, cnnTx?.Transaction))
                {
                    mysql.CommandType = command.CommandType;
                    foreach (SqlParameter p in command.Parameters)
                    {
                        mysql.Parameters.Add(ToMySql(p));
                    }
                    T result = run(mysql);
                    for (int i = 0; i < command.Parameters.Count; i++)
                    {
                        if (command.Parameters[i].Direction != ParameterDirection.Input)
                        {
                            command.Parameters[i].Value = mysql.Parameters[i].Value;
                        }
                    }
                    return result;
                }
            }
            finally
            {
                own?.Dispose();
            }
        }

        static MySqlParameter ToMySql(SqlParameter p)
        {
            object value = p.Value ?? DBNull.Value;
            if (value is Enum)
            {
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            }
            MySqlParameter result = new MySqlParameter(p.ParameterName, value) { Direction = p.Direction };
            if (s_types.TryGetValue(p.SqlDbType, out MySqlDbType type))
            {
                result.MySqlDbType = type;
            }
            return result;
        }
    }
}
