/*
 * Declares the editing operations on a control path on top of IControlPathIndexable. Control
 * points can be removed or inserted together with their relations, or get a relation-only
 * addition, a position update or a swap, and edits of special renderables are bracketed by begin
 * and end calls.
 */
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
    public interface IControlPathModifiable: IControlPathIndexable
    {
        Dictionary<string, int> RemoveControlPointAndRelations(OccControlPoint cp);
        /// <summary>
        /// Insertion takes string IDs for the point and the path renderable, while removal takes
        /// the OccControlPoint object itself.
        /// </summary>
        void InsertControlPointAndRelations(int index, string cpID, string pathRndID);

        void AddControlPointRelationOnly(BaseOccurrence cp);
        void PointPositionUpdated(OccControlPoint cp, Point3 position);
        void SwapControlPoints(OccControlPoint oldPoint, OccControlPoint newPoint);

        /// <summary>
        /// Declared as a pair with EndEditSpecialRenderables to bracket edits of special
        /// renderables.
        /// </summary>
        void BeginEditSpecialRenderables();
        void EndEditSpecialRenderables();
    }
}
