/*
 * Models a control path that groups other control paths and draws nothing itself, since
 * GetCpathRenderable returns null. Its end points, leading part and content are not stored on the
 * object. Each is looked up on request through the parent organizer's relations or through
 * CableDrawingUtilities, so the results follow the current drawing state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    public class OccCVirtualPath : OccCControlPath, IControlPathWithContent
    {

        public OccCVirtualPath()
        {
        }
        public OccCVirtualPath(FlexCableDrawing organizer)
            : base(organizer)
        {
        }
        public Tuple<OccCPoint, OccCPoint> Points
        {
            get
            {
                // The end points are the occurrences slaved to this path through the RelCpathVpath
                // relation.
                var res = ParentOrganizer.GetSlavedOccs(this, RelationType.RelCpathVpath).ToList();
                // A pair is returned only when there are exactly two slaved occurrences and both
                // are OccCPoint; one, three, or a non-point entry all give null.
                if (res.Count == 2 && res[0] is OccCPoint && res[1] is OccCPoint)
                    return new Tuple<OccCPoint, OccCPoint>(res[0] as OccCPoint, res[1] as OccCPoint);
                return null;
            }
        }

        public OccCLeadingPartBase LeadingPart
        {
            get { return CableDrawingUtilities.VirtPathGetLeadingPart(this); }
        }

        public override R2DCControlPathSegment GetCpathRenderable()
        {
            return null;
        }

        public override bool IsContentControlPath
        {
            get { return true; }
        }

        public override IControlPathWithContent AsControlPathWithContent
        {
            get { return this; }
        }

        /// <summary>
        /// Direct and all content are computed fresh by CableDrawingUtilities on every read, and
        /// both can be overridden.
        /// </summary>
        public virtual IEnumerable<OccCControlPath> DirectContent
        {
            get { return CableDrawingUtilities.CpathGetDirectContent(this); }
        }

        public virtual IEnumerable<OccCControlPath> AllContent
        {
            get { return CableDrawingUtilities.CpathGetAllContent(this); }
        }

    }
}
