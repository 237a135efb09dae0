namespace IxreVio.Common.QuadatoService
{
    using System;

    public class QuadatoPlatformVersion
    {
        /// <summary>
        /// Compares component by component when the version parses, so "2.10.0" ranks above "2.6.1";
        /// otherwise compares ordinally, character by character.
        /// </summary>
        public static Boolean IsXmlGeneratorSupported(String platformVersion)
        {
            Version parsed;
            if (Version.TryParse(platformVersion, out parsed))
            {
                return parsed >= new Version(2, 6, 1);
            }
            return (string.CompareOrdinal(platformVersion, "2.6.1") >= 0);                                 
        }
    }
}
