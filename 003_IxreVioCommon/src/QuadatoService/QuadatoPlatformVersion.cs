namespace IxreVio.Common.QuadatoService
{
    using System;

    public class QuadatoPlatformVersion
    {
        /// <summary>
        /// Compares ordinally, character by character, so "2.10.0" ranks below "2.6.1" and would be
        /// reported unsupported.
        /// </summary>
        public static Boolean IsXmlGeneratorSupported(String platformVersion)
        {
            return (string.CompareOrdinal(platformVersion, "2.6.1") >= 0);                                 
        }
    }
}
