using System.Collections.Generic;

using Connector.Data;
using Connector.FunctionDefinition;
using Connector.Part;
using Connector.ProPanelFilter;

namespace Connector
{
    using System;
    using System.Drawing;
    using System.ServiceModel;

    using Connector.Data;

    using Microsoft.Win32;

    /// <summary>
    /// Numeric values are fixed at 0 and 1, so callers may store or pass them as integers without
    /// the meaning shifting.
    /// </summary>
    public enum MeasuringUnit
    {
        mm = 0,
        inch = 1,
    }

    /// <summary>
    /// Ordered from quietest to loudest; NoMessages is 0, so a default-initialised LogLevel means
    /// no log output.
    /// </summary>
    public enum LogLevel
    {
        NoMessages = 0,
        Messages,
        Warnings,
        Errors
    }

    /// <summary>
    /// WCF can only serialise concrete types it has been told about, so every implementation sent
    /// through an interface-typed parameter or result must be listed here, or the call fails at
    /// serialisation time.
    /// </summary>
    [ServiceContract(Namespace = "Connector")]
    [ServiceKnownType(typeof(PlaceholderVariable))]
    [ServiceKnownType(typeof(PlaceholderNameVariable))]
    [ServiceKnownType(typeof(TextObjectVariable))]
    [ServiceKnownType(typeof(MacroDataBase))]
    [ServiceKnownType(typeof(WindowMacroData))]
    [ServiceKnownType(typeof(SymbolMacroData))]
    [ServiceKnownType(typeof(PageMacroData))]
    [ServiceKnownType(typeof(MountingRail3D))]
    [ServiceKnownType(typeof(MountingPoint3D))]
    [ServiceKnownType(typeof(ProPanel3DData))]
    [ServiceKnownType(typeof(FunctionDefinitionData))]
    [ServiceKnownType(typeof(BOMPartInfo))]
    [ServiceKnownType(typeof(ErrorCodes))]
    [ServiceKnownType(typeof(QuadatoServiceMessage))]
    [ServiceKnownType(typeof(LicenseOptions))]
    [ServiceKnownType(typeof(PlatformDirectorySettings))]
    [ServiceKnownType(typeof(PlatformTranslationsSettings))]
    [ServiceKnownType(typeof(ProPanelFilter.StructureValue))]
    public interface IQuadatoService : IProPanelFiltering
    {
        #region COM Client request methods

        /// <summary>
        /// Returns an interface, so the concrete class must be one of the known types above for the
        /// result to cross the channel.
        /// </summary>
        [OperationContract]
        ILicenseOptions GetLicenseOptions();

        /// <summary>
        /// Check if quadato is running
        /// </summary>
        [OperationContract]
        void Ping(out string startupMessage);

        /// <summary>
        /// Close quadato platform
        /// </summary>
        [OperationContract]
        void Close();

        /// <summary>
        /// create pages in schematic and parts from macros in dabase for each page
        /// </summary>
        /// <param name="mainWindowHandle">handle of main window</param>
        /// <param name="request">pages to creation</param>
        /// <returns>true-pages was creted, otherwise defile</returns>
        [OperationContract]
        bool Generate(IntPtr mainWindowHandle, TypicalRequest request);

        /// <summary>
        /// Creates the quadato struct on the basis of the xml from generated the electrical diagram.
        /// Generates all necessary parts on the base of macros.
        /// And lays them out on the base of layout defined in the layout gallery.
        /// </summary>
        /// <param name="mainWindowHandle">handle of the main window of the QUADATO client</param>
        /// <param name="filePath">path to the xml document built out of the electrical diagram</param>
        /// <param name="undoConfiguration">The configuration for QUADATO Platform undo operations</param>
        /// <param name="messages">QUADATO error messages</param>
        /// <param name="showLog">if false - hide the logfile after the generation</param>
        /// <param name="projectFilePath">The NCS-Project file path to store Part's data</param>
        /// <param name="logLevel">Log level</param>
        /// <returns>true-operation was successfull; otherwise false</returns>
        [OperationContract]
        bool GenerateProPanel(IntPtr mainWindowHandle, string filePath, ref List<IQuadatoServiceMessage> messages, GenerationResultsViewConfiguration undoConfiguration, bool showLog, string projectFilePath, LogLevel logLevel);

        /// <summary>
        /// Takes the same xml file and message list as GenerateProPanel, without undo, log or
        /// project-path settings.
        /// </summary>
        [OperationContract]
        bool CalculateProPanel(IntPtr mainWindowHandle, string filePath, ref List<IQuadatoServiceMessage> messages);

        /// <summary>
        /// Creates the quadato struct on the basis of the xml from generated the electrical diagram.
        /// Generates all necessary parts on the base of macros.
        /// And lays them out on the base of layout defined in the layout gallery.
        /// </summary>
        /// <param name="mainWindowHandle">handle of the main window of the QUADATO client</param>
        /// <param name="filePath">path to the xml document built out of the electrical diagram</param>
        /// <param name="undoConfiguration">The configuration for QUADATO Platform undo operations</param>
        /// <param name="messages">QUADATO error messages</param>
        /// <param name="showLog">if false - hide the logfile after the generation</param>
        /// <param name="projectFilePath">The NCS-Project file path to store Part's data</param>
        /// <param name="logLevel">Log level</param>
        /// <returns>true-operation was successfull; otherwise false</returns>
        [OperationContract]
        bool GenerateSchematic(IntPtr mainWindowHandle, string filePath, ref List<IQuadatoServiceMessage> messages, GenerationResultsViewConfiguration undoConfiguration, bool showLog, string projectFilePath, LogLevel logLevel);

        /// <summary>
        /// Remove all pages from schematic
        /// </summary>
        [OperationContract]
        void CloseProject();

        /// <summary>
        /// Close temp project and remove temp files
        /// </summary>
        [OperationContract]
        void CloseTempProject();

        /// <summary>
        /// create preview of macro
        /// </summary>
        /// <param name="absolutePath">absolute path to macro</param>
        /// <param name="handle">handle where requested preview was shown</param>
        /// <param name="repType">representation index</param>
        /// <param name="variant">variant index</param>
        /// <param name="size">requested size of previw</param>
        [OperationContract]
        void Preview(string absolutePath, IntPtr handle, int repType, int variant, Size size);

        /// <summary>
        /// The returned provider crosses the channel as an interface, so its concrete type must be
        /// a declared known type; false means errorMessage carries the reason.
        /// </summary>
        [OperationContract]
        bool GetStructuredMacroInformation(string pathToMacro, out IMacroDataProvider macroData, out string errorMessage, string currentUiCulture);

        /// <summary>
        /// Reports failure through the bool and errorMessage instead of a fault, so callers must
        /// check the result before using the list.
        /// </summary>
        [OperationContract]
        bool ReadProjectProperties(string projectFilePath, out List<ProjectProperty> projectProperties, out string errorMessage);

        /// <summary>
        /// Returns user-defined properties in their own list, separate from the other project
        /// properties.
        /// </summary>
        [OperationContract]
        bool ReadProjectPropertiesEx(string projectFilePath, out List<ProjectProperty> userProjectProperties, out List<ProjectProperty> projectProperties, out string errorMessage);


        /// <summary>
        /// Like the read methods, failure is reported through the return value and errorMessage.
        /// </summary>
        [OperationContract]
        bool WriteProjectProperties(string projectFilePath, List<ProjectProperty> projectProperties, out string errorMessage);

        /// <summary>
        /// Only a bool comes back here; OpenProjectWithErrorMessage also returns the failure text.
        /// </summary>
        [OperationContract]
        bool OpenProject(string path);

        /// <summary>
        /// The project opened here is the one later closed by CloseTempProject.
        /// </summary>
        [OperationContract]
        bool OpenTempProject(string path);

        /// <summary>
        /// Same as OpenProject, with the failure reason returned in errorMessage.
        /// </summary>
        [OperationContract]
        bool OpenProjectWithErrorMessage(string path, out string errorMessage);

        /// <summary>
        /// Same as OpenTempProject, with the failure reason returned in errorMessage.
        /// </summary>
        [OperationContract]
        bool OpenTempProjectWithErrorMessage(string path, out string errorMessage);

        /// <summary>
        /// Takes the current part as the starting point and returns the part chosen in the dialog.
        /// </summary>
        [OperationContract]
        PartInfo ShowPartSelectionDialog(PartInfo partInfoInput);

        /// <summary>
        /// Failure text is returned in errorMessage.
        /// </summary>
        [OperationContract]
        PartData GetPartDataFromDatabase(PartInfo partInfo, out string errorMessage);

        /// <summary>
        /// The culture string is passed through unchanged.
        /// </summary>
        [OperationContract]
        void SetCultureUI(string langUI);

        /// <summary>
        /// Dictionary keys are IBOMPartInfo instances, so equal parts are only merged if the
        /// concrete key type defines equality.
        /// </summary>
        [OperationContract]
        bool GetPartsNamesAndCount(string projectFileName, out Dictionary<IBOMPartInfo, int> parts);

        /// <summary>
        /// Passed by ref so the service can write results back into the same object.
        /// </summary>
        [OperationContract]
        void CreateProject(ref NewProjectInfo newProjectInfo);

        /// <summary>
        /// Returns false when the project cannot be restored at the given path.
        /// </summary>
        [OperationContract]
        bool RestoreProject(string newProjectFullPath, string projectTemplatesPath);

        /// <summary>
        /// Settings cross the channel as an interface, so the concrete type must be a declared
        /// known type.
        /// </summary>
        [OperationContract]
        bool ReadPlatformDirectorySettings(out IPlatformDirectorySettings platformDirectorySettings);

        /// <summary>
        /// Settings cross the channel as an interface, so the concrete type must be a declared
        /// known type.
        /// </summary>
        [OperationContract]
        bool ReadPlatformTranslationsSettings(out IPlatformTranslationsSettings platformTranslationsSettings);

        /// <summary>
        /// Gets the license options.
        /// </summary>
        /// <returns>License options values for current Product Variant</returns>
        [OperationContract]
        ILicenseOptions GetProductVariantLicenseOptions();
        #endregion
    }
}
