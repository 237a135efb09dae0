/*
 * Models a flat cable as a set of branches, each an ordered run of flat control points, drawn by
 * an R3DFlatPath renderable. The nested IndexerExt keeps a two-way map between control point IDs
 * and branch IDs, storing each point's position (order) and a validity flag per branch. Most
 * methods first ask the indexer for a point's branch and order, then read or write the renderable
 * at that same branch and order. The indexer and the renderable must therefore be changed
 * together, and in the same order. Lengths come from cached cartographers built over the
 * interpolated geometry. Virtual wires and in-line superpins then adjust those lengths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics.Geometries;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Core.Settings;
using System.ComponentModel;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.PlatformCore.Interfaces;
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Flat cable occurrence. The serialized indexer maps control point occurrences onto branch
	/// positions, and the R3DFlatPath renderable holds the geometry at those positions. Relations
	/// to control points, wires, dimensions and the harness go through the organizer.
	/// </summary>
	[Serializable]
	[ApiIgnoreProperties( IgnoredPropertiesHpdNames = new[] { "Manufacturer", "Supplier", "P8Exportable" },
	IgnoreOnlyInClassApiNames = new[] { "OccWsRapidRibbonCable", "OccWdRapidRibbonCable" })]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWsRibbonCable")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "OccWdRibbonCable")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWsRapidRibbonCable")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "OccWdRapidRibbonCable")]
	[SerializedClass( "o3_flapath" )]
	public class OccFlatCable : BaseMultiGraphOcc, ITypedGraphOcc<R3DFlatPath>,
		IOccCable,
		IFlexibleLength, IActiveDimensionable,
		IDesignerOccurrence,
		IIndentifiableByHarnessProDGuid, IControlPathModifiable
	{
		#region Folding
		// Tests only the first bend of the polyline: the two segments p0→p1 and p1→p2. Fewer than
		// three points gives false.
		public static bool CanFold( Point3List pl )
		{
			if( pl.Count < 3 )
			{
				return false;
			}

			return CanFold( new Vector3( pl[0], pl[1] ), new Vector3( pl[1], pl[2] ) );
		}

		public static bool CanFold( Vector3 v1, Vector3 v2 )
		{
			// Parallel or antiparallel segments have a zero cross product and so give no bend to
			// fold. Invalid vectors are rejected as well.
			if( Math3D.VectorEqual( v1.CrossProduct( v2 ), Vector3.Zero ) || !v1.IsValid() || !v2.IsValid() )
			{
				return false;
			}

			var invalidVector = Vector3.Invalid;
			// Only the angle is used; the rotation axis returned through the out parameter is
			// discarded.
			return CanFold( Math3D.GetAngleAndAxis( v1, v2, out invalidVector ) );
		}

		public static bool CanFold( float Angle )
		{
			// The angle is wrapped into [-π, π] before comparing its magnitude with 45°. For
			// example, 3π/2 wraps to -π/2, which is 90° and can fold. An angle of 30° cannot fold,
			// and exactly 45° also returns false because the test is strict.
			return MathUtils.Abs( AngleUtils.AngleWrapToPi( Angle ) ) > AngleUtils.DegreesToRadians( 45.0f );
		}

		// Decides whether a fold fits two point orientations. The bend axis and the interpolator's
		// K vector are derived from the pair. The directions are then projected using the K
		// direction, and the normals using the bend axis. Both projected pairs must pass the
		// vector test.
		public static bool CanFold( Vector3Pair orientIn, Vector3Pair orientOut )
		{
			var output = Vector3Pair.Invalid;
			var bendAxis = FlatUtils.GetBendAxis( orientIn, orientOut );
			Interpolator.ComputeKvector( orientIn, orientOut, FlatUtils.GetFoldUpFromOrientations( orientIn, orientOut ),
										 out output );

			var F = Math3D.ProjectVectorToPlane( orientIn.Direction, output.Direction );
			var G = Math3D.ProjectVectorToPlane( orientIn.Normal, bendAxis );

			var H = Math3D.ProjectVectorToPlane( orientOut.Direction, output.Direction );
			var I = Math3D.ProjectVectorToPlane( orientOut.Normal,    bendAxis );

			return CanFold( F, H ) && CanFold( G, I );
		}
		#endregion

		// Two-way index between control point IDs and branch ("cylinder") IDs. _cp2cyl maps point
		// → branch → (order, valid). _cyl2cp maps branch → point IDs in the order they were added.
		// Orders live only in _cp2cyl, so every ordered query sorts by them rather than trusting
		// the list order.
		[Serializable]
		[SerializedClass("indexerExt")]
		public class IndexerExt : ICPIndexer, ICloneable
		{
			[Serializable]
			[SerializedClass("cpi2SIP")]
			public class IntBoolPair
			{
				[SerializedAttribute("a")]
				public int First;
				[SerializedAttribute("b")]
				public bool Second;

				public IntBoolPair()
				{
				}

				public IntBoolPair( Tuple<int, bool> d ) : this( d.Item1, d.Item2 )
				{
				}

				public IntBoolPair( int a, bool b )
				{
					First = a;
					Second = b;
				}

				public IntBoolPair Clone()
				{
					return new IntBoolPair( First, Second );
				}
			}

			[Serializable]
			[SerializedClass("cpi2SIL")]
			public class StringIntList : Dictionary<string, IntBoolPair>
			{
				public StringIntList()
				{
				}

				public StringIntList( Dictionary<string, IntBoolPair> d ) : base( d )
				{
				}

				/// <summary>
				/// Adding a branch that the point already has is ignored, so the first order
				/// recorded wins. Every entry created here starts valid (true).
				/// </summary>
				public void Add( string key, int value )
				{
					if( !ContainsKey( key ) )
						Add( key, new IntBoolPair( value, true ) );
				}

				/// <summary>
				/// Copies each pair, so the clone's orders and flags can change without touching
				/// the source.
				/// </summary>
				public StringIntList Clone()
				{
					var b = new StringIntList();
					foreach( KeyValuePair<string, IntBoolPair> kvp in this )
					{
						b.Add( kvp.Key, kvp.Value.Clone() );
					}
					return b;
				}
			}

			[Serializable]
			[SerializedClass("cpi2SISL")]
			public class SILStringList : Dictionary<string, StringIntList>
			{
				public SILStringList()
				{
				}

				public SILStringList( Dictionary<string, StringIntList> d ) : base( d )
				{
				}

				public SILStringList Clone()
				{
					var b = new SILStringList();
					foreach( KeyValuePair<string, StringIntList> kvp in this )
					{
						b.Add( kvp.Key, kvp.Value.Clone() );
					}
					return b;
				}
			}

			[Serializable]
			[SerializedClass("cpi2SLSL")]
			public class SLStringList : Dictionary<string, StringList>
			{
				public SLStringList()
				{
				}

				public SLStringList( Dictionary<string, StringList> d ) : base( d )
				{
				}

				public SLStringList Clone()
				{
					var b = new SLStringList();
					foreach( KeyValuePair<string, StringList> kvp in this )
					{
						b.Add( kvp.Key, kvp.Value.Clone() );
					}
					return b;
				}
			}

			[SerializedAttribute("pt2cyl")]
			protected SILStringList _cp2cyl;
			[SerializedAttribute("cyl2pt")]
			protected SLStringList _cyl2cp;

			public IndexerExt()
			{
				_cp2cyl = new SILStringList();
				_cyl2cp = new SLStringList();
			}

			/// <summary>
			/// Counts distinct point IDs. A point shared by two branches counts once.
			/// </summary>
			public int CPCount
			{
				get
				{
					return _cp2cyl.Count;
				}
			}

			/// <summary>
			/// Appends the point to the branch's list without checking whether it is already listed
			/// there.
			/// </summary>
			void Cyl2Cp_Add( string cylID, string pointID )
			{
				if( !_cyl2cp.ContainsKey( cylID ) )
				{
					_cyl2cp.Add( cylID, new StringList() );
				}

				_cyl2cp[cylID].Add( pointID );
			}

			void Cp2Cyl_Add( string pointID, string cylID, int order )
			{
				if( !_cp2cyl.ContainsKey( pointID ) )
				{
					_cp2cyl.Add( pointID, new StringIntList() );
				}

				_cp2cyl[pointID].Add( cylID, order );
			}

			void Cyl2Cp_Rem( string cylID, string pointID )
			{
				if( _cyl2cp.ContainsKey( cylID ) )
				{
					_cyl2cp[cylID].Remove( pointID );
				}
			}

			void Cyl2Cp_Rem( string cylID )
			{
				if( _cyl2cp.ContainsKey( cylID ) )
				{
					_cyl2cp.Remove( cylID );
				}
			}

			void Cp2Cyl_Rem( string pointID, string cylID )
			{
				if( !_cp2cyl.ContainsKey( pointID ) )
				{
					return;
				}
				_cp2cyl[pointID].Remove( cylID );
			}

			void Cp2Cyl_Rem( string pointID )
			{
				if( _cp2cyl.ContainsKey( pointID ) )
				{
					_cp2cyl.Remove( pointID );
				}
			}
		
		    /// <summary>
		    /// Appends the point at the end of the branch. Cyl2Cp_Add runs first so the count
		    /// already includes the new point, and Count - 1 becomes its order. For example, a
		    /// branch holding 3 points gives the new one order 3.
		    /// </summary>
		    internal void AddPointToCyl( string pointID, string cylID )
			{
				Cyl2Cp_Add( cylID, pointID );
				Cp2Cyl_Add( pointID, cylID, _cyl2cp[cylID].Count - 1 );
			}


		    /// <summary>
		    /// Stores the given order as is. The caller must first shift the existing orders, as
		    /// InsertControlPoint does.
		    /// </summary>
		    internal void AddPointToCyl( string pointID, string cylID, int order )
			{
				Cyl2Cp_Add( cylID, pointID );
				Cp2Cyl_Add( pointID, cylID, order );
			}


		    /// <summary>
		    /// Removes the point from every branch it is in. It throws if the point is unknown, and
		    /// it leaves the remaining orders unchanged. RemoveControlPoint closes that gap.
		    /// </summary>
		    internal void RemovePoint( string pointID )
			{
				foreach( KeyValuePair<string, IntBoolPair> kvp in _cp2cyl[pointID] )
				{
					Cyl2Cp_Rem( kvp.Key, pointID );
				}
				Cp2Cyl_Rem( pointID );
			}


		    internal void RemovePoint( string pointID, string polycylinderID )
			{
				Cyl2Cp_Rem( polycylinderID, pointID );
				Cp2Cyl_Rem( pointID, polycylinderID );
			}

			/// <summary>
			/// Removes the branch and its entry from each member point. Points can be left in
			/// _cp2cyl with an empty branch map, which is why ContainsPoint also checks Count &gt;
			/// 0.
			/// </summary>
			public void RemoveCylinder( string cylID )
			{
				if( !_cyl2cp.ContainsKey( cylID ) )
				{
					return;
				}

				foreach( string id in _cyl2cp[cylID] )
				{
					Cp2Cyl_Rem( id, cylID );
				}

				Cyl2Cp_Rem( cylID );
			}

			/// <summary>
			/// Throws KeyNotFoundException when the point or the branch is unknown.
			/// </summary>
			public int GetPointOrder( string pointID, string cylID )
			{
				return _cp2cyl[pointID][cylID].First;
			}

			/// <summary>
			/// Rebuilds both maps under new IDs. IDs missing from oldNewIDs, or every ID when the
			/// map is null, keep their old value. If two old IDs map to the same new ID,
			/// Dictionary.Add throws. Orders and validity flags are copied over unchanged.
			/// </summary>
			public void Renumber( Dictionary<string, string> oldNewIDs )
			{
				var newCp2Cyl = new SILStringList();
				var newCyl2cp = new SLStringList();
				string newID;

				foreach( KeyValuePair<string, StringList> kvp in _cyl2cp )
				{
					newID = GetNewID( oldNewIDs, kvp.Key );
					newCyl2cp.Add( newID, new StringList() );

					foreach( string oldP2Cid in kvp.Value )
					{
						newCyl2cp[newID].Add( GetNewID( oldNewIDs, oldP2Cid ) );
					}
				}

				foreach( KeyValuePair<string, StringIntList> kvp in _cp2cyl )
				{
					newID = GetNewID( oldNewIDs, kvp.Key );
					newCp2Cyl.Add( newID, new StringIntList() );

					foreach( KeyValuePair<string, IntBoolPair> skvp in kvp.Value )
					{
						newCp2Cyl[newID].Add( GetNewID( oldNewIDs, skvp.Key ), new IntBoolPair( skvp.Value.First, skvp.Value.Second ) );
					}
				}

				_cyl2cp = newCyl2cp;
				_cp2cyl = newCp2Cyl;
			}

			static string GetNewID( Dictionary<string, string> oldNewIDs, string oldID )
			{
				return oldNewIDs != null && oldNewIDs.ContainsKey( oldID ) ? oldNewIDs[oldID] : oldID;
			}

            public List<string> GetCylsByPt( string pointID )
            {
                var ret = new List<string>();
                if( _cp2cyl.ContainsKey( pointID ) )
                {
                    foreach( KeyValuePair<string, IntBoolPair> kvp in _cp2cyl[pointID] )
                    {
                        ret.Add( kvp.Key );
                    }
                }

                return ret;
            }

            /// <summary>
            /// Sorted by order through a SortedDictionary, so two points with the same order in one
            /// branch would throw.
            /// </summary>
            public List<string> GetPtsByCyl( string cylID )
            {
                var ret = new SortedDictionary<int, string>();
                if( _cyl2cp.ContainsKey( cylID ) )
                {
                    foreach( string cpid in _cyl2cp[cylID] )
                    {
                        ret.Add( _cp2cyl[cpid][cylID].First, cpid );
                    }
                }

                return new List<string>( ret.Values );
            }

			/// <summary>
			/// Candidates are points that have order 0 in some branch. Of these, it keeps the first
			/// one that belongs to exactly one branch, or returns null if there is none. Example:
			/// for A = [p1, p2, p3] and B = [p3, p4], p1 qualifies, while p3 is order 0 in B but
			/// shared, so p1 is returned.
			/// </summary>
			internal string GetFirstPointID()
			{
				var candidates = new List<string>();
				foreach( var kvpCpi in _cp2cyl )
				{
					foreach( var order in kvpCpi.Value )
					{
						if( order.Value.First == 0 )
						{
							candidates.Add( kvpCpi.Key );
							break;
						}
					}
				}

				return candidates.Where( cpid => _cp2cyl[cpid].Count == 1 ).FirstOrDefault();
			}

			public void Clear()
			{
				_cp2cyl.Clear();
				_cyl2cp.Clear();
			}

			public object Clone()
			{
				return new IndexerExt
				{
					_cp2cyl = _cp2cyl.Clone(),
					_cyl2cp = _cyl2cp.Clone()
				};
			}

			public void AddControlPoint( string cpID, string polycylinderID )
			{
				AddPointToCyl( cpID, polycylinderID );
			}

			/// <summary>
			/// Shifts every order ≥ index in the branch up by one, then stores the new point at
			/// index. Example: with orders a0, b1, c2, inserting x at 1 gives a0, x1, b2, c3.
			/// </summary>
			public void InsertControlPoint( int index, string cpID, string polycylinderID, bool reindex )
			{
				ReindexBeforeInsert( polycylinderID, index );
				AddPointToCyl( cpID, polycylinderID, index );
			}

			/// <summary>
			/// The old orders must be captured before RemovePoint deletes them. Each becomes a rule
			/// (old order, -1). The reindex then closes the gap in each branch. Example: for [a0,
			/// b1, c2], removing b gives the rule (1, -1), so c becomes 1 and a stays 0.
			/// </summary>
			public void RemoveControlPoint( string cpID )
			{
				var dictionary = new Dictionary<string, Tuple<int, int>>();
				foreach( KeyValuePair<string, IntBoolPair> order in _cp2cyl[cpID] )
				{
					dictionary.Add( order.Key, new Tuple<int, int>( order.Value.First, -1 ) );
				}
				RemovePoint( cpID );
				ReindexAfterDelete( dictionary );
			}

			/// <summary>
			/// Same as the single-argument version, but limited to one branch. The point stays
			/// indexed in its other branches.
			/// </summary>
			public void RemoveControlPoint( string cpID, string polycylinderID )
			{
				var dictionary = new Dictionary<string, Tuple<int, int>>();
				dictionary.Add( polycylinderID, new Tuple<int, int>( _cp2cyl[cpID][polycylinderID].First, -1 ) );
				RemovePoint( cpID, polycylinderID );
				ReindexAfterDelete( dictionary );
			}

			public int GetPointIndex( string pointID, string cylID )
			{
				return _cp2cyl[pointID][cylID].First;
			}

			public bool ContainsCylinder( string ID )
			{
				return _cyl2cp.ContainsKey( ID );
			}

			public bool ContainsPoint( string ID )
			{
				// A point left with no branches, for example after RemoveCylinder, counts as
				// absent.
				return ( _cp2cyl.ContainsKey( ID ) && ( _cp2cyl[ID].Count > 0 ) );
			}

			public bool CanAddPoint( string ID )
			{
				return true;
			}

			/// <summary>
			/// Returns the branch's points in ascending order, optionally leaving out invalid
			/// entries. Insert and remove keep orders contiguous from 0, which lets callers use an
			/// order value as an index into this list. Filtering out invalid points shifts those
			/// positions.
			/// </summary>
			public List<string> GetPointsOfCyl( string cylID, bool onlyValid )
			{
				if( !_cyl2cp.ContainsKey( cylID ) )
				{
					return new List<string>();
				}

				var sortedDictionary = new SortedDictionary<int, string>();
				foreach( string pointID in _cyl2cp[cylID] )
				{
					if( ( _cp2cyl[pointID][cylID].Second ) || ( !onlyValid ) )
					{
						sortedDictionary.Add( _cp2cyl[pointID][cylID].First, pointID );
					}
				}

				return new List<string>( sortedDictionary.Values );
			}

			/// <summary>
			/// Same ordering, but returns every point together with its flag. LINQ orderby sorts
			/// stably, so equal orders do not throw here as they would in the SortedDictionary
			/// version.
			/// </summary>
			public List<Tuple<string, bool>> GetPointsOfCyl( string cylID )
			{
				return !_cyl2cp.ContainsKey( cylID )
					   ? new List<Tuple<string, bool>>()
					   : ( from cp in _cyl2cp[cylID] select new Tuple<int, string, bool>( _cp2cyl[cp][cylID].First, cp, _cp2cyl[cp][cylID].Second ) into tripleList orderby tripleList.Item1 select new Tuple<string, bool>( tripleList.Item2, tripleList.Item3 ) ).ToList();
			}

			/// <summary>
			/// An unknown point gives an empty map, not an exception. The map's enumeration order
			/// decides which branch callers treat as "first".
			/// </summary>
			public Dictionary<string, int> GetCylsOfPoint( string pointID, bool onlyValid )
			{
				var dictionary = new Dictionary<string, int>();
				if( _cp2cyl.ContainsKey( pointID ) )
				{
					foreach( KeyValuePair<string, IntBoolPair> kvp in _cp2cyl[pointID] )
					{
						if( ( kvp.Value.Second ) || ( !onlyValid ) )
						{
							dictionary.Add( kvp.Key, kvp.Value.First );
						}
					}
				}
				return dictionary;
			}

			public List<string> GetAllPoints()
			{
				return new List<string>( _cp2cyl.Keys );
			}

			/// <summary>
			/// Groups every point by branch, sorted by order, and takes the lowest and highest of
			/// each group. A one-point branch contributes the same ID twice, and a point at the end
			/// of several branches appears once per branch.
			/// </summary>
			public List<string> GetAllEndPoints()
			{
				var list = new List<string>();
				var dictionary = new Dictionary<string, SortedDictionary<int, string>>();
				foreach( KeyValuePair<string, StringIntList> kvp in _cp2cyl )
				{
					foreach( KeyValuePair<string, IntBoolPair> s2IKVP in kvp.Value )
					{
						if( !dictionary.ContainsKey( s2IKVP.Key ) )
						{
							dictionary.Add( s2IKVP.Key, new SortedDictionary<int, string>() );
						}
						dictionary[s2IKVP.Key].Add( s2IKVP.Value.First, kvp.Key );
					}
				}
				foreach( KeyValuePair<string, SortedDictionary<int, string>> kvp2 in dictionary )
				{
					var sortedDicValues = new List<string>( kvp2.Value.Values );
					list.Add( sortedDicValues[0] );
					list.Add( sortedDicValues[sortedDicValues.Count - 1] );
				}
				return list;
			}

			public List<string> GetCylinders()
			{
				return new List<string>( _cyl2cp.Keys );
			}

			/// <summary>
			/// Note the argument order: branch first, then point. A pair that does not exist is
			/// ignored.
			/// </summary>
			public void SetValidity( string pCylID, string cpID, bool value )
			{
				if( ( _cp2cyl.ContainsKey( cpID ) ) && ( _cp2cyl[cpID].ContainsKey( pCylID ) ) )
				{
					_cp2cyl[cpID][pCylID].Second = value;
				}
			}

			public void ValidateAll()
			{
				foreach( StringIntList order in _cp2cyl.Values )
				{
					foreach( IntBoolPair intBoolPair in order.Values )
					{
						intBoolPair.Second = true;
					}
				}
			}

			/// <summary>
			/// Moves the point's branch entries to newID while keeping the same IntBoolPair
			/// objects, so orders and flags survive. In each branch list the ID is replaced at the
			/// same position: it inserts at index, then removes the old entry now at index + 1. If
			/// newID is already indexed, Add throws.
			/// </summary>
			public void SwapCPID( string oldID, string newID )
			{
				if( _cp2cyl.ContainsKey( oldID ) )
				{
					_cp2cyl.Add( newID, new StringIntList() );
					foreach( KeyValuePair<string, IntBoolPair> kvp in _cp2cyl[oldID] )
					{
						_cp2cyl[newID].Add( kvp.Key, kvp.Value );
					}
					_cp2cyl.Remove( oldID );
				}
				foreach( KeyValuePair<string, StringList> kvp2 in _cyl2cp )
				{
					if( kvp2.Value.Contains( oldID ) )
					{
						int index = kvp2.Value.IndexOf( oldID );
						kvp2.Value.Insert( index, newID );
						kvp2.Value.RemoveAt( index + 1 );
					}
				}
			}

			void Reindex( ref SILStringList cp2cyl, SLStringList cyl2cp, string cylID, int index, int diff )
			{
				var dictionary = new Dictionary<string, Tuple<int, int>>();
				dictionary.Add( cylID, new Tuple<int, int>( index, diff ) );
				Reindex( ref cp2cyl, cyl2cp, dictionary );
			}

			/// <summary>
			/// Each rule maps a branch to (threshold, delta). Every point in an affected branch
			/// gets a rebuilt map, in which orders ≥ threshold in a rule branch are moved by delta.
			/// Moved entries go through Add(string, int), so their validity resets to true.
			/// Untouched entries keep their original pair.
			/// </summary>
			void Reindex( ref SILStringList cp2cyl, SLStringList cyl2cp, Dictionary<string, Tuple<int, int>> rules )
			{
				var pointIDsToChange = new List<string>();
				foreach( KeyValuePair<string, Tuple<int, int>> kvp in rules )
				{
					if( cyl2cp.ContainsKey( kvp.Key ) )
					{
						foreach( string ptid in cyl2cp[kvp.Key] )
						{
							if( !pointIDsToChange.Contains( ptid ) )
							{
								pointIDsToChange.Add( ptid );
							}
						}
					}
				}
				StringIntList si;
				foreach( string pid in pointIDsToChange )
				{
					si = new StringIntList();
					foreach( KeyValuePair<string, IntBoolPair> kvp in cp2cyl[pid] )
					{
						if( rules.ContainsKey( kvp.Key ) && kvp.Value.First >= rules[kvp.Key].Item1 )
						{
							si.Add( kvp.Key, kvp.Value.First + rules[kvp.Key].Item2 );
						}
						else
						{
							si.Add( kvp.Key, kvp.Value );
						}
					}
					cp2cyl[pid] = si;
				}
			}

			void ReindexAfterDelete( Dictionary<string, Tuple<int, int>> rules )
			{
				Reindex( ref _cp2cyl, _cyl2cp, rules );
			}

			void ReindexBeforeInsert( string cylID, int index )
			{
				Reindex( ref _cp2cyl, _cyl2cp, cylID, index, 1 );
			}
		}

		// Serialized branch index. Its orders address points inside the R3DFlatPath renderable.
		[SerializedAttribute("cpidxE")]
		protected IndexerExt __indexer;
		
		[SerializedAttribute("scode")]
		protected string _separationCode = string.Empty;
		
		[SerializedAttribute("elclass")]
		protected string _elClass = string.Empty; 

		// Last measured raw length. It is persisted so that RawLength_VH still has a value while
		// the graphics are not loaded.
		[SerializedAttribute("len")]
		protected float _lenCache;

		// Wire list built on first use. In rapid-prototype mode it is rebuilt on every read of
		// Wires.
		[NonSerialized]
		List<IOccWire> _wires;
		// Invalid acts as the "not yet computed" marker. The value is then derived once from Color
		// and kept.
		[NonSerialized]
		FlexColor _stripeColor = FlexColor.Invalid;
		// Library sub-entities by ID, loaded on first lookup.
		[NonSerialized]
		Dictionary<string, CableEntity> _libSubEntities;

		public OccFlatCable()
		{
			Init();
		}

		public OccFlatCable( FlexBaseOrganizer wsp ) : base( wsp )
		{
			Init();
		}

		// Both constructors call this. It creates a fresh indexer, disables the Transform action,
		// and sets the occurrence type.
		public void Init()
		{
			__indexer = new IndexerExt();
			_disabledActions = GetDefaultDisabledActions();
			_type = OCC_TYPE.wFLATCABLE;

			this.AddRemovedField( "bendCheck", typeof( bool ), null, null );
			this.AddRemovedField( "bendRadRP", typeof( ValueHolder ), null, null );
		}

		#region Properties

		[ApiProperty(ApiName = "ElClass",DocumentationFile ="../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ElClass/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.AllProperties)]
		[Editable( Name = "pgnClass", Description = "pgdClass", Category = "pgcAdvanced" )]
		public string ElClass
		{
			get
			{
				return _elClass;
			}
			// Marks the document dirty and resets the tree view name.
			set
			{
				_elClass = value;
				SetDocumentDirty();
				ResetTreeViewName();
			}
		}

		[ApiProperty(ApiName = "SeparationCode",DocumentationFile ="../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/SeparationCode/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.AllProperties)]
		[Editable( Name = "pgnSeparationCode", Description = "pgdSeparationCode", Category = "pgcAdvanced" )]
		public string SeparationCode
		{
			get
			{
				return _separationCode;
			}
			set
			{
				_separationCode = value;
				SetDocumentDirty();
				ResetTreeViewName();
			}
		}

		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced")]
		public override ExchElOptions ElOptions
		{
			get
			{
				return base.ElOptions;
			}
			// Pushes the new options down to every wire before storing them on the cable itself.
			set
			{
				var wireList = new List<BaseOccurrence>();
				foreach( BaseOccurrence wire in Wires )
				{
					wireList.Add( wire );
				}
				PropagateElOptions( wireList, value );
				base.ElOptions = value;
			}
		}

		[ApiProperty(ApiName = "Size",DocumentationFile ="../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Size/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
		[Editable( Name = "pgnFCSize", Description = "pgdFCSize", Category = "pgcGeneral", ReadOnly = true )]
		public string PG_FCSize
		{
			get
			{
				// Shown as "width x height" using the library entity's display values.
				return $"{LibEnitityFlatCable.Width.GetDisplayValue()} x {LibEnitityFlatCable.Height.GetDisplayValue()}";
			}
		}

		[ApiProperty(ApiName = "Color",DocumentationFile ="../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ColorRO/*", PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
		[Editable( Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral", ReadOnly = true )]
		public FlexColor Color
		{
			get
			{
				return ( FlexColor )LibEnitityFlatCable.Color;
			}
		}
		
		[ApiProperty(ApiName = "NumberOfWires",DocumentationFile ="../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/NumberOfWires/*", PropertyType = "DecimalProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
		[Editable( Name = "pgnWireCount", Description = "pgdWireCount", Category = "pgcGeneral", ReadOnly = true )]
		public int WireCount
		{
			// In rapid-prototype mode the count is the number of slaved virtual wires. Otherwise
			// it is the library wire count, or 0 when there is no flat cable entity.
			get
			{
				if( RapidPrototype )
					return _organizer.GetSlavedOccsIs<OccVirtualWire>( this ).Count();
				if( LibEnitityFlatCable == null ) return 0;
				return (int)LibEnitityFlatCable.WireCount.ValueHolder.NumVal;
			}
		}

		[ApiProperty(ApiName = "ManufacturedLength",DocumentationFile ="../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ManufacturedLength/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
		public ValueHolder ProducedLength
		{
			get
			{
				// With fixed library lengths, the manufactured length is the smallest stock length
				// not below the computed one.
				return LibEnitityFlatCable.FixedLengths ? FindNearestFixedLength() : Length_VH;
			}
		}

		[Editable( Editor = "QUADATO.Harness.Workdesk.Controls.PropEditors.ctrlRegenerateADimensions, QUADATO.Harness.Workdesk", Name = "pgnActDimRegen", Description = "pgdActDimRegen", Category = "pgcAdvanced" )]
		public IActiveDimensionable ActiveDimensionsRegen
		{
			get { return this; }
		}
		
		[Editable( Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddRPVirtualWire, QUADATO.Harness.Designer", Name = "pgnAddRPVirtualWire", Description = "pgdAddRPVirtualWire", Category = "pgcGeneral" )]
		public OccFlatCable AddRPLatentWire
		{
			get
			{
				return this;
			}
			set
			{ }
		}

		[Editable( Name = "dbgGetAllFlatPoints", Category = "DEBUG", Description = "debug" )]
		public string DBG_GetAllFlatPoints
		{
			get
			{
				// Reports the first point found by GetAllFlatPoints, or the message of the
				// exception it throws when the path hierarchy and the index disagree.
				string firstPointId;

				try
				{
					GetAllFlatPoints( out firstPointId );
					return "No error: " + firstPointId;
				}
				catch( Exception ex )
				{
					return ex.Message;
				}
			}
		}

		public FlatCable LibEnitityFlatCable
		{
			// Null when the library entity is not a FlatCable. Width, Height, Color and the size
			// display assume it is present.
			get { return GetLibEntity() as FlatCable; }
		}

		#endregion

		public R3DFlatPath FlatPathRnd
		{
			get { return this.ToTypedRenderable(); }
		}

		public float Width
		{
			get { return (float)LibEnitityFlatCable.Width.ValueHolder.NumVal; }
		}

		public float Height
		{
			get { return (float)LibEnitityFlatCable.Height.ValueHolder.NumVal; }
		}

		public FlexColor StripeColor
		{
			// The stripe colour is not recomputed if the library colour changes later.
			get
			{
				if( ! _stripeColor.IsValid() )
				{
					_stripeColor = R3DPolycylinderHighlight.GetHighlightColor( Color );
				}

				return _stripeColor;
			}
		}

		public List<IOccWire> Wires
		{
			get
			{
				// Wires are slave relations ordered by relation Order, resolved to occurrences and
				// kept only if they implement IOccWire.
				if((_wires == null) || RapidPrototype)
					_wires =
						_organizer.GetSlaveRelationsOcc( ID, false )
						.OrderBy( r => r.Order )
						.Select( _organizer.GetOccurrenceByRel )
						.OfType<IOccWire>()
						.ToList();
				return _wires;
			}
		}

		#region Occurrence Properties
		public override bool Visible
		{
			get { return base.Visible; }
			// A cable outside the current configuration cannot be shown, but hiding always goes
			// through. Its flat points and active dimensions follow the new state.
			set
			{
				if( !Designer.IsPartOfConfiguration( this ) && value )
				{
					return;
				}

				base.Visible = value;
				PropagateVisibility( _organizer.GetSlavedOccs<OccFlatPoint, BaseOccurrence>( this ), value );
				PropagateVisibility( GetActiveDimensions(), value );
			}
		}

		public override bool VisibleByUser
		{
			get
			{
				return base.VisibleByUser;
			}
			// Same rule as Visible, applied to the user-controlled visibility flag.
			set
			{
				if( !Designer.IsPartOfConfiguration( this ) && value )
				{
					return;
				}

				base.VisibleByUser = value;
				PropagateVisibleByUser( _organizer.GetSlavedOccs<OccFlatPoint, BaseOccurrence>( this ), value );
				PropagateVisibleByUser( GetActiveDimensions(), value );
			}
		}

		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			return OccurrenceActionType.Transform;
		}

		public override bool IsExportable
		{
			get
			{
				return true;
			}
		}

		public override SortedOccurrences GetStructure()
		{
			// Linked occurrences are listed separately and left out of Subordered, so none appears
			// twice in the structure.
			var linked = GetLinkedStructure();

			return new SortedOccsFlatCable()
			{
				Occurrence = this,
				ControlPoints = GetSuborderedStructure<OccControlPoint>(),
				Dimensions = ( from ad in GetActiveDimensions() select ( SortedOccurrences )ad ).ToList(),
				Linked = linked,
				Subordered = GetSuborderedStructureExcept( linked.SelectMany( l => l.AllOccurrences ) )
			};
		}

		public override bool ShowProperty( string name )
		{
			// ActiveDimensionsRegen is shown only in development mode. Cost, weight and transform
			// fields are always hidden here. Supplier and manufacturer are shown only outside
			// rapid-prototype mode. AddRPLatentWire is shown only inside it.
			var devMode = ParentOrganizer != null && ParentOrganizer.IsRuntimeEnvironment( CmdRunEnv.DevMode );
			if( name == "ActiveDimensionsRegen" )
			{
				return devMode;
			}

			if( "CostPerItem" == name )
			{
				return false;
			}
			if( "WeightPerItem" == name )
			{
				return false;
			}
			if( "CostPerItem_RP" == name )
			{
				return false;
			}
			if( "WeightPerItem_RP" == name )
			{
				return false;
			}	
			if( name == "Translation_VH" )
			{
				return false;
			}
			if( name == "Rotation_VH" )
			{
				return false;
			}
			if (name == "PG_SupplierID")
			{
				return !RapidPrototype;
			}
			if (name == "PG_ManufacturerID")
			{
				return !RapidPrototype;
			}
			if (name == "AddRPLatentWire")
			{
				return RapidPrototype;
			}

            if (name == "Exportable3D" && IsExportable)
            {
                // Exportable3D is forced visible only when the organizer is a FlexDesigner whose
                // settings export cables; otherwise the base class decides.
                if (_organizer as FlexDesigner is FlexDesigner fd && fd.Settings.ExportCables)
                {
                    return true;
                }
            }

            return base.ShowProperty( name );
		}

		[Editable( Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer", Name = "pgnHarness", Description = "pgdHarness", Category = "pgcGeneral" )]
		public override BaseOccurrence PG_Harness
		{
			get
			{
				return base.PG_Harness;
			}
			// Collects the slaved virtual wires and control points, then moves them all into the
			// chosen harness with the cable. An OccEndPoint is kept only if it equals one of
			// GetRealEndPoints' results. Since that method sets both to null, every OccEndPoint is
			// skipped.
			set
			{
				if( _organizer == null )
				{
					return;
				}

				var relatedOccs = new List<BaseOccurrence>();
				relatedOccs.AddRange( _organizer.GetSlavedOccs<OccVirtualWire, BaseOccurrence>( this ) );

				foreach( BaseOccurrence occ in _organizer.GetSlavedOccsIs<OccControlPoint>( this ) )
				{
					var oep = occ as OccEndPoint;

					if( oep != null )
					{
						OccOrientedControlPoint ep1, ep2;
						GetRealEndPoints( out ep1, out ep2 );

						if( ( ep1 != oep ) && ( ep2 != oep ) )
						{
							continue;
						}
					}

					relatedOccs.Add( occ );
				}

				RelationsContructor.CreateHarnessRelation( relatedOccs, value as OccHarness );
				base.PG_Harness = value;
			}
		}

		#endregion Occurrence Properties

		#region IOccFlatCable

		// Returns the first R3DFlatPath among the special renderables, or null.
		public R3DFlatPath ToTypedRenderable()
		{
			foreach( var renderable in GetSpecialRenderables() )
			{
				if( renderable is R3DFlatPath ) return renderable as R3DFlatPath;
			}
			return null;
		}

		// Walks the child map depth-first from startPoint. It adds a new inner list on each visit
		// and records the start point into the list at branchIndex. A point with no children is
		// recorded once; otherwise it is recorded once per child before descending.
		static void AddAllBranchPoints( string startPoint, Dictionary<string, List<ChildData>> branches, ref List< List< ChildData > > pointsOfAllBranches, int branchIndex )
		{
			if( startPoint == null || branches == null || pointsOfAllBranches == null )
				return;
			var children = branches.TryGet( startPoint );
			var point = new ChildData() { PointOccID = startPoint };
			pointsOfAllBranches.Add( new List<ChildData>() );

			if( children == null )
			{
				pointsOfAllBranches[branchIndex].Add( point );
				return;
			}

			foreach( var child in children )
			{
				pointsOfAllBranches[branchIndex].Add( point );
				AddAllBranchPoints( child.PointOccID, branches, ref pointsOfAllBranches, branchIndex++ );
			}
		}

		// Flattens the walk into point IDs. Because points are recorded once per child, an ID can
		// appear more than once.
		public List<string> GetAllControlPoints()
		{
			string firstPointID;
			Dictionary<string, List<ChildData>> branches = new Dictionary<string, List<ChildData>>( GetAllFlatPoints( out firstPointID ) );
			List < List < ChildData > > pointsOfAllBranches = new List < List < ChildData > >();
			AddAllBranchPoints(firstPointID, branches, ref pointsOfAllBranches, 0);
			return pointsOfAllBranches
				.SelectMany( list => list )
				.Select( childData => childData.PointOccID ).ToList();
		}

		// Sets both outputs to null.
		public void GetRealEndPoints( out OccOrientedControlPoint ep1, out OccOrientedControlPoint ep2 )
		{
			ep1 = null;
			ep2 = null;
		}

		public void UpdatePositionFromCP( OccControlPoint cp, OrientedPoint op )
		{
			if( cp.ObjectIs<IFlatPoint>() )
			{
				SyncPointPosition( (IFlatPoint)cp, op );
			}
		}

		/// <summary>
		/// Swaps in RPath and reindexes old and new control point.
		/// </summary>
		public void SwapControlPoints( OccControlPoint oldPoint, OccControlPoint newPoint )
		{
			// Does nothing unless the old point is indexed and the new one is not. After that the
			// order matters: the indexer ID is swapped first so the new point takes the old one's
			// branch positions. Then the relations are swapped. Finally the new point's centre is
			// written into each bend-checking renderable at that position; renderables of any
			// other type are skipped.
			if( ( oldPoint == null ) || ( newPoint == null ) )
			{
				return;
			}

			if( ( !Indexer.ContainsPoint( oldPoint.ID ) ) || ( Indexer.ContainsPoint( newPoint.ID ) ) )
			{
				return;
			}

			SwapIndexerIDs( oldPoint.ID, newPoint.ID );
			RemoveRelationInternal( oldPoint );
			AddRelationInternal( newPoint );
			R3DPolycylinderBendChecking rndCyl;
			foreach( KeyValuePair<string, int> kvp in Indexer.GetCylsOfPoint( newPoint.ID, false ) )
			{
				rndCyl = RenderableConfig.Find( kvp.Key ) as R3DPolycylinderBendChecking;

				if( rndCyl == null )
				{
					continue;
				}

				rndCyl[kvp.Value] = newPoint.Center;
			}
		}

		public void SwapIndexerIDs( string ptFromID, string ptToID )
		{
			// Only the index changes. Relations and renderable data stay as they are.
			__indexer.SwapCPID( ptFromID, ptToID );
		}

		[ApiProperty(ApiName = "Length",DocumentationFile ="../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Length/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
		[Editable( Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH )]
		public ValueHolder Length_VH
		{
			get
			{
				// Rounded according to the current project's settings; with no current project,
				// null settings are passed.
				return Utils.RoundLengthProperty( ( float )NonRoundedLength_VH.NumVal, FlexProject.CurrentProject?.Settings ).ValueHolder;
			}
		}

		// Takes the longest slaved virtual wire when there is one. Otherwise the raw path length
		// is put through Designer.RecomputeLength. The add-on length of every slaved in-line
		// superpin is added on top. Example: wires of 1000 and 1200 plus add-ons of 50 and 30 give
		// 1280.
		public ValueHolder NonRoundedLength_VH
		{
			get
			{
				double result = 0.0;
				if( _organizer != null )
				{
					var vws = _organizer.GetSlavedOccs( this ).
										 OfType<OccVirtualWire>().Select( vw => vw.NonRoundedLength_VH.NumVal );
					if( vws.Any() )
						result = vws.Max();
					else
						result = Designer.RecomputeLength( ( float )( ( RawLength_VH.NumVal ) ), ( float )RawLength_VH.NumVal );
				}
				foreach( var superpin in _organizer.GetSlavedOccs( this ).
													OfType<OccInLineSuperPin>() )
				{
					result += superpin.AddOnLength.NumVal;
				}
				return new ValueHolder( result, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit( UNIT_CLASS.LENGTH ) );
			}
		}

		public float ComputePartialLength()
		{
			return FlatPathRnd.Length;
		}

		public float RecurseLength( IFlexibleLength slave, Dictionary<string, BaseOccurrence> used )
		{
			return 0.0f;
		}
		
		public ValueHolder RawLength_VH
		{
			// Refreshes the persisted cache from the cartographer only when graphics are loaded;
			// otherwise the stored value is returned.
			get
			{
				if (GraphicLoaded)
					_lenCache = ( float )Cartographer.GetMaximalLength();

				return new ValueHolder( _lenCache, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit( UNIT_CLASS.LENGTH ) );
			}
		}

		// Built once from the first interpolated flat path geometry with LoadGraph(true). It is
		// stored in the occurrence cache under "cartographer". Cable-level distances between
		// superpins (GetDistance) use it.
		FlatPathCartographer<FlatControlPoint> Cartographer
		{
			get
			{
				FlatPathCartographer<FlatControlPoint> cg; 
				if( ! this.Cache_TryGetValueAs( "cartographer", out cg ) )
				{
					cg = new FlatPathCartographer<FlatControlPoint>( this.FlatPathRnd
					                                                     .Node.Geometries.OfType<FlatPathGeometryInterpolated>()
					                                                     .FirstOrDefault() );
					cg.LoadGraph( true );

					this.Cache_Put( "cartographer", cg );
				}
					
				return cg; 
			}
		}

		// Same construction, but with LoadGraph(false) and its own cache key. The hierarchy walk
		// and the segment lengths read from this one.
		FlatPathCartographer<FlatControlPoint> CartographerFull
		{
			get
			{
				FlatPathCartographer<FlatControlPoint> cgf; 
				if( ! this.Cache_TryGetValueAs( "cartographerFull", out cgf ) )
				{
					cgf = new FlatPathCartographer<FlatControlPoint>( this.FlatPathRnd
					                                                      .Node.Geometries.OfType<FlatPathGeometryInterpolated>()
					                                                      .FirstOrDefault() );
					cgf.LoadGraph( false );

					this.Cache_Put( "cartographerFull", cgf );
				}
					
				return cgf; 
			}
		}		
		
		public void OnControlPointTranslated( OccControlPath.ActionData data )
		{
			// Ignores the data's geometry. The point is re-read from its own occurrence, so
			// Point3.Invalid is only a placeholder argument.
			PointPositionUpdated(FindInstance(data.controlPointID) as OccControlPoint, Point3.Invalid);
		}

		public void OnControlPointRotated( OccControlPath.ActionData data )
		{
			// A rotation is handled exactly like a translation, since both re-sync position and
			// orientation.
			OnControlPointTranslated( data );
		}

		// Non-flat points are ignored. Position is synced before orientation, and both happen
		// inside one Begin/End edit of the special renderables, so the two calls must stay paired.
		public void PointPositionUpdated( OccControlPoint ofp, Point3 position )
		{
			if( ! ofp.ObjectIs<IFlatPoint>() )
				return;
			
			BeginEditSpecialRenderables();
			SyncPointPosition( ( IFlatPoint )ofp );
			SyncPointOrientation( ( IFlatPoint )ofp, true, true );
			EndEditSpecialRenderables();
		}

		public override void AddSpecialRenderable( IRenderable br )
		{
			// Attaching the geometry handler is what makes RenderableAfterUpdate run for this
			// path; it is detached again on removal.
			GeometryUpdatedHandlerAttach( br );
			base.AddSpecialRenderable( br );
		}

		public override void RemoveSpecialRenderable( IRenderable br )
		{
			GeometryUpdatedHandlerDettach( br );
			base.RemoveSpecialRenderable( br );
		}

		/// <summary>
		/// Updates ties and not only ties.
		/// </summary>
		protected override void RenderableAfterUpdate( object sender, EventArgs e )
		{		
			// Removes this owner's entries from the organizer's value cache before ties and
			// dimensions are recomputed from the updated geometry.
			_organizer.ValueCache.RemoveOwnersData( this );
			UpdateTies();
			UpdateDimensions();
			base.RenderableAfterUpdate( sender, e );
		}
	
		/// <summary>
		/// Updates given ties.
		/// </summary>
		public void UpdateTie( OccTie tie )
		{
			if( tie == null )
				return;

			// Takes the interpolated points within half the tie's width around its control point,
			// scales each by the fixed factors, and hands them to the tie as its path.
			tie.UpdateRndPathPoints( GetInterpolatedPointsAroundCP( tie.ID, tie.Width ).Select(
				fp => fp.GetMagnifiedPoint( 1.1f, 1.75f ) ) );
		}

		/// <summary>
		/// Updates control points visual radii.
		/// </summary>
		///<param name="radius"> true - set smallest possible radius <br/>false - restore radius </param>
		public void UpdateControlPoints( bool radius )
		{
			// Applies to every control point related through the Polycylinder_ControlPoint
			// relation.
			_organizer.GetSlavedOccs( this, RelationType.Polycylinder_ControlPoint ).OfType<OccControlPoint>().
					   ForEach( cp => cp.UpdateColorRadius( radius ) );
		}

		/// <summary>
		/// Updates all ties.
		/// </summary>
		public void UpdateTies( string cylID = null )
		{
			// With no branch, every slaved tie is updated. With a branch, only ties that are valid
			// control points of that branch are updated.
			IEnumerable<OccTie> ties;
			if( cylID == null )
			{
				ties = _organizer.GetSlavedOccsIs<OccTie, OccTie>( this );
			}
			else
			{
				ties =
					GetControlPointIDs( cylID ).Select( id => _organizer.GetOccurrenceByID( id ) ).
												OfType<OccTie>();
			}

			foreach( OccTie tie in ties )
			{
				UpdateTie( tie );
			}
		}

		/// <summary>
		/// Updates dimensions that are affected by the given branch.
		/// </summary>
		public void UpdateDimensions( string branchID = null )
		{
			// For a branch, dimensions are gathered from that branch's valid control points and
			// de-duplicated. Only control-path dimensions whose path is this cable are kept.
			IEnumerable<OccActiveDimensionBase> dims;
			if( branchID.IsNullOrEmpty() )
			{
				dims = GetActiveDimensions();
			}
			else
			{
				dims =
					GetControlPointIDs( branchID ).Select( id => _organizer.GetOccurrenceByID( id ) ).
												   OfType<OccControlPoint>().SelectMany( cp => cp.GetAssociatedDimensions() ).
												   Distinct().OfType<OccActiveDimensionControlPath>().
												   Where( d => d.GetPath<OccFlatCable>() == this );
			}

			foreach( OccActiveDimensionBase dim in dims )
			{
				dim.UpdateDimension();
			}
		}



		IEnumerable<string> GetControlPointIDs( string fpID )
		{
			return Indexer.GetPointsOfCyl( fpID, true );
		}

		public Dictionary<string, int> RemoveControlPointAndRelations( OccControlPoint cp )
		{
			// A non-flat point gives an empty map. The branch map is captured before removal
			// because removal erases it. Removal is not forced, so CanDeletePoint may block it
			// even though the map is still returned.
			var fp = cp as IFlatPoint;

			if( fp == null )
			{
				return new Dictionary<string, int>();
			}

			Dictionary<string, int> cylindersWithThePoint = Indexer.GetCylsOfPoint( fp.ID, true );
			RemoveControlPoint( fp, false );

			return cylindersWithThePoint;
		}

		public ICPIndexer Indexer
		{
			// Exposes the same indexer instance, so changes made through it act on this cable's
			// index directly.
			get
			{
				return __indexer;
			}
		}

		public List<OccSuperPin> GetSuperPins()
		{
			return _organizer.GetSlavedOccsIs<OccSuperPin, OccSuperPin>( this );
		}

		ValueHolder FindNearestFixedLength()
		{
			// Only library lengths not shorter than the current one are candidates, and the
			// smallest excess wins. If none is that long, a clone of the current length is returned.
			// For example, length 1.2 with stock 1.0, 1.5 and 2.0 gives 1.5, and length 1.5 gives 1.5.
			double length = Length_VH.NumVal;
			double min = double.MaxValue;
			var result = Length_VH.Clone();

			foreach( ValueHolder duo in LibEnitityFlatCable.Lengths )
			{
				if( length > duo.NumVal )
				{
					continue;
				}

				double diff = duo.NumVal - length;
				// With equal excess, the first stock length in library order is kept.
				if( diff >= min )
				{
					continue;
				}

				min = diff;
				result = duo.Clone();
			}
			return result;
		}

		void LoadLibSubEntities()
		{
			// Flattens the library's child entities into a lookup by ID; a duplicate ID would make
			// Add throw.
			List<CableEntity> subs = ( ( GetLibEntity() as FlatCable ) ).ChildrenEntitiesFlattened().ToList();
			_libSubEntities = new Dictionary<string, CableEntity>();
			foreach( CableEntity sub in subs )
			{
				_libSubEntities.Add( sub.ID, sub );
			}
		}

		// Uses the first valid branch where the point is not first and returns the entry one
		// position earlier. Example: order 2 returns the point at list index 1. It returns null
		// when the point is first everywhere.
		IFlatPoint GetPreviousPointOcc( IFlatPoint point )
		{
			foreach( KeyValuePair<string, int> kvp in Indexer.GetCylsOfPoint( point.ID, true ) )
			{
				if( kvp.Value > 0 )
				{
					return FindInstance( Indexer.GetPointsOfCyl( kvp.Key, true )[ kvp.Value - 1 ] ) as IFlatPoint;
				}
			}

			return null;
		}

		// Only in-line superpins are corrected, and only in their first branch. The in and out
		// orientations are copied from the pin. Its in-direction is compared with prev→pin, and
		// its out-direction with pin→next. Both are flipped when the in-direction points backwards
		// and the out-direction is backwards too or there is no next point. It returns true
		// whenever the pin has a branch, flipped or not.
		bool CorrectOrientationInline( OccInLineSuperPin inlinePoint, ref Vector3Pair inPair, ref Vector3Pair outPair )
		{
			if( inlinePoint == null )
			{
				return false;
			}

			string cylID = string.Empty;
			int order = -1;

			foreach( KeyValuePair<string, int> kvp in Indexer.GetCylsOfPoint( inlinePoint.ID, false ) )
			{
				cylID = kvp.Key;
				order = kvp.Value;
				break;
			}

			if( cylID == string.Empty || order < 0 )
			{
				return false;
			}

			inPair = inlinePoint.OrientationIn;
			outPair = inlinePoint.OrientationOut;

			IFlatPoint prevPt = null,
					   nextPt = null;

			float prevDot,
				  nextDot;

			prevDot = nextDot = 0.0f;

			List<string> pointIDs = Indexer.GetPointsOfCyl( cylID, false );

			// The order is used as an index into the full list including invalid points, which
			// matches the unfiltered branch lookup above.
			if( order > 0 )
			{
				prevPt = FindInstance( pointIDs[ order - 1 ] ) as IFlatPoint;
			}

			if( order < ( pointIDs.Count - 1 ) )
			{
				nextPt = FindInstance( pointIDs[ order + 1 ] ) as IFlatPoint;
			}

			if( prevPt != null )
			{
				prevDot = inlinePoint.OrientationIn.Direction.DotProduct( new Vector3( prevPt.PathPoint, inlinePoint.PathPoint ) );
			}

			if( nextPt != null )
			{
				nextDot = inlinePoint.OrientationOut.Direction.DotProduct( new Vector3( inlinePoint.PathPoint, nextPt.PathPoint ) );
			}

			// Example: prev (0,0,0), pin (10,0,0), next (20,0,0), with both directions (-1,0,0).
			// Both dot products are -10, so both orientations are negated.
			if( prevPt != null && prevDot < 0 )
			{
				if( nextPt == null || nextDot < 0 )
				{
					inPair = inPair * ( -1 );
					outPair = outPair * ( -1 );
				}
			}

			return true;
		}

		// Uses the point's first valid branch, collects the interpolated points of every segment
		// index, and lets OccControlPath pick those within half the length around the point's
		// order. A point with no valid branch gives an empty sequence.
		IEnumerable<FlatPoint> GetInterpolatedPointsAroundCP( string cpID, float length )
		{
			Dictionary<string, int> cylinderIndex = Indexer.GetCylsOfPoint( cpID, true );
			if(cylinderIndex.Count == 0)
			{
				return Enumerable.Empty<FlatPoint>();
			}

			int order = cylinderIndex.First().Value;

			string cylinderID = cylinderIndex.First().Key;
			float halfLength = 0.5f * length;

			int numberOfPoints = Indexer.GetPointsOfCyl( cylinderID, true ).Count;
			var iPointLists = new List<List<IPoint3>>();
			for( int i = 0; i < numberOfPoints; i++ )
			{
				iPointLists.Add( FlatPathRnd.GetInterpolatedIPoints( cylinderID, i ).ToList() );
			}

			return OccControlPath.GetInterpolatedPoints( iPointLists, order, halfLength ).OfType<FlatPoint>();
		}

		// Registering through AddSpecialRenderable also attaches the geometry-update handler.
		public IRenderable CreateRenderable()
		{
			var flatPath = new R3DFlatPath( Color, StripeColor, RndParams );
			AddSpecialRenderable( flatPath );
			return flatPath;
		}

		public override List< DynamicCommandItem > SendSignal( object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot )
		{
			// Only signals arriving from a flat point are handled here, and anything else ends
			// with an empty command list.
			outData = null;
			outAction = RelationAction.Nothing;
			outContinue = false;
			outForcedInvoker = null;
			var sCommands = new List< DynamicCommandItem >();
			
			IFlatPoint oFP = prevInvoker as IFlatPoint;
			if( oFP == null )
				return sCommands;

			//dirty trick to include data within the dynamicCommandItem<oData>
			var aData = new OccControlPath.ActionData();
			aData.controlPointID = oFP.ID;
			aData.action = action;
			aData.cylinderIndices = new Dictionary< string, int >();
			switch(action)
			{
			// A moved or rotated point queues a ControlPointTranslated command and passes a Modify
			// on to later relations.
			case RelationAction.Translation:
			case RelationAction.Rotation:
				sCommands.Add( new DynamicCommandItem(this, DynamicCommands.ControlPointTranslated, aData) );
				outAction = RelationAction.Modify;
				outContinue = true;
				break;

			case RelationAction.Remove:
			{
				// Removing any point type other than FoldType.Point, or an in-line superpin, only
				// re-syncs the path. Other flat superpins take the same path only when they are
				// not plain points.
				if( (oFP.PointType != FoldType.Point) && ( !oFP.ObjectIs<OccFlatSuperPin>() || oFP.IsTypeof<OccInLineSuperPin>() ) )
				{
					sCommands.Add( new DynamicCommandItem(this, DynamicCommands.ControlPointTranslated, aData) );
					break;
				}

				// Otherwise the cable is killed and the removal propagates, unless the invoker is
				// a virtual wire in rapid-prototype mode; then nothing is queued.
				if(!(prevInvoker.ObjectIs<OccVirtualWire>() && RapidPrototype))
				{
					sCommands.Add( new DynamicCommandItem(this, DynamicCommands.KillCommand2, null ) );
					outContinue = true;
					outAction = RelationAction.Remove;
				}
				break;
			}
			
			default:
				// Every other action is left to the base class.
				return base.SendSignal( origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot );
			}

			return sCommands;
		}
		#endregion

		#region TopLevelMethods

		// Maps each point of the full cartographer's hierarchy back to its occurrence, producing
		// master ID → child data. Every indexed flat point must resolve to a distinct renderable
		// point, and every hierarchy point must be indexed; otherwise the dictionary calls throw.
		// The first point is the only master never listed as a child. With composeFullData false,
		// children carry only ID and angle 0.
		public Dictionary< string, List< ChildData > > GetAllFlatPoints( out string firstPoint, bool composeFullData = true )
		{
			var ret = new Dictionary< string, List< ChildData > >();
			Dictionary< FlatControlPoint, List<FlatControlPoint>> hierarchy = CartographerFull.GetHierarchy();
			Dictionary< FlatControlPoint, IFlatPoint > occsByPoints;
			occsByPoints = 
				Indexer.GetAllPoints()
					   .Select( id => FindInstance( id ) as IFlatPoint )
					   .WhereNotNull()
					   .ToDictionary( fp => GetPoint( fp ), fp => fp );
			
			IFlatPoint master,
					   slave;
			
			foreach( KeyValuePair< FlatControlPoint, List< FlatControlPoint > > kvp in hierarchy )
			{
				master = occsByPoints[kvp.Key];
				ret.Add( master.ID, new List< ChildData >() );

				foreach( FlatControlPoint cp in kvp.Value )
				{
					slave = occsByPoints[cp];
					ret[master.ID].Add( ComposeSlaveChildData( master, slave, composeFullData ) ); 
				}
			}

			var rest = hierarchy.Values
								.SelectMany( v => v )
								.Distinct()
								.ToLookup( fp => fp, fp => fp );
			
			// If every master is also someone's child, first is null and the lookup on the next
			// line throws.
			var first = hierarchy.Keys.Where( k => ! rest.Contains( k ) ).FirstOrDefault();
			firstPoint = occsByPoints[first].ID;
			
			return ret;
		}

		// Distance uses the full cartographer without add-on length. The angle is the fold angle
		// only for a folded OccFlatPoint.
		ChildData ComposeSlaveChildData( IFlatPoint master, IFlatPoint slave, bool composeFullData )
		{
			var data = new ChildData();

			data.PointOccID = slave.ID;
			data.Angle = 0.0f;

			if( composeFullData )
			{
				data.Distance = GetDistance( master, slave, CartographerFull.GetLength, false );
				data.Width = GetPoint( slave ).Width;
				data.Type = slave.PointType;

				data.Angle = slave.ObjectIs<OccFlatPoint>() &&
				             ( ( OccFlatPoint )slave ).IsFolded
								 ? GetFoldAngle( slave )
								 : 0.0f;
			}

			return data;
		}

		// Reads the angle at the point's first branch, including invalid entries; 0 when the point
		// is in no branch.
		float GetFoldAngle( IFlatPoint point )
		{
			foreach( KeyValuePair<string, int> kvp in Indexer.GetCylsOfPoint( point.ID, false ) )
			{
				return FlatPathRnd.GetAngleOnPoint( kvp.Key, kvp.Value );
			}

			return 0.0f;
		}

		public float GetDistance( OccFlatSuperPin start, OccFlatSuperPin end, bool computeGlobalAddonLength )
		{
			return GetDistance( start, end, Cartographer.GetLength, computeGlobalAddonLength );
		}

		// Raw path distance, with no length rescaling and no superpin add-ons.
		public float GetSegmentLengthRaw( OccControlPoint pt1, OccControlPoint pt2)
		{
			return GetSegmentLength( pt1, pt2, false);
		}

		// Counted by the renderable, so it can differ from the indexer's CPCount.
		public int CPCount { get { return FlatPathRnd.CPCount; } }

		public float GetSegmentLength( OccControlPoint pt1, OccControlPoint pt2)
		{
			return GetSegmentLength( pt1, pt2, true);
		}

		// With computeAddon, the distance is rescaled through RecomputeLength, and each end that
		// is a flat superpin adds its maximal add-on length for this cable.
		float GetSegmentLength( OccControlPoint pt1, OccControlPoint pt2, bool computeAddon)
		{
			float result = GetDistance( pt1 as IFlatPoint, pt2 as IFlatPoint, CartographerFull.GetLength, computeAddon);
			if( computeAddon)
			{
				if( pt1.ObjectIs<OccFlatSuperPin>() )
				{
					result += ((OccFlatSuperPin)pt1).GetMaximalAddonLength( this);
				}
				if( pt2.ObjectIs<OccFlatSuperPin>() )
				{
					result += ((OccFlatSuperPin)pt2).GetMaximalAddonLength( this);
				}
			}

			return result;
		}

		// Returns -1 if either point has no renderable point. A negative result in one direction
		// triggers a query in the opposite direction, so callers need not know which point comes
		// first.
		float GetDistance( IFlatPoint fp1, IFlatPoint fp2, System.Func < FlatControlPoint, FlatControlPoint, double > getDist, bool computeAddon )
		{
			FlatControlPoint cp = GetPoint( fp1 ),
							 ncp = GetPoint( fp2 );

			if( cp == null || ncp == null )
			{
				return -1;
			}

			double distance = getDist.Invoke( cp, ncp );
			if( distance < 0 )
			{
				distance = getDist.Invoke( ncp, cp );
			}

			if( computeAddon)
				distance = Designer.RecomputeLength( ( float )distance, ( float )RawLength_VH.NumVal );

			return ( ( float )distance );
		}

		/// <summary>
		/// Creates active dimensions between neighbouring control points of each branch.
		/// </summary>
		public IEnumerable<OccActiveDimensionBase> CreateActiveDimensions()
		{
			// Runs lazily: nothing is created until the sequence is enumerated. It creates one
			// dimension per pair of consecutive valid points in each branch, copying the cable's
			// visibility.
			foreach( string cylID in Indexer.GetCylinders() )
			{
				List<OccControlPoint> cps = Indexer.GetPointsOfCyl( cylID, true ).Select(
								cpid => FindInstance( cpid ) as OccControlPoint ).ToList();

				for( int i = 0; i < cps.Count - 1; i++ )
				{
					OccActiveDimensionBase newDimBase = OccActiveDimensionControlPath.CreateDimension( ParentOrganizer,this, cps[i], cps[i + 1] );
					newDimBase.Visible = Visible;				
					yield return newDimBase;
				}
			}
		}

		public void DestroyActiveDimensions()
		{
			foreach( OccActiveDimensionBase dim in GetActiveDimensions() )
			{
				dim.Dispose();
			}
		}

		/// <summary>
		/// Returns active dimensions that ale currently associated with this path.
		/// </summary>
		public IEnumerable<OccActiveDimensionBase> GetActiveDimensions()
		{
			return _organizer.GetSlavedOccs( this, RelationType.Path_DimInfo ).
							  OfType<OccActiveDimensionBase>();
		}

		/// <summary>
		/// Updates existing active dimensions and creates all possible non-existing ones
		/// </summary>
		public IEnumerable<OccActiveDimensionBase> UpdateCreateActiveDimensions()
		{
			// The Concat chain is deferred, so what each branch contributes is taken only when the
			// result is enumerated.
			IEnumerable<OccActiveDimensionBase> dims = Enumerable.Empty<OccActiveDimensionBase>();
			List<OccControlPoint> cps;

			foreach( string cylID in Indexer.GetCylinders() )
			{
				cps = FindOccurrences<OccControlPoint>( Indexer.GetPointsOfCyl( cylID, true ) );
				dims = dims.Concat( OccActiveDimensionControlPath.UpdateDimensions( cps, this, true ) );
			}
			return dims;
		}

		public float GetDimensionDistance( OccActiveDimensionBase dim )
		{
			// Returns the width of a branch that contains both end points as valid entries. The
			// result is 0 for other dimension types, missing ends, or no shared branch.
			var d = dim as OccActiveDimensionControlPath;

			if( d == null || d.StartPoint == null || d.EndPoint == null )
			{
				return 0;
			}

			var intersection = Indexer.GetCylsOfPoint( d.StartPoint.ID, true ).Select( kvp => kvp.Key ).
									   Intersect(
										   Indexer.GetCylsOfPoint( d.EndPoint.ID, true ).Select( kvp => kvp.Key ) );

			string cylID = intersection.FirstOrDefault();
			if( string.IsNullOrWhiteSpace( cylID ) )
			{
				return 0;
			}

			float width, height;
			FlatPathRnd.GetBranchSize( cylID, out width, out height );

			return width;
		}
		#endregion
		
		#region ControlPath (Oriented)

		/// <summary>
		/// Returns the position of one of the control points around the <b>pt</b> and its predecessor.
		/// (0-only direction towards the previous CP, 1-position, 2-direction to the next CP)
		/// </summary>
		public Point3List GetPointsPosAround( IFlatPoint pt )
		{
			// Reads from the point's first valid branch. Three invalid points are returned when it
			// has none.
			foreach( KeyValuePair<string, int> cylind in Indexer.GetCylsOfPoint( pt.ID, true ) )
			{
				return FlatPathRnd.GetPointPos( cylind.Key, cylind.Value );
			}
			return new Point3List( Point3.Invalid, Point3.Invalid, Point3.Invalid );
		}

		/// <summary>
		/// Gets the orientation in the given control point.
		/// </summary>
		public void GetOrientationVecsOnPoint(IFlatPoint point, out Vector3 vecIn, out Vector3 vecOut )
		{
			// The in-vector runs from the previous position to the point, and the out-vector from
			// the point to the next position; both are normalized.
			var points = GetPointsPosAround( point );
			vecIn = new Vector3(points[0], points[1]).ToNormalized();
			vecOut = new Vector3(points[1], points[2]).ToNormalized();
		}

		/// <summary>
		/// Computes orientations in the given control point.
		/// </summary>
		public void ComputeOrientations( IFlatPoint point, out Vector3Pair orIn, out Vector3Pair orOut, Vector3 preferedNormal )
		{
			Vector3 vecIn, vecOut;
			GetOrientationVecsOnPoint( point, out vecIn, out vecOut );

			FlatUtils.ComputeOrientations( point.PointType, vecIn, vecOut, out orIn, out orOut );

			// If either normal is nearly perpendicular to the preferred one, both orientations are
			// rotated by the rotation taking the in-normal onto it. Otherwise each normal becomes
			// the preferred normal with its own sign, and the directions are re-projected into the
			// new planes. Example: dots of 0.8 and -0.6 give +preferred in and -preferred out.
			if( preferedNormal.IsValid() )
			{
				preferedNormal.Normalize();
				var inDot = orIn.Normal.DotProduct( preferedNormal );
				var outDot = orOut.Normal.DotProduct( preferedNormal );

				if( inDot.IsCloseToZero() || outDot.IsCloseToZero() )
				{
					Matrix4 matrix = Matrix4.FromRotation( orIn.Normal, preferedNormal );
					orIn = matrix * orIn;
					orOut = matrix * orOut;
				}
				else
				{
					orIn.Normal = preferedNormal * MathUtils.Sgn( inDot );
					orOut.Normal = preferedNormal * MathUtils.Sgn( outDot );

					orIn.Direction = Math3D.ProjectVectorToPlane( orIn.Direction, orIn.Normal );
					orOut.Direction = Math3D.ProjectVectorToPlane( orOut.Direction, orOut.Normal );
				}
			}
			else if( _organizer.IsRuntimeEnvironment( CmdRunEnv.DevMode ) )
			{
				// Without a preferred normal, development mode flattens both orientations into the
				// XY plane.
				orIn = R3DFlatPath.TransformToXYplane( orIn );
				orOut = R3DFlatPath.TransformToXYplane( orOut );
			}
		}

		/// <summary>
		/// Updates orientation of a point. Optionally, you can specify the preferred normal (normal of the plane fitted through the points).
		/// </summary>
		public void UpdatePointOrientations( IFlatPoint point, Vector3 preferedNormal )
		{
			// Only OccFlatPoint occurrences carry editable orientations.
			if( ! point.ObjectIs<OccFlatPoint>() )
				return;
			
			Vector3Pair orIn, orOut;
			IFlatPoint prevPt = GetPreviousPointOcc( point );
			
			ComputeOrientations( point, out orIn, out orOut, preferedNormal );

			// A zero normal is filled from the other side, or from the previous point's
			// out-normal. A point with no previous point cannot supply that last fallback.
			if( orIn.Normal.AllCloseToZero() )
			{
				if( ! orOut.Normal.AllCloseToZero() )
				{
					orIn.Normal = orOut.Normal;
				}
				else
				{
					orIn.Normal = prevPt.OrientationOut.Normal;
				}
			}

			if( orOut.Normal.AllCloseToZero() )
			{
				orOut.Normal = orIn.Normal;
			}

			if( orIn.IsValid() && orOut.IsValid() )
			{
				Vector3Pair calcOrientIn = prevPt != null
										 ? FlatUtils.ComputeOrientation( prevPt.PathPoint, prevPt.OrientationOut,
										 point.PathPoint )
										 : orIn;

				// Flips both normals when the in-normal disagrees with the one carried forward
				// from the previous point. This keeps the cable's face from turning over at this
				// point.
				if( orIn.Normal.DotProduct(calcOrientIn.Normal) < 0)
				{
					orIn.Normal *= -1;
					orOut.Normal *= -1;
				}

				( ( OccFlatPoint )point ).SetOrientations( orIn, orOut );
				// The occurrence is updated first because SyncPointOrientation reads its
				// orientations back into the renderable.
				SyncPointOrientation( point );
				SyncFoldUp( point );
			}
		}

		/// <summary>
		/// Returns previous control point in this path.
		/// </summary>
		public FlatControlPoint GetPreviousPoint(IFlatPoint point)
		{
			// Like GetPreviousPointOcc, but returns the renderable point instead of the
			// occurrence.
			foreach (KeyValuePair<string, int> cylind in Indexer.GetCylsOfPoint(point.ID, true))
			{
				if( cylind.Value > 0 )
				{
					return FlatPathRnd.GetPoint( cylind.Key, cylind.Value-1 );
				}
			}
			return null;
		}
		#endregion

		#region ControlPath (Raw) methods
		/// <summary>
		/// Gets whether the given control point is managed by this controlpath.
		/// </summary>
		public bool HasControlPoint( OccControlPoint cp )
		{
			// A point counts as managed only when it is a flat point that is indexed and resolves
			// to a renderable point.
			return cp.ObjectIs<IFlatPoint>() && GetPoint((IFlatPoint) cp) != null;
		}
	
		public bool HasControlPoint(string occID)
		{
			return HasControlPoint(FindInstance(occID) as OccControlPoint);
		}
	
		public OccFlatSuperPin GetStartingSuperpin()
		{
			// Null when the first indexed point is missing or is not a flat superpin.
			string startingSuperpin = __indexer.GetFirstPointID();
			return FindInstance(startingSuperpin) as OccFlatSuperPin;
		}

		/// <summary>
		/// Returns VC control point of the given control point.
		/// </summary>
		public FlatControlPoint GetPoint( IFlatPoint point )
		{
			if( point == null )
			{
				return null;
			}

			// Uses the first branch in the point's map, valid or not. A point shared by branches
			// resolves through whichever branch that map lists first.
			foreach( KeyValuePair<string, int> kvp in Indexer.GetCylsOfPoint( point.ID, false ) )
			{
				return FlatPathRnd.GetPoint( kvp.Key, kvp.Value );
			}

			return null;
		}

		public float GetPointBendRad( IFlatPoint point )
		{
			var fcp = GetPoint( point );
			// Returns -1 when the point has no renderable point or is not folded.
			return fcp?.IsFolded == true ? fcp.FoldInfo.BendRad : -1;
		}

		public void SetPointBendRad( IFlatPoint point, float value )
		{
			var fcp = GetPoint( point );
			if( fcp?.IsFolded == true )
			{
				fcp.FoldInfo.BendRad = value;
			}
		}


		public void SyncPointPosition( IFlatPoint flatPoint )
		{
			SyncPointPosition( flatPoint, OrientedPoint.Invalid );
		}

		// Updates every branch that holds the point. The position comes from op when its
		// coordinates are valid, otherwise from the occurrence. A valid op orientation sets In and
		// a reversed Out. Failing that, only in-line superpins get a corrected orientation, and
		// other points keep their renderable orientation.
		public void SyncPointPosition( IFlatPoint flatPoint, OrientedPoint op )
		{
			foreach( KeyValuePair<string, int> kvp in Indexer.GetCylsOfPoint( flatPoint.ID, false ) )
			{
				FlatPathRnd.SetPointPosition( kvp.Key, kvp.Value, op.Coordinates.IsValid() ? op.Coordinates : flatPoint.PathPoint ) ;
				Vector3Pair or1 = Vector3Pair.Invalid,
							or2 = Vector3Pair.Invalid;

				if( op.Orientation.IsValid() )
				{
					or1 = op.Orientation;
					or2 = -1 * or1;
					FlatPathRnd.SetPointOrientationIn( kvp.Key, kvp.Value, or1 );
					FlatPathRnd.SetPointOrientationOut( kvp.Key, kvp.Value, or2 );
				}
				else if( CorrectOrientationInline( flatPoint as OccInLineSuperPin, ref or1, ref or2 ) )
				{
					FlatPathRnd.SetPointOrientationIn( kvp.Key, kvp.Value, or1 );
					FlatPathRnd.SetPointOrientationOut( kvp.Key, kvp.Value, or2 );
				}
			}
		}

		public void SyncPointOrientation( IFlatPoint flatPoint )
		{
			SyncPointOrientation( flatPoint, false, true );
		}

		public void SyncPointOrientation( IFlatPoint flatPoint, bool batchEdit, bool correctInline )
		{
			Vector3Pair or1 = flatPoint.OrientationIn,
						or2 = flatPoint.OrientationOut;

			// Only the first branch is written, because of the return at the end of the loop.
			foreach( KeyValuePair<string, int> kvp in Indexer.GetCylsOfPoint( flatPoint.ID, false ) )
			{
				if( correctInline )
				{
					CorrectOrientationInline( flatPoint as OccInLineSuperPin, ref or1, ref or2);
				}
				FlatPathRnd.SetPointOrientationIn( kvp.Key, kvp.Value, or1 );
				FlatPathRnd.SetPointOrientationOut( kvp.Key, kvp.Value, or2 );
				return;
			}
		}

		// Pushes the point type to every branch holding the point. force is passed through to the
		// renderable.
		public void SyncFoldType( IFlatPoint point, bool force = false )
		{
			foreach( KeyValuePair<string, int> kvp in Indexer.GetCylsOfPoint( point.ID, false ) )
			{
				FlatPathRnd.ChangeFoldType( kvp.Key, kvp.Value, point.PointType, force );
			}
		}

		public void SyncFoldUp( IFlatPoint point )
		{
			FlatControlPoint fcp = GetPoint( point );

			if ((fcp != null) && fcp.IsFolded)
			{
				// BendUp is taken from the FoldDir flag bit of the point type.
				fcp.FoldInfo.BendUp = Utils.TestFlag((int)point.PointType, (int)FoldType.FoldDir);
			}
		}

		/// <summary>
		/// AddControlPoint (in indexer) - Adds cpIDs in Pt2Cyl and Cyl2Pt in indexers 
		/// AddControlPoint (in controlPath->RPath) - Adds control point in the controlPath
		/// </summary>
		public void AddControlPoint(BranchInfo branch, IFlatPoint precedingPt, IFlatPoint ofp, float width, float height, bool addToIndexer = true)
		{
			// The preceding point is resolved through its first valid branch so the renderable can
			// connect the new point to it.
			FlatControlPoint precedingPoint = null;
			if (precedingPt != null) 
			{
				KeyValuePair<string, int> precedingCyl = Indexer.GetCylsOfPoint(precedingPt.ID, true).FirstOrDefault();
				precedingPoint = FlatPathRnd.GetPoint( precedingCyl.Key, precedingCyl.Value);
			}

			// The indexer appends at the end of the branch. The renderable must also append for
			// both orders to match. Pass false when the caller has already indexed the point.
			if( addToIndexer)
				Indexer.AddControlPoint(ofp.ID, branch.ID);

			FlatPathRnd.AddControlPoint( branch, ofp.PathPoint, ofp.PointType,
										 ofp.OrientationIn, ofp.OrientationOut, width, height,
										 precedingPoint );

			AddRelationInternal(ofp as OccControlPoint);
		}

		public void InsertControlPoint(int index, IFlatPoint ofp, string branchID)
		{
			// The indexer shifts later orders first, then the renderable inserts at the same
			// index. Relations are not added here; see InsertControlPointAndRelations.
			Indexer.InsertControlPoint(index, (ofp).ID, branchID, true);
			FlatPathRnd.InsertControlPoint(branchID, index, ofp.PathPoint, ofp.PointType, ofp.OrientationIn, ofp.OrientationOut);
		}

		public void InsertControlPointAndRelations( int index, string cpID, string branchID )
		{
			InsertControlPointAndRelations( index, FindInstance( cpID ) as IFlatPoint, branchID );
		}

		public void InsertControlPointAndRelations( int index, IFlatPoint ofp, string branchID )
		{
			RedPillMod.Assert( ofp != null, "dev.user", "Control point to be added is null. ", true, false, false );
			InsertControlPoint( index, ofp, branchID );

			// An in-line superpin's orientation depends on its neighbours, so it is synced once
			// the point has its position.
			if( ofp.IsTypeof<OccInLineSuperPin>() )
			{
				SyncPointOrientation( ofp );
			}

			AddRelationInternal( ofp as OccControlPoint );
		}

		public void AddControlPointRelationOnly(BaseOccurrence cp)
		{
			IOccPin iCp = cp as IOccPin;
			// A virtual pin is related through its meta pin instead of itself.
			if ( cp.ObjectIs<OccVirtualPin>())
				iCp = iCp.MetaPin;
			AddRelationInternal(iCp as BaseOccurrence);
		}

		/// <summary>
		/// Removes the object from the indexer
		/// </summary>
		public int RemoveControlPoint(IFlatPoint fp, bool forceDelete )
		{
			// Returns the removed order, or -1 when deletion is refused or the point has no valid
			// branch. Relations are removed before that check.
			if( ( !forceDelete ) && ( !CanDeletePoint( fp ) ) )
			{
				return -1;
			}
			
			ParentOrganizer.RemoveOccRelations( this, fp as BaseOccurrence, RelationType.Polycylinder_ControlPoint );
			foreach( KeyValuePair<string, int> kvp in Indexer.GetCylsOfPoint( fp.ID, true ) )
			{
				// The renderable entry is removed at the current order before the indexer's
				// removal reindexes the branch. The indexer call then drops the point from all of
				// its branches.
				FlatPathRnd.RemoveControlPointAt( kvp.Key, kvp.Value );
				Indexer.RemoveControlPoint( fp.ID );
				return kvp.Value;
			}
			return -1;
		}

		// Allows deletion only for a point in exactly one valid branch that is neither first nor
		// last there, or when the renderable has a single control point. Example: in [a, b, c, d],
		// b (order 1) passes because 4 > 2. d (order 3) fails because 4 > 4 is false, and a fails
		// because its order is 0.
		bool CanDeletePoint( IFlatPoint fp )
		{
			Dictionary<string, int> cyls = Indexer.GetCylsOfPoint( fp.ID, true );
			string cylID = string.Empty;
			int cpOrder = -1;
			
			foreach( KeyValuePair<string, int> kvp in cyls )
			{
				cylID = kvp.Key;
				cpOrder = kvp.Value;
				break;
			}

			return cyls.Count == 1 && ( ( cpOrder > 0 && Indexer.GetPointsOfCyl( cylID, true ).Count > cpOrder + 1 ) || CPCount == 1 );
		}

		protected void AddRelationInternal( BaseOccurrence cp )
		{
			// Each control point also joins the cable's parent harness.
			ParentOrganizer.AddOccOccRelation( this, cp, RelationType.Polycylinder_ControlPoint, 0, RelationActionDefaults.ControlPoint, ( cp.ObjectIs<OccTieFlat>() || cp.ObjectIs<OccLabelFlat>() ) );
			RelationsContructor.CreateHarnessRelation( cp, GetParentHarness() );
		}

		protected void RemoveRelationInternal( OccControlPoint cp )
		{
			ParentOrganizer.RemoveOccRelations( this, cp, RelationType.Polycylinder_ControlPoint );
		}

		// Loads the lookup on first use; an unknown ID returns null.
		public CableEntity GetLibEntitySubEntity( string id )
		{
			if( _libSubEntities == null )
			{
				LoadLibSubEntities();
			}

			CableEntity ce;
			_libSubEntities.TryGetValue( id, out ce );
			return ce;
		}

		public override void AfterRenumber( Dictionary< string, string > oldNewIDs )
		{	
			// Only the index follows renumbering; renderable branch IDs are not changed here.
			Indexer.Renumber( oldNewIDs );
		}
		#endregion

		public bool CanFoldAtPoint(IFlatPoint point)
		{
			Vector3 vecIn, vecOut;
			GetOrientationVecsOnPoint(point, out vecIn, out vecOut);
			return CanFold(vecIn, vecOut);
		}

		// Returns -1 when the point is not in that branch; invalid entries still report their
		// order.
		public int GetControlPointOrder( string branchID, string pointID )
		{
			Dictionary<string, int> cylinders = Indexer.GetCylsOfPoint( pointID, false );

			if(cylinders.ContainsKey(branchID))
			{
				return cylinders[branchID];
			}
			else
			{
				return -1;
			}
		}

		public override void AfterFullLoaded( bool graphicsLoaded )
		{
			base.AfterFullLoaded( graphicsLoaded );

			// Without loaded graphics there are no renderables to attach to.
			if(!_graphicLoaded)
			{
				return;
			}

			GetSpecialRenderables().OfType<R3DFlatPath>()
				.ForEach( GeometryUpdatedHandlerAttach );
			if( Designer != null )
			{
				// After loading, each flat point occurrence takes its orientations from the
				// renderable's point.
				Designer.GetSlavedOccsIs<OccFlatPoint>( this ).
					ForEach( ofp =>
					{
						FlatControlPoint fcp1 = GetPoint( ofp );
						ofp.SetOrientations( fcp1.OrientationIn, fcp1.OrientationOut );
					});
			}
		}

		public string GetRPVirtualWireNamePrefix()
		{
			// The first library sub-entity's name followed by the separator, or an empty prefix
			// when it has no name.
			string flatcableName = this.LibEnitityFlatCable.ChildrenEntitiesFlattened().FirstOrDefault()?.Name;
			return string.IsNullOrWhiteSpace(flatcableName)
					? ""
					: flatcableName + StudioSettings.Instance.NameSeparator;
		}

		// Returns null outside rapid-prototype mode. The wire is not registered or related here;
		// AddVirtualWireRelationRP does that.
		public OccVirtualWire CreateVirtualWireRP(string name)
		{
			if(! RapidPrototype) return null;
			var vw = new OccVirtualWire( this._organizer );
			vw.Name = name;
			var wire = GetFirstWireEntRP();
			if( wire != null)
				vw.LibID = wire.ID;

			return vw;
		}
		public OccVirtualWire CreateVirtualWireRP()
		{
			return CreateVirtualWireRP(GetFirstWireNameAvailable());
		}

		// Registers the wire with the organizer if needed and relates it using the lowest free
		// order number.
		public void AddVirtualWireRelationRP(OccVirtualWire vw)
		{
			if ( ! RapidPrototype) return;
			if( ! _organizer.IsOccRegistered(vw))
				_organizer.AddOccurrence( vw );
			_organizer.AddOccOccRelation( this, vw, RelationType.RapidPrototype_Virtual_Wires, GetNextWireNum(), RelationActionDefaults.CableLayers , true);
		}

		private CableEntWire GetFirstWireEntRP()
		{
			if ( ! _rapidPrototype) return null;
			var flatcable = this.LibEnitityFlatCable;
			if( flatcable == null ) return null;
			return flatcable.ChildrenWiresFlattened().OfType<CableEntWire>().FirstOrDefault();
		}

		// Looks at the orders of slave relations that point to virtual wires. Examples: {0, 1, 3}
		// gives 2, {1, 2} gives 0, and {0, 1, 2} gives 3.
		public int GetNextWireNum()
		{
			var allNums = ParentOrganizer.GetSlaveRelationsOcc( this )
							.Where( r => _organizer.GetOccurrenceByRel( r ).ObjectIs<OccVirtualWire>() )
							.Select( r => r.Order )
							.Distinct().OrderBy( n => n ).Select( n => n ).ToList();

			for(int order = 0; order < allNums.Count; order++)
				if( allNums[order] != order) return order; // vrati prvni mezeru v poradi, vcetne 0 a pokud nenajde mezerukt vrati dalsi konec

			return allNums.Count;
		}

		// Returns the prefix plus the smallest positive number not yet used by a slaved virtual
		// wire. For example, with prefix P and names P1, P2 and P4 it returns P3.
		string GetFirstWireNameAvailable()
		{
			string topname = this.GetFirstWireEntRP()?.Name;
			var namePref = string.IsNullOrWhiteSpace( topname )
					? ""
					: topname + StudioSettings.Instance.NameSeparator;
			var neededNames = _organizer.GetSlavedOccsIs<OccVirtualWire, OccVirtualWire>( this ).Select(bo => bo.Name)
										.Where( n => n.StartsWith( namePref ) ).OrderBy( n => n).Select( n => n ).ToList();

			for(int i = 1; i < int.MaxValue; i++)
				if( ! neededNames.Contains( namePref + i ) ) return namePref + i;
			return namePref +"##"; // nikdy nepojde
		}


		public void FillBranchInfo()
		{
			// Skipped when no flat path renderable exists; otherwise passes the cable width and
			// wire count to it.
			if( this.FlatPathRnd == null ) return;
			FlatPathRnd.FillBranchInfo(this.Width, this.WireCount);
		}

		/// <summary>
		/// Gets the ending infos recursively.
		/// </summary>
		public IEnumerable<ControlPathEndingInfo> GetEndingInfos()
		{
			// Collected from every slaved virtual wire.
			return _organizer.GetSlavedOccsIs<OccVirtualWire>(this).SelectMany(vwire => vwire.GetEndingInfos());
		}

		// One child entry in GetAllFlatPoints: the child's ID, type, fold angle, width, and
		// distance from its master.
		public struct ChildData
		{
			public string PointOccID;
			public float Angle;
			public float Distance;
			public float Width;
			public FoldType Type;

			public override string ToString()
			{
				return PointOccID + " [" + Type + "] dist: " + Distance + " angle: " + Angle;
			}
		}
	}
}
