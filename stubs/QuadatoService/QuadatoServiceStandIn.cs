// Stand-in for the hosting platform (a host program that cannot run here). It answers the
// IQuadatoService calls that the spreadsheet add-in's logic (part 002) makes, from small files
// that it reads; the platform's own work (generating, previews, opening projects) is not part of
// it. Host it with IxreVioConnector.GetServiceHost(new QuadatoServiceStandIn(dir), port).
//
// Files:
//   <data>/directories.txt    key=value lines: Projects, Templates, Macros, Translations
//   <data>/translations.txt   key=value lines: DataBaseMode, AccesDbPath, SqlDbServer, SqlDbName,
//                             SqlDbAutenticationType, SqlDbUser, SqlDbPassword
//   <data>/parts.txt          one part a line: number;variant;propertyId=value;...
//   a macro file              the macro's structure as DataContract XML of a MacroDataBase
//                             (WindowMacroData, SymbolMacroData or PageMacroData)
//   a project file            lines P;id_index;name;value (project property),
//                             U;id_index;name;value (user-defined property),
//                             S;structure;value;description (a structure identifier, e.g.
//                             S;MountingLocation;+A1;Cabinet A1) and
//                             D;higher-level function;mounting location;function assignment;
//                             installation site;mounting site;function number;user defined
//                             (one structure of the project)
// Licence options: the stand-in always refuses (nothing is licensed).
namespace QuadatoService
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using Connector;
    using Connector.Data;
    using Connector.Part;
    using Connector.ProPanelFilter;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class QuadatoServiceStandIn : IQuadatoService
    {
        private readonly string _dataDirectory;

        public QuadatoServiceStandIn(string dataDirectory)
        {
            _dataDirectory = dataDirectory;
        }

        private Dictionary<string, string> ReadKeyValues(string fileName)
        {
            var result = new Dictionary<string, string>();
            var path = Path.Combine(_dataDirectory, fileName);
            if (!File.Exists(path))
            {
                return null;
            }
            foreach (var line in File.ReadAllLines(path))
            {
                var separator = line.IndexOf('=');
                if (separator > 0)
                {
                    result[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                }
            }
            return result;
        }

        private static string Get(Dictionary<string, string> values, string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : string.Empty;
        }

        public ILicenseOptions GetLicenseOptions()
        {
            return new LicenseOptions(false, false);
        }

        public ILicenseOptions GetProductVariantLicenseOptions()
        {
            return new LicenseOptions(false, false);
        }

        public void Ping(out string startupMessage)
        {
            startupMessage = string.Empty;
        }

        public void Close()
        {
        }

        public void SetCultureUI(string langUI)
        {
        }

        public bool GetStructuredMacroInformation(string pathToMacro, out IMacroDataProvider macroData, out string errorMessage, string currentUiCulture)
        {
            macroData = null;
            if (!File.Exists(pathToMacro))
            {
                errorMessage = string.Format("The macro '{0}' does not exist.", pathToMacro);
                return false;
            }
            try
            {
                using (var stream = File.OpenRead(pathToMacro))
                {
                    macroData = (IMacroDataProvider)MacroSerializer.ReadObject(stream);
                }
                errorMessage = string.Empty;
                return true;
            }
            catch (SerializationException e)
            {
                errorMessage = string.Format("The macro '{0}' cannot be read: {1}", pathToMacro, e.Message);
                return false;
            }
        }

        /// <summary>How macro files are read (and written by whoever prepares them).</summary>
        public static DataContractSerializer MacroSerializer => new DataContractSerializer(typeof(MacroDataBase),
            new[] { typeof(WindowMacroData), typeof(SymbolMacroData), typeof(PageMacroData), typeof(PlaceholderVariable), typeof(PlaceholderNameVariable), typeof(TextObjectVariable), typeof(MountingRail3D), typeof(MountingPoint3D), typeof(ProPanel3DData) });

        private List<Tuple<PartInfo, Dictionary<int, string>>> ReadParts()
        {
            var parts = new List<Tuple<PartInfo, Dictionary<int, string>>>();
            var path = Path.Combine(_dataDirectory, "parts.txt");
            if (!File.Exists(path))
            {
                return parts;
            }
            foreach (var line in File.ReadAllLines(path).Where(l => l.Trim().Length > 0))
            {
                var fields = line.Split(';');
                var properties = new Dictionary<int, string>();
                foreach (var field in fields.Skip(2))
                {
                    var separator = field.IndexOf('=');
                    properties[int.Parse(field.Substring(0, separator))] = field.Substring(separator + 1);
                }
                parts.Add(Tuple.Create(new PartInfo(fields[0], fields.Length > 1 ? fields[1] : string.Empty), properties));
            }
            return parts;
        }

        /// <summary>
        /// The platform's part selection dialog: the part asked for when the catalogue has it,
        /// else the catalogue's first part (what a user accepting the first entry gets); null when
        /// the catalogue is empty (the user cancelled).
        /// </summary>
        public PartInfo ShowPartSelectionDialog(PartInfo partInfoInput)
        {
            var parts = ReadParts();
            var asked = partInfoInput == null ? null : parts.FirstOrDefault(p => p.Item1.Number == partInfoInput.Number);
            return (asked ?? parts.FirstOrDefault())?.Item1;
        }

        public PartData GetPartDataFromDatabase(PartInfo partInfo, out string errorMessage)
        {
            var part = ReadParts().FirstOrDefault(p => p.Item1.Number == partInfo.Number);
            if (part == null)
            {
                errorMessage = string.Format("The part '{0}' is not in the parts database.", partInfo.Number);
                return null;
            }
            errorMessage = string.Empty;
            return new PartData(part.Item1.Number, part.Item2);
        }

        public bool ReadPlatformDirectorySettings(out IPlatformDirectorySettings platformDirectorySettings)
        {
            platformDirectorySettings = null;
            var values = ReadKeyValues("directories.txt");
            if (values == null)
            {
                return false;
            }
            platformDirectorySettings = new PlatformDirectorySettings
            {
                Projects = Get(values, "Projects"),
                Templates = Get(values, "Templates"),
                Macros = Get(values, "Macros"),
                Translations = Get(values, "Translations")
            };
            return true;
        }

        public bool ReadPlatformTranslationsSettings(out IPlatformTranslationsSettings platformTranslationsSettings)
        {
            platformTranslationsSettings = null;
            var values = ReadKeyValues("translations.txt");
            if (values == null)
            {
                return false;
            }
            var settings = new PlatformTranslationsSettings
            {
                AccesDbPath = Get(values, "AccesDbPath"),
                DataBaseMode = Get(values, "DataBaseMode")
            };
            settings.SetSqlDbParameters(string.Join("\n", Get(values, "SqlDbServer"), Get(values, "SqlDbName"), Get(values, "SqlDbAutenticationType"),
                Get(values, "SqlDbUser"), Get(values, "SqlDbPassword"), string.Empty));
            platformTranslationsSettings = settings;
            return true;
        }

        private List<string[]> ReadProjectLines(string projectFilePath, string kind)
        {
            return File.ReadAllLines(projectFilePath).Select(l => l.Split(';')).Where(f => f[0] == kind).ToList();
        }

        private static ProjectProperty ToProperty(string[] fields)
        {
            return new ProjectProperty(fields[2], fields[1], fields.Length > 3 ? fields[3] : string.Empty);
        }

        public bool ReadProjectProperties(string projectFilePath, out List<ProjectProperty> projectProperties, out string errorMessage)
        {
            List<ProjectProperty> userProperties;
            return ReadProjectPropertiesEx(projectFilePath, out userProperties, out projectProperties, out errorMessage)
                   && RemoveUserProperties(projectProperties, userProperties);
        }

        private static bool RemoveUserProperties(List<ProjectProperty> projectProperties, List<ProjectProperty> userProperties)
        {
            projectProperties.RemoveAll(p => userProperties.Any(u => u.Id == p.Id && u.Index == p.Index));
            return true;
        }

        /// <summary>The user-defined properties, and all properties (project ones first).</summary>
        public bool ReadProjectPropertiesEx(string projectFilePath, out List<ProjectProperty> userProjectProperties, out List<ProjectProperty> projectProperties, out string errorMessage)
        {
            userProjectProperties = new List<ProjectProperty>();
            projectProperties = new List<ProjectProperty>();
            if (!File.Exists(projectFilePath))
            {
                errorMessage = string.Format("The project '{0}' does not exist.", projectFilePath);
                return false;
            }
            userProjectProperties = ReadProjectLines(projectFilePath, "U").Select(ToProperty).ToList();
            projectProperties = ReadProjectLines(projectFilePath, "P").Select(ToProperty).Concat(userProjectProperties).ToList();
            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Changes the values of the project's properties with the same id and index; properties
        /// the project does not have are added as user-defined ones.
        /// </summary>
        public bool WriteProjectProperties(string projectFilePath, List<ProjectProperty> projectProperties, out string errorMessage)
        {
            if (!File.Exists(projectFilePath))
            {
                errorMessage = string.Format("The project '{0}' does not exist.", projectFilePath);
                return false;
            }
            var lines = File.ReadAllLines(projectFilePath).ToList();
            foreach (var property in projectProperties)
            {
                var idAndIndex = property.Id + "_" + property.Index;
                var index = lines.FindIndex(l => (l.StartsWith("P;") || l.StartsWith("U;")) && l.Split(';')[1] == idAndIndex);
                var kind = index < 0 ? "U" : lines[index].Substring(0, 1);
                var line = string.Join(";", kind, idAndIndex, property.Name, property.Value);
                if (index < 0)
                {
                    lines.Add(line);
                }
                else
                {
                    lines[index] = line;
                }
            }
            File.WriteAllLines(projectFilePath, lines);
            errorMessage = string.Empty;
            return true;
        }

        public bool GetStructures(string projectFileName, string language, out List<IProjectStructure> structures)
        {
            structures = new List<IProjectStructure>();
            if (!File.Exists(projectFileName))
            {
                return false;
            }
            foreach (var fields in ReadProjectLines(projectFileName, "D"))
            {
                var field = new Func<int, string>(i => fields.Length > i ? fields[i] : string.Empty);
                structures.Add(new ProjectStructureData
                {
                    HigherlLevelFunction = field(1),
                    MountingLocation = field(2),
                    FunctionAssignment = field(3),
                    InstallationSite = field(4),
                    MountingSiteDescribing = field(5),
                    HigherLevelFunctionNumber = field(6),
                    UserDefined = field(7)
                });
            }
            return true;
        }

        public bool GetStructureValues(string projectFileName, string language, out Dictionary<ProjectStructure, IStructurefFilterProperty> structureIdentifiers)
        {
            structureIdentifiers = new Dictionary<ProjectStructure, IStructurefFilterProperty>();
            if (!File.Exists(projectFileName))
            {
                return false;
            }
            foreach (var fields in ReadProjectLines(projectFileName, "S"))
            {
                var structure = (ProjectStructure)Enum.Parse(typeof(ProjectStructure), fields[1]);
                IStructurefFilterProperty property;
                if (!structureIdentifiers.TryGetValue(structure, out property))
                {
                    property = new StructurefFilterProperty(structure);
                    structureIdentifiers.Add(structure, property);
                }
                property.StructureIdentifierData.Add(new StructureValue { Value = fields[2], Description = fields.Length > 3 ? fields[3] : string.Empty });
            }
            return true;
        }

        // What follows is the platform's own work, which the stand-in does not do.

        private static NotSupportedException NotInStandIn()
        {
            return new NotSupportedException("The platform stand-in does not do this.");
        }

        public bool Generate(IntPtr mainWindowHandle, TypicalRequest request) { throw NotInStandIn(); }

        public bool GenerateProPanel(IntPtr mainWindowHandle, string filePath, ref List<IQuadatoServiceMessage> messages, GenerationResultsViewConfiguration undoConfiguration, bool showLog, string projectFilePath, LogLevel logLevel) { throw NotInStandIn(); }

        public bool CalculateProPanel(IntPtr mainWindowHandle, string filePath, ref List<IQuadatoServiceMessage> messages) { throw NotInStandIn(); }

        public bool GenerateSchematic(IntPtr mainWindowHandle, string filePath, ref List<IQuadatoServiceMessage> messages, GenerationResultsViewConfiguration undoConfiguration, bool showLog, string projectFilePath, LogLevel logLevel) { throw NotInStandIn(); }

        public void CloseProject() { throw NotInStandIn(); }

        public void CloseTempProject() { throw NotInStandIn(); }

        public void Preview(string absolutePath, IntPtr handle, int repType, int variant, Size size) { throw NotInStandIn(); }

        public bool OpenProject(string path) { throw NotInStandIn(); }

        public bool OpenTempProject(string path) { throw NotInStandIn(); }

        public bool OpenProjectWithErrorMessage(string path, out string errorMessage) { throw NotInStandIn(); }

        public bool OpenTempProjectWithErrorMessage(string path, out string errorMessage) { throw NotInStandIn(); }

        public bool GetPartsNamesAndCount(string projectFileName, out Dictionary<IBOMPartInfo, int> parts) { throw NotInStandIn(); }

        public void CreateProject(ref NewProjectInfo newProjectInfo) { throw NotInStandIn(); }

        public bool RestoreProject(string newProjectFullPath, string projectTemplatesPath) { throw NotInStandIn(); }
    }
}
