using System;
using System.Linq;
using System.Collections.Generic;

using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.Occurrences.Auxiliary
{
    /// <summary>
    /// Base abstract class for all support occurrences with snap points.
    /// </summary>
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Exportable3D" })]
    public abstract class OccSupportBaseWithPoints : OccSupportBase
    {
        /// <summary>
        /// Array of all snappoints in the global system 
        /// </summary>
        protected Point3[] _snapPoints;

        #region Constructors & Destructors

        /// <summary>
        ///     <see cref="OccSupportBase" />
        /// </summary>
        protected OccSupportBaseWithPoints()
        {
        }

        /// <summary>
        ///     <see cref="OccSupportBase" />
        /// </summary>
        /// <param name="org"></param>
        protected OccSupportBaseWithPoints(FlexBaseOrganizer org) : base(org)
        {
        }

        #endregion Constructors & Destructors

        #region Public Interface

        ///<summary>
        /// Initialisation of snappings
        ///</summary>
        protected virtual Point3[] FillSnapPoints()
        {
            return null;
        }

        ///<summary>
        /// Returns point with given index in this occurrence
        ///</summary>
        ///<param name="idx">control point index</param>
        ///<returns>control point</returns>
        protected OccSupportControlPoint GetPoint(int idx)
        {
            // Order is that of the organizer's slaved list; an index past the end gives null.
            return _organizer.GetSlavedOccsIs<OccSupportControlPoint>(this).Skip(idx).FirstOrDefault();
        }

        /// <summary>
        ///     Get the SupportControlPoints associated with this BoxOccurrence.
        /// </summary>
        /// <returns>An enumerable of OccSupportControlPoints</returns>
        public IEnumerable<OccSupportControlPoint> GetControlPoints()
        {
            return _organizer.GetSlavedOccsIs<OccSupportControlPoint>(this);
        }

        #endregion Public Interface

        #region Overrides

        /// <summary>
        /// <see cref="BaseGraphOcc.InternalSnaphotCreate" />
        /// </summary>
        /// <param name="origInvoker"></param>
        /// <param name="forcedInvoker"></param>
        /// <param name="prevInvoker"></param>
        /// <param name="action"></param>
        /// <param name="relHolder"></param>
        /// <param name="data"></param>
        /// <param name="outForcedInvoker"></param>
        /// <param name="outContinue"></param>
        /// <param name="outAction"></param>
        /// <param name="outData"></param>
        public override void InternalSnaphotCreate(
            object origInvoker
            , object forcedInvoker
            , object prevInvoker
            , RelationAction action
            , RelationHolder2 relHolder
            , object data
            , out object outForcedInvoker
            , out bool outContinue
            , out RelationAction outAction
            , out object outData)
        {
            outData = null;
            outAction = action;
            outForcedInvoker = null;
            outContinue = true;
            // Only reacts when the change started at this control point itself, not when relayed
            // from elsewhere.
            if (origInvoker == prevInvoker)
            {
                OccSupportControlPoint cp = origInvoker as OccSupportControlPoint;
                if ((cp != null) && (action == RelationAction.Modify))           
                {
                    // Records the point translation with the current rotation, scale and matrix,
                    // then refreshes snap points; the base handling is skipped.
                    _internalCustomStorage = new TransformSnapshot(cp.Translation, Rotation, Scale, Transform.Matrix);
                    _snapPoints = FillSnapPoints();
                    return;
                }
            }
            base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
        }

        ///<summary>
        /// Support occurrences should be exportable by decfault
        ///</summary>
        public override bool IsExportable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// <see cref="OccSupportBase.AfterColorSet" />
        /// </summary>
        /// <param name="c"></param>
        protected override void AfterColorSet(FlexColor c)
        {
            // Recolours every sphere under each control point so points match the shape; a control
            // point without a BaseRenderable_New renderable would throw here.
            GetControlPoints().Select(p => p.GetRenderable() as BaseRenderable_New).SelectMany(n => n.Node.AllSubNodes()).Select(n => n.Renderable).OfType<R3DSphere>().ForEach(s => s.Color = c);
        }

        #endregion Overrides
    }
}
