/*
 * All of the services' database work goes through here. Each public call opens a fresh connection,
 * which creates the schema the first time, binds args as @p0, @p1 and so on, runs one statement
 * and disposes the connection. Insert runs its follow-up id query on that same connection. Query
 * builds a new T per row through Map, and the other readers are built on Query.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using CustomerAccess.Model.Transaction;
using Mono.Data.Sqlite;

namespace CustomerAccess.Services
{
    /// <summary>
    /// Conexión a la base SQLite de la cadena "CustomerAccess" (creada desde Schema.sql si está vacía)
    /// y ejecución de SQL con parámetros @p0, @p1, … tomados en orden de args.
    /// </summary>
    internal static class DataAccess
    {
        /// <summary>
        /// Serializes the empty-database check and schema load so two first connections in this
        /// process don't both run the script.
        /// </summary>
        private static readonly object SchemaLock = new object();

        public static List<T> Query<T>(string sql, params object[] args) where T : new()
        {
            List<T> rows = new List<T>();
            using (SqliteConnection connection = Open())
            using (IDataReader reader = Command(connection, sql, args).ExecuteReader())
            {
                while (reader.Read())
                {
                    rows.Add(Map<T>(reader));
                }
            }
            return rows;
        }

        /// <summary>Las filas, o null cuando no hay ninguna.</summary>
        public static List<T> QueryOrNull<T>(string sql, params object[] args) where T : new()
        {
            List<T> rows = Query<T>(sql, args);
            // Query itself always returns a list, possibly empty; ProvinceService calls it
            // directly and so gets an empty list instead of null.
            return rows.Any() ? rows : null;
        }

        public static T Single<T>(string sql, params object[] args) where T : new()
        {
            // First row, or null for these class types when there is none; any extra rows are read
            // and discarded.
            return Query<T>(sql, args).FirstOrDefault();
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (SqliteConnection connection = Open())
            {
                return Command(connection, sql, args).ExecuteScalar();
            }
        }

        public static int Execute(string sql, params object[] args)
        {
            using (SqliteConnection connection = Open())
            {
                return Command(connection, sql, args).ExecuteNonQuery();
            }
        }

        /// <summary>Ejecuta un INSERT y devuelve el Id de la fila nueva.</summary>
        public static long Insert(string sql, params object[] args)
        {
            using (SqliteConnection connection = Open())
            {
                Command(connection, sql, args).ExecuteNonQuery();
                // last_insert_rowid is per connection, so it must run on the connection that did
                // the INSERT; SQLite returns it as a 64-bit integer.
                return (long)Command(connection, "SELECT last_insert_rowid()").ExecuteScalar();
            }
        }

        public static long InsertTransactionRequest(TransactionRequests request)
        {
            // Type, state and Policy must all be non-null, and Policy must already carry its
            // database Id.
            return Insert("INSERT INTO TransactionRequests (TransactionTypeId, TransactionStateId, RequestDate, PolicyId) VALUES (@p0, @p1, @p2, @p3)",
                request.TransactionType.Id, request.TransactionState.Id, request.RequestDate, request.Policy.Id);
        }

        private static SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection(ConfigurationManager.ConnectionStrings["CustomerAccess"].ConnectionString);
            connection.Open();
            lock (SchemaLock)
            {
                // Runs on every open: a database whose sqlite_master lists no objects is treated
                // as new and gets the embedded schema.
                if (Convert.ToInt64(Command(connection, "SELECT count(*) FROM sqlite_master").ExecuteScalar()) == 0)
                {
                    // If the resource is absent, the null stream makes the StreamReader
                    // constructor throw.
                    using (StreamReader schema = new StreamReader(typeof(DataAccess).Assembly.GetManifestResourceStream("CustomerAccess.Schema.sql")))
                    {
                        Command(connection, schema.ReadToEnd()).ExecuteNonQuery();
                    }
                }
            }
            return connection;
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, params object[] args)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
            {
                // args[0] binds to @p0 and args[1] to @p1. A null binds as SQL NULL, and a name
                // used twice in the SQL, as in GetClientFilter, binds once.
                command.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            }
            return command;
        }

        /// <summary>Cada columna va a la propiedad de igual nombre.</summary>
        private static T Map<T>(IDataRecord record) where T : new()
        {
            T item = new T();
            for (int i = 0; i < record.FieldCount; i++)
            {
                // Columns match properties by exact name, aliases included. Unmatched columns and
                // SQL NULLs are skipped, so the property keeps its default.
                var property = typeof(T).GetProperty(record.GetName(i));
                if (property != null && !record.IsDBNull(i))
                {
                    // Nullable targets convert to their underlying type, and the invariant culture
                    // keeps parsing locale-independent. For example, a long 1 becomes true for
                    // Downloaded, and a long 3 becomes 3 for int? Floor.
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    property.SetValue(item, Convert.ChangeType(record.GetValue(i), type, CultureInfo.InvariantCulture));
                }
            }
            return item;
        }
    }
}
