/*
 * Serializable database settings for translations: the constructor starts six string properties as
 * empty, and SetSqlDbParameters fills the SQL fields from one multi-line setting.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Connector
{
    [DataContract]
    public class PlatformTranslationsSettings : IPlatformTranslationsSettings
    {
        public PlatformTranslationsSettings()
        {
            AccesDbPath = string.Empty;
            DataBaseMode = string.Empty;
            SqlDbName = string.Empty;
            SqlDbServer = string.Empty;
            SqlDbUser = string.Empty;
            SqlDbAutenticationType = string.Empty;
        }

        [DataMember]
        public string AccesDbPath { get; set; }

        [DataMember]
        public string SqlDbServer { get; private set; }

        [DataMember]
        public string SqlDbName { get; private set; }

        [DataMember]
        public string SqlDbAutenticationType { get; private set; }

        [DataMember]
        public string SqlDbUser { get; private set; }

        [DataMember]
        public string SqlDbPassword { get; private set; }


        [DataMember]
        public string DataBaseMode { get; set; }

        [OperationContract]
        public void SetSqlDbParameters(string platformSqlSetting)
        {
            // Splits on CRLF or LF and keeps empty entries, so "srv\ndb\nauth\nuser\npw\n" gives
            // six parts, the last one empty.
            string[] splitted = platformSqlSetting.Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None);
            // Only an input of exactly six lines is applied, and only the first five are stored;
            // any other count leaves all properties unchanged.
            if (splitted.Length == 6)
            {
                SqlDbServer = splitted[0];
                SqlDbName = splitted[1];
                SqlDbAutenticationType = splitted[2];
                SqlDbUser = splitted[3];
                SqlDbPassword = splitted[4];
            }
        }


    }
}
