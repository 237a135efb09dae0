// Stand-in for the EPIS XML library (loaded by reflection from the suite's bin folder): the serializers 020's EPIS
// configuration classes call. 020 invokes these methods with a configuration object as target, so they are static;
// it creates the classes with CreateInstance, so they are not static classes.
using System.IO;
using System.Xml.Serialization;
using Quadato.Communication.XML.Configuration;

namespace Quadato.Communication.XML.Tools
{
    /// <summary>Reads the suite's configuration files (HpD_Local_Config.xml, HpD_Config.xml, ERP-PDM_Config.xml).</summary>
    public class ConfigSerialization
    {
        public static T GetConfigDeserialized<T>(string path)
        {
            return XmlFiles.Read<T>(path);
        }
    }

    /// <summary>Reads and writes the structured-BOM dialog settings (EIS file, root <see cref="Dialog"/>).</summary>
    public class EisSerialization
    {
        /// <summary>Reads the file as the settings class of this library version.</summary>
        public static Dialog GetEisWithoutValidation(string path)
        {
            return XmlFiles.Read<Dialog>(path);
        }

        /// <summary>Reads the file as the given settings class, whatever version wrote it.</summary>
        public static T GetEisWithoutValidation<T>(string path)
        {
            return XmlFiles.Read<T>(path);
        }

        /// <summary>
        /// Writes the settings to the file. The stand-in writes the same XML whether or not the caller asks for a
        /// version-bound file (versionDependent).
        /// </summary>
        public static void SaveEisSettings<T>(T settings, string path, bool versionDependent)
        {
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, settings);
            }
        }
    }

    internal static class XmlFiles
    {
        public static T Read<T>(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
