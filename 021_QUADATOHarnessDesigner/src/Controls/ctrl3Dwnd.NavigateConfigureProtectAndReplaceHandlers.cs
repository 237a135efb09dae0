/*
 * Event handlers for the 3D designer control. They cover view navigation, propagating a harness
 * ID, switching electric configurations, placing and removing protections on bundles, route
 * copy/paste/reconnect, and a replace action that picks a command type from the selection. Most
 * handlers build a command object and pass it to RunCommand, together with the action's control
 * from _actionControlsDict. All of them read or change the shared _organizer.SelectSet, and the
 * placing and replace commands also get _bookmarks.ItemList. Configuration changes go through
 * StartConfigurationChange. It clears the selection, so callers save the selected item before
 * calling it and restore it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using DevComponents.DotNetBar;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Controls
{
    public partial class ctrl3Dwnd : BaseStudioControl
    {
        #region Event handlers
        private void acViewZoom2Area_Execute(object sender, EventArgs e)
        {
            // _organizer is cast with as, so a non-FlexDesigner organizer reaches the command as
            // null.
            RunCommand(new CmdD3DFitToRect(_organizer as FlexDesigner), _actionControlsDict[acViewZoom2Area]);
        }
        private void acShowFullPAth_Execute(Object sender, EventArgs e)
        {
            // The toggle only happens when the active document settings are DesignerSettings; any
            // other settings object leaves the action doing nothing.
            if (StudioSettings.Instance.ActualDocument is DesignerSettings docDesignerSettings)
            {
                docDesignerSettings.ShowWholePath = !docDesignerSettings.ShowWholePath;
            }
        }

        private void acGotoWire_Execute(Object sender, EventArgs e)
        {
            // Finds the selected item's first master occurrence that is an IOccWire. It continues
            // only if that occurrence also implements IFlexibleLength.
            if (_organizer.GetMasterOccsFirstIs<IOccWire>(_organizer.SelectSet.SelectedItem) is IFlexibleLength wire)
            {
                // Clearing first leaves the wire as the only selected item instead of adding it to
                // the current selection.
                _organizer.SelectSet.Clear();
                _organizer.SelectSet.SelectedItem = wire as BaseOccurrence;
                
            }
        }

        private void acGotoPin_Execute(Object sender, EventArgs e)
        {
            // The selected item is cast to OccNode with as, so a selection that is not a node
            // gives null and GetConnectedPin is not called.
            if ((_organizer.SelectSet.SelectedItem as OccNode)?.GetConnectedPin(false) is IOccPin pin)
            {
                // Clearing before assigning makes the connected pin the sole selection, as in
                // acGotoWire_Execute.
                _organizer.SelectSet.Clear();
                _organizer.SelectSet.SelectedItem = pin as BaseOccurrence;
                
            }
        }

        private void acPropagateHarnessID_Execute(Object sender, EventArgs e)
        {
            // The propagation source list always holds exactly one item by the time the command is
            // built, because the branches below return for zero or several selected objects.
            List<BaseOccurrence> propagateFrom = new List<BaseOccurrence>();
            // The count is read from CurrentView.SelectSet, while the item added comes from
            // _organizer.SelectSet.
            if (_organizer.CurrentView.SelectSet.Count == 1)
            {
                propagateFrom.Add(_organizer.SelectSet.SelectedItem);
            }
            else if (_organizer.CurrentView.SelectSet.Count == 0)
            {
                FlexMessageBox.Info(FlexMessageBox.Buttons.OK, "Designer", "NoObjectSelected");
                return;
            }
            else
            {
                FlexMessageBox.Info(FlexMessageBox.Buttons.OK, "Designer", "SelectOnlyOneObjectForPropagateHarmnessIDfrom");
                return;
            }

            // A harness ID can only be propagated within a parent harness. An object without one
            // shows a message and stops before any command is created.
            OccHarness parentHarness = _organizer.SelectSet.SelectedItem.GetParentHarness();
            if (parentHarness == null)
            {
                FlexMessageBox.Info(FlexMessageBox.Buttons.OK, "Designer", "NoParentHarnessOnSelectedObject");
                return;
            }
            // The selected item is passed twice: once in propagateFrom and once through its parent
            // harness.
            CmdD3DPropagateHarnessID cmd = new CmdD3DPropagateHarnessID(_organizer, propagateFrom, parentHarness,true);
            RunCommand(cmd, _actionControlsDict[acPropagateHarnessID]);
        }
        private void acConfigurations_Execute(object sender, EventArgs e)
        {
            // The selection is saved first because StartConfigurationChange clears it.
            BaseOccurrence bo = _organizer.SelectSet.SelectedItem;
            // sender is cast with as, so a sender that is not an ElectricConfiguration passes null
            // to the configuration change.
            StartConfigurationChange(sender as ElectricConfiguration);
            // The saved item is reselected only if it still belongs to the configuration that is
            // now active; otherwise the selection stays empty.
            if (bo != null && (_organizer as FlexDesigner).IsPartOfConfiguration(bo))
            {
                _organizer.SelectSet.SelectedItem = bo;
            }
        }

        private void acConfigurationRefresh_Execute(object sender, EventArgs e)
        {
            //refresh current view
            BaseOccurrence bo = _organizer.SelectSet.SelectedItem;
            // Re-applies the current electrical configuration through the same path as a user
            // switch, so the model, property values and tree are rebuilt without changing the
            // configuration.
            StartConfigurationChange((_organizer as FlexDesigner).GetCurrentElectricalConfig());
            if (bo != null && (_organizer as FlexDesigner).IsPartOfConfiguration(bo))
            {
                _organizer.SelectSet.SelectedItem = bo;
            }
        }

        private void StartConfigurationChange(ElectricConfiguration cfg)
        {
            // When _elDoNotReactOnElCfgUpdate is set, the method returns before touching the
            // cursor, the selection or the model.
            if (_elDoNotReactOnElCfgUpdate) return;

            Form frm = this.FindForm();
            frm.Cursor = Cursors.WaitCursor;

            // The change runs only for an existing organizer and an active control, so an inactive
            // window skips the reload.
            if (_organizer != null && this.__Active)
            {
                _organizer.SelectSet.Clear();
                // The command is executed directly rather than through RunCommand, so no action
                // control is involved.
                new CmdD3DChangeConfiguration(_organizer, cfg).Execute();
                // The property group is refreshed after the command so it shows values for the new
                // configuration.
                propEditGrp1.UpdateValues();
                // The tree reload is wrapped in TreeView_BeginUpdate and TreeView_EndUpdate events
                // sent from this control.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_BeginUpdate, this, null);
                _organizer.ReloadOccTreeView();
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.TreeView_EndUpdate, this, null);

            }
            frm.Cursor = Cursors.Default;
        }

        private void acPlaceFlexTubing_Execute(object sender, EventArgs e)
        {
            // The four placing handlers share one shape: organizer, bookmark item list,
            // GUIDVer.Empty and the command environment. Only the command class and the action
            // control differ.
            RunCommand(
              new CmdD3DPlaceFlexTubing(
                  this._organizer,
                  this._bookmarks.ItemList,
                  GUIDVer.Empty,
                  this._cmdEnvironment),
              _actionControlsDict[acPlaceFlexTubing]);
        }
        private void acPlaceLoom_Execute(object sender, EventArgs e)
        {
            RunCommand(
              new CmdD3DPlaceLoom(
                  this._organizer,
                  this._bookmarks.ItemList,
                  GUIDVer.Empty,
                  this._cmdEnvironment),
              _actionControlsDict[acPlaceLoom]);
        }

        private void acPlaceSurfProt_Execute(object sender, EventArgs e)
        {
            RunCommand(
                new CmdD3DPlaceSurfaceProtection(
                    _organizer,
                    _bookmarks.ItemList,
                    GUIDVer.Empty,
                    _cmdEnvironment
                ),
                _actionControlsDict[acPlaceSurfProt]);
        }

        private void acPlaceWrap_Execute(object sender, EventArgs e)
        {
            RunCommand(
                new CmdD3DPlaceWrapTape(
                    _organizer,
                    _bookmarks.ItemList,
                    GUIDVer.Empty,
                    _cmdEnvironment
                ), 
                _actionControlsDict[acPlaceWrap]);
        }

        private void acAddBundles2SFP_Execute(object sender, EventArgs e)
        {
            // Adding bundles to surface protection and removing them both take only the organizer,
            // so they work on its current selection state.
            RunCommand(new CmdD3DAddBundle2SFP(_organizer), _actionControlsDict[acAddBundles2SFP]);
        }

        private void acRemoveBundleFromSFP_Execute(object sender, EventArgs e)
        {
            RunCommand(new CmdD3DRemoveSurfaceProt(_organizer), _actionControlsDict[acRemoveBundleFromSFP]);
        }

        private void acReplace_Execute(object sender, EventArgs e)
        {
            // All returns true for an empty selection, so an empty selection also goes to
            // Cmd3DReplaceNonGraphPartR.
            if (_organizer.SelectSet.All(bo => bo is BaseEncapsulatedOcc)) //Special components replace is handled differently.
            {
                RunCommand(new Cmd3DReplaceNonGraphPartR(_organizer, _bookmarks.ItemList), _actionControlsDict[acReplace]);
                return;
            }
            // UNKNOWN means no reference type yet. The first item's resolved type becomes the
            // reference, and every later item must resolve to that same type.
            OCC_TYPE refType = OCC_TYPE.UNKNOWN;
            OCC_TYPE actualType;
            // The checks below run in order, and each match overwrites actualType, so the last
            // matching rule wins. For example, a pin starts as wPART, but if GetMasterAssembly
            // returns an assembly, the assembly's type replaces it.
            foreach (BaseOccurrence bo in _organizer.SelectSet)
            {
                actualType = bo.Type;
                // Pins are replaced through the generic part-number replace, so they count as
                // wPART.
                if (bo is OccPin)
                {
                    actualType = OCC_TYPE.wPART;
                }

                // Subparts, point leading parts and end-point leading parts are replaced as their
                // owning part, so they take the parent or leading part's type.
                if (bo is OccSubPart)
                {
                    actualType = (bo as OccSubPart).GetParentPart().Type;
                }
                if (bo is OccPointLeadingPart)
                {
                    actualType = (bo as OccPointLeadingPart).LeadingPart.Type;
                }
                if (bo is OccEndPointLeadingPart)
                {
                    actualType = (bo as OccEndPointLeadingPart).LeadingPart.Type;
                }
                if (bo is OccWireTerminal)
                {
                    actualType = bo.Type;
                }
                if (bo is OccCavityPlug)
                {
                    actualType = bo.Type;
                }
                if (bo is OccCavitySeal)
                {
                    actualType = bo.Type;
                }
                if (bo is OccMultiplePinSeal)
                {
                    actualType = bo.Type;
                }
                if (bo is OccCustomAttachedPart)
                {
                    actualType = bo.Type;
                }
                if (bo is OccTie)
                {
                    actualType = bo.Type;
                }
                if (bo is OccLabel)
                {
                    actualType = bo.Type;
                }
                // A bundle carrying a surface protection resolves to that protection's type, so it
                // dispatches to the surface protection replace below.
                if (bo is OccBundle sfp && sfp.SurfaceProtection != null)
                {
                    actualType = sfp.SurfaceProtection.Type;
                }
                if (bo is OccSurfaceProtectionBase)
                {
                    actualType = bo.Type;
                }
                // Cable subparts become wCABLE unless they are wires. A wire only counts as wCABLE
                // when IsPartofCable is true; other wires keep their own type.
                if (bo is IOccCablesSubpart && (!bo.ObjectIs<OccWire>() || (bo as OccWire).IsPartofCable))
                {
                    actualType = OCC_TYPE.wCABLE;
                }
                // Any occurrence inside a master assembly resolves to that assembly's type,
                // overriding all the rules above except the encapsulated check.
                BaseAssemblyOcc childOccAssemblyHouding = bo.GetMasterAssembly();
                if (childOccAssemblyHouding != null)
                {
                    actualType = childOccAssemblyHouding.Type;
                }

                if (bo is BaseEncapsulatedOcc)
                {
                    actualType = (bo as  BaseEncapsulatedOcc).Type;
                }

                // A mixed selection, for example one item resolving to wWIRE and the next to
                // wCONNECTOR, disables acReplace and returns without running any command.
                if (refType != OCC_TYPE.UNKNOWN && actualType != refType)
                {
                    acReplace.Enabled = false;
                    return;
                }
                // If the first item resolves to UNKNOWN, refType stays UNKNOWN, and the next
                // item's type becomes the reference.
                if (refType == OCC_TYPE.UNKNOWN)
                {
                    refType = actualType;
                }

            }

            // If refType is UNKNOWN or matches no case, no command runs.
            switch (refType)
            {
                case OCC_TYPE.wPART:
                    RunCommand(new CmdD3DReplacePart(_organizer, _bookmarks.ItemList), _actionControlsDict[acReplace]);
                    break;
                case OCC_TYPE.wCONNECTOR:
                    RunCommand(new CmdD3DReplaceConnector(_organizer, _bookmarks.ItemList), _actionControlsDict[acReplace]);
                    break;
                case OCC_TYPE.wWIRE:
                    RunCommand(new CmdD3DReplaceWire(_organizer, _bookmarks.ItemList), _actionControlsDict[acReplace]);
                    break;
                case OCC_TYPE.wHOUSING:
                    RunCommand(new CmdD3DReplaceHousing(_organizer, _bookmarks.ItemList), _actionControlsDict[acReplace]);
                    break;
                case OCC_TYPE.wBACKSHELL:
                    RunCommand(new CmdD3DReplaceBackShell(_organizer, _bookmarks.ItemList), _actionControlsDict[acReplace]);
                    break;
                case OCC_TYPE.wLEADING_PART:
                    RunCommand(new CmdD3DReplaceLP(_organizer, _bookmarks.ItemList), _actionControlsDict[acReplace]);
                    break;
                case OCC_TYPE.wCLIP:
                    RunCommand(new CmdD3DReplaceCLIP(_organizer, _bookmarks.ItemList), _actionControlsDict[acReplace]);
                    break;
                case OCC_TYPE.wGROMMET:
                    RunCommand(new CmdD3DReplaceGrommet(_organizer, _bookmarks.ItemList), _actionControlsDict[acReplace]);
                    break;
                case OCC_TYPE.wASSEMBLY:
                    // Only the assembly replace gets an extra argument, null, between the
                    // organizer and the bookmark list.
                    RunCommand(new CmdD3DReplaceAssembly(_organizer, null, _bookmarks.ItemList), _actionControlsDict[acReplace]);
                    break;

                case OCC_TYPE.wCABLE:
                    RunCommand(new CmdD3DReplaceForkedCable(_organizer as FlexDesigner, _bookmarks.ItemList), _actionControlsDict[acReplace]);
                    break;
                case OCC_TYPE.wWIRE_TERMINAL:
                    // From here on, several replace commands are passed to RunCommand without an
                    // action control. The surface protection group passes null explicitly.
                    RunCommand(new CmdD3DReplaceWireTerminal(_organizer as FlexDesigner, _bookmarks.ItemList));
                    break;
                case OCC_TYPE.wCAVITY_PLUG:
                    RunCommand(new CmdD3DReplaceCavityPlugs(_organizer as FlexDesigner, _bookmarks.ItemList));
                    break;
                case OCC_TYPE.wCAVITY_SEAL:
                    RunCommand(new CmdD3DReplaceCavitySeals(_organizer, _bookmarks.ItemList));
                    break;
                case OCC_TYPE.wMULTIPLEPIN_SEAL:
                    RunCommand(new CmdD3DReplaceMPSeals(_organizer, _bookmarks.ItemList));
                    break;
                case OCC_TYPE.wCUSTOM_ATTACHED:
                    RunCommand(new CmdD3DReplaceAttachedPartsR(_organizer as FlexDesigner, _bookmarks.ItemList));
                    break;
                case OCC_TYPE.wTIE:
                    RunCommand(new CmdD3DReplaceTies(_organizer as FlexDesigner, _bookmarks.ItemList));
                    break;
                case OCC_TYPE.wLABEL:
                    RunCommand(new CmdD3DReplaceLabels(_organizer as FlexDesigner, _bookmarks.ItemList));
                    break;
                // All six protection kinds share one replace command, so a selection mixing them
                // is still rejected by the type check above, because each kind resolves to its own
                // type.
                case OCC_TYPE.wSURFACE_PROTECTION:
                case OCC_TYPE.wLOOM:
                case OCC_TYPE.wFLEXTUBING:
                case OCC_TYPE.wWRAP_TAPE:
                case OCC_TYPE.wBRAIDED_SLEEWE:
                case OCC_TYPE.wSHRINK_TUBING:
                    RunCommand(new CmdD3DReplaceSurfaceProtections(_organizer as FlexDesigner, _bookmarks.ItemList), null);
                    break;

                case OCC_TYPE.wFLATCABLE:
                    RunCommand(new CmdD3DReplaceFlatCable(_organizer as FlexDesigner, _bookmarks.ItemList));
                    break;

                case OCC_TYPE.wCONSTRAINT:
                    //Not suported yet.
                    break;

            }
        }

        private void acReconnect_Execute(object sender, EventArgs e)
        {
            // Unlike the copy and paste handlers, reconnect casts the organizer to FlexDesigner.
            RunCommand(new CmdD3DReconnectPath(_organizer as FlexDesigner), _actionControlsDict[acReconnect]);
        }

        private void acPastePath_Execute(object sender, EventArgs e)
        {
            // Pasting a route takes the command environment as well as the organizer; copying
            // takes only the organizer.
            RunCommand(new CmdD3DPasteRoute(_organizer, _cmdEnvironment), _actionControlsDict[acPastePath]);
        }

        private void acCopyPath_Execute(object sender, EventArgs e)
        {
            RunCommand(new CmdD3DCopyRoute(_organizer), _actionControlsDict[acCopyPath]);
        }
        #endregion
    }
}
