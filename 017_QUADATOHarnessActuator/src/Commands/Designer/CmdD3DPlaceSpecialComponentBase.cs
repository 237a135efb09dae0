using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities.Enums;
using static QUADATO.Harness.Actuator.Operators.Designer.OpD3DHighlightPathBase;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Common.Actions;
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Props;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Defines the <see cref="CmdD3DPlaceSpecialComponentBase" />
    /// </summary>
    public abstract partial class CmdD3DPlaceSpecialComponentBase : CmdD3DPlaceControlPointBrowseBase, CommonOcc.IPositionPlace
    {
        /// <summary>
        /// Defines the _splitCMD
        /// </summary>
        protected CmdD3DSplitBundleDynamic _splitCMD;

        /// <summary>
        /// Defines the _virtPins
        /// </summary>
        protected List<IOccPin> _virtPins;

        /// <summary>
        /// Defines the _multiPinSeals
        /// </summary>
        protected List<OccMultiplePinSeal> _multiPinSeals;

        /// <summary>
        /// Defines the _actOffsetLbl
        /// </summary>
        private Action _actOffsetLbl;

        /// <summary>
        /// Defines the _actOffsetVal
        /// </summary>
        private Action _actOffsetVal;

        /// <summary>
        /// Defines the _offset
        /// </summary>
        private float _offset;

        /// <summary>
        /// Defines the _forcedPos
        /// </summary>
        private IPoint3 _forcedPos;

        /// <summary>
        /// Gets the GetLrsKeyForDesc_Common
        /// </summary>
        protected abstract string GetLrsKeyForDesc_Common { get; }

        /// <summary>
        /// Gets the GetLrsKeyForDesc_Workdesk
        /// </summary>
        protected abstract string GetLrsKeyForDesc_Workdesk { get; }

        /// <summary>
        /// The CmdD3DPlaceSpecialComponentBase
        /// </summary>
        /// <param name="workspace">The workspace<see cref="FlexDesigner"/></param>
        /// <param name="bookmarks">The bookmarks<see cref="BookmarkList"/></param>
        /// <param name="partGuidVer">The partGuidVer<see cref="GUIDVer"/></param>
        protected CmdD3DPlaceSpecialComponentBase(FlexDesigner workspace, BookmarkList bookmarks, GUIDVer partGuidVer) :
            base(workspace, bookmarks, partGuidVer)
        {
            _virtPins = new List<IOccPin>();
            _multiPinSeals = new List<OccMultiplePinSeal>();

            // Allow free placement
            _freePoint = true;
        }

        /// <summary>
        /// The Execute
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            UpdateOffset();

            // A position set earlier through SetPosRot places the point at once, without waiting
            // for a click; an invalid one is ignored.
            if (_forcedPos != null && _forcedPos.IsValid())
                PlaceControlPoint(_forcedPos);
        }

        /// <summary>
        /// The Undo
        /// </summary>
        public override void Undo()
        {
            // The split is undone before the base undo so the path is joined again while the
            // placed point still exists; Redo uses the reverse order.
            if (_splitCMD != null)
                _splitCMD.Undo();

            base.Undo();
        }

        /// <summary>
        /// The Redo
        /// </summary>
        public override void Redo()
        {
            base.Redo();

            if (_splitCMD != null)
                _splitCMD.Redo();

            // Virtual pins and seals are attached on every redo because the point is rebuilt each
            // time, and the radius then updates for the new pins.
            AddVirtualPins();
            AddMultiplePinSeals();
            RenderControl();
        }

        /// <summary>
        /// The GetLrsKeyForDesc
        /// </summary>
        /// <param name="stage">The stage<see cref="int"/></param>
        /// <returns>The <see cref="string"/></returns>
        protected override string GetLrsKeyForDesc(int stage)
        {
            // Without distanced placement, one description is used for every stage.
            if (!UseDistancedPlace)
                return GetLrsKeyForDesc_Common;

            // Tests the Stage property rather than the stage argument, so the workdesk text
            // follows the command's actual stage.
            if (Stage == 0)
                return GetLrsKeyForDesc_Workdesk;
            return base.GetLrsKeyForDesc(stage);
        }

        /// <summary>
        /// The SetUpActions
        /// </summary>
        protected override void SetUpActions()
        {
            _actOffsetLbl = new Action();
            _actOffsetLbl.Name = "OffsetLbl";
            _actOffsetLbl.Text = "Offset:";
            _actionListProvider.AddAction(_actOffsetLbl);

            _actOffsetVal = new Action();
            _actOffsetVal.Name = "OffsetVal";
            _actOffsetVal.Text = "";
            _actOffsetVal.LRSable = false;
            _actOffsetVal.Execute += new System.EventHandler(actOffsetVal_Execute);
            _actionListProvider.AddAction(_actOffsetVal);

            base.SetUpActions();
        }

        /// <summary>
        /// The CreateExposedActionList
        /// </summary>
        /// <returns>The <see cref="List{ActionControlBase}"/></returns>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> retVal = base.CreateExposedActionList();
            retVal.Add(new Primitives.ActionControls.ActionControlLabel(_actOffsetLbl, "", "OffsetLbl"));
            retVal.Add(
                ActHelper.CreateTBox(_actOffsetVal, "", "OffsetVal", Primitives.ActionControls.TextBoxEvents.Enter | Primitives.ActionControls.TextBoxEvents.TextChanged, 64));

            return retVal;
        }

        /// <summary>
        /// The CreateOcc
        /// </summary>
        /// <param name="pos">The pos<see cref="Point3"/></param>
        /// <param name="pathRad">The pathRad<see cref="float"/></param>
        protected override OccControlPoint CreateOcc(Point3 pos, float pathRad)
        {
            // The organizer is prepared for a special component before the base creates the point;
            // the cast gives null if _sortedOccs is not a splice.
            RelationsContructor.SetupSpecialComponent(_organizer, _sortedOccs as QUADATO.Harness.ProjectCore.Organization.Support.SortedOccsSplice, true);

            return base.CreateOcc(pos, pathRad);
        }

        /// <summary>
        /// The BeforeFinish
        /// </summary>
        protected override void BeforeFinish()
        {
            base.BeforeFinish();

            // In case we placed up to an existing point/node, we separate it, but it's all virtual and we undo and redo at we want
            if (_pathOcc != null)
            {
                // The path is split at the new point only when a path was chosen; points placed
                // freely leave nothing to split.
                _splitCMD = new CmdD3DSplitBundleDynamic(Designer, CreatedPoint, _pathOcc as OccControlPath, false);
                _splitCMD.Execute();
            }
        }

        /// <summary>
        /// The DisposeOccs
        /// </summary>
        protected override void DisposeOccs()
        {
            // If we are undone then disposing takes care of everything
            if (_unDone)
            {
                base.DisposeOccs();

                if (_splitCMD != null)
                    _splitCMD.Dispose();

                _virtPins.Clear();
                _multiPinSeals.Clear();
            }

            // Otherwise we aren't and we have to dispose only the subcommands for destroying them in case they are allocated
            else
            {
                // While applied, the created parts stay in the model, so only the split subcommand
                // is released.
                if (_splitCMD != null)
                    _splitCMD.Dispose();
            }
        }

        /// <summary>
        /// The CanSelectOcc
        /// </summary>
        /// <param name="occ">The occ<see cref="BaseOccurrence"/></param>
        /// <returns>The <see cref="bool"/></returns>
        protected override bool CanSelectOcc(BaseOccurrence occ)
        {
            // Anything the highlight filter accepts is selectable.
            if (ShowHLPoint(occ) != null)
                return true;

            // Control points that fail the highlight filter are never selectable; other parts are
            // selectable exactly when the base rule accepts them.
            if (!(occ is OccControlPoint))
            {
                if (base.CanSelectOcc(occ))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The ShowHLPoint
        /// </summary>
        /// <param name="occ">The occ<see cref="HighlightOccEventArgs"/></param>
        /// <returns>The <see cref="BaseOccurrence"/></returns>
        protected override BaseOccurrence ShowHLPoint(HighlightOccEventArgs occ)
        {
            // Highlighting follows the base selection rule, which is separate from this class's
            // CanSelectOcc.
            if (base.CanSelectOcc(occ))
                return occ;
            return null;
        }

        /// <summary>
        /// The IsAllowedPath
        /// </summary>
        /// <param name="occ">The occ<see cref="BaseOccurrence"/></param>
        /// <returns>The <see cref="bool"/></returns>
        protected override bool IsAllowedPath(BaseOccurrence occ)
        {
            // Cables and cable subpart graphs are excluded as placement paths.
            return base.IsAllowedPath(occ) && !OccCablesSubpartGraph.IsCableSubpartGraph(occ) && !Utils.ObjectIs<OccCable>(occ);
        }

        /// <summary>
        /// The GetPosition
        /// </summary>
        /// <param name="e">The e<see cref="FMouseEventArgs"/></param>
        /// <returns>The <see cref="IPoint3"/></returns>
        protected override IPoint3 GetPosition(FMouseEventArgs e)
        {
            if (innerOper is OpD3DHighlightPathSegmentPointHelpers op &&
                (op.HelperType == Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Face || op.HelperType == Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Plane)
                && Designer.CurrentView.HighLightSet.SelectedItem != null)
            {
                Vector3 normal = Designer.CurrentView.HighLightSet.SelectedItem.SubEntity.Plane.Normal;
                if (!normal.IsValid())
                    return base.GetPosition(e);

                // The view vector runs from the camera target toward the camera position.
                Vector3 v2 = new Vector3(Designer.CurrentView.Camera.Target, Designer.CurrentView.Camera.Position);

                // The face normal is flipped to the camera's side, so a positive offset always
                // moves the point toward the viewer, off the visible face.
                normal *= Math.Sign(v2.DotProduct(normal));

                // Offset the position by normal vector
                return Designer.CurrentView.HighLightSet.SelectedItem.SubEntity.Center + normal.ToNormalized().ToPoint3() * _offset;

            }
            return base.GetPosition(e);
        }

        /// <summary>
        /// The CreateDefaultOperator
        /// </summary>
        /// <returns>The <see cref="OpD3DHighlightPathSegmentPoint"/></returns>
        protected override OpD3DHighlightPathSegmentPoint CreateDefaultOperator()
        {
            var op = new OpD3DHighlightPathSegmentPointHelpers(Designer, ShowHLPoint);

            op.MouseClick_L += op_MouseClick_L;

            // Plane and keypoint snapping are off in an operator-changed run environment; face
            // snapping stays on in every environment.
            op.AllowPlanes = op.AllowKeypts = !IsInEnvironment(CmdRunEnv.OperatorChanged);   // Only enable snapping outside of run environments

            op.AllowFace = true;
            op.SetDefaultHelper();

            return op;
        }

        /// <summary>
        /// The AddVirtualPins
        /// </summary>
        private void AddVirtualPins()
        {
            // Add virtual pins:
            RelationsContructor.AddVirtualPins(Designer, CreatedPoint, _virtPins.OfType<BaseOccurrence>());

            // Update radius
            CreatedPoint.UpdateRadius(true);
        }

        /// <summary>
        /// The actOffsetVal_Execute
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void actOffsetVal_Execute(object sender, EventArgs e)
        {
            // The parsed precision is passed back so the text box keeps the digits the user typed.
            ConvertProp.ParseLength(_actOffsetVal.Text, out _offset, out int precision);
            ActHelper.UpdateText(_actOffsetVal, _offset, UNIT_CLASS.LENGTH, precision);
        }

        /// <summary>
        /// The UpdateOffset
        /// </summary>
        protected void UpdateOffset()
        {
            // The offset starts at the part's library radius, so a default placement sits on a
            // face rather than cutting into it.
            if (!(CreatedPoint is OccSpecialComponentBase op))
                return;

            _offset = op.RadiusLib;
            ActHelper.UpdateText(_actOffsetVal, _offset, UNIT_CLASS.LENGTH);
        }

        /// <summary>
        /// The SetPosRot
        /// </summary>
        /// <param name="pos">The pos<see cref="Vector3?"/></param>
        /// <param name="rot">The rot<see cref="Vector3?"/></param>
        /// <param name="linked">The linked<see cref="LinkType?"/></param>
        /// <param name="showLinkDialog">The showLinkDialog<see cref="bool?"/></param>
        public void SetPosRot(Vector3? pos, Vector3? rot, LinkType? linked, bool? showLinkDialog)
        {
            // Each null argument leaves its setting unchanged; rotation is accepted but not used
            // here.
            if (pos is Vector3 posVal && posVal.IsValid())
                _forcedPos = posVal.ToPoint3();
            if (linked is LinkType linkType)
                _linkType = linkType;
            if (showLinkDialog is bool showDialog)
                _showLinkedPartsDialog = showDialog;
        }

        /// <summary>
        /// Gets or sets a value indicating whether ShowLinkedPartsDialog
        /// </summary>
        public bool ShowLinkedPartsDialog { get { return _showLinkedPartsDialog; } set { _showLinkedPartsDialog = value; } }

        /// <summary>
        /// The SetControlPath
        /// </summary>
        /// <param name="path">The path<see cref="OccControlPath"/></param>
        /// <param name="cylinder">The cylinder<see cref="R3DPolycylinderBendChecking"/></param>
        /// <param name="index">The index<see cref="int"/></param>
        public void SetControlPath(OccControlPath path, R3DPolycylinderBendChecking cylinder, int index)
        {
            // Gives the path, its cylinder and the segment index directly, in place of a pick;
            // BeforeFinish splits this path.
            _pathOcc = path;
            _pCylRend = cylinder;
            _index = index;
        }
    }
}
