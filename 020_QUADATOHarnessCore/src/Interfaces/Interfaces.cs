/*
 * Shared enums and small capability interfaces for library entities, geometry-importing storage
 * logic, action exposure, dialogs, DXF output, grid trees and library providers. Being plain
 * interfaces, they hold no state and connect only through inheritance. IConnectionPointsLibEntity
 * and IDimensionPointsLibEntity extend ILibEntity, and IExposeAction extends IActionListProxy. The
 * BBox-cached and fallback-geometry interfaces both build on IStorageLogicWithImportableGeometry,
 * and IMemoryLibraryProvider merges read, write and disposal of a library provider.
 */
using System;
using System.Data;

using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Result of an import of a geometry
    /// </summary>
    public enum GeometryImportStatus
    {
        /// <summary>
        /// Unknown is zero, so an unassigned GeometryImportStatus reads as Unknown.
        /// </summary>
        Unknown,
        AlreadyExisted,
        GeometryImported,
        FallbackGeometryCreated,
        NothingHappened
    }

    /// <summary>
    /// These are bit flags: LowLevel is 1 and HighLevel is 2, so both together give 3, and None (0)
    /// means no bit is set.
    /// </summary>
    [Flags]
    public enum UpgradeType
    {
        None = 0,
        LowLevel = 0x1,
        HighLevel = 0x2
    }

    /// <summary>
    /// General library entity interface
    /// </summary>
    public interface ILibEntity
    {
        /// <summary>
        /// The string GUID and the GUIDVer are separate read-write properties that this interface
        /// does not tie together, so whether setting one changes the other is left to each
        /// implementer.
        /// </summary>
        string GUID
        {
            get;
            set;
        }

        GUIDVer GuidVer
        {
            get;
            set;
        }

        /// <summary>
        /// Takes an already opened fid and a read-only library provider.
        /// </summary>
        void LoadPreview(int fid, ILibraryProviderRead std);



        ViewList Views { get; }
    }

    public interface ILibEntityWithQuadatoImport
    {
        void SaveUsedMaterials(AppearanceList materials, int fid, ILibraryProvider std);

        GeometryImportStatus GeometryImportStatus { get; }

        /// <summary>
        /// The status comes paired with a separate boolean, so callers can check both values
        /// instead of relying on the status alone.
        /// </summary>
        bool GeometryImportStatusSet { get; }
    }

    public interface IConnectionPointsLibEntity : ILibEntity
    {
        ConnectingPointInfoInfoList ConnectingPoints { get; }
    }

    //This is used when we need only dimensioningpoints from library entity.
    public interface IDimensionPointsLibEntity : ILibEntity
    {
        PointInfoList DimensioningPoints { get; }
    }

    public interface IWithLinkedEntities
    {
        bool UpdateLinkedEntities(PartLinkChanges changes, bool isNewPart);

        System.Collections.Generic.List<GUIDVer> GetLinkedEntities();
    }

    public interface IStorageLogicWithImportableGeometry
    {
        GeometryImportStatus GeometryNotImportedImportStatus
        {
            get;
        }
    }

    /// <summary>
    /// Adds a settable cached bounding box on top of the not-imported status.
    /// </summary>
    public interface IStorageLogicWithImportableGeometryBBoxCached : IStorageLogicWithImportableGeometry
    {
        MathLib.Geometries.Box ImportedGeometryBoundingBox { get; set; }
    }

    /// <summary>
    /// T is covariant, so an implementation producing a derived geometry type can be used where a
    /// base type is expected. The fallback is built from a loading context, a fid and a database
    /// transaction.
    /// </summary>
    public interface IStorageLogicWithImportableGeometryFallbackGeometry<out T> : IStorageLogicWithImportableGeometry
    {
        T CreateFallbackGeometry(object loadingContext, int fid, IDbTransaction transaction);
    }

    public interface IActionListProxy
    {
        ActionListProvider ActionProvider { get; }
    }

    /// <summary>
    /// Extends the action proxy with a settable list of exposed main actions, change and show/hide
    /// events, matching DoShowActions and DoHideActions calls, and two boolean switches.
    /// </summary>
    public interface IExposeAction : IActionListProxy
    {
        System.Collections.Generic.List<ActionControlBase> ExposedMainActions { get; set; }

        event EventHandler<ActionEventArgs> ExposedActionsChanged;

        /// <summary>
        /// Carries a single ActionControlBase through the library's generic handler, unlike the
        /// other events here, which use ActionEventArgs.
        /// </summary>
        event QUADATO.Harness.Common.Events.EventHandlerT<ActionControlBase> ExposedOneActionChanged;

        event EventHandler<ActionEventArgs> HideActions;

        event EventHandler<ActionEventArgs> ShowActions;

        void DoShowActions();

        void DoHideActions();

        void ReloadActions();

        bool IsShown { get; set; }

        bool ExposeActions { get; set; }
    }

    public interface IAddable<T>
    {
        void Add(T item);
    }

    /// <summary>
    /// A replacement dialog returns its DialogResult from ShowDialog. The pin mapping, library
    /// entity and super-pin flag are exposed read-only for reading afterwards.
    /// </summary>
    public interface IAssemblyReplaceDialog<T> : IFlexDynamicControl
    {
        bool AddNotConnectedWiresToSuperPin { get; }

        System.Collections.Generic.List<ReplacePinInfo<T>> PinMapping { get; }

        LibEntities.LibEntity LibEntity { get; }

        System.Windows.Forms.DialogResult ShowDialog();
    }

    public interface ICableDrawingUpdatable
    {
        /// <summary>
        /// params lets callers pass any number of untyped arguments, including none.
        /// </summary>
        void Update(params object[] data);
    }

    public interface ICommandFactory
    {
        Command CreateCommand(CommandItem ci);
    }

    public interface IConditionalDelete
    {
        bool PostDeleteSwitch();
    }

    public interface IErrorProvider
    {
        System.Windows.Forms.ErrorProvider ErrorP { get; }

        void AddError();

        void RemoveError();
    }

    public interface IFormIconProvider
    {
        System.Drawing.Icon FormIcon { get; }
    }

    public interface IGraphicsDXF
    {
        /// <summary>
        /// Typed as object, so users of the model must cast it to the concrete type.
        /// </summary>
        object Model { get; }

        bool UseColorCompatibleMode { get; set; }

        bool SwapGreyscale { get; set; }

        string ImageNamePrefix { get; set; }

        /// <summary>
        /// Image sizes are keyed by string and stored as Point2 values.
        /// </summary>
        System.Collections.Generic.Dictionary<string, MathLib.Point2> ImageSizes { get; set; }
    }

    public interface IHrnsDxfModel
    {
        void AddLine(MathLib.Point2 pt1, MathLib.Point2 pt2, System.Drawing.Color color);

        void AddCircle(MathLib.Point2 center, float radius);

        void AddText(string text, MathLib.Point2 point, float height);

        void AddTextsColumn(System.Collections.Generic.IEnumerable<string> texts, MathLib.Point2 position, float height);

        MathLib.Geometries.Box GetModelSpaceBounds();

        /// <summary>
        /// Unlike AddText, returns a float.
        /// </summary>
        float DrawTextInCircle(string text, MathLib.Point2 point, float height);

        bool OutputToBitmap(string path);

        void Clear();
    }

    public interface IGridTreeSupport
    {
        int Level { get; }

        System.Drawing.Bitmap Icon { get; }
    }

    public interface IGridTreeSupportWithCollapse : IGridTreeSupport
    {
        bool ShouldCollapse { get; }
    }

    public interface ILibPool : IDisposable
    {
        ILibraryProvider LibraryProvider { get; }
    }

    public interface ILicDialog : IDisposable
    {
        System.Windows.Forms.DialogResult DialogResult { get; }
    }

    public interface IMappableActionExecutor
    {
        void Execute(MappableAction mapAction);
    }

    /// <summary>
    /// Combines the write and read library provider contracts and IDisposable, adding Clear.
    /// </summary>
    public interface IMemoryLibraryProvider : ILibraryProvider, ILibraryProviderRead, IDisposable
    {
        void Clear();
    }

    public interface IPlanar
    {
        MathLib.Point3 PlaneCenter { get; }

        MathLib.Vector3 PlaneNormal { get; }

        MathLib.Point3[] Points { get; }

        void ChangeParameters(MathLib.Point3 p1, MathLib.Point3 p2, MathLib.Point3 p3, MathLib.Point3 p4);
    }

    /// <summary>
    /// Extends the common progress contract with typed messages and two window flags.
    /// </summary>
    public interface IProgressWithMessage : QUADATO.Harness.Common.Interfaces.IProgress
    {
        void ShowMessage(FlexMessageBox.Type type, string message);

        bool TopMost { get; set; }

        bool ShowInTaskbar { get; set; }
    }

    public interface IPropRejectValue
    {
        /// <summary>
        /// Receives both the old and the new value, so an implementation can compare them for the
        /// named property.
        /// </summary>
        bool RejectValue(string propName, object oldValue, object newValue);
    }

    public interface IPropagatePropStopper
    {
        bool CanSetProp(string propname);
    }

    public interface IReloadByEntityControl
    {
        void ReloadControlsByEntity();
    }

    public interface IReportColumnServiceForNailboard
    {
        void GetColumns(ITableColumns tableColumns);

        System.Collections.Generic.List<string> GetColOrder(ITableColumns tableColumns);

        void UpdateColumnsList(ITableColumns tableColumns, object nailboardOrganizer);

        void UpdateColumnsListFromReport(ITableColumns tableColumns, object report);
    }

    public interface IResetable
    {
        void Reset();
    }

    public interface ITransparency
    {
        float Transparency { get; set; }
    }

    public interface ITreeNodeFactory
    {
        /// <summary>
        /// recursive defaults to true, and the created node is returned as object.
        /// </summary>
        object CreateTreeNode(TreeItem item, bool recursive = true);
    }

    public interface IUpdatable
    {
        void Update();
    }
}
