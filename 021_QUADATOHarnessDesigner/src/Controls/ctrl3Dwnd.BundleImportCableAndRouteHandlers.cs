/*
 * Handlers for the 3D designer control's actions. Most of them build a command bound to the shared
 * `_organizer` and pass it to RunCommand, together with the action control that
 * `_actionControlsDict` stores for the triggering action. The import handlers work differently:
 * each opens a modal wizard that is given the import command and `_commandInvoker`, and the wizard
 * is wrapped in BeginUpdate/EndUpdate on `_occTreeView`. Cable-unit creation chains two commands
 * through a data coupling inside one batch. Forked-cable placement gets its form and side control
 * from the current view's UI factory. The view and task-list handlers only change camera, settings
 * or dock state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;
using QUADATO.Harness.Designer.Forms;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.AppCore.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.AppCore.Import;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using DevComponents.AdvTree;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Designer.Commands;
using QUADATO.Harness.Designer.Controls;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.AppCore.ActuatorControls;
using QUADATO.Harness.Actuator.Commands.Designer.CableUnit;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.Primitives.ActionControls;

namespace QUADATO.Harness.Designer.Controls
{
    public partial class ctrl3Dwnd : BaseStudioControl
    {
        /// <summary>
        /// Sets the camera to the standard right view, then updates the camera so the new
        /// orientation takes effect before the settings are changed.
        /// </summary>
        private void actViewRight_Execute(object sender, EventArgs e)
        {
            GraphicsControl.Camera.SetUpSTDView(ViewMode.Right);
            GraphicsControl.Camera.Update(true, true);
            // Marks the view mode as user-chosen, then raises Settings_Changed with the common
            // settings so that subscribers react to the new mode.
            Settings.ViewModeUI = VIEWMODE_UI.USER;
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Settings_Changed, Settings.Common);
        }
        private void actCreateBundle_Execute(Object sender, EventArgs e)
        {
            // Bundle placement is the only placement here that gets both the organizer and
            // `_cmdEnvironment`.
            var cmdCreateBundle = new CmdD3DPlaceBundleDirectly(_organizer, _cmdEnvironment);
            RunCommand(cmdCreateBundle, _actionControlsDict[acCreateBundle]);
        }
        private void actCreateTwist_Execute(Object sender, EventArgs e)
        {
            var cmdCreateTwist = new QUADATO.Harness.Actuator.Commands.Designer.Place_Commands.CmdD3DPlaceTwist(_organizer, _cmdEnvironment);
            RunCommand(cmdCreateTwist, _actionControlsDict[acCreateTwist]);
        }
        /// <summary>
        /// Creates a new connect-wires form and a new flat-path placement control on every
        /// invocation. `as FlexDesigner` yields null, not an exception, when the organizer is of
        /// another type.
        /// </summary>
        private void acCmdPlaceFlatCable_Execute(object sender, EventArgs e)
        {
            var cmdCreateFlatCable = new CmdD3DPlaceFlatCable(
                _organizer as FlexDesigner,
                _bookmarks.ItemList,
                new QUADATO.Harness.Designer.Forms.frmConnectWires(),
                new QUADATO.Harness.AppCore.ActuatorControls.ctrlPlaceFlatPath()
                );
            RunCommand(cmdCreateFlatCable, _actionControlsDict[acCmdPlaceFlatCable]);
        }
        private void actAddWireToBundle_Execute(Object sender, EventArgs e)
        {
            var cmdAddWire = new QUADATO.Harness.Actuator.Commands.Designer.Routing.CmdD3DAddWireToBundle(_organizer);
            RunCommand(cmdAddWire, _actionControlsDict[acAddWireToBundle]);
        }
        private void actCmdPlaceLeadingPart_Execute(Object sender, EventArgs e)
        {
            // Placement commands that take `_bookmarks.ItemList` receive the current bookmark
            // items at the moment the action fires.
            var cmdPlaceLeadingPart = new CmdD3DPlaceLeadingPartR(_organizer, _bookmarks.ItemList);
            RunCommand(cmdPlaceLeadingPart, _actionControlsDict[acCmdPlaceLeadingPart]);
        }
        private void actRemoveWireFromBundle_Execute(Object sender, EventArgs e)
        {
            var cmdCreateBundleRemoveWire = new QUADATO.Harness.Actuator.Commands.Designer.Routing.CmdD3DRemoveWireFromBundle(_organizer);
            RunCommand(cmdCreateBundleRemoveWire, _actionControlsDict[acRemoveWireFromBundle]);
        }

        /// <summary>
        /// Gives the import command the organizer's own runtime environment rather than
        /// `_cmdEnvironment`, which the bundle placement uses.
        /// </summary>
        private void acImport3DGraphics_Execute(object sender, EventArgs e)
        {
            var cmdImport3DGraphics = new CmdD3DImportMultiGraphicsR(_organizer, _organizer.GetRuntimeEnvironment());
            RunCommand(cmdImport3DGraphics, _actionControlsDict[acImport3DGraphics]);
        }

        private void acExportGraphics_Execute(object sender, EventArgs e)
        {
            CmdD3DExportGraphics cmd = new CmdD3DExportGraphics(_organizer as FlexDesigner);
            RunCommand(cmd, _actionControlsDict[acExportGraphics]);
        }


        /// <summary>
        /// ShowDialog blocks until the wizard closes, so the tree view leaves its update state only
        /// after the whole import has run inside the wizard.
        /// </summary>
        private void acImportWires_Execute(object sender, EventArgs e)
        {
            _occTreeView.BeginUpdate();
            // A direct cast, so an organizer that is not a FlexDesigner throws
            // InvalidCastException before the wizard is created.
            var cmdImportWire = new CmdD3DImportWires((FlexDesigner)_organizer, _tasks); 
            // Each LRS lookup takes a section, a key and a fallback text. The template filter is
            // the localized description, a pipe and *.hxwit, which is the pattern a file dialog
            // filter expects. Each of the two paths from StudioSettings is paired with a callback
            // that receives the chosen value.
            var wizard = new QUADATO.Harness.AppCore.Import.frmImportWizard(
                        ImportType.Wires,
                        "wizzwires",
                        Singleton<LRS>.Instance["Studio", "import_wires", "import_wires"],
                        Singleton<LRS>.Instance["Studio", "import_template_w", "import_template_w"] + "|*.hxwit",
                        "wsp_obj_importing_wires.htm", true,
                        StudioSettings.Instance.Path_ImportWire,
                        Imp_SetUpWireSet,
                        StudioSettings.Instance.Path_ImportWireTemplate,
                        Imp_SetUpWire_TmplSet,
                        cmdImportWire, _commandInvoker);
            wizard.ShowDialog();
            this._occTreeView.EndUpdate();
        }

        private void acImportConns_Execute(object sender, EventArgs e)
        {
            _occTreeView.BeginUpdate();
            // Unlike the wire and connector-name imports, this command is built from the organizer
            // alone, without `_tasks`.
            var cmdImportConn = new CmdD3DImportConnectors((FlexDesigner)_organizer);

            var wizard = new QUADATO.Harness.AppCore.Import.frmImportWizard(
                        ImportType.Connectors,
                        "wizzconns",
                        Singleton<LRS>.Instance["Studio", "import_conns", "import_conns"],
                        Singleton<LRS>.Instance["Studio", "import_template_c", "import_template_c"] + "|*.hxcit",
                        "wsp_obj_importing_connectors.htm", true,
                        StudioSettings.Instance.Path_ImportConnector,
                        Imp_SetUpCnnSet,
                        StudioSettings.Instance.Path_ImportConnectorTemplate,
                        Imp_SetUpCnn_TmplSet,
                        cmdImportConn, _commandInvoker);
            wizard.ShowDialog();
            _occTreeView.EndUpdate();

        }

        private void acImportConnNAmes_Execute(object sender, EventArgs e)
        {
            _occTreeView.BeginUpdate();
            var cmdImportCnN = new CmdD3DImportConnNames((FlexDesigner)_organizer, _tasks);

            // Passes false for the boolean that follows the help page, where the wire and
            // connector imports pass true. The template extension is *.hxcnit.
            var wizard = new QUADATO.Harness.AppCore.Import.frmImportWizard(
                        ImportType.ConnectorsNames,
                        "wizzcnames",
                        Singleton<LRS>.Instance["Studio", "import_cnames", "import_cnames"],
                        Singleton<LRS>.Instance["Studio", "import_template_cn", "import_template_cn"] + "|*.hxcnit",
                        "wsp_obj_importing_connector_names.htm", false,
                        StudioSettings.Instance.Path_ImportConnectorNames,
                        Imp_SetUpCnnNamesSet,
                        StudioSettings.Instance.Path_ImportConnectorNamesTemplate,
                        Imp_SetUpCnnNames_TmplSet,
                        cmdImportCnN, _commandInvoker);
            wizard.ShowDialog();
            _occTreeView.EndUpdate();
        }
        /// <summary>
        /// Collects one report source for each exportable group master among the organizer's
        /// occurrences and shows them all in one export dialog. For example, three such harnesses
        /// give three sources, each naming the harness and the designer as derivation sources.
        /// </summary>
        private void acExportWPD_Execute(object sender, EventArgs e)
        {
            _occTreeView.BeginUpdate();

            // Read once before the loop so that every report source carries the same electrical
            // configuration ID.
            string elConfigurationID = ((QUADATO.Harness.ProjectCore.FlexDesigner)_organizer).CurrentElConfigurationID;

            // The project configuration uses the designer's name, last-modified value and creator.
            // Project and variant names are set through the initializer.
            var reportParams = new WCRProjectConfig(
                _organizer.CommonProps.Name,
                _organizer.CommonProps.LastModified,
                _organizer.CommonProps.CreatedBy)
            {
                Project = _organizer.Project.Name,
                Variant = _organizer.Variant.Name
            };

            var _lExportList = new List<ReportSource>();
            foreach (var harness in _organizer.GetOrganizerOccurrences().OfType<IExportableGroupMaster>())
            {
                _lExportList.Add(new ReportSource(
                   harness.ID, harness.Name, DerivationSourceDataType.HarnessOrCableUnit,
                   _organizer.ID, _organizer.Name, DerivationSourceDataType.Designer,
                   elConfigurationID));
            }

            // With no exportable group masters the dialog is skipped and an error box is shown
            // instead. Either way the tree view update is ended afterwards.
            if (!_lExportList.IsNullOrEmpty())
            {
                var form = new ExportWireProcessingDataForm(Singleton<LRS>.Instance["Controls", "ExportWPDCaption", "Export wire cutting"],
                    Singleton<LRS>.Instance["Controls", "ExportWPDCaption", "Export wire processing data"],
                    Properties.Resources._48_export_wire_cutting_machines.ToBitmap(),
                    "WSP_Export_WireProcessing.htm",
                    _lExportList, reportParams);
                form.ShowDialog();
            }
            else
            {
                FlexMessageBox.Error("Controls", "ExportWPDEmptyHarnessSource", "No harnesses found");
            }
            _occTreeView.EndUpdate();
        }

        /// <summary>
        /// Holding RedPillMod's hotkey turns this action into a debug bundle export: the user picks
        /// a target file and the export command runs with the import action's control. The early
        /// return skips the import wizard and never touches the tree view.
        /// </summary>
        private void acImportBndls_Execute(object sender, EventArgs e)
        {
            if (RedPillMod.HotkeyDown)
            {
                SaveFileDialog saveFileDialogBinary = new SaveFileDialog();
                saveFileDialogBinary.CreatePrompt = false;
                saveFileDialogBinary.DefaultExt = "*.txt";
                saveFileDialogBinary.OverwritePrompt = true;
                saveFileDialogBinary.SupportMultiDottedExtensions = true;
                saveFileDialogBinary.ValidateNames = true;
                saveFileDialogBinary.Title = "DEBUG: Export Bundles";

                // Cancelling the save dialog ends the action with nothing run.
                if (saveFileDialogBinary.ShowDialog() == DialogResult.OK)
                {
                    var cmdExpBndls = new QUADATO.Harness.Actuator.Commands.Designer.Import.Old.CmdD3DExportBundles(_organizer as FlexDesigner);
                    cmdExpBndls.FilePath = saveFileDialogBinary.FileName;
                    RunCommand(cmdExpBndls, _actionControlsDict[acImportBndls]);
                }
                return;
            }
            // The normal path opens the dedicated bundle import wizard. Unlike the other import
            // wizards it takes no import type, title or template filter, only the help page,
            // paths, callbacks, command and invoker.
            _occTreeView.BeginUpdate();
            var cmdImportBndls = new QUADATO.Harness.Actuator.Commands.Designer.Import.CmdD3DImportBundles(_organizer as FlexDesigner);

            var importBundlesFrm = new QUADATO.Harness.AppCore.Import.frmImportWizardBundles(
                "WSP_OBJ_Importing_Bundles.htm",
                StudioSettings.Instance.Path_ImportBundles, Imp_SetUpBundleSet,
                StudioSettings.Instance.Path_ImportBundlesTemplate, Imp_SetUpBundle_TmplSet,
                cmdImportBndls, _commandInvoker);

            importBundlesFrm.ShowDialog();
            _occTreeView.EndUpdate();
        }
        private void acCmdPlaceCtrlPnt_Execute(Object sender, EventArgs e)
        {
            var cmd = new CmdD3DPlaceControlPoint(_organizer as FlexDesigner);
            RunCommand(cmd, _actionControlsDict[acCmdPlaceCtrlPnt]);
        }
        private void acManipulateFaceOnFace_Execute(Object sender, EventArgs e)
        {
            var cmdManipulateFaceOnFace = new CmdD3DAlignFacesVisualR(_organizer as FlexDesigner);
            RunCommand(cmdManipulateFaceOnFace, _actionControlsDict[acManipulateFaceOnFace]);
        }
        private void acCS2CS_Execute(Object sender, EventArgs e)
        {
            var cmdManipulateWithoutCoordination = new CmdD3DAlignCoordinateSystemsVisualR(_organizer as FlexDesigner);
            RunCommand(cmdManipulateWithoutCoordination, _actionControlsDict[acCS2CS]);
        }
        /// <summary>
        /// Toggles the task list dock item: it hides the item when visible, otherwise selects it in
        /// the properties bar and shows it.
        /// </summary>
        private void acShowTaskList_Execute(object sender, EventArgs e)
        {
            if (dCITask.Visible)
            {
                dCITask.SetVisibility(false);
            }
            else
            {
                barProperties.SelectItemAndSetVisible(dCITask);
            }

            // Saves the dock layout under a name built from `_formSetName` in both branches, so
            // the new visibility is stored right away.
            UIFormSet.SaveDockSites("studio." + _formSetName + ".dm", dotNetBarManager1);
        }

        private void acAddAttached_Execute(Object sender, EventArgs e)
        {
            var cmdCreateAttached = new CmdD3DPlaceCustomAttachedR(_organizer, _bookmarks.ItemList);
            RunCommand(cmdCreateAttached, _actionControlsDict[acAddAttached]);
        }

        private void acAddPlug_Execute(Object sender, EventArgs e)
        {
            var cmdCreatePlug = new CmdD3DPlaceCavityPlugR(_organizer, _bookmarks.ItemList);
            RunCommand(cmdCreatePlug, _actionControlsDict[acAddPlug]);
        }

        private void acAddSeal_Execute(Object sender, EventArgs e)
        {
            var cmdCreateSeal = new CmdD3DPlaceCavitySealR(_organizer, _bookmarks.ItemList);
            RunCommand(cmdCreateSeal, _actionControlsDict[acAddSeal]);
        }

        private void acPlaceMultiPinSeal_Execute(object sender, EventArgs e)
        {
            var cmdCreateSeal = new CmdD3DPlaceMultiplePinSealR(_organizer, _bookmarks.ItemList);
            RunCommand(cmdCreateSeal, _actionControlsDict[acPlaceMultiPinSeal]);
        }

        private void acAddTermin_Execute(Object sender, EventArgs e)
        {
            
            var cmdCreateTermin = new CmdD3DPlaceWireTerminalR(_organizer, _bookmarks.ItemList);
            RunCommand(cmdCreateTermin, _actionControlsDict[acAddTermin]);
        }
        /// <summary>
        /// Harness placement gets `propEditGrp1` in place of bookmarks.
        /// </summary>
        private void acAddHarness_Execute(object sender, EventArgs e)
        {
            var cmdAddHarness = new CmdD3DPlaceHarness(_organizer, propEditGrp1);
            RunCommand(cmdAddHarness, _actionControlsDict[acAddHarness]);
        }

        private void acAddTerminalStrip_Execute(object sender, EventArgs e)
        {
            var cmdAddTerminalStrip = new QUADATO.Harness.Actuator.Commands.Designer.Place_Commands.CmdD3DPlaceTerminalStrip(_organizer);
            RunCommand(cmdAddTerminalStrip, _actionControlsDict[acAddTerminalStrip]);
        }

        /// <summary>
        /// Creates a cable unit and adds cables to it as one batch. The coupling links the create
        /// command's "Occurrence" data to the add command's "CableUnit" data, so the add step works
        /// on the unit the first step produced.
        /// </summary>
        private void acCUCreate_Execute(object sender, EventArgs e)
        {
            var commandCreateCableUnits = new CmdD3DCableUnitCreateR(_organizer);
            var commandAddCablesToCableUnit = new CmdD3DCableUnitAddR(_organizer);
            var association = new CommandBatchDataCoupling();
            association.Add(
                commandCreateCableUnits, "Occurrence",
                commandAddCablesToCableUnit, "CableUnit");
            // The batch takes its input from the organizer invoker's input provider and runs the
            // two commands in the order given. CancelProgressOnBreak is turned off for it.
            var commandBatch = new CommandBatchMulticommand(
                _organizer.CommandInvoker.InputProvider,
                association,
                commandCreateCableUnits,
                commandAddCablesToCableUnit)
            {
                CancelProgressOnBreak = false
            };

            RunCommand(commandBatch, _actionControlsDict[acCUCreate]);

        }
        private void acCUAddOcc_Execute(object sender, EventArgs e)
        {
            // Maps each selected occurrence to its cable-unit representative, drops nulls and
            // removes duplicates. For example, selecting two occurrences that share one
            // representative, plus one with none, yields a single entry.
            var currentSelection = _organizer.SelectSet
                .Select(occ => occ.GetCableUnitRepresentative())
                .WhereNotNull()
                .Distinct()
                .ToArray();
            // The representatives become the command's "Occurrence" input, and ForceSelect is set
            // before WithInput attaches them.
            var inputs = RecordableCommandsUtil.GetOccsInput(currentSelection, "Occurrence");
            var command = new CmdD3DCableUnitAddR(_organizer)
            {
                ForceSelect = true
            }.WithInput(inputs);
            RunCommand(command, _actionControlsDict[acCUAddOcc]);
        }

        private void acCURemoveOcc_Execute(object sender, EventArgs e)
        {
            var command = new CmdD3DCableUnitRemoveR(_organizer);
            RunCommand(command, _actionControlsDict[acCURemoveOcc]);
        }

        private void acCUModify_Execute(object sender, EventArgs e)
        {
            var command = new CmdD3DCableUnitModifyR(_organizer);
            RunCommand(command, _actionControlsDict[acCUModify]);
        }

        private void acAutoAttachParts_Execute(object sender, EventArgs e)
        {
            var command = new CmdD3DAutoAttachParts(_organizer, _tasks , _taskView);
            RunCommand(command, _actionControlsDict[acAutoAttachParts]);
        }
        /// <summary>
        /// Forked cable placement takes the connect-wires form and the right-side forked path
        /// control, both fresh from the current view's factory, plus `_cmdEnvironment`.
        /// </summary>
        private void acPlaceCable_Execute(object sender, EventArgs e)
        {
            var command = new CmdD3DPlaceCableForked(
               _organizer as FlexDesigner,
               _bookmarks.ItemList,
               GetConectWireFrm(),
               GetForkedCableControl(OccCablesSubpartGraph.SIDE.Right), _cmdEnvironment);

            RunCommand(command, _actionControlsDict[acPlaceCable]);
        }


        /// <summary>
        /// The AH variant receives exactly the same arguments as the plain forked placement and
        /// differs only in the command class.
        /// </summary>
        private void acPlaceCableAH_Execute(object sender, EventArgs e)
        {
            var command = new CmdD3DPlaceCableForkedAH(
               _organizer as FlexDesigner,
               _bookmarks.ItemList,
               GetConectWireFrm(),
               GetForkedCableControl(OccCablesSubpartGraph.SIDE.Right), _cmdEnvironment);

            RunCommand(command, _actionControlsDict[acPlaceCableAH]);
        }

        /// <summary>
        /// Asks the current view's factory for the forked path placement control for the given
        /// side, typed to the interface the forked placement command expects.
        /// </summary>
        private CmdD3DPlaceCableForked.IForkedCableControl GetForkedCableControl(OccCablesSubpartGraph.SIDE side)
        {
            return _organizer.CurrentView.UserControlFactory_Create<CmdD3DPlaceCableForked.IForkedCableControl>(UIObject.ctrl_Designer_ForkedPathPlace, side);
        }

        /// <summary>
        /// Asks the current view's factory for the connect-cable-wires form, typed to the placement
        /// base command's form interface.
        /// </summary>
        private CmdD3DPlaceCableBase.IfrmConnectWires GetConectWireFrm()
        {
            return _organizer.CurrentView.UserControlFactory_Create<CmdD3DPlaceCableBase.IfrmConnectWires>(UIObject.frm_Designer_ConnectCableWires);
        }

        private void acRoute_Execute(object sender, EventArgs e)
        {
            var command = new QUADATO.Harness.Actuator.Commands.Designer.Routing.CmdD3DAutoRouteWires(_organizer);
            RunCommand(command, _actionControlsDict[acRoute]);
        }

        /// <summary>
        /// Looks up its action control under `acRouteCables`.
        /// </summary>
        private void acRouteCable_Execute(object sender, EventArgs e)
        {
            var command = new QUADATO.Harness.Actuator.Commands.Designer.Routing.CmdD3DAutoRouteCables(_organizer);
            RunCommand(command, _actionControlsDict[acRouteCables]);
        }

        private void acRouteSemiAuto_Execute(object sender, EventArgs e)
        {
            var command = new QUADATO.Harness.Actuator.Commands.Designer.Routing.CmdD3dRouteSemiAuto(_organizer);
            RunCommand(command, _actionControlsDict[acRouteSemiAuto]);
        }

        private void acRouteManual_Execute(object sender, EventArgs e)
        {
            var command = new QUADATO.Harness.Actuator.Commands.Designer.Routing.CmdD3dRouteManual(_organizer);
            RunCommand(command, _actionControlsDict[acRouteManual]);
        }

        private void acRouteAutoSel_Execute(object sender, EventArgs e)
        {
            var command = new QUADATO.Harness.Actuator.Commands.Designer.Routing.CmdD3DAutoRouteSelected(_organizer);
            RunCommand(command, _actionControlsDict[acRouteAutoSel]);
        }

        /// <summary>
        /// The routing handlers from here up to this one each pass only the organizer to their
        /// command.
        /// </summary>
        private void acUnroute_Execute(object sender, EventArgs e)
        {
            var command = new QUADATO.Harness.Actuator.Commands.Designer.Routing.CmdD3DUnroute(_organizer);
            RunCommand(command, _actionControlsDict[acUnroute]);
        }

        private void acPlaceTie_Execute(object sender, EventArgs e)
        {
            // Tie placement takes the organizer, the bookmark items and `GUIDVer.Empty` as its
            // third argument.
            var command = new CmdD3DPlaceTie(_organizer as FlexDesigner, _bookmarks.ItemList, GUIDVer.Empty);
            RunCommand(command, _actionControlsDict[acPlaceTie]);
        }
    }
}
