/*
 * Enables or disables the 3D window's actions from the library flag, the read-only flag, queries
 * on Lamparna.Instance, the current selection and what the current project allows to be created,
 * and toggles the rotate, translate and scale commands on request.
 */
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Commands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Designer.Controls
{
    using DevComponents.DotNetBar;
    using Actuator;
    using StdProviders;
    using Graphics;

    public partial class ctrl3Dwnd : BaseStudioControl
    {
        #region >>> Control functions <<<

        protected override void SetUpUI(bool libraryexists, bool Readonly)
        {
            base.SetUpUI(libraryexists, Readonly);

            // The three import actions are switched on unconditionally, whatever the library or
            // read-only flags say.
            acImportWires.Enabled = acImportConnNAmes.Enabled = acImportConns.Enabled = true;
            // These three actions work out their own state through UpdateAction rather than being
            // set from the flags here.
            acAddHarness.UpdateAction();
            acAddTerminalStrip.UpdateAction();
            acCUCreate.UpdateAction();
            // Every placement action and the library-update action follow libraryexists alone, so
            // a false value disables all of them; Readonly has no effect on this group.
            acCmdPlaceConnector.Enabled = acCmdPlaceLeadingPart.Enabled = acCmdPlacePart.Enabled = acCmdPlaceWire.Enabled
                = acAddWireTerminalGraph.Enabled = acAddAttached.Enabled = acAddPlug.Enabled = acAddTermin.Enabled = acAddSeal.Enabled
                = acPlaceMultiPinSeal.Enabled = acPlaceLabel.Enabled = acPlaceLoom.Enabled = acPlaceTie.Enabled
                = acPlaceFlexTubing.Enabled = acPlaceCable.Enabled = acPlaceSplice.Enabled = acPlaceFuse.Enabled
                = acPlaceLight.Enabled = acPlaceCapacitor.Enabled = acPlaceResistor.Enabled = acPlaceWrap.Enabled
                = acPlaceSurfProt.Enabled = acAutoAttachParts.Enabled = acPlaceCableAH.Enabled = acPlaceBraidedSleeve.Enabled
                = acPlaceShrinkTubing.Enabled = acPlaceAssembly.Enabled = acPlaceNGPart.Enabled = acPlaceGraphicalAccessory.Enabled
                = acCmdPlaceFlatCable.Enabled = acUpdatePartsFromLibrary.Enabled = libraryexists;

            // The bookmark action reflects the selection only at the moment this setup runs; an
            // empty SelectSet disables it.
            acAdd2Bmk.Enabled = _organizer.SelectSet.Count != 0;
            acExportWPD.Enabled = Lamparna.Instance.IsCommercial() && Lamparna.Instance.HasWireProcessing();

            // Read once and reused for both the graphics export and the 3D graphics import below.
            bool JePRC = Lamparna.Instance.JePRC();
            acExportGraphics.Enabled = JePRC && Lamparna.Instance.IsCommercial();

            this.acQuadatoImport.Enabled = Lamparna.Instance.IsCommercial();
            this.acP8Export.Enabled = Lamparna.Instance.IsCommercial();

            // Unlike the export, the 3D graphics import also stays off while the control is
            // read-only.
            acImport3DGraphics.Enabled = JePRC && !Readonly;

            // Each create action asks the current project separately, per entity type, whether a
            // new entity may be created.
            acCreateNailboard.Enabled = FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexNailboard));
            acCreateCableDrawing.Enabled = FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexCableDrawing));
            acCreateReport.Enabled = FlexProject.CurrentProject.CanCreateNewEntity(typeof(FlexReport));
        }
        #endregion >>> Control functions <<<

        #region >>> Manipulators <<<
        protected override void EnableManipulators(bool move, bool rot, bool scale)
        {
            // Each flag is written only when it differs from the current state, so unchanged
            // commands are not assigned again.
            if (acCmd3DRotate.Enabled != rot)
            {
                acCmd3DRotate.Enabled = rot;
            }

            if (acCmd3DTranslate.Enabled != move)
            {
                acCmd3DTranslate.Enabled = move;
            }

            if (acCmd3DScale.Enabled != scale)
            {
                acCmd3DScale.Enabled = scale;
            }
        }
        #endregion >>> Manipulators <<<
    }
}
