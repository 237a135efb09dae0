/*
 * Base for control points that carry a direction and that paths pass through exactly, since
 * ShouldIntersectPoint is true. The direction is stored on the special renderable in its parent's
 * local frame. Orientation converts it to and from world space with the rotation part of the
 * parent's net transform. The class also decides whether auto-routing is allowed and gathers the
 * electrical option IDs shared by the point's master occurrences.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    public abstract class OccOrientedControlPoint : OccControlPoint, ITypedGraphOcc<R3DOrientedControlPoint>
    {
        #region constructors

        public OccOrientedControlPoint()
            : base()
        {
        }

        public OccOrientedControlPoint(FlexBaseOrganizer workspace)
            : this(workspace, String.Empty, 0)
        {
        }

        public OccOrientedControlPoint(FlexBaseOrganizer organizer, String libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
        }

        #endregion constructors

        #region public properties

        public virtual QUADATO.Harness.MathLib.Vector3 Orientation
        {
            get
            {
                // Without a special renderable the getter returns Vector3.Invalid and the setter
                // ignores the value.
                var rnd = ToTypedRenderable();
                if (rnd != null)
                    return rnd.Parent.GetNetTransform(true).ToRotationMatrix() * rnd.Orientation;
                return Vector3.Invalid;
            }
            set
            {
                var rnd = ToTypedRenderable();
                if( rnd != null )
                    rnd.Orientation = rnd.Parent.GetNetTransform(true).ToRotationMatrix().Inverse() * value;
            }
        }

        public override bool ShouldIntersectPoint( OccControlPath controlPath = null )
        {
            return true;
        }

        public virtual bool AllowAutoRoute
        {
            get
            {
                // Auto-routing needs an organizer and exactly one top-level path through the
                // point, and that path must not be a twist.
                if (_organizer == null)
                    return false;
                if (!GetTopPath_All().CountIs(1))
                    return false;
                if( GetTopPath_First() is IOccTwist )
                    return false;
                return true;
            }
        }

        #endregion public properties

        #region R3DConnectionPoint

        public R3DOrientedControlPoint ToTypedRenderable()
        {
            // Uses the special renderable rather than GetRenderable, and returns null when that
            // renderable is missing or of another type.
            return GetSpecialRenderable() as R3DOrientedControlPoint;
        }

        #endregion R3DConnectionPoint
        #region control point

        public override bool ShowProperty(string name)
        {
            // Anchored is shown for points that are not assembly subparts even if the base would
            // hide it. Rotation is never shown, and other names get the base result.
            if ("Anchored" == name && !IsAssemblySubpart())
                return true;
            if (!base.ShowProperty(name))
                return false;
            if (name == "Rotation_VH")
                return false;
            return base.ShowProperty(name);
        }

        /// <summary>
        /// Builds the union, without duplicates, of the option IDs of every master IFlexibleLength
        /// occurrence. Masters {A,B} and {B,C} give A, B and C. Masters {A} and {} give an empty
        /// list in either order, and so does having no masters.
        /// </summary>
        protected List<string> GetSharedElOptionsIDs()
        {
            // ako je null (radi se o cloneu ili sl) vrati nista, bice overwrite-ovan sa pravim kasnije
            if (_organizer == null)
                return new List<string>();
            // svi izabrani s istim cp-m
            // ako jedan nema options - vrati nista
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (BaseOccurrence occFun in _organizer.GetMasterOccsIs<IFlexibleLength>(this))
            {
                if (occFun.ElOptionsIDs.Count == 0)
                {
                    dic.Clear();
                    break;
                }
                foreach (string elOpt in occFun.ElOptionsIDs)
                    if (!dic.ContainsKey(elOpt))
                        dic.Add(elOpt, elOpt);
            }
            List<string> lst = new List<string>();
            lst.AddRange(dic.Values);
            return lst;
        }

        #endregion control point
    }
}
