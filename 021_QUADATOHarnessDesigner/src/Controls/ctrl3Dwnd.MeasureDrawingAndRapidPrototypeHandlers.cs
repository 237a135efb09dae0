/*
 * Event handlers for the 3D designer window's actions. Most of them build a designer command from
 * the shared `_organizer`, the bookmark item list and `_cmdEnvironment`, then pass it to
 * `RunCommand` together with the action's control from `_actionControlsDict`. Others raise global
 * add requests for nailboards, cable drawings and reports, toggle the visibility of coordinate
 * systems and control points, or switch wires between latent and active. The wire handlers rely on
 * a fixed order: they read `_organizer.SelectSet`, clear it, run their commands, and then refill
 * the selection with the resulting wires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using QUADATO.Harness.Actuator;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Constraints;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Commands.Lib3D;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.ActuatorControls;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Designer.Controls
{
    public partial class ctrl3Dwnd : BaseStudioControl
    {
        /// <summary>
        /// Many handlers cast `_organizer` with `as FlexDesigner`, so a command receives null
        /// rather than an exception when the organizer is another type.
        /// </summary>
        private void acPlaceLabel_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DPlaceLabel(_organizer as FlexDesigner, _bookmarks.ItemList, Core.Common.GUIDVer.Empty), _actionControlsDict[acPlaceLabel]);

        private void acMergeBundles_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DMergeBundles(_organizer), _actionControlsDict[acMergeBundles]);

        private void acSplitBundle_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DSplitBundle(_organizer), _actionControlsDict[acSplitBundle]);

        private void acRemoveSpecialComponent_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3dRemoveSpecialComponentFormBndl(_organizer), _actionControlsDict[acRemoveSpecialComponent]);

        /// <summary>
        /// Measuring is built on the current view rather than on the designer, and picks key-point
        /// helpers.
        /// </summary>
        private void acMeasure_Execute(object sender, EventArgs e)
            => RunCommand(new Cmd3DMeasureDistance(_organizer.CurrentView, _cmdEnvironment, Base3DConstructWithHelpers.HelperTypes.KeyPoint), _actionControlsDict[acMeasure]);

        private void acEdgeParalellity_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DAlignEdgesVisualR(_organizer as FlexDesigner), _actionControlsDict[acEdgeParalellity]);

        private void acPoint2Point_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DAlignPointsVisualR(_organizer as FlexDesigner), _actionControlsDict[acPoint2Point]);

        private void acBndlPt2Pt_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DPoint2Point(_organizer as FlexDesigner), _actionControlsDict[acBndlPt2Pt]);

        private void acRepeatTie_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DRepeatTie(_organizer as FlexDesigner), _actionControlsDict[acRepeatTie]);

        private void acCreateNailboard_Execute(object sender, EventArgs e)
        {
            // After the request is raised, `Enabled` is re-evaluated through `CanCreateNewEntity`,
            // so the action disables itself once the project no longer accepts another nailboard.
            DeriveDrawing(_organizer as FlexDesigner, NamedEvents.Nailboard_Add_Request);
            acCreateNailboard.Enabled = FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexNailboard));
        }

        private void acCreateCableDrawing_Execute(object sender, EventArgs e)
        {
            DeriveDrawing(_organizer as FlexDesigner, NamedEvents.CadbleDrawing_Add_Request);
            acCreateCableDrawing.Enabled = FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexCableDrawing));
        }

        /// <summary>
        /// The occurrence tree view is detached while `globalEvent` is raised, with the designer
        /// passed as both sender and argument. It is reattached only if this control is still the
        /// selected control of the active document afterwards. If a handler switched the document
        /// to another control, the tree stays detached.
        /// </summary>
        private void DeriveDrawing(FlexDesigner designer, NamedEvents globalEvent)
        {
            _occTreeView.Detach();
            Singleton<EventProvider>.Instance.Invoke(globalEvent, designer, designer);
            // `ReferenceEquals` tests identity, so only this exact control instance counts.
            if (object.ReferenceEquals(BaseApp.ActiveApplication.SelectedDocument.SelectedControl , this))
                _occTreeView.Attach();
        }

        private void acCreateReport_Execute(object sender, EventArgs e)
        {
            // Raises the report request the way `DeriveDrawing` does, but leaves the occurrence
            // tree view attached, then refreshes `Enabled` from `CanCreateNewEntity`.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Report_Add_Request, _organizer as FlexDesigner, _organizer as FlexDesigner);
            acCreateReport.Enabled = FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexReport));
        }

        private void acPlace3DAnnotation_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DConstructAnnotation(_organizer as FlexDesigner, _organizer.CurrentView.Scene, Base3DConstructWithHelpers.HelperTypes.KeyPoint, _cmdEnvironment), _actionControlsDict[acPlace3DAnnotation]);

        private void acShowHideCS_Execute(object sender, EventArgs e)
        {
            FlexDesigner designer = _organizer as FlexDesigner;

            // When a `ButtonItem` fires the action, its `Checked` value becomes the setting. Any
            // other sender flips the stored setting and pushes the new state back to the
            // registered check control.
            if (sender is ButtonItem)
                designer.Settings.ShowCoordinateSystems = (sender as ButtonItem).Checked;
            else
            {
                designer.Settings.ShowCoordinateSystems = !designer.Settings.ShowCoordinateSystems;

                // The chained casts leave `r` null unless the registered control is an
                // `ActionControlRadio`, so the handler requires that type.
                var r = _actionControlsDict[acShowHideCS] as Primitives.ActionControls.ActionControlCheck as Primitives.ActionControls.ActionControlRadio;
                r.Checked = designer.Settings.ShowCoordinateSystems;
                r.NotifyCheckedChanged();
            }

            // Only coordinate-system occurrences that are `BaseGraphOccWsp` change visibility; the
            // others are skipped.
            foreach (var occ in designer.GetOrganizerOccurrencesIs<OccCoordinateSystemBase, BaseOccurrence>())
            {
                var wocc = occ as BaseGraphOccWsp;
                if (wocc != null)
                    wocc.Visible = designer.Settings.ShowCoordinateSystems;
            }

            // Rendering after the loop makes all visibility changes appear in one redraw.
            _organizer.CurrentView.Render();
        }

        private void acShowHideCPs_Execute(object sender, EventArgs e)
        {
            FlexDesigner designer = _organizer as FlexDesigner;

            if (sender is ButtonItem)
                designer.Settings.ShowControlPoints = (sender as ButtonItem).Checked;
            else
            {
                designer.Settings.ShowControlPoints = !designer.Settings.ShowControlPoints;

                var r = _actionControlsDict[acShowHideCPs] as Primitives.ActionControls.ActionControlCheck as Primitives.ActionControls.ActionControlRadio;
                r.Checked = designer.Settings.ShowControlPoints;
                r.NotifyCheckedChanged();
            }

            foreach (var occ in designer.GetOrganizerOccurrencesFilteredByConfig(typeof(OccNonOrientedControlPoint)))
            {
                var wocc = occ as BaseGraphOccWsp;
                if (wocc != null)
                {
                    // A control point is touched only if it has a master implementing
                    // `IFlexibleLength`. Hiding always applies, but showing applies only when that
                    // master is visible. For example, with the master hidden and the setting
                    // turned on, the point keeps its current visibility. With the setting turned
                    // off, it is hidden regardless of the master.
                    var mocc = _organizer.GetMasterOccsFirstIs<IFlexibleLength>(wocc);
                    if (mocc != null)
                    {
                        if (mocc.Visible || !designer.Settings.ShowControlPoints)
                            wocc.Visible = designer.Settings.ShowControlPoints;
                    }
                }
            }

            _organizer.CurrentView.Render();
        }

        private void acPLaceShrinkTubing_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DPlaceShrinkTubing(_organizer, _bookmarks.ItemList, Core.Common.GUIDVer.Empty, _cmdEnvironment), _actionControlsDict[acPlaceShrinkTubing]);

        private void acPlaceBraidedSleeve_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DPlaceBraidedSleeve(_organizer, _bookmarks.ItemList, Core.Common.GUIDVer.Empty, _cmdEnvironment), _actionControlsDict[acPlaceBraidedSleeve]);

        private void acPlaceDummyPin_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DPlaceDummyPin(_organizer as FlexDesigner), _actionControlsDict[acPlaceDummyPin]);

        private void acPlaceAssembly_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DPlaceAssemblyR(_organizer, _bookmarks.ItemList), _actionControlsDict[acPlaceAssembly]);

        private void acPlaceNGPart_Execute(object sender, EventArgs e)
        {
            // Runs straight through `_commandInvoker` instead of `RunCommand`, so no action
            // control is associated with this command.
            _commandInvoker.ExecuteCommand(new CmdD3DPlaceNonGraphPartR(_organizer, _bookmarks.ItemList, false));
        }

        private void acPlaceGraphicalAccessory_Execute(object sender, EventArgs e)
        {
            _commandInvoker.ExecuteCommand(new CmdD3DPlaceGraphicalAccessoryR(_organizer, _bookmarks.ItemList, false, LinkType.None, false));
        }

        /// <summary>
        /// Activates the selected latent wires one at a time, and each command must finish before
        /// the next one is created.
        /// </summary>
        private void acActivateWire_Execute(object sender, EventArgs e)
        {
            var selWires = _organizer.SelectSet.OfType<OccLatentWire>().ToList();
            // With no latent wire selected, the handler returns before clearing the selection, so
            // the selection is left untouched.
            if (selWires.Count == 0)
                return;

            _organizer.SelectSet.Clear();

            CmdD3DLatentWireActivate cmd;
            var lates = new List<CmdD3DLatentWireActivate>();
            foreach (var wire in selWires)
            {
                cmd = new CmdD3DLatentWireActivate(_organizer as FlexDesigner, wire);
                RunCommand(cmd, _actionControlsDict[acActivateWire]);

                // Sleeps 1 ms per pass and pumps the message queue with `DoEvents`, keeping the UI
                // responsive while the command's interactive work completes.
                while (cmd.IsWorking)
                {
                    System.Threading.Thread.Sleep(1);
                    System.Windows.Forms.Application.DoEvents();
                }

                // Cancelling any wire ends the whole handler, and the selection stays empty. For
                // example, with three wires selected and the second one cancelled, the first is
                // already activated but nothing is reselected.
                if (cmd.IsCanceled)
                    return;

                lates.Add(cmd);
            }

            // Reselects the wires produced by the finished commands, skipping any command whose
            // `Wire` is null.
            foreach (var cc in lates)
            {
                if (cc.Wire != null)
                    _organizer.SelectSet.Add(cc.Wire);
            }
        }

        private void acDeactivateWire_Execute(object sender, EventArgs e)
        {
            // All deactivations are gathered into one multi-command handler and run as a single
            // command. The selection is cleared even when no wire qualifies.
            var combCmd = new CmdOccMultiCmdHandler(_organizer, true, false);

            var selWires = _organizer.SelectSet.OfType<OccWire>().ToList();
            _organizer.SelectSet.Clear();

            foreach (var wire in selWires)
            {
                // Independent wires are left as they are and are not reselected afterwards.
                if (wire.Independent)
                    continue;

                combCmd.AddCommand(new CmdD3DLatentWireDeactivateDynamic(
                    _organizer as FlexDesigner, wire));
            }

            RunCommand(combCmd, _actionControlsDict[acDeactivateWire]);

            // The combined command enumerates its sub-commands, so the latent wires they produced
            // can be put back into the selection.
            foreach (var cc in combCmd.OfType<CmdD3DLatentWireDeactivateDynamic>())
            {
                if (cc.LatentWire != null)
                    _organizer.SelectSet.Add(cc.LatentWire);
            }
        }

        /// <summary>
        /// The pattern command receives only `SelectSet.SelectedItem`, not the whole selection.
        /// </summary>
        private void acPattern_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DPattern(_organizer as FlexDesigner, _cmdEnvironment, _organizer.SelectSet.SelectedItem), _actionControlsDict[acPattern]);

        private void acImportImage_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DImportImageR(_organizer), _actionControlsDict[acImportImage]);

        protected override void acPrint_Execute(object sender, EventArgs e)
        {
            base.acPrint_Execute(sender, e);
        }

        /// <summary>
        /// No action control is passed here, unlike the neighbouring handlers.
        /// </summary>
        private void acContraint_Execute(object sender, EventArgs e)
            => RunCommand(new CmdD3DCreateConstraint(_organizer));

        protected override void dotNetBarManager1_BarClosing(object sender, BarClosingEventArgs e)
        {
            // Both docked containers are hidden before the base closing logic runs.
            dCiP8ContainerItem.SetVisibility(false);
            dCITask.SetVisibility(false);

            base.dotNetBarManager1_BarClosing(sender, e);
        }

        private void acShowP8_Execute(object sender, EventArgs e)
        {
            // Toggles the P8 container. Only the hide branch sets `Modified`; showing selects the
            // item in `barProperties` and makes it visible.
            if (dCiP8ContainerItem.Visible)
            {
                dCiP8ContainerItem.SetVisibility(false);
                Modified = true;
            }
            else
                barProperties.SelectItemAndSetVisible(dCiP8ContainerItem);

            // In both branches the dock layout is saved to a file keyed by `_formSetName`.
            Primitives.Utils.UIFormSet.SaveDockSites($"studio.{_formSetName}.dm", dotNetBarManager1);
      }

        private void acPlaceRPCable_Execute(object sender, EventArgs e)
        {
            // The forked cable command gets the connect-wires form and the forked cable control
            // for the right side.
            var cmd = new CmdD3DPlaceRPCableForked(_organizer as FlexDesigner, _bookmarks.ItemList,
                GetConectWireFrm(), GetForkedCableControl(OccCablesSubpartGraph.SIDE.Right), _cmdEnvironment);

            RunCommand(cmd, _actionControlsDict[acPlaceRPCable]);
        }

        private void acPlaceRPFCable_Execute(object sender, EventArgs e)
        {
            // A new connect-wires form and flat-path control are created on every invocation.
            var cmd = new CmdD3DPlaceRpFlatCable(
                _organizer as FlexDesigner,
                _bookmarks.ItemList,
                new Forms.frmConnectWires(),
                new ctrlPlaceFlatPath());

            RunCommand(cmd, _actionControlsDict[acPlaceRPFCable]);
        }

        private void acPlaceRPConnector_Execute(object sender, EventArgs e)
        {
            var cmd = new CmdD3DPlaceRPConnectorR(_organizer);
            RunCommand(cmd, _actionControlsDict[acPlaceRPConnector]);
        }

        private void acPlaceRPSplice_Execute(object sender, EventArgs e)
        {
            var cmd = new CmdD3DPlaceRPSplice(_organizer as FlexDesigner, _bookmarks.ItemList);
            RunCommand(cmd, _actionControlsDict[acPlaceRPSplice]);
        }

        private void acPlaceRPLight_Execute(object sender, EventArgs e)
        {
            var cmd = new CmdD3DPlaceRPLight(_organizer as FlexDesigner, _bookmarks.ItemList);
            RunCommand(cmd, _actionControlsDict[acPlaceRPLight]);
        }

        private void acPlaceRPResistor_Execute(object sender, EventArgs e)
        {
            var cmd = new CmdD3DPlaceRPResistor(_organizer as FlexDesigner, _bookmarks.ItemList);
            RunCommand(cmd, _actionControlsDict[acPlaceRPResistor]);
        }

        private void acPlaceRPCapacitor_Execute(object sender, EventArgs e)
        {
            var cmd = new CmdD3DPlaceRPCapacitor(_organizer as FlexDesigner, _bookmarks.ItemList);
            RunCommand(cmd, _actionControlsDict[acPlaceRPCapacitor]);
        }

        private void acPlaceRPFuse_Execute(object sender, EventArgs e)
        {
            var cmd = new CmdD3DPlaceRPFuse(_organizer as FlexDesigner, _bookmarks.ItemList);
            RunCommand(cmd, _actionControlsDict[acPlaceRPFuse]);
        }

        private void acPlaceRPWire_Execute(object sender, EventArgs e)
        {
            // This command takes its scene from `GraphicsControl` instead of
            // `_organizer.CurrentView`.
            var cmd = new CmdD3DPlaceRPWire(_organizer, GraphicsControl.Scene, _bookmarks.ItemList, _cmdEnvironment);
            RunCommand(cmd, _actionControlsDict[acPlaceRPWire]);
        }

        private void acAddRPWire_Execute(object sender, EventArgs e)
        {
            // Each selected object is mapped to an occurrence acceptable for a virtual wire, or
            // failing that for a latent wire. `Distinct` collapses objects that map to the same
            // occurrence, and `Where` keeps only those whose parent passes either `TestParent`
            // check.
            var list = _organizer.SelectSet
                .Select(bo => CmdD3DCreateRPVirtualWire.GetOccOfAcceptableType(bo) ??
                         CmdD3DCreateRPLatentWire.GetOccOfAcceptableType(bo))
                .Distinct()
                .Where(bo =>
                    CmdD3DCreateRPLatentWire.TestParent(bo) || CmdD3DCreateRPVirtualWire.TestParent(bo)
                ).ToList();

            // The direct cast throws `InvalidCastException` if `_organizer` is not a
            // `FlexDesigner`, unlike the `as` casts used elsewhere.
            RunCommand(new CmdD3DAddRPWires((FlexDesigner)_organizer, list), _actionControlsDict[acAddRPWire], false);
        }
    } // class ctrl3Dwnd
} // namespace QUADATO.Harness.Designer.Controls
