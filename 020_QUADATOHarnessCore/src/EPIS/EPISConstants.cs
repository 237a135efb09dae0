/*
 * Gathers string constants: update command words, action names, config file names, and, in Dll,
 * assembly file names, namespace-qualified class names and bare member names. These are plain
 * strings, so the compiler never checks them against the types they name; renaming such a type or
 * member requires the matching text here to change as well.
 */
namespace QUADATO.Harness.Core.EPIS
{
    public static class EPISConstants
    {
        /// <summary>
        /// The full variant's text begins with the plain one's, so a prefix test for forceupdate
        /// also matches forceupdate_full.
        /// </summary>
        public const string UpdateCommandFull = "forceupdate_full";
        public const string UpdateCommand = "forceupdate";
        public const string SynchronizationPrefixToIgnore = "$NoPrefix";

        public const string CheckInProjectActionName = "CheckInProject";
        public const string InsertProjectActionName = "InsertProject";
        public const string SaveProjectActionName = "SaveProject";
        public const string ExportDocumentsActionName = "ExportDocuments";
        public const string PropertiesSpecifiedSuffix = "Specified";

        /// <summary>
        /// These hold file names only, with no directory part.
        /// </summary>
        public static class ConfigFiles
        {
            public const string ErpPdmConfigXml = "ERP-PDM_Config.xml";
            public const string HpdConfig = "HpD_Config.xml";
            public const string HpdLocalConfig = "HpD_Local_Config.xml";
        }

        /// <summary>
        /// Dll mixes three kinds of value: assembly file names, full class names and bare member
        /// names.
        /// </summary>
        public static class Dll
        {
            public const string CommunicationXmlDll = "Quadato.Communication.XML.dll";
            public const string UtilsResoucesDll = "Quadato.Utils.Resources.dll";
            public const string MiddlewareResourcesDll = "QuadatoMiddleware.resources.dll";
            public const string ErpPdmConfigClassName = "Quadato.Communication.XML.Configuration.ErpPdmConfig";
            public const string DialogClassName = "Quadato.Communication.XML.Configuration.Dialog";
            public const string HpdConfigClassName = "Quadato.Communication.XML.Configuration.HpDConfig";
            public const string HpdLocalConfigClassName = "Quadato.Communication.XML.Configuration.HpDLocalConfig";
            public const string StructuredBomViewGroupSettingsClassName = "Quadato.Communication.XML.Configuration.StructuredBomViewGroupSettings";
            public const string QuadatoToUserPropertyMappingClassName = "Quadato.Communication.XML.Configuration.QuadatoToUserPropertyMapping";
            public const string EisSerializationClassName = "Quadato.Communication.XML.Tools.EisSerialization";
            public const string ConfigSerializationClassName = "Quadato.Communication.XML.Tools.ConfigSerialization";
            public const string XmlSerializationClassName = "Quadato.Communication.XML.Tools.XmlSerialization";
            /// <summary>
            /// This is a type in Quadato.Utils.Resources, not System.Resources.ResourceManager.
            /// </summary>
            public const string ResourceManagerClassName = "Quadato.Utils.Resources.ResourceManager";
            /// <summary>
            /// Bare member names from here on, with no type part attached.
            /// </summary>
            public const string SaveEisSettings = "SaveEisSettings";
            public const string GetEisWithoutValidation = "GetEisWithoutValidation";
            public const string GetConfigDeserialized = "GetConfigDeserialized";
            public const string GetXmlDeserialized = "GetXmlDeserialized";
            public const string Init = "Init";
        }
    }
}
