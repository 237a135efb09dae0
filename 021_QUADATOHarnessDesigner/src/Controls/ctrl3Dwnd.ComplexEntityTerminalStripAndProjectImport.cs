/*
 * Part of the ctrl3Dwnd designer control. It holds action handlers that gather the current
 * selection from _organizer, build designer commands for complex entities, terminal strips,
 * support geometry and library updates, and pass each command to RunCommand with its action
 * control. It also registers an occurrence selection form in the IoC container under the
 * organizer's ID. A before/after pair of methods brackets a platform project import by suspending
 * drawing, redraw and sidebar switching, then restoring them in reverse order. An export handler
 * checks the license, asks for a target file and writes the export XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using QUADATO.Harness.AppCore.ActuatorControls;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Extensions;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities;
using QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Actuator.Commands.Designer.TerminalStrips;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Designer.Commands;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Controls
{
    public partial class ctrl3Dwnd : BaseStudioControl
    {
        #region CE
        void acAddRPPin_Execute(object sender, EventArgs e)
        {
            // Each selected object is mapped to an occurrence of an acceptable type. Several
            // selections that map to the same occurrence collapse to one through Distinct. Only
            // occurrences whose parent passes TestParent are kept.
            var selectedOccurrences = _organizer.SelectSet
                                      .Select(bo => CmdD3DCreateRPVirtualPin.GetOccOfAcceptableType(bo))
                                      .Distinct()
                                      .Where(bo => CmdD3DCreateRPVirtualPin.TestParent(bo))
                                      .ToList();
            RunCommand(new CmdD3DAddRPPins(_organizer, selectedOccurrences), _actionControlsDict[acAddRPPin], false);
        }

        OccComplexEntity GetFirstSelectedCE()
        {
            // Returns null when no complex entity is selected. When several are selected, the
            // first one in SelectSet order is used.
            return _organizer.SelectSet.FirstOrDefault(Utils.ObjectIs<OccComplexEntity>) as OccComplexEntity;
        }

        IEnumerable<BaseOccurrence> getSelectedOccsButCE()
        {
            // Complex entities themselves are excluded, and so is any occurrence for which
            // ShouldHaveCErelation returns false.
            return _organizer.SelectSet.Where(bo => !(Utils.ObjectIs<OccComplexEntity>(bo)) && OccComplexEntity.ShouldHaveCErelation(bo));
        }

        void acCreateCE_Execute(object sender, EventArgs e)
        {
            RunCommand(new CmdD3DComplexEntityCreate((FlexDesigner)_organizer, getSelectedOccsButCE()), _actionControlsDict[acCEAddOcc]);
        }

        void acCEAddOcc_Execute(object sender, EventArgs e)
        {
            var ce = GetFirstSelectedCE();
            if (ce == null)
            {
                // With no complex entity selected, the handler falls back to the organizer's only
                // complex entity. With zero or several in the organizer, ce stays null and the
                // command receives null.
                var ces = _organizer.GetOrganizerOccurrencesIs<OccComplexEntity, OccComplexEntity>().ToArray();
                if(ces.Length == 1)
                {
                    ce = ces[0];
                }
            }
            RunCommand(new CmdD3DComplexEntityAdd((FlexDesigner)_organizer, ce, getSelectedOccsButCE()), _actionControlsDict[acCEAddOcc]);
        }

        void acCERemoveOcc_Execute(object sender, EventArgs e)
        {
            var selectedOccs = getSelectedOccsButCE().ToArray();
            // Collects every complex entity related to any selected occurrence. A target is passed
            // only when exactly one distinct entity results; with two or more, or none, the
            // command gets null.
            var ces = selectedOccs.SelectMany(occ => occ.GetComplexEntities()).Distinct().ToArray();
            var ce = ces.Length == 1 ? ces[0] : null;
            RunCommand(new CmdD3DComplexEntityRemove((FlexDesigner)_organizer, selectedOccs, ce), _actionControlsDict[acCERemoveOcc]);
        }

        void acCEModify_Execute(object sender, EventArgs e)
        {
        }

        void acCEExport_Execute(object sender, EventArgs e)
        {
            // Only complex entities in the selection are exported. With none selected, an empty
            // sequence is passed.
            RunCommand(new CmdD3DComplexEntityExport((FlexDesigner)_organizer, _organizer.SelectSet.OfType<OccComplexEntity>()), _actionControlsDict[acCEExport]);
        }

        void acCEImport_Execute(object sender, EventArgs e)
        {
            RunCommand(new CmdD3DComplexEntityImport((FlexDesigner)_organizer), _actionControlsDict[acCEImport]);
        }

        #endregion

        #region terminal strips

        void acTSAddTerminal_Execute(object sender, EventArgs e)
        {
            var cmd = new CmdD3DAddToTerminalStripR(_organizer);
            // With exactly one terminal strip in the organizer, the command is preloaded with the
            // selection and that strip's enumerated occurrences. With zero or several strips, it
            // starts with no input.
            var ts = _organizer.GetOrganizerOccurrences().OfType<OccTerminalStrip>();
            if (ts.Count() == 1)
            {
                cmd.WithInput(_organizer.SelectSet.GetOccsInput()).
                    WithInput(ts.First().Enumerate().GetOccsInput());
            }
            RunCommand(cmd, _actionControlsDict[acTSAddTerminal]);
        }

        void acTSRemoveTerminal_Execute(object sender, EventArgs e)
        {
            RunCommand(new CmdD3DRemoveFromTerminalStripR(_organizer), _actionControlsDict[acTSRemoveTerminal]);
        }


        #endregion

        #region aux occs
        void acAuxPlane_Execute(object sender, EventArgs e)
        {
            RunCommand(new CmdD3DPlaceSupportPlane(_organizer), _actionControlsDict[acAuxPlane]);
        }

        void acAuxLine_Execute(object sender, EventArgs e)
        {
            RunCommand(new CmdD3DPlaceSupportLine(_organizer), _actionControlsDict[acAuxLine]);
        }

        void acAuxCS_Execute(object sender, EventArgs e)
        {
            RunCommand(new CmdD3DPlaceSupporCS(_organizer), _actionControlsDict[acAuxCS]);
        }

        void acAuxPoint_Execute(object sender, EventArgs e)
        {
            RunCommand(new CmdD3DPlaceSupportPoint(_organizer), _actionControlsDict[acAuxPoint]);
        }
        #endregion

        private void acUpdatePartsFromLibrary_Execute(object sender, EventArgs e)
        {
            var cmd = new CmdD3DUpdateLibraryComponentsWizard(_organizer as FlexDesigner);
            // This handler runs through _commandInvoker directly rather than RunCommand, so no
            // action control is tied to it.
            _commandInvoker.ExecuteCommand(cmd);
        }

        protected override void RegisterToIoC()
        {
            // The registration is a singleton keyed by _organizer.ID. Its factory captures this
            // control's organizer, tree view image-index lookup and icon list.
            SimpleIoCContainer.Register(typeof(IfrmSelectEntity<BaseOccurrence>), LifeDefinition.Singleton, () => new SelectOccurrence(
                                                                                                                                   _organizer,
                                                                                                                                   GetTreeViewImgIndex,
                                                                                                                                   this.icons), _organizer.ID);
            RegisterTreeviewIconProvider();
            base.RegisterToIoC();
        }

        protected override void UnregisterFromIoC()
        {
            // Must use the same type and organizer ID as RegisterToIoC, or the registration stays
            // behind.
            SimpleIoCContainer.DeRegister(typeof(IfrmSelectEntity<BaseOccurrence>), _organizer.ID);
            UnregisterTreeviewIconProvider();
            base.UnregisterFromIoC();
        }
        #region project import
        public void SelectP8ImportDock()
        {
            barProperties.SelectItem(dCiP8ContainerItem);
        }

        public void SelectCommandDock()
        {
            barProperties.SelectItem(dCICmd);
        }
        /// <summary>
        /// Pairs with AfterQUADATOProjectImportFinished, which undoes each step here in reverse
        /// order. Calling only one of the two leaves drawing suspended or redraw disabled.
        /// </summary>
        public void BeforeQUADATOProjectImportStarted()
        {
            //call suspend before we change state
            DrawingSuspend();
            // Drawing is already suspended at this point, so the sidebar and panel changes below
            // do not repaint one by one.
            AllowSwitchSidebarOnCommand = false;
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.BeforeHarnessDocumentOpen, this, new EventArgs());
            // Highlighting on command start is detached for the import.
            // AfterQUADATOProjectImportFinished reattaches HighlightButtonByCategory.
            _p8Panel.SetOnCommandStartedAction(null);
            _p8Panel.SetLoadProjectOnCreate(false);
            barProperties.SelectItemAndSetVisible(dCiP8ContainerItem);
            // Redraw is turned off last here and turned back on first in the finishing method.
            _organizer.CurrentView.AllowRedraw = false;
        }

        public void AfterQUADATOProjectImportFinished()
        {
            // Redraw is re-enabled before the panel updates the scene and before the document-open
            // event fires.
            _organizer.CurrentView.AllowRedraw = true;
            _p8Panel.UpdateScene();
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.AfterHarnessDocumentOpen, this, new EventArgs());
            AllowSwitchSidebarOnCommand = true;
            _p8Panel.SetOnCommandStartedAction(HighlightButtonByCategory);
            // A finished import leaves the document marked as modified.
            Modified = true;
            // Resumes drawing last, matching DrawingSuspend as the first step of the start method.
            DrawingResume();
        }

        void acQuadatoImport_Execute(object sender, EventArgs e)
        {
            // If no panel exists, nothing happens.
            _p8Panel?.ShowProjectImportWizard(PlatformProjectLoader.GetProjectImportSettings(_organizer));
        }

        void acP8Export_Execute(object sender, EventArgs e)
        {
            // Without a commercial license, the handler logs an error and returns before any
            // dialog is shown.
            if(!Lamparna.Instance.IsCommercial())
            {
                Log.Error("Cannot export to Hpdex with non-commercial license!");
                return;
            }
            
            P8Exporter exporter = new P8Exporter();
            SaveFileDialog dialog = new SaveFileDialog();
            // If no export path is stored, the dialog opens with an empty file name.
            dialog.FileName = StudioSettings.Instance.P8_Export_path ?? "";
            dialog.AddExtension = true;
            dialog.InitialDirectory = StudioSettings.Instance.Path_ExportQUADATOPlatform_last_used;
            // The LRS lookup takes a key plus default text. The default filter offers only *.hpdex
            // files.
            dialog.Filter = Singleton<LRS>.Instance["PlatformProjDataExp_Filter", "QUADATO Platform schematic design data (*.hpdex)|*.hpdex"];
            dialog.ValidateNames = true;
            dialog.Title = Singleton<LRS>.Instance["PlatformProjDataExport", "Export QUADATO Platform schematic design data"];
            // Cancelling the dialog leaves the settings untouched and writes nothing.
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            // Stores the chosen file's parent folder so the next export opens there.
            StudioSettings.Instance.Path_ExportQUADATOPlatform_last_used = FlexIOBase.GetParentPath(dialog.FileName);
            // Does a full panel update rather than a light one before the export runs.
            _p8Panel?.UpdatePanel(lightUpdate: false);
            // The comparison is exact and case-sensitive. "plan.hpdex" is kept as is, "plan"
            // becomes "plan.hpdex", and "plan.HPDEX" becomes "plan.HPDEX.hpdex".
            string argumentFilNmae = Path.GetExtension(dialog.FileName)?.Equals(".hpdex") == true
                        ? dialog.FileName
                        : dialog.FileName + ".hpdex";
            exporter.CreateExportXml(_organizer as FlexDesigner, argumentFilNmae);
        }
        #endregion

        protected override Image GetHoverImage(BaseOccurrence occ)
        {
            // The hover image is the same icon the tree view shows for that occurrence.
            return icons.Images[GetTreeViewImgIndex(occ)];
        }
    }
}
