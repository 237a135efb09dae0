/*
 * Turns one platform import datum into a command and queues it in a multi-command that the handler
 * owns. The constructor keeps the designer and searcher, reads the project import settings once,
 * and creates that multi-command with tree-view updates off. GetBatchCommand asks the subclass's
 * GetCommand for a command. On null it shows _failMessage if one is set and returns null.
 * Otherwise it hooks AfterExecute, appends the command and returns the same multi-command. Static
 * helpers find a library GUIDVer for a model and load the matching LibEntity: by part number and
 * category (optionally through the part browser) or from the project's RP definitions.
 */
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.DataModels.Interfaces;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    public abstract class DataModelActionHandler
    {
        #region Attributes

        /// <summary>
        /// Designer whose CurrentView is used by GetPropertyChangeCommand; may be null when the
        /// handler is built without one.
        /// </summary>
        protected FlexDesigner _org;
        protected PlatformDataSearcher _dataSearcher;
        /// <summary>
        /// Set by subclasses to explain why GetCommand returned null; GetBatchCommand shows it as
        /// an info box only when it is non-empty.
        /// </summary>
        protected string _failMessage;
        /// <summary>
        /// One multi-command per handler instance: every successful GetBatchCommand call appends to
        /// it and returns this same object, so repeated calls accumulate commands.
        /// </summary>
        readonly CmdD3DPlatformImportPanelMulti _cmdMultiHandler;

        #endregion //Attributes

        #region Constructors

        protected DataModelActionHandler(FlexDesigner org, PlatformDataSearcher dataSearcher)
        {
            _org = org;
            _dataSearcher = dataSearcher;
            // Import settings are resolved once here and passed unchanged to every GetCommand
            // call; they stay null when no designer is given.
            this.ImportSettings = org != null ? PlatformProjectLoader.GetProjectImportSettings(org) : null;
            // Null-conditional access lets the multi-command be created even when org, its invoker
            // or its input provider is missing.
            this._cmdMultiHandler = new CmdD3DPlatformImportPanelMulti(org?.CommandInvoker?.InputProvider, null) { HandleTreeviewUpdate = false };
        }

        #endregion //Constructors

        #region Abstract Methods

        /// <summary>
        /// Returning null tells GetBatchCommand to add nothing and to show _failMessage.
        /// </summary>
        protected abstract Command GetCommand(BaseLine model, ProjectImportSettings settings);

        #endregion //Abstract Methods

        #region Methods

        /// <summary>
        /// Looks up the article's name and variant within the given categories; an empty name skips
        /// the lookup. Returns true when the lookup finds a part or the user picks one in the
        /// browser. Returns false, with gv left empty, when nothing is found and the browser is
        /// disabled or the user picks nothing.
        /// </summary>
        protected static bool GetGV(ArticleLine article, out GUIDVer gv, string partNavigatorCaption,
            bool enablePartBrowser,
            params CategoryType[] cats)
        {
            var partNumber = article.GetName();
            var partVariant = article.GetPartVariant();

            gv = partNumber.IsNullOrEmpty() ? GUIDVer.Empty : ProjectLibPool.GetGVByPartNumberCat(partNumber, partVariant, false, true, cats);

            if (!gv.isEmpty())
                return true;

            if (!enablePartBrowser)
                return false;

            var genPart = BrowseForPart(cats, partNavigatorCaption);

            if (genPart != null)
            {
                gv = genPart.GuidVer;
                return true;
            }

            return false;
        }

        /// <summary>
        /// For a model that is not an IPlatformDatum, returns Empty with shouldQuit false. In
        /// non-rapid mode it resolves through the main article, and shouldQuit is true only when
        /// GetGV fails. In rapid mode it maps ImportType to a project RP definition, and shouldQuit
        /// stays false.
        /// </summary>
        protected static GUIDVer GetGuidVer(FlexDesigner org, BaseLine model, bool rapid, bool enablePartBrowser, out bool shouldQuit)
        {
            shouldQuit = false;
            if (!(model is IPlatformDatum pDatum))
                return GUIDVer.Empty;

            if (!rapid)
            {
                // The model itself when it is an ArticleLine, otherwise its main article line;
                // with neither, the result is Empty and the caller does not quit.
                var mainArticle = model as ArticleLine ?? model.GetMainArticleLine(true);
                if (mainArticle == null)
                    return GUIDVer.Empty;

                // The model's name is used as the caption for the part browser.
                shouldQuit = !GetGV(mainArticle, out var gv, model.GetName(), enablePartBrowser, pDatum.GetCategoryTypes());
                return gv;
            }

            switch (pDatum.ImportType)
            {
                case ImportType.Connector:
                    return org.FlexLibraryPool.GetEntityRPConnector(org.Project.Settings.RPConnectorDefinition, ConnectableObjectType.Pin).GuidVer;
                case ImportType.Device:
                    return org.FlexLibraryPool.GetEntityRPConnector(org.Project.Settings.RPConnectorDefinition, ConnectableObjectType.Device).GuidVer;
                case ImportType.Terminal:
                    return org.FlexLibraryPool.GetEntityRPConnector(org.Project.Settings.RPConnectorDefinition, ConnectableObjectType.Terminal).GuidVer;
                case ImportType.CARRIER_CARTRIDGE:
                    return org.FlexLibraryPool.GetEntityRPConnector(org.Project.Settings.RPConnectorDefinition, ConnectableObjectType.CarrierCartridge).GuidVer;
                case ImportType.CARRIER:
                    return org.FlexLibraryPool.GetEntityRPConnector(org.Project.Settings.RPConnectorDefinition, ConnectableObjectType.Carrier).GuidVer;
                case ImportType.CARRIER_BLANK:
                    return org.FlexLibraryPool.GetEntityRPConnector(org.Project.Settings.RPConnectorDefinition, ConnectableObjectType.CarrierBlank).GuidVer;
                case ImportType.Splice:
                    return org.FlexLibraryPool.GetEntityRPSpecialEntity(org.Project.Settings.RPSpliceDefinition).GuidVer;
                case ImportType.LightSource:
                    return org.FlexLibraryPool.GetEntityRPSpecialEntity(org.Project.Settings.RPLightDefinition).GuidVer;
                case ImportType.Resistor:
                    return org.FlexLibraryPool.GetEntityRPSpecialEntity(org.Project.Settings.RPResistorDefinition).GuidVer;
                case ImportType.Capacitor:
                    return org.FlexLibraryPool.GetEntityRPSpecialEntity(org.Project.Settings.RPCapacitorDefinition).GuidVer;
                case ImportType.SafetyFuse:
                    return org.FlexLibraryPool.GetEntityRPSpecialEntity(org.Project.Settings.RPFuseDefinition).GuidVer;
                // Components, accessories and any type not listed here have no rapid definition
                // and give Empty.
                case ImportType.Component:
                case ImportType.Accessory:
                    return GUIDVer.Empty;
                case ImportType.Connection:
                    return org.FlexLibraryPool.GetEntityRPWire(org.Project.Settings.RPWireDefinition).GuidVer;
                case ImportType.Cable:
                    // The project's cable definition is cloned before changes so the settings
                    // object is not edited. It gets zero wires, a fresh GUID and version 1, so
                    // each call asks the pool for a new definition ID.
                    var rpCable = (RPCableDefinition)org.Project.Settings.RPCableDefinition.Clone();
                    rpCable.WireCount.ValueHolder = new ValueHolder(0.0);
                    rpCable.ShowBeforePlace = false;
                    rpCable.ID = new GUIDVer(GuidUtils.GenerateGUID(), 1);
                    return org.FlexLibraryPool.GetEntityRPCable(rpCable).GuidVer;
                case ImportType.FlatCable:
                    var rpFlatCable = (RPFlatCableDefinition)org.Project.Settings.RPFlatCableDefinition.Clone();
                    // Wire count comes from the model's child wires, for example 4 children give a
                    // count of 4; the cast requires the model to be a CableLine.
                    rpFlatCable.WireCount.ValueHolder = new ValueHolder(((CableLine)model).ChildrenWires.Count);
                    rpFlatCable.ShowBeforePlace = false;
                    rpFlatCable.ID = new GUIDVer(GuidUtils.GenerateGUID(), 1);

                    return org.FlexLibraryPool.GetEntityRPFlatCable(rpFlatCable).GuidVer;
            }

            return GUIDVer.Empty;
        }

        /// <summary>
        /// Opens the part browser filtered to the categories. The localized title gets the caption
        /// appended after a space only when the caption is non-empty.
        /// </summary>
        protected static GenericPart BrowseForPart(CategoryType[] cats, string caption)
        {
            const bool showDetailedResultBool = false;
            const bool showUpdateBool = false;
            var showObsoleteBool = StudioSettings.Instance.HideObsoletePart;
            return LibrarySystem.PartBrowser.GetPart(cats.ToQueryFilter(),
                Singleton<LRS>.Instance["PartBrowser", "Browse_parts", "Browse_parts"] + (caption.IsNullOrEmpty() ? "" : " " + caption),
                null, showDetailedResultBool, showUpdateBool, showObsoleteBool);
        }

        /// <summary>
        /// Called through the event hook added in GetBatchCommand, after the inner command
        /// executes; does nothing unless overridden.
        /// </summary>
        protected virtual void AfterExecute(object sender, BaseLine model)
        {
        }

        /// <summary>
        /// With shouldAddAsSlaveCommand set, a recordable command is marked as a slave. Recordable
        /// commands are added with their prepared inputs, any other command with null inputs.
        /// </summary>
        protected void AddInnerCommand(CommandBase cmd, bool shouldAddAsSlaveCommand = false)
        {
            if (cmd is BaseRecordableCommand recordableCmd && shouldAddAsSlaveCommand)
                recordableCmd.IsSlaveCommand = true;
            if (cmd is BaseRecordableCommand recordableCommand)
                this._cmdMultiHandler.AddCommand(recordableCommand, recordableCommand.PreparedInputs);
            else
                this._cmdMultiHandler.AddCommand(cmd, null);
        }

        /// <summary>
        /// Builds a single-item property change on the designer's current view; the command is
        /// returned, not executed or queued.
        /// </summary>
        protected Command GetPropertyChangeCommand(object targetObject, string propertyName, object oldValue, object newValue)
        {
            var cmd = new CmdPropertyChange(_org.CurrentView, false, false);
            cmd.AddChangedItem(new ChangedItem(targetObject, propertyName, oldValue, newValue, false));
            return cmd;
        }

        /// <summary>
        /// Returns null when the organizer or its library pool is missing, or when the part lookup
        /// says to quit. Rapid mode comes from the model's IRapidifiable, defaulting to false. The
        /// as-cast also gives null when the entity is not a T.
        /// </summary>
        public static T GetLibEntity<T>(BaseLine model, bool rapid, FlexDesigner organizer, bool enablePartBrowser) where T : LibEntity
        {
            if (organizer == null || organizer.LibraryPool == null)
                return null;

            var isModelRapid = (model as IRapidifiable)?.IsRapid ?? false;
            var gv = GetGuidVer(organizer, model, isModelRapid, enablePartBrowser, out var shouldQuit);
            if (shouldQuit)
                return null;

            var newEntity = organizer.LibraryPool.GetEntity(gv, true, false) as T;
            return newEntity;
        }

        public CmdD3DPlatformImportPanelMulti GetBatchCommand(ActionProcessorData actionData, bool autoplace)
        {
            var cmd = GetCommand(actionData.Model, this.ImportSettings);

            if (cmd == null)
            {
                if (!this._failMessage.IsNullOrEmpty())
                    FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, this._failMessage);
                return null;
            }

            // The lambda captures actionData, so the AfterExecute override receives this call's
            // model when the command runs.
            cmd.AfterExecute += (sender, e) => this.AfterExecute(sender, actionData.Model);
            // autoplace is passed as the slave flag, so auto-placed recordable commands are marked
            // as slave commands.
            this.AddInnerCommand(cmd, autoplace);
            return this._cmdMultiHandler;
        }

        #endregion //Methods

        #region Props

        ProjectImportSettings ImportSettings { get; }

        #endregion //Props
    }
}
