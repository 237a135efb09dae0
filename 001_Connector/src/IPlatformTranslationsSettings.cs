/*
 * Translation database settings: an Access path, a mode and SQL Server values; those SQL values
 * have no setter here, only SetSqlDbParameters.
 */
namespace Connector
{
  public interface IPlatformTranslationsSettings
  {
    string AccesDbPath { get; set; }

    string SqlDbServer { get; }

    string SqlDbName { get; }

    string SqlDbAutenticationType { get; }

    string SqlDbUser { get; }

    string SqlDbPassword { get; }

    string DataBaseMode { get; set; }

    void SetSqlDbParameters(string platformSqlSetting);
  }
}
