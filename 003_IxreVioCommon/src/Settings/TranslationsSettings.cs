namespace IxreVio.Common.Settings
{
    /// <summary>
    /// Where the translations database lives.
    /// </summary>
    public enum TranslationsDatabaseEnumType
    {
        accessdb,
        sqlserver
    }

    /// <summary>
    /// How the translations SQL Server database is logged on to.
    /// </summary>
    public enum SqlLogonEnumType
    {
        sqlServerLogon,
        windowsAthenticationSqlLogon
    }

    /// <summary>
    /// Connection data of the translations SQL Server database.
    /// </summary>
    public class TranslationsSqlDbConnectionParameters
    {
        public TranslationsSqlDbConnectionParameters(string server, string database, string user, string password, SqlLogonEnumType logonType)
        {
            Server = server;
            Database = database;
            User = user;
            Password = password;
            LogonType = logonType;
        }

        public string Server { get; private set; }

        public string Database { get; private set; }

        public string User { get; private set; }

        public string Password { get; private set; }

        public SqlLogonEnumType LogonType { get; private set; }
    }
}
