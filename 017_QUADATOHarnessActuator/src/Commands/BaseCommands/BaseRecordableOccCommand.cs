/*
 * Base for recordable commands that work on occurrences held by an organizer. It keeps the
 * organizer and binds the command's view and input provider to it. It supplies the add/attach and
 * detach/remove steps that keep the organizer, its selection and the graphics in step. It also
 * builds grip points for an occurrence from its coordinate-system slave occurrences, using
 * GetMatrix to place each one without scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Renderables.Lib3D;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
    public abstract class BaseRecordableOccCommand : BaseRecordableCommandGraph, IRecordableOccCommand
    {
        /// <summary>
        /// Organizer the command works on; FillClone shares it with clones, and SetOrganizer
        /// replaces it only with a non-null value.
        /// </summary>
        protected FlexBaseOrganizer _org;

        protected BaseRecordableOccCommand(FlexBaseOrganizer org) : this(org.CurrentView)
        {
            RedPillMod.Assert(org != null, "dev.owner", "Organizer should be passed to command constructor!");

            _org = org;
            // The input provider is taken from the organizer's command invoker only when both the
            // invoker and its provider exist; otherwise the command keeps whatever provider it
            // had.
            if (org.CommandInvoker.IsNotNull() && org.CommandInvoker.InputProvider.IsNotNull())
                SetInputProvider(org.CommandInvoker.InputProvider);
        }

        /// <summary>
        /// No view is passed, so the graphics base leaves rendering off until SetGraphicsControl or
        /// SetOrganizer supplies one.
        /// </summary>
        protected BaseRecordableOccCommand() { }

        protected BaseRecordableOccCommand(IGraphicsControl ctrl) : base(ctrl) { }


        #region properties
        public FlexBaseOrganizer Organizer => _org;

        public void SetOrganizer(FlexBaseOrganizer org)
        {
            // A null argument keeps the current organizer; the view is then rebound to the
            // organizer's current view, which also refreshes the construction parent and the
            // stored scene.
            _org = org ?? _org;
            if (_org.IsNotNull())
                SetGraphicsControl(_org.CurrentView);
        }

        #endregion

        protected override BaseRecordableCommand FillClone(BaseRecordableCommand brc)
        {
            // The clone shares this organizer; the base call then gives it this command's view.
            if (brc is BaseRecordableOccCommand o)
                o._org = _org;

            return base.FillClone(brc);
        }

        /// <summary>
        /// With recursive false, only the main occurrence and the occurrences in
        /// AllOccurrencesButMainSubordered are taken, with the main one first.
        /// </summary>
        protected void DetachAndRemove(SortedOccurrences sorted, bool recursive = true) =>
            DetachAndRemove(recursive ? sorted.AllOccurrences : sorted.AllOccurrencesButMainSubordered.Prepend(sorted.Occurrence));

        protected void DetachAndRemove(IEnumerable<BaseOccurrence> occs) => DetachAndRemove(_org, occs);

        /// <summary>
        /// Puts the occurrences in place of the organizer's selection; without
        /// <paramref name="force"/> only when nothing is selected, so the user's selection stays.
        /// </summary>
        protected void SelectOccurrences(IEnumerable<BaseOccurrence> occs, bool force)
        {
            if (_org == null || (!force && _org.SelectSet.Count > 0))
                return;
            _org.SelectSet.Clear();
            _org.SelectSet.Add(occs.EmptyIfNull());
        }

        public static void DetachAndRemove(FlexBaseOrganizer org, IEnumerable<BaseOccurrence> occs)
        {
            // The sequence is materialized once because it is walked twice below.
            var occList = occs as IList<BaseOccurrence> ?? occs.ToList();
            // Occurrences leave the selection first, inside the scope returned by
            // RaiseSelChangedUsing, so the selection does not keep occurrences that are removed
            // from the organizer next.
            using (org.SelectSet.RaiseSelChangedUsing(false, true))
                occList.ForEach(org.SelectSet.Remove);
            occList.EmptyIfNull().ForEach(bo =>
            {
                bo.DetachGraphics();
                org.RemoveOccurrence(bo);
            });
        }

        protected void AddAndAttach(SortedOccurrences sorted, IRenderable parent = null, bool recursive = true, 
            Func<BaseOccurrence, bool> treeviewVisible = null)
        {
            if (sorted == null)
                return;
            AddAndAttach(recursive ? sorted.AllOccurrences : sorted.AllOccurrencesButMainSubordered.Prepend(sorted.Occurrence),
                parent, treeviewVisible);
        }

        protected void AddAndAttach(IEnumerable<BaseOccurrence> occs, IRenderable parent = null, Func<BaseOccurrence, bool> treeviewVisible = null) =>
            AddAndAttach(_org, occs, parent, treeviewVisible);

        public static void AddAndAttach(FlexBaseOrganizer org, IEnumerable<BaseOccurrence> occs, IRenderable parent = null, 
            Func<BaseOccurrence, bool> treeviewVisible = null)
        {
            occs.EmptyIfNull().ForEach(bo =>
            {
                // Each occurrence is shown in the tree view unless treeviewVisible returns false
                // for it; it is added to the organizer before its graphics are attached under
                // parent, the reverse of the removal order.
                org.AddOccurrence(bo, treeviewVisible == null || treeviewVisible(bo));
                bo.AttachGraphics(parent);
            });
        }

        protected virtual IEnumerable<GripPointInfo> GetAllGripPointsFromOccurrence(BaseOccurrence occurrence)
        {
            if (occurrence == null)
                return Enumerable.Empty<GripPointInfo>();

            // Slave coordinate systems are ranked main OccHandle 0, other OccHandle 1 and anything
            // else 2; the type test is exact, so subclasses of OccHandle rank 2, and OrderBy keeps
            // the original order within a rank. Entries whose matrix comes back Invalid are
            // dropped.
            var outList = occurrence.GetSlaveOccs().OfType<OccCoordinateSystemBase>()
                    .OrderBy(o => o.GetType() == typeof(OccHandle) ? (o as OccHandle).IsMainHandle ? 0 : 1 : 2)
                    .Select(occ => new GripPointInfo(GetMatrix(occ), occ.GripPointType))
                    .Where(gp => gp.Transformation != Matrix4.Invalid)
                    .ToList();

            // Without a main handle, the origin handle is inserted at the front of the list.
            if (occurrence.GetMainHandles().IsEmpty())
                outList.Insert(0, GripPointInfo.OriginHandle);

            return outList;
        }

        protected IEnumerable<GripPointInfo> GetGripPointsFromOccurrence(BaseOccurrence occurrence)
        {
            // Same list as GetAllGripPointsFromOccurrence, minus the rotation grip points.
            return GetAllGripPointsFromOccurrence(occurrence).WhereNot(gp => gp.GripPointType == GripPointType.ROTATE);
        }

        /// <summary> Computes matrix with scale removed </summary>
        protected virtual Matrix4 GetMatrix(OccCoordinateSystemBase occ)
        {
            // An occurrence without a transformable renderable yields Invalid, which the grip
            // point query filters out.
            if (!(occ.GetRenderable() is ITransformRenderable rend))
                return Matrix4.Invalid;

            var baseMatrix = rend.Transform.Matrix.WithoutScale();

            var parentTransform = rend.Parent.GetNetTransform();
            // Outside a 3D group, the scale-free own matrix is simply combined with the parent's
            // net transform.
            if (!(rend.Parent is R3DGroup)) 
                return baseMatrix * parentTransform;

            // This is a fix for nested 3dGroups.
            // Replicates the design group (cs) transformation, but ignoring the position of its parents.
            // A is base matrix, B is parent transformation - Transformation should be A*B.
            // B = T*R, so Transformation = T*R*A , but it should be T*R*T^-1*A*T because we ignore the
            // translation when computing transformation of the 3dGroup
            var t = Matrix4.FromTranslation(parentTransform.Translation);
            var r = Matrix4.FromRotation(parentTransform.Rotation);

            // Example: if the parent's net transform has zero translation, t is the identity and
            // the result reduces to r * baseMatrix.
            return t * r * t.Inverse() * baseMatrix * t;
        }
    }
}
