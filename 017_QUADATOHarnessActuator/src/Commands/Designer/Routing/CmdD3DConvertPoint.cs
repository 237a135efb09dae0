/*
 * Replaces a control point occurrence with a new one of type Tto, which takes over the old point's
 * ID and name. Execute finds the source by ID, builds the destination point and, if asked, a new
 * renderable, then calls SwapPoints. SwapPoints detaches the source, moves its identity and cached
 * radius to the target, attaches the target's renderable under the same parent node and refreshes
 * the owning paths and active dimensions. Undo and Redo call SwapPoints in the reverse or same
 * direction on the stored objects, so they do nothing unless Execute created _dstPt. Dispose frees
 * whichever side is out of the model, chosen by _unDone.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    using System.Collections.Generic;
    using System.Linq;

    using QUADATO.Harness.Common.Extensions;

    using Commands.Designer.BaseCommands;

    using Core.Utils;
    using Core.Commands;
    using Core.Settings;
    using Core.Relations;

    using MathLib;
    using MathLib.Styling;

    using Graphics.Renderables.Common;
    using Graphics.Renderables.Lib3D;
    using Graphics.Selection;
    
    using ProjectCore;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Designer;
    using ProjectCore.Occurrences.Workdesk;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Converts one control point to another, transfering all the controls and occurrences to the new one.
    /// Also handles the renderables to be updated and maintains the old style and data.
    /// </summary>
    /// <typeparam name="Tto">Point object type</typeparam>
    /// <typeparam name="Trnd">Point renderable type</typeparam>
    public class CmdD3DConvertPoint<Tto, Trnd> : CmdD3DBaseDynamic
        where Tto : OccControlPoint, new()
        where Trnd : R3DControlPoint, new()
    {
        #region Private fields

        /// <summary>
        /// Only used by Execute to look up the source point; SwapPoints later hands this same ID to
        /// the destination through SwapIDs.
        /// </summary>
        protected string _srcPtID;
        protected OccControlPoint _srcPt;
        protected R3DControlPoint _srcRnd;
        protected Tto _dstPt;
        protected Trnd _dstRnd;
        /// <summary>
        /// When false, no new renderable is made: the source renderable object is moved to the
        /// destination, and Dispose leaves both renderables alone.
        /// </summary>
        protected bool _involveRenderables;
        /// <summary>
        /// Occurrences slaved to the source, active dimensions excluded. They are removed in
        /// Execute and Redo and re-added in Undo. The list is empty when _removeLnkd is false.
        /// </summary>
        private List<BaseOccurrence> _linked;
        private Dictionary<BaseOccurrence, RelSnapshot> _lnkSnapshot;
        private readonly bool _removeLnkd;
        /// <summary>
        /// Renderable color of the source before conversion, put back on Undo; stays Invalid if
        /// Execute never reaches the swap.
        /// </summary>
        protected FlexColor _prevCol = FlexColor.Invalid;

        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of CmdD3DConvertPoint.
        /// </summary>
        /// <param name="workspace">Workspace type to locate the point to get converted</param>
        /// <param name="sourcePointID">ID of the point to be converted</param>
        /// <param name="involveRenderables">Whether a new renderable is created for the converted point</param>
        /// <param name="removeLinkedOccs">Whether the occurrences slaved to the source point are removed</param>
        public CmdD3DConvertPoint(FlexDesigner workspace, string sourcePointID, bool involveRenderables, bool removeLinkedOccs = false)
            : base(workspace, null)
        {
            _srcPtID = sourcePointID;
            _involveRenderables = involveRenderables;
            _removeLnkd = removeLinkedOccs;
        }
        #endregion
        #region CommandBase Implementation

        /// <summary>
        /// The point created by the conversion.
        /// </summary>
        public Tto PointTarget
        {
            get { return _dstPt; }
        }

        /// <summary>
        /// The point being converted.
        /// </summary>
        public OccControlPoint PointFrom
        {
            get { return _srcPt; }
        }

        /// <summary>
        /// Occurence (point) modified by this command
        /// </summary>
        public override BaseOccurrence Occurrence
        {
            // Reports the source after an undo and the destination otherwise; this is null while
            // Execute has not converted anything. The setter ignores assignments.
            get { return !_unDone ? PointTarget : PointFrom; }
            set { }
        }

        /// <summary>
        /// See <see cref="CommandBase.Execute()"/> for more details.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // The source is resolved when the command runs, not when it is built. If it is not
            // found, Execute returns before Finish with _dstPt still null, which makes Undo and
            // Redo no-ops.
            _srcPt = SelfControler<BaseOccurrence>.FindInstance(_srcPtID) as OccControlPoint;
            if (_srcPt == null)
                return;

            if (Designer != null && Designer.HighlightSet != null)
            {
                Designer.HighlightSet.Remove(_srcPt);
            }

            _srcRnd = _srcPt.GetSpecialRenderable() as R3DControlPoint;
            
            // A point that is already a Tto needs no conversion; only the highlight removal above
            // has taken effect, and _dstPt stays null.
            if (_srcPt.GetType() == typeof(Tto))
                return;

            _dstPt = new Tto();
            _dstPt.ParentOrganizer = Designer;
            _dstPt.Independent = _srcPt.Independent;
            // The generated name is temporary: SwapPoints exchanges names, so the destination ends
            // up with the source's name and the source with this one.
            _dstPt.Name = Designer.OccurrenceFactory.GenerateOccName(_dstPt);

            _lnkSnapshot = new Dictionary<BaseOccurrence, RelSnapshot>();
            if (_removeLnkd)
            {
                // The relation snapshot is taken here, before any linked occurrence is removed, so
                // Undo can restore the relations after re-adding them.
                _linked = Designer.GetSlavedOccs(_srcPt).Where(bo => !bo.ObjectIs<OccActiveDimensionBase>()).ToList();
                Designer.CreateRelationSnaphotOcc(_srcPt, _lnkSnapshot, Designer);
            }
            else
            {
                _linked = new List<BaseOccurrence>();
            }

            if (_involveRenderables)
            {
                _dstRnd = new Trnd();
                // The new renderable takes the source renderable's center and the source point's
                // radius, so _srcRnd must be non-null here; its color starts at the default.
                _dstRnd.InitControlPoint(_srcRnd.Center, _srcPt.Radius,
                                         Designer.GetRenderableParams());
                _dstRnd.Color = StudioSettings.Instance.DefaultColor;
                _dstRnd.Register();
            }
            else
            {
                _dstRnd = _srcRnd as Trnd;
            }

            // Read before SwapPoints, which removes this renderable from the source.
            _prevCol = _srcPt.ToTypedRenderable().Color;
            SwapPoints(_srcPt, _srcRnd, _dstPt, _dstRnd);

            _dstPt.UpdateStyle();
            _dstPt.UpdateTreeviewVisibilityRels(HandleTreeviewUpdate);

            // Linked occurrences are removed only after the swap has refreshed the owning paths;
            // Redo removes them again without detaching graphics.
            _linked.ForEach(o =>
                            {
                                o.DetachGraphics();
                                Designer.RemoveOccurrence(o);
                            });

            Finish();
        }

        /// <summary>
        /// See <see cref="CommandBase.Undo()"/> for more details.
        /// </summary>
        public override void Undo()
        {
            if (_dstPt == null)
                return;

            // Reversed arguments: the destination is detached and the source gets its ID and name
            // back.
            SwapPoints(_dstPt, _dstRnd, _srcPt, _srcRnd);

            _srcPt.ToTypedRenderable().Color = _prevCol;
            _srcPt.UpdateTreeviewVisibilityRels(HandleTreeviewUpdate);
            // Linked occurrences are re-added before the snapshot is restored, so their relations
            // are applied to occurrences that are present again.
            _linked.ForEach(o => Designer.AddOccurrence(o));

            Designer.RestoreRelationSnapshotOcc(_lnkSnapshot, Designer);

            base.Undo();
        }

        /// <summary>
        /// See <see cref="CommandBase.Redo()"/> for more details.
        /// </summary>
        public override void Redo()
        {
            if (_dstPt == null)
                return;

            SwapPoints(_srcPt, _srcRnd, _dstPt, _dstRnd);

            _dstPt.UpdateStyle();
            _dstPt.UpdateTreeviewVisibilityRels(HandleTreeviewUpdate);
            _linked.ForEach(o => Designer.RemoveOccurrence(o));

            base.Redo();
        }

        public override void Dispose()
        {
            if (_dstPt != null)
            {
                // After Execute or Redo, the source and the linked occurrences are out of the
                // model and are disposed; the source renderable is disposed only when a separate
                // one was created.
                if (!_unDone)
                {
                    _srcPt.Dispose();
                    if (_linked != null)
                    {
                        _linked.ForEach(o => o.Dispose());
                    }

                    if (_involveRenderables)
                    {
                        _srcRnd.Dispose();
                    }
                }
                else
                {
                    // After Undo it is the destination that is out of the model.
                    _dstPt.Dispose();
                    if (_involveRenderables)
                    {
                        _dstRnd.Dispose();
                    }
                }
            }

            if (_linked != null)
            {
                _linked.Clear();
                _linked = null;
            }

            if (_lnkSnapshot != null)
            {
                _lnkSnapshot.Clear();
                _lnkSnapshot = null;
            }

            base.Dispose();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Owner paths, active dimensions and the renderable's parent node are collected before the
        /// source is detached and removed. The names are exchanged: source "A" and target "B"
        /// become source "B" and target "A", so swapping back restores both.
        /// </summary>
        private void SwapPoints(OccControlPoint sourceO, R3DControlPoint sourceR, OccControlPoint targetO,
                                R3DControlPoint targetR)
        {
            var ownerPaths = sourceO.GetMasterPaths().ToList();
            // With active dimensions disabled, the empty list skips the dimension updates below.
            var activeDimensions = Designer.ActiveDimensionEnabled ? sourceO.GetAssociatedDimensions().ToList() :
                                   new List<OccActiveDimensionBase>();
            var nran = sourceR.Parent;

            sourceO.DetachGraphics();
            sourceO.RemoveRenderable(sourceR);

            targetO.SwapIDs(sourceO.ID);
            var tmpName = sourceO.Name;
            sourceO.Name = targetO.Name;
            targetO.Name = tmpName;

            targetO.CopyCachedIRad(sourceO);

            // The target renderable goes under the same parent node the source renderable had.
            targetO.AddRenderable(targetR, nran);
            targetO.AttachGraphics(nran);
            Designer.RemoveOccurrence(sourceO);

            // Only control-path dimensions whose path is not a cables subpart are updated.
            foreach (var ad in activeDimensions.OfType<OccActiveDimensionControlPath>()
                                               .Where(ad => !ad.GetPath<BaseOccurrence>().ObjectIs<IOccCablesSubpart>()))
            {
                ad.UpdateDimension();
            }

            foreach (var path in ownerPaths)
            {
                path.UpdatePositionFromCP(targetO, OrientedPoint.Invalid);
            }

            // Among the owning paths, top-level cable subpart graphs reset their outer points
            // recursively once all paths have been updated.
            ownerPaths.OfType<OccCablesSubpartGraph>().Where(cLayer => cLayer.IsTopEntity()).ForEach(
                top => top.ResetOuterPointsRecursive());
        }

        #endregion
    }
}
