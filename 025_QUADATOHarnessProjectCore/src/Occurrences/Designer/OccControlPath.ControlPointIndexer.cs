/*
 * Keeps the control points of a control path tied to the polycylinders that carry them. It also
 * gives OccControlPath checks that compare the indexer with its relations and renderables, plus
 * read-only debug properties. ControlPointIndexer keeps two linked maps: each point ID maps to one
 * cylinder ID, and each cylinder ID maps its point IDs to a position and a validity flag. Add,
 * insert and remove keep positions in step by shifting neighbours. Before saving, BeforeSerialize
 * flattens both maps into serializable lists, and AfterDeserialize rebuilds the maps from those
 * lists after loading.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Utils;

using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;


using QUADATO.Harness.CodeGenAttributes;
#endregion

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Represents a logical path of various parts with control points (which have spatial representation). (e.g. Wire, Bundle, Cable)
	/// Each control point may belong to more than one ControlPath (Bundling limitation)
	/// Every virtual control path must exists in some ControlParent (Cable in Bundle or Wire in Cable)
	/// </summary>
	public abstract partial class OccControlPath : BaseMultiGraphOcc, IControlPath
	{
		#region Control point indexer
		///
		/// Support class for holding controlpoints with enough information to rebuild OccControlPath from cylinder.
		///
		[Serializable()]
		[SerializedClass("cpindexer")]
		public partial class ControlPointIndexer : IFlexSerializable, ICustomSerializable, ICPIndexer, ICloneable
		{
			/// <summary>
			/// Point ID to the ID of the cylinder holding it, so each point belongs to one cylinder
			/// here. It is not saved directly: _dc carries it through serialization.
			/// </summary>
			[NonSerialized]
			private Dictionary<string, string> _dictCylinder;

			/// <summary>
			/// Cylinder ID to its points, each with (position in cylinder, valid flag). Add and
			/// insert assign positions, and the reindex helpers shift them so the order along the
			/// cylinder is kept.
			/// </summary>
			[NonSerialized]
			private Dictionary<string, Dictionary<string, KeyValuePair<int, bool>>> _dictIndex;

			/// <summary>
			/// Flat copy of _dictCylinder, filled only in BeforeSerialize and read back in
			/// AfterDeserialize.
			/// </summary>
			[Serialized("dcyls")]
			private StringPairList _dc;

			/// <summary>
			/// Flat copy of _dictIndex, one cpiDIL per cylinder listing (point, position,
			/// validity).
			/// </summary>
			[Serialized("didxs")]
			private List<cpiDIL> _di;

			#region Constructors
			/// <summary>
			/// Starts with both maps empty. AfterDeserialize copes with _dictIndex being null
			/// because deserialization can leave the non-serialized maps unset.
			/// </summary>
			public ControlPointIndexer()
			{
				_dictCylinder = new Dictionary<string, string>();
				_dictIndex = new Dictionary<string, Dictionary<string, KeyValuePair<int, bool>>>();
			}
			#endregion

			#region Properties
			/// <summary> Cylinder ID [whole], Point index in cylinder </summary>
			public KeyValuePair<string, int> this[string controlPointID]
			{
				// The single-key form returns the position counted over valid points only.
				get { return this[controlPointID, true]; }
			}
			/// <summary> Separate valid points from invalid </summary>
			public KeyValuePair<string, int> this[string controlPointID, bool onlyValid]
			{
				get
				{
					// Throws KeyNotFoundException for an unknown point ID.
					string cylinderId = _dictCylinder[controlPointID];
					int idxWhole = _dictIndex[cylinderId][controlPointID].Key;
					// Counts invalid points placed before this one. Example: positions 0..3 with
					// position 1 invalid; for the point at 3 the shift is 1, so it returns 2 when
					// onlyValid and 3 otherwise.
					int idxInvalidShift = 0;
					foreach (var item in _dictIndex[cylinderId])
						if (item.Value.Key < idxWhole && !item.Value.Value)
							idxInvalidShift++;
					return new KeyValuePair<string, int>(cylinderId, idxWhole - (onlyValid ? idxInvalidShift : 0));
				}
			}
			/// <summary>
			/// Number of distinct point IDs, taken from the point-to-cylinder map.
			/// </summary>
			public int CPCount
			{
				get { return _dictCylinder.Count; }
			}
			#endregion

			#region Methods
			/// <summary>
			/// Rebuilds both maps under new IDs. A point is kept only if both its own ID and its
			/// cylinder's ID appear in oldNewIDs; otherwise it is dropped. Positions are kept as
			/// they were, so drops can leave gaps. Two old IDs mapping to one new ID make Add
			/// throw.
			/// </summary>
			public void Renumber(Dictionary<string, string> oldNewIDs)
			{
				Dictionary<string, string> newDictCylinder = new Dictionary<string, string>(_dictCylinder.Count);
				Dictionary<string, Dictionary<string, KeyValuePair<int, bool>>> newDictIndex = new Dictionary<string, Dictionary<string, KeyValuePair<int, bool>>>(_dictIndex.Count);

				foreach (var item in _dictCylinder)
				{
					string newCpID;
					string newCylID;
					if (oldNewIDs.TryGetValue(item.Key, out newCpID) &&
						oldNewIDs.TryGetValue(item.Value, out newCylID))
						newDictCylinder.Add(newCpID, newCylID);
				}

				foreach (var cyl in _dictIndex)
				{
					string newCylID;
					if (oldNewIDs.TryGetValue(cyl.Key, out newCylID))
					{
						newDictIndex.Add(newCylID, new Dictionary<string, KeyValuePair<int, bool>>(cyl.Value.Count));
						foreach (var cp in cyl.Value)
						{
							string newCpID;
							// Kept points keep their position but are marked valid again.
							if (oldNewIDs.TryGetValue(cp.Key, out newCpID))
								newDictIndex[newCylID].Add(newCpID, new KeyValuePair<int, bool>(cp.Value.Key, true));
						}
					}
				}

				_dictCylinder = newDictCylinder;
				_dictIndex = newDictIndex;
			}

			/// <summary>
			/// Appends the point at the end of the cylinder: with three points already there it
			/// gets position 3. If the point is already in _dictCylinder, its first cylinder
			/// mapping is kept. Adding the same point to one cylinder twice throws from
			/// Dictionary.Add.
			/// </summary>
			public void AddControlPoint(string cpID, string polycylinderID)
			{
				if (!_dictCylinder.ContainsKey(cpID))
					_dictCylinder.Add(cpID, polycylinderID);

				if (!_dictIndex.ContainsKey(polycylinderID))
					_dictIndex.Add(polycylinderID, new Dictionary<string, KeyValuePair<int, bool>>());

				_dictIndex[polycylinderID].Add(cpID, new KeyValuePair<int, bool>(_dictIndex[polycylinderID].Count, true));

			}

			/// <summary>
			/// Places the point at a given position. With reindex, points at that position or after
			/// move up by one first, so positions stay distinct. Without it, the caller must leave
			/// the position free.
			/// </summary>
			public void InsertControlPoint(int index, string cpID, string polycylinderID, bool reindex)
			{
				if (!_dictCylinder.ContainsKey(cpID))
					_dictCylinder.Add(cpID, polycylinderID);

				if (!_dictIndex.ContainsKey(polycylinderID))
					_dictIndex.Add(polycylinderID, new Dictionary<string, KeyValuePair<int, bool>>());

				if (reindex)
					_dictIndex[polycylinderID] = ReindexBeforeInsert(_dictIndex[polycylinderID], index);
				_dictIndex[polycylinderID].Add(cpID, new KeyValuePair<int, bool>(index, true));
			}

			/// <summary>
			/// Looks up the point's cylinder, then drops the point and shifts later points down.
			/// Example: removing position 1 from 0..3 turns 2 into 1 and 3 into 2. Throws if the
			/// point is unknown.
			/// </summary>
			public void RemoveControlPoint(string cpID)
			{
				string polycylinderID = _dictCylinder[cpID];

				_dictIndex[polycylinderID] = ReindexAfterDelete(_dictIndex[polycylinderID], _dictIndex[polycylinderID][cpID].Key);

				_dictCylinder.Remove(cpID);
			}

			/// <summary>
			/// Same as the single-key overload, but the caller names the cylinder instead of using
			/// the stored mapping.
			/// </summary>
			public void RemoveControlPoint(string cpID, string cylID)
			{
				_dictIndex[cylID] = ReindexAfterDelete(_dictIndex[cylID], _dictIndex[cylID][cpID].Key);

				_dictCylinder.Remove(cpID);
			}

			/// <summary>
			/// Rebuilds the point map without points mapped to this cylinder, so the two maps stay
			/// consistent.
			/// </summary>
			public void RemoveCylinder(string id)
			{
				Dictionary<string, string> newDict = new Dictionary<string, string>();
				foreach (var item in _dictCylinder)
					if (item.Value != id)
						newDict.Add(item.Key, item.Value);
				_dictCylinder = newDict;

				_dictIndex.Remove(id);
			}

			/// <summary>
			/// Ids of the control points of the cylinder, ordered by their index
			/// </summary>
			public List<string> GetPointsOfCyl(string polycylinderID, bool onlyValid)
			{
				Dictionary<string, KeyValuePair<int, bool>> pts;

				// An unknown cylinder yields an empty list instead of throwing.
				if (!_dictIndex.TryGetValue(polycylinderID, out pts))
					return new List<string>(0);

				// Sorts by stored position first, then filters, so valid points keep their
				// relative order.
				var ptsSorted = pts.OrderBy(kvp => kvp.Value.Key).AsEnumerable();
				if (onlyValid)
					ptsSorted = ptsSorted.Where(kvp => kvp.Value.Value);

				return ptsSorted.Select(kvp => kvp.Key).ToList();
			}

			/// <summary>
			/// Id of cp and its validity, ordered by index
			/// </summary>
			public List<System.Tuple<string, bool>> GetPointsOfCyl(string polycylinderID)
			{
				Dictionary<string, KeyValuePair<int, bool>> pts;

				if (!_dictIndex.TryGetValue(polycylinderID, out pts))
					return new List<System.Tuple<string, bool>>(0);

				return pts
					.OrderBy(kvp => kvp.Value.Key)
					.Select(kvp => new System.Tuple<string, bool>(kvp.Key, kvp.Value.Value)).
					ToList();
			}

			/// <summary>
			/// Cylinder id and actual index of cp in cyl inxexer
			/// </summary>
			public Dictionary<string, int> GetCylsOfPoint(string pointID, bool onlyValid)
			{
				// At most one entry, since each point maps to one cylinder; empty for an unknown
				// point. The index follows the onlyValid rule of the two-key indexer.
				var cyl = new Dictionary<string, int>();
				if (_dictCylinder.ContainsKey(pointID))
					cyl.Add(_dictCylinder[pointID], this[pointID, onlyValid].Value);
				return cyl;
			}

			/// <summary>
			/// Cylinder ids
			/// </summary>
			public List<string> GetCylinders()
			{
				// Returns a copy, so callers may change the list without touching the indexer.
				return new List<string>(_dictIndex.Keys);
			}

			/// <summary>
			/// Ids of all control points
			/// </summary>
			public List<string> GetAllPoints()
			{
				return new List<string>(_dictCylinder.Keys);
			}

			/// <summary>
			/// cylID is not used: the position comes from the point's own mapped cylinder and
			/// counts invalid points too.
			/// </summary>
			public int GetPointIndex(string pointID, string cylID)
			{
				return this[pointID, false].Value;
			}

			/// <summary>
			/// Throws for an unknown cylinder. The result maps points to raw stored positions and
			/// is not sorted.
			/// </summary>
			public Dictionary<string, int> CylinderPath(string cylinderID, bool onlyValid)
			{
				var dict = new Dictionary<string, int>();
				foreach (var item in _dictIndex[cylinderID])
					if (item.Value.Value || !onlyValid)
						dict.Add(item.Key, item.Value.Key);
				return dict;
			}

			public bool ContainsCylinder(string ID)
			{
				return _dictIndex.ContainsKey(ID);
			}

			public bool ContainsPoint(string ID)
			{
				return _dictCylinder.ContainsKey(ID);
			}

			public bool CanAddPoint(string ID)
			{
				return !ContainsPoint(ID);
			}

			/// <summary>
			/// Does nothing if the cylinder or point is missing. Only the flag changes; the
			/// position is kept.
			/// </summary>
			public void SetValidity(string pCylID, string cpID, bool value)
			{
				Dictionary<string, KeyValuePair<int, bool>> dict;
				KeyValuePair<int, bool> cp;
				if (_dictIndex.TryGetValue(pCylID, out dict) && dict != null)
					if (dict.TryGetValue(cpID, out cp))
						_dictIndex[pCylID][cpID] = new KeyValuePair<int, bool>(cp.Key, value);
			}

			/// <summary>
			/// Builds a fresh outer map rather than writing into _dictIndex while enumerating its
			/// keys. Every point ends up valid.
			/// </summary>
			public void ValidateAll()
			{
				Dictionary<string, Dictionary<string, KeyValuePair<int, bool>>> newDict =
					new Dictionary<string, Dictionary<string, KeyValuePair<int, bool>>>();
				foreach (var cyl in _dictIndex.Keys)
					newDict.Add(cyl, ValidateRels(cyl));
				_dictIndex = newDict;
			}

			/// <summary>
			/// Returns a copy of the cylinder's points all marked valid without storing it. Throws
			/// for an unknown cylinder.
			/// </summary>
			public Dictionary<string, KeyValuePair<int, bool>> ValidateRels(string pCylID)
			{
				Dictionary<string, KeyValuePair<int, bool>> dict =
					new Dictionary<string, KeyValuePair<int, bool>>();
				foreach (var cpInfo in _dictIndex[pCylID])
					dict.Add(cpInfo.Key, new KeyValuePair<int, bool>(cpInfo.Value.Key, true));
				return dict;
			}

			/// <summary>
			/// Renames a point in both maps, keeping its cylinder, position and validity.
			/// _dictCylinder is updated first, so the later lookups go through the new ID. Throws
			/// if the new ID already exists or the old one is missing.
			/// </summary>
			public void SwapCPID(string from, string to)
			{
				if (from == to)
					return;

				_dictCylinder.Add(to, _dictCylinder[from]);
				_dictCylinder.Remove(from);

				_dictIndex[_dictCylinder[to]].Add(to, new KeyValuePair<int, bool>(
					_dictIndex[_dictCylinder[to]][from].Key,
					_dictIndex[_dictCylinder[to]][from].Value));
				_dictIndex[_dictCylinder[to]].Remove(from);
			}

			/// <summary>
			/// Collects points at position 0 or at count minus one in each cylinder. A single-point
			/// cylinder adds that point once. If positions have gaps, the last point may not match
			/// count minus one.
			/// </summary>
			public List<string> GetAllEndPoints()
			{
				List<string> res = new List<string>();
				foreach (var pCyl in _dictIndex.Keys)
					foreach (var cp in _dictIndex[pCyl])
						if (cp.Value.Key != 0 && cp.Value.Key != _dictIndex[pCyl].Count - 1)
							continue;
						else
							res.Add(cp.Key);
				return res;
			}

			/// <summary>
			/// Also clears the serialized lists when present, so a later save cannot bring back
			/// stale entries.
			/// </summary>
			public void Clear()
			{
				_dictCylinder.Clear();
				_dictIndex.Clear();
				if (_dc != null)
					_dc.Clear();
				if (_di != null)
					_di.Clear();
			}

			#region Private helpers
			/// <summary>
			/// Shifts every point at or after the insert position up by one. Example: inserting at
			/// 1 into 0,1,2 gives 0,2,3, leaving 1 free.
			/// </summary>
			private Dictionary<string, KeyValuePair<int, bool>> ReindexBeforeInsert(Dictionary<string, KeyValuePair<int, bool>> oldDict, int index)
			{
				Dictionary<string, KeyValuePair<int, bool>> newDict = new Dictionary<string, KeyValuePair<int, bool>>();
				foreach (var item in oldDict)
				{
					if (item.Value.Key < index)
						newDict.Add(item.Key, new KeyValuePair<int, bool>(item.Value.Key, item.Value.Value));
					else
						newDict.Add(item.Key, new KeyValuePair<int, bool>(item.Value.Key + 1, item.Value.Value));
				}

				return newDict;
			}

			/// <summary>
			/// Leaves out every point at the removed position and shifts later points down by one.
			/// </summary>
			private Dictionary<string, KeyValuePair<int, bool>> ReindexAfterDelete(Dictionary<string, KeyValuePair<int, bool>> oldDict, int index)
			{
				Dictionary<string, KeyValuePair<int, bool>> newDict = new Dictionary<string, KeyValuePair<int, bool>>();
				foreach (var item in oldDict)
				{
					if (item.Value.Key < index)
						newDict.Add(item.Key, new KeyValuePair<int, bool>(item.Value.Key, item.Value.Value));
					else if (item.Value.Key > index)
						newDict.Add(item.Key, new KeyValuePair<int, bool>(item.Value.Key - 1, item.Value.Value));
				}

				return newDict;
			}

			private static bool AnyText(string s)
			{
				return s != null && s.Length > 0;
			}
			#endregion
			#endregion

			#region ICustomSerializable Members
			public void BeforeDeserialize() { }

			public void AfterSerialize() { }

			/// <summary>
			/// Must run before saving: it rebuilds _dc and _di from the live maps, and only those
			/// two fields are saved.
			/// </summary>
			public void BeforeSerialize()
			{
				_dc = new StringPairList(_dictCylinder);
				_di = new List<cpiDIL>();
				foreach (var kvp1 in _dictIndex)
				{
					cpiDIL x = new cpiDIL();
					x.K = kvp1.Key;
					x.V = new List<cpiDI>();
					_di.Add(x);

					foreach (var kvp2 in kvp1.Value)
						x.V.Add(new cpiDI(kvp2.Key, kvp2.Value.Key, kvp2.Value.Value));
				}
			}

			/// <summary>
			/// Rebuilds the maps from the loaded lists. Assignment by key means a repeated key
			/// keeps the last value. Expects _dc and _di to be loaded.
			/// </summary>
			public void AfterDeserialize()
			{
				if (_dictIndex == null)
					_dictIndex = new Dictionary<string, Dictionary<string, KeyValuePair<int, bool>>>();
				else
					_dictIndex.Clear();
				_dictCylinder = _dc.GetDict();
				foreach (var cpiDIL_item in _di)
				{
					Dictionary<string, KeyValuePair<int, bool>> d1 = new Dictionary<string, KeyValuePair<int, bool>>();
					_dictIndex[cpiDIL_item.K] = d1;
					foreach (var cpiDI_item in cpiDIL_item.V)
						d1[cpiDI_item.K] = new KeyValuePair<int, bool>(cpiDI_item.V1, cpiDI_item.V2);
				}
			}
			#endregion

			#region IFlexSerializable Members
			/// <summary>
			/// Every field is saved, with no conditions.
			/// </summary>
			public bool ShouldSerialize(string fieldName)
			{
				return true;
			}
			#endregion
		}
		#endregion

		#region Relation checking
		/// <summary>
		/// Resolves the indexer's point and cylinder IDs to objects and compares them in both
		/// directions with the path's related control points and polycylinder renderables. For
		/// wires, extra related points are tolerated if they are bundled special components shared
		/// with a parent bundle, or pins on this cable subpart's outer points. Returns true only
		/// when all four differences are empty.
		/// </summary>
		private bool CheckIndexerRelations()
		{
			List<R3DPolycylinderBendChecking> cylindersInIndexer, cylindersInRelations, cylDif1, cylDif2;
			List<OccControlPoint> cpInIndexer, cpInRelations, cpDif1, cpDif2;

			cpInIndexer = __cpi.GetAllPoints().ConvertAll<BaseOccurrence>(SelfControler<BaseOccurrence>.FindInstance).Cast<OccControlPoint>().ToList();
			cylindersInIndexer = __cpi.GetCylinders().ConvertAll<IRenderable>(RenderableConfig.Find).Cast<R3DPolycylinderBendChecking>().ToList();

			cpInRelations = _organizer.GetSlavedOccsIs<OccControlPoint, OccControlPoint>(this).Cast<OccControlPoint>().ToList();
			cylindersInRelations = GetSpecialRenderables().Where(r => r is R3DPolycylinderBendChecking).Cast<R3DPolycylinderBendChecking>().ToList();

			cylDif1 = cylindersInIndexer.Except(cylindersInRelations).ToList();
			cylDif2 = cylindersInRelations.Except(cylindersInIndexer).ToList();

			cpDif1 = cpInIndexer.Except(cpInRelations).ToList();

			cpDif2 = cpInRelations.Except(cpInIndexer).ToList();
			// auto generated special pts between two parent bundles are right there
			if (QUADATO.Harness.Core.Utils.Utils.IsTypeof<OccWire>(this))
			{
				cpDif2.RemoveAll(IsSpecialComponentBetweenTwoParentBundles);
				cpDif2.RemoveAll(IsPinOnConnectionPoint);
			}

			return !(cylDif2.Count > 0 ||
					cylDif1.Count > 0 ||
					cpDif2.Count > 0 ||
					cpDif1.Count > 0);
		}

		/// <summary>
		/// True when p is a pin whose connection pin is either outer point of this path, and only
		/// when the path is a cables subpart.
		/// </summary>
		private bool IsPinOnConnectionPoint(BaseOccurrence p)
		{
			return QUADATO.Harness.Core.Utils.Utils.IsTypeof<OccPin>(p) && QUADATO.Harness.Core.Utils.Utils.ObjectIs<IOccCablesSubpart>(this) &&
				((((OccPin)p).ConnectionPin == ((IOccCablesSubpart)(this)).OuterPoint1) || ((OccPin)p).ConnectionPin == ((IOccCablesSubpart)(this)).OuterPoint2);
		}

		/// <summary>
		/// True for a bundled special component whose master bundles overlap this path's parent
		/// bundles.
		/// </summary>
		private bool IsSpecialComponentBetweenTwoParentBundles(BaseOccurrence sp)
		{
			return QUADATO.Harness.Core.Utils.Utils.ObjectIs<OccSpecialComponentBase>(sp) &&
				((OccSpecialComponentBase)sp).IsBundled &&
				_organizer.GetMasterOccsIs<OccBundle, OccBundle>(sp).Intersect(GetParentIBundles<OccBundle>()).Any();
		}
		#endregion

		#region HelperMethods
		/// <summary>
		/// Lists cylinder IDs that RenderableConfig cannot find and point IDs that no occurrence
		/// instance matches. It asserts that both lists are empty and returns the result.
		/// </summary>
		public bool CheckControlPointPresence()
		{
			string cylWithoutCP = Indexer.GetCylinders().Where(cylID => RenderableConfig.Find(cylID) == null).Aggregate("\n\t");

			string cpWithoutCyl = Indexer.GetAllPoints().Where(cpID => SelfControler<BaseOccurrence>.FindInstance(cpID) == null).Aggregate("\n\t");

			bool res = cylWithoutCP.IsNullOrEmpty() && cpWithoutCyl.IsNullOrEmpty();
			RedPillMod.Assert(res, "dev.user",
							"Control path ({0} - {4}) [ID: {1}] has wrong:\nCylinders:\n\t{2}\nControl Points:\n\t{3}".FormatMe(
							GetType().Name, ID, cylWithoutCP, cpWithoutCyl, Name), false, true, false);

			return res;
		}

		/// <summary>
		/// Reports, through FailByPET, every polycylinder of this path that the indexer does not
		/// list.
		/// </summary>
		public bool CheckAllCylindersAreInIndexer()
		{
			R3DPolycylinderBendChecking[] cylindersWhichAreNotInIndexer = GetPolycylinders().WhereNot(cyl => Indexer.ContainsCylinder(cyl.ID)).ToArray();
			if (cylindersWhichAreNotInIndexer.IsNullOrEmpty())
				return true;

			RedPillMod.FailByPET("Control path ({0} - {1}) [ID: {2}] misses cylinder in Indexer:\n{3}".FormatMe(
									GetType().Name, Name, ID,
									cylindersWhichAreNotInIndexer.Select(c => c.ID).Aggregate(", ")));
			return false;
		}

		public bool HasValidRelations()
		{
			return CheckIndexerRelations();
		}
		#endregion

		#region Debug Properties

		/// <summary>
		/// Lists each control point as "[id] name; ", leaving the name out when no instance is
		/// found.
		/// </summary>
		[Editable(Name = "AllControlPoints", Category = "DEBUG", ReadOnly = true, LRSable = false)]
		public string DBG_AllControlPoints
		{
			get
			{
				StringBuilder builder = new StringBuilder();
				foreach (string cp in GetAllControlPoints())
				{
					builder.Append("[");
					builder.Append(cp);
					builder.Append("] ");

					if (SelfControler<BaseOccurrence>.FindInstance(cp) != null)
						builder.Append(SelfControler<BaseOccurrence>.FindInstance(cp).Name);

					builder.Append("; ");
				}

				return builder.ToString();
			}
		}

		/// <summary>
		/// Real length from the first to the last control point, or 0 when there are fewer than
		/// two.
		/// </summary>
		[Editable(Name = "Real Length between points", Category = "DEBUG", ReadOnly = true, LRSable = false)]
		public float DBG_LenBetweenPts
		{
			get
			{
				List<string> cpIDs = GetAllControlPoints();
				if (cpIDs.Count < 2) return 0;
				return GetLengthBetweenControlPointsReal(cpIDs[0], cpIDs[cpIDs.Count - 1]);
			}
		}
		#endregion
	}
}
