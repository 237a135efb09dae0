// Opening SQL Server libraries (017 Cmd3DImportGeometryFromP8R) and running their
// statements. Values always go in as parameters. SQL Server does not run on this machine: the code
// compiles and is followed through, not run.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Exceptions;

namespace QUADATO.Harness.StdProviders.SqlCommon.SqlHelpers
{
    public static class SqlHelper
    {
        /// <summary>
        /// The connection string of a SQL library connection (server, database, and either Windows
        /// authentication or the user and password it carries).
        /// </summary>
        public static string GetConnectionString(Connection connection)
        {
            using (var credentials = SqlServerCredentials.FromConnection(connection))
            {
                if (credentials == null)
                    throw new LibraryProviderConnectionException("The connection does not name a SQL Server library.");
                var builder = new SqlConnectionStringBuilder
                {
                    DataSource = credentials.ServerPath,
                    InitialCatalog = credentials.DatabaseName,
                    IntegratedSecurity = credentials.AuthenticationType == SqlAuthenticationType.WindowsAuthentication
                };
                if (!builder.IntegratedSecurity)
                {
                    builder.UserID = credentials.UserName ?? string.Empty;
                    builder.Password = credentials.Password ?? string.Empty;
                }
                return builder.ConnectionString;
            }
        }

        public static SqlConnection Open(Connection connection)
        {
            var sql = new SqlConnection(GetConnectionString(connection));
            try
            {
                sql.Open();
            }
            catch (SqlException ex)
            {
                sql.Dispose();
                throw new LibraryProviderConnectionException(ex.Message, ex);
            }
            return sql;
        }

        /// <summary>
        /// Opens the library's database and begins a transaction there; disposing the transaction
        /// also closes the database connection it opened. The name is not used by SQL Server
        /// transactions begun with an isolation level, so an empty one is fine.
        /// </summary>
        public static IDbTransaction BeginTransaction(this Connection connection, IsolationLevel isolationLevel, string name)
        {
            var sql = Open(connection);
            return new OwningTransaction(string.IsNullOrEmpty(name) ? sql.BeginTransaction(isolationLevel) : sql.BeginTransaction(isolationLevel, name));
        }

        /// <summary>
        /// The SQL Server transaction behind a transaction begun by BeginTransaction (or the transaction
        /// itself), with its connection.
        /// </summary>
        public static SqlTransaction GetSqlTransaction(IDbTransaction transaction) =>
            transaction is OwningTransaction owning ? owning.Inner : transaction as SqlTransaction;

        public static SqlCommand Command(SqlConnection connection, SqlTransaction transaction, string text, params (string name, object value)[] parameters)
        {
            var command = new SqlCommand(text, connection, transaction);
            foreach (var (name, value) in parameters)
                command.Parameters.AddWithValue(name, value ?? DBNull.Value);
            return command;
        }

        public static int Execute(SqlConnection connection, SqlTransaction transaction, string text, params (string name, object value)[] parameters)
        {
            using (var command = Command(connection, transaction, text, parameters))
                return command.ExecuteNonQuery();
        }

        public static List<T> Query<T>(SqlConnection connection, SqlTransaction transaction, string text, Func<IDataRecord, T> read, params (string name, object value)[] parameters)
        {
            var result = new List<T>();
            using (var command = Command(connection, transaction, text, parameters))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                    result.Add(read(reader));
            }
            return result;
        }

        /// <summary>
        /// A transaction that owns its database connection.
        /// </summary>
        private sealed class OwningTransaction : IDbTransaction
        {
            private readonly SqlTransaction _inner;
            private readonly IDbConnection _connection;

            public OwningTransaction(SqlTransaction inner)
            {
                _inner = inner;
                _connection = inner.Connection;
            }

            public IDbConnection Connection => _connection;

            public SqlTransaction Inner => _inner;

            public IsolationLevel IsolationLevel => _inner.IsolationLevel;

            public void Commit() => _inner.Commit();

            public void Rollback() => _inner.Rollback();

            public void Dispose()
            {
                _inner.Dispose();
                _connection.Dispose();
            }
        }
    }
}
