/*
 * Holds supported platform major version strings and a minimum version string; each property call
 * builds a new array, so callers cannot change the list.
 */
namespace Connector.Prerequisites
{
    public class SupportedPlatforms
    {
        public const string PlatformMajorVersion28 = "2.8";
        public const string PlatformMajorVersion29 = "2.9";
        public const string MinPlatformVersionWithXmlGeneratorSupport = "2.6.1";
        public static string[] SupportedPlatformMajorVersions { get { return new string[] { PlatformMajorVersion28, PlatformMajorVersion29 }; } }
    }
}
