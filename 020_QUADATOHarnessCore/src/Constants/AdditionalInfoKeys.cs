/*
 * Key names for additional-info entries such as database, server, credentials and cloud addresses.
 * The fields are static but neither readonly nor const, so any code can reassign them.
 */
namespace QUADATO.Harness.Core.Constants
{
    public static class AdditionalInfoKeys
    {
        public static string DbName = "DBName";

        public static string ServerName = "Server";

        public static string UserName = "Uname";

        public static string CloudUrl = "CloudUrl";

        public static string CloudUrlFrontend = "CloudUrlFrontend";

        public static string Password = "Pwd";

        public static string WinAuthentification = "WinAuth";

        public static string NoGui = "NoGui";

        public static string NoSave = "NoSave";
    }
}
