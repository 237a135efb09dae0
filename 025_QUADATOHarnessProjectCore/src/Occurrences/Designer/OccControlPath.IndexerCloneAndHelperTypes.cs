#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;

using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;


#endregion

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Base class for all designer control paths.
    /// </summary>
    public abstract partial class OccControlPath : BaseMultiGraphOcc, IControlPath
    {
        /// <summary>
        /// Simple indexing structure.
        /// The structure is stored as a dictionary of dictionaries served by index and point IDs. The first level contains
        /// index name -> point repository which holds all control points with their indices. The point repository is
        /// represented as a dictionary with control point ID as the key and the index number as the value.
        /// </summary>
        public partial class ControlPointIndexer : IFlexSerializable, ICustomSerializable, ICPIndexer, ICloneable
        {
            /// <summary>
            /// Creates a deep copy of the indexer.
            /// </summary>
            /// <returns>
            /// Deep copy can be safely edited without changing data in the original.
            /// </returns>
            public object Clone()
            {
                // The copy shares no dictionaries with this instance; only the string keys and
                // values are shared, and strings are immutable.
                ControlPointIndexer cpi = new ControlPointIndexer();

                cpi._dictCylinder = new Dictionary<string, string>();
                foreach (var pair in this._dictCylinder)
                    cpi._dictCylinder.Add(pair.Key, pair.Value);

                // Each inner dictionary is rebuilt per index definition so that adding or removing
                // a point in one copy never shows up in the other.
                cpi._dictIndex = new Dictionary<string, Dictionary<string, KeyValuePair<int, bool>>>();
                foreach (var def in this._dictIndex)
                {
                    cpi._dictIndex.Add(def.Key, new Dictionary<string, KeyValuePair<int, bool>>());
                    foreach (var pair in def.Value)
                        cpi._dictIndex[def.Key].Add(pair.Key, new KeyValuePair<int, bool>(pair.Value.Key, pair.Value.Value));
                }

                return cpi;
            }

            /// <summary>
            /// Special class for serializing control point indexer dictionaries
            /// </summary>
            [Serializable]
            [SerializedClass("cpiDI")]
            public class cpiDI
            {
                /// <summary>
                /// The short serialized names are the persisted format; renaming them breaks
                /// reading of saved data.
                /// </summary>
                [SerializedAttribute("k")]
                public string K;
                [SerializedAttribute("v1")]
                public int V1;
                [SerializedAttribute("v2")]
                public bool V2;

                /// <summary>
                /// Parameterless constructor needed so the serializer can create the object before
                /// filling the fields.
                /// </summary>
                public cpiDI()
                {
                }

                /// <summary>
                /// One point entry of an index: K is the control point ID, V1 the index number and
                /// V2 the flag of the pair.
                /// </summary>
                public cpiDI(string k, int v1, bool v2)
                {
                    this.K = k;
                    this.V1 = v1;
                    this.V2 = v2;
                }
            }

            /// <summary>
            /// Special class for serializing control point indexer dictionaries (List version)
            /// </summary>
            [Serializable]
            [SerializedClass("cpiDIL")]
            public class cpiDIL
            {
                /// <summary>
                /// One index definition: K is the index name and V holds its point entries.
                /// </summary>
                [SerializedAttribute("k")]
                public string K;
                [SerializedAttribute("v")]
                public List<cpiDI> V;

                /// <summary>
                /// Parameterless constructor needed so the serializer can create the object before
                /// filling the fields.
                /// </summary>
                public cpiDIL()
                {
                }

                public cpiDIL(string k, List<cpiDI> l)
                {
                    this.K = k;
                    this.V = l;
                }
            }
        }

        /// <summary>
        /// Ordered list of control points in a path that never holds the same point twice in a row.
        /// </summary>
        private class ControlPoints : IEnumerable<OccControlPoint>
        {
            private List<OccControlPoint> _points;

            public ControlPoints()
            {
                _points = new List<OccControlPoint>();
            }

            public ControlPoints(IEnumerable<OccControlPoint> points)
                : this()
            {
                _points.AddRange(points);
            }

            #region Public Members

            /// <summary>
            /// Returns false and skips the point when its ID equals the last point's ID, so
            /// repeated adds of one point leave a single entry; an equal ID further back is still
            /// added.
            /// </summary>
            public bool Add(OccControlPoint point)
            {
                if (_points.Count == 0 || _points[_points.Count - 1].ID != point.ID)
                {
                    _points.Add(point);
                    return true;
                }

                return false;
            }

            public void Clear()
            {
                _points.Clear();
            }

            public OccControlPoint this[int index]
            {
                get => _points[index];
                // The indexer setter bypasses the duplicate check made by Add.
                set => _points[index] = value;
            }

            public int Count => _points.Count;

            public IEnumerator<OccControlPoint> GetEnumerator()
            {
                return _points.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return _points.GetEnumerator();
            }

            #endregion
        }

        /// <summary>
        /// Structure for an action for a target.
        /// </summary>
        public struct ActionData
        {
            /// <summary>
            /// Relation action to be executed.
            /// </summary>
            public RelationAction action;

            /// <summary>
            /// ID of the last control point of the target bundle after the connection.
            /// </summary>
            public string controlPointID;

            /// <summary>
            /// Holds cylinder rename and indices information
            /// </summary>
            public Dictionary<string, int> cylinderIndices;
        }

        /// <summary>
        /// Structure keeping information about a control path reconnection
        /// </summary>
        public struct ReconnectData
        {
            public string PointIDFrom;
            public string PointIDTo;
            public string CylinderRndID;
            public string CylinderOccID;

            /// <summary>
            /// Holds ID to the top-level bundle to be reconnected.
            /// </summary>
            public string ParentBundleID;

            /// <summary>
            /// Holds the order of the reconnected point in the top-level bundle.
            /// </summary>
            public int BundlePointOrder;
        }
    }
}
