// The constants and limits that the files name as Defines. The three time spans are the defaults; Settings.config may only shorten them
// (AppConfiguration.LoadConfiguration).
using System;

namespace Quadato.IdentityClient.Core
{
    public static class Defines
    {
        /// <summary>How long the program may be used offline after the grace period has started.</summary>
        public static TimeSpan MaxGracePeriod = TimeSpan.FromDays(7);

        /// <summary>How long the program may run without reaching the sign-in service.</summary>
        public static TimeSpan MaxOfflineTime = TimeSpan.FromDays(7);

        /// <summary>How long before the end of the grace period the user is warned.</summary>
        public static TimeSpan WarningTimeSpan = TimeSpan.FromDays(2);

        /// <summary>Name prefix of the memory-mapped file that receives the published authentication data.</summary>
        public const string QuadatoMemoryMappedAuthDataName = "Quadato.IdentityClient.AuthData.";

        /// <summary>Name prefix of the memory-mapped file that holds the calling program's parameters.</summary>
        public const string QuadatoMemoryMappedCallingParameterName = "Quadato.IdentityClient.CallingParameter.";
    }
}
