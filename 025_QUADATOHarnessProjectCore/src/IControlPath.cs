using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Indexes control points used in control path.
    /// </summary>
    public interface ICPIndexer : ICloneable
    {
        /// <summary>Adds the control point.</summary>
        /// <param name="cpID">The cp ID.</param>
        /// <param name="polycylinderID">The polycylinder ID.</param>
        void AddControlPoint(string cpID, string polycylinderID);

        /// <summary>Removes the control point.</summary>
        /// <param name="cpID">The cp ID.</param>
        void RemoveControlPoint(string cpID);

        /// <summary>Removes the control point.</summary>
        /// <param name="cpID">The cp ID.</param>
        /// <param name="polycylinderID">The polycylinder ID.</param>
        void RemoveControlPoint(string cpID, string polycylinderID);
        /// <summary>
        /// Inserts a control point at the given position of a polycylinder; the reindex flag
        /// chooses whether indexes of following points are recomputed during this call.
        /// </summary>
        void InsertControlPoint(Int32 index, string cpID, string polycylinderID, bool reindex);
        /// <summary>
        /// Removes the cylinder.
        /// </summary>
        /// <param name="cylID">The cyl ID.</param>
        void RemoveCylinder(string cylID);

        /// <summary>
        /// Clears this instance.
        /// </summary>
        void Clear();

        /// <summary>
        /// Determines whether this instance contains cylinder of the specified ID.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns>
        ///   <c>true</c> if this instance contains cylinder the specified ID; otherwise, <c>false</c>.
        /// </returns>
        bool ContainsCylinder(string ID);

        /// <summary>
        /// Determines whether this instance contains point of the specified ID.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns>
        ///   <c>true</c> if this instance contains point the specified ID; otherwise, <c>false</c>.
        /// </returns>
        bool ContainsPoint(string ID);

        /// <summary>
        /// Determines whether this instance is point addable to indexer.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns>
        ///   <c>true</c> if this instance is point addable the specified ID; otherwise, <c>false</c>.
        /// </returns>
        bool CanAddPoint(string ID);

        /// <summary>
        /// Gets the index of the point.
        /// </summary>
        /// <param name="pointID">The point ID.</param>
        /// <param name="cylID">The cyl ID.</param>
        /// <returns>Index of the point or -1, if the pointID is not contained for given cylinder.</returns>
        int GetPointIndex(string pointID, string cylID);

        /// <summary>
        /// Gets the points of the cylinder.
        /// </summary>
        /// <param name="cylID">The cyl ID.</param>
        /// <param name="onlyValid">if set to <c>true</c> [only valid].</param>
        /// <returns>A list of ControlPoints, for the given cylinder. Only valid ones if the flag is set.</returns>
        List<string> GetPointsOfCyl(string cylID, bool onlyValid);

        /// <summary>
        /// Gets the points of the cyl.
        /// </summary>
        /// <param name="cylID">The cyl ID.</param>
        /// <returns>A List of Tuples with the string being the control point ID
        /// and the bool it's validity in the given cylinder. Includes all.</returns>
        List<Tuple<string, bool>> GetPointsOfCyl(string cylID);        

        /// <summary>
        /// Gets the cylinders of point.
        /// </summary>
        /// <param name="pointID">The point ID.</param>
        /// <param name="onlyValid">if set to <c>true</c> [only valid].</param>
        /// <returns>A Dictionary of cylinders that include given control point and the index
        /// of it within the cylinder or -1 if the point is not contained within the cylinder.
        /// Only valid if the flag is set.</returns>
        Dictionary<string, int> GetCylsOfPoint(string pointID, bool onlyValid = true);

        /// <summary>
        /// Gets all points.
        /// </summary>
        List<string> GetAllPoints();

        /// <summary>
        /// Gets all the end points.
        /// </summary>
        /// <returns>All endpoints regardalss of polycylider (no middle points).</returns>
        List<string> GetAllEndPoints();

        /// <summary>
        /// Gets all the available cylinders.
        /// </summary>
        /// <returns>Cylinder IDs.</returns>
        List<string> GetCylinders();

        /// <summary>Gets the count of control points.</summary>
        int CPCount { get; }

        /// <summary>
        /// Sets the validity of a points within the given cylinder.
        /// </summary>
        /// <param name="pCylID">The cylinder ID.</param>
        /// <param name="cpID">The control point ID.</param>
        /// <param name="value">The validity value.</param>
        void SetValidity(string pCylID, string cpID, bool value);

        /// <summary>
        /// Validates all polycylinders.
        /// </summary>
        void ValidateAll();

        /// <summary>
        /// Swap the control point ID for the given one.
        /// </summary>
        /// <param name="ptFromID">The pt from ID.</param>
        /// <param name="ptToID">The pt to ID.</param>
        void SwapCPID(string ptFromID, string ptToID);

        /// <summary>Renumber ID by fliped occurrences</summary>
        void Renumber(Dictionary<string, string> oldNewIDs);
    }
    /// <summary>
    /// Base interface for Designer occurrences that can be represented (are "drawable") on
    /// <see cref="QUADATO.Harness.ProjectCore.INaiboardRepresentationBase2D"/> and/or on <see cref="ICDRepresentation"/>.
    /// </summary>
    public interface IControlPathBase : IDesignerOccurrence
    {
        /// <summary>
        /// Gets the job ending infos from the control path, always succesfully
        /// returning a good ending info from its and its parents owners.
        /// </summary>
        /// <returns>A sequence of <see cref="ControlPathEndingInfo"/> with
        /// either 1 entry, or 2.</returns>
        IEnumerable<ControlPathEndingInfo> GetEndingInfos();
    }

    /// <summary>
    /// Defines an interface for control paths.
    /// </summary>
    public interface IControlPath : IControlPathBase
    {
        /// <summary>
        /// Gets thet real endpoints.
        /// </summary>
        /// <param name="ep1">The 1st real end point.</param>
        /// <param name="ep2">The 2nd real end point.</param>
        void GetRealEndPoints(out OccOrientedControlPoint ep1, out OccOrientedControlPoint ep2);

        /// <summary>
        /// update position due to move
        /// </summary>
        void UpdatePositionFromCP(OccControlPoint cp, OrientedPoint op);

        /// <summary>
        /// Updates the control points from current geometry.
        /// </summary>
        void UpdateControlPoints(Boolean radius);

        /// <summary>
        /// Gets the length of a segment that starts with Control Point pt1 and ends with end control 
        /// point would be resulting from an explicit radius generation.
        /// </summary>
        float GetSegmentLength(OccControlPoint pt1, OccControlPoint pt2);

        /// <summary>
        /// Gets the raw length of the segment.
        /// </summary>
        float GetSegmentLengthRaw(OccControlPoint pt1, OccControlPoint pt2);

        /// <summary>
        /// Gets thet count of control points.
        /// </summary>
        Int32 CPCount { get; }

        /// <summary>Gets list of all pathes control points.</summary>
        List<String> GetAllControlPoints();
    }

    /// <summary>
    /// Defines a control path interface that is capably of managing of control points
    /// </summary>
    public interface IControlPathIndexable : IControlPath
    {
        /// <summary>
        /// Gets control points indexer
        /// </summary>
        ICPIndexer Indexer { get; }

        /// <summary>
        /// Swap Index ID
        /// </summary>
        void SwapIndexerIDs(string ptFromID, string ptToID);

        /// <summary>
        /// Return true if path has given control point
        /// </summary>
        bool HasControlPoint(string occID);
    }
}
