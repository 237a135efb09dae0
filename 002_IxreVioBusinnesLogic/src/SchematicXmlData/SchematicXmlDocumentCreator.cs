/*
 * Builds a LordemexRoot from Excel worksheets and writes it to an XML file. GetTypicalXmlText
 * turns each Lordemex or Extended worksheet into a typical block, reads its rows, and passes them
 * to SchematicXmlInstructionsCreator. It then attaches generation settings and an OpenProject
 * instruction for the given project path. CreateTypicalXmlFile calls it and can swap that open for
 * a remove-then-create pair. It always appends CompleteProject before serializing. Settings come
 * either from an injected DAO or from command-line arguments, and every step reads them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using IxreVio.BusinnesLogic.Macro;
using IxreVio.BusinnesLogic.TypicalConverters;
using IxreVio.Common;
using IxreVio.Common.Settings;
using IxreVio.Excel.Interface;
using Quadato.Generator.Serializers;

namespace IxreVio.BusinnesLogic.SchematicXmlData
{
    public class SchematicXmlDocumentCreator : ISchematicXmlDocumentCreator
    {
        private readonly IReadOnlySettingsDao _settings;

        public SchematicXmlDocumentCreator(IReadOnlySettingsDao settings)
        {
            _settings = settings;
        }

        public SchematicXmlDocumentCreator(string[] args)
        {
            _settings = new ConverterIxreVioSettings(args).IxreVioSettings;
        }

        public IReadOnlySettingsDao GetSettings()
        {
            return _settings;
        }

        public void CreateTypicalXmlFile(List<IWorksheet> worksheets, string projectPath, string targetXmlPath, CreateNewSchematics createNewSchematics)
        {
            // The returned root already opens projectPath. The branch below replaces that only
            // when a new project is requested.
            var typicalData = GetTypicalXmlText(worksheets, projectPath);

            if (createNewSchematics.ShouldNewProjectCreated)
            {
                // Example: ProjectPath "C:\P" and ProjectName "Plant" give "C:\P\Plant", and the
                // extension below makes it "C:\P\Plant.elk".
                var newProjectFile = Path.Combine(createNewSchematics.ProjectPath, _settings.ProjectName);

                // Clearing the open instruction means the generated file removes and recreates the
                // target project instead of opening the existing one.
                typicalData.OpenProject = null;
                // RemoveProject and CreateProject name the same file, so any existing project at
                // that path is removed before the template copy is created.
                typicalData.RemoveProject = new RemoveProjectInstructionType { Project = newProjectFile + CreateNewSchematics.FileExtension };
                typicalData.CreateProject = new CreateProjectInstructionType
                {
                    FileName = newProjectFile + CreateNewSchematics.FileExtension,
                    Template = createNewSchematics.TemplatePath
                };
            }

            // Added in both branches, after all typical blocks.
            typicalData.CompleteProject = new CompleteProjectInstructionType();
            SerializeToXmlFile(targetXmlPath, typicalData);
        }

        public LordemexRoot GetTypicalXmlText(List<IWorksheet> worksheets, string projectPath)
        {
            var typicalsList = new List<TypicalDataFromExcelType>();

            // Each worksheet becomes a typical block. Only Lordemex and Extended structures produce XML
            // entries, and other structures are silently skipped.
            foreach (IWorksheet worksheet in worksheets)
            {
                var typical = TypicalBlockFactory.BuildTypicalBlock(TypicalWorksheetFactory.Build(worksheet, _settings));

                if (IsValidSchematicTypical(typical.BlockIdentifier))
                {
                    var typicalDataFromExcel = new TypicalDataFromExcelType
                    {
                        Type = typical.BlockIdentifier.StructureIdentifier,
                        Source = typical.Worksheet.Name
                    };

                    // Header is read from row 1 of the used range. Unlike SchematicDataReader,
                    // this reader applies no substitution for validation-list cells.
                    var reader = new TypicalWorksheetDataReader(1, worksheet.UsedRange.Value2);
                    reader.Read();
                    // Carries the block's structure and first user data row and column. The
                    // instructions creator uses them to skip header rows and to locate variables.
                    var typicalBlockFacade = new TypicalBlockXmlGeneratorFacade(typical.BlockIdentifier.Structure, typical.FirstUserDataRow, typical.FirstUserDataColumn);
                    
                    typicalDataFromExcel.InstructionsList = CreateInstructionsXmlType(reader.HeaderRow, reader.DataRows, typicalBlockFacade);
                    
                    typicalsList.Add(typicalDataFromExcel);
                }
            }

            // Settings are built once and shared by all typicals in the root.
            GenerationSettingsType generationSettingsType = CreateSettingsXmlType();

            return CreateLordemexRootType(projectPath, typicalsList, generationSettingsType);
        }

        private GenerationSettingsType CreateSettingsXmlType()
        {
            var generationSettingsType = new GenerationSettingsType
            {
                Language = _settings.Language,
                LogLevel = _settings.LogLevel,
                ShowLog = _settings.ShowLog,
                ScaleMacros = _settings.ScalingMode,
                BreakOnErrors = _settings.BreakGenerationOnErrors,
                Unit = _settings.MeasureUnit,
                Ladder = _settings.Ladder,
                Macros = _settings.MacroDirectory
            };

            return generationSettingsType;
        }
        
        private InstructionType[] CreateInstructionsXmlType(TypicalRowData headerRow, List<TypicalRowData> dataRows, ITypicalBlockXmlGeneratorFacade typicalBlockFacade)
        {
            // A new expander and creator are built per worksheet. Both are bound to the settings'
            // macro directory.
            var macroFilePathExpander = new MacroFilePathExpander(_settings.MacroDirectory, new FileSystemService());
            var instructionsCreator = new SchematicXmlInstructionsCreator(typicalBlockFacade, macroFilePathExpander);

            return instructionsCreator.GetInstructions(headerRow, dataRows).ToArray();
        }

        private bool IsValidSchematicTypical(TypicalBlockIdentifier blockIdentifier)
        {
            return blockIdentifier.Structure == TypicalBlock.Structure.Lordemex || blockIdentifier.Structure == TypicalBlock.Structure.Extended;
        }

        /// <summary>
        /// CheckCharacters = false lets the writer emit characters that are invalid in XML instead
        /// of throwing. The namespaces object below, holding only an empty prefix, stops
        /// XmlSerializer from adding its default xsi and xsd declarations to the root element.
        /// </summary>
        private static string SerializeToXmlFile(string targetXmlPath, LordemexRoot schematicXml)
        {
            var settings = new XmlWriterSettings
            {
                Indent = true,
                CheckCharacters = false
            };

            var emptyNamespace = new XmlSerializerNamespaces();
            emptyNamespace.Add("", "");
            
            // XmlWriter.Create overwrites any existing file at targetXmlPath, and the using block
            // flushes and closes it.
            using (var writer = XmlWriter.Create(targetXmlPath, settings))
            {
                var serializer = new XmlSerializer(typeof(LordemexRoot));
                serializer.Serialize(writer, schematicXml, emptyNamespace);
            }

            return targetXmlPath;
        }

        /// <summary>
        /// Exclusive = false is written into the open instruction for projectPath. TypicalsList
        /// keeps the worksheet order.
        /// </summary>
        private static LordemexRoot CreateLordemexRootType(string projectPath, List<TypicalDataFromExcelType> typicalsList, GenerationSettingsType xmlSetting)
        {
            return new LordemexRoot
            {
                OpenProject = new OpenProjectInstructionType
                {
                    FileName = projectPath,
                    Exclusive = false
                },
                GenerationSettingsType = xmlSetting,
                TypicalsList = typicalsList.ToArray()
            };
        }
    }
}
