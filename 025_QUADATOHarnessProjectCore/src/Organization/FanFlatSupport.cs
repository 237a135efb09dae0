/*
 * Creates and lays out the connector symbol and connector table that belong to a fan point on a
 * flexible nailboard, and exposes that point's connector, tables and symbols to callers. The fan
 * point is kept only as a persisted ID and is looked up through SelfControler on each call, so
 * RenumberAllIDs must run whenever IDs are remapped. Layout is driven by a start angle, the
 * direction from a previous point to the fan center. The symbol is rotated from that angle, and
 * the table is pushed sideways from it. The two placement flags are not serialized, so after
 * loading only the display configuration decides what GeneratePinSymbolsTables creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Organization
{
	[Serializable]
	[SerializedClass("fanfsuppoer")]
	public class FanFlatSupport : IFanSupport
	{
		#region Members
		[Serialized("fanptid")]
		string _fanPointId;
		/// <summary>
		/// Set only by the three-argument constructor; after deserialization both flags are false.
		/// </summary>
		[NonSerialized]
		bool _initConnSymbol = false;
		[NonSerialized]
		bool _initConnTable = false;
		#endregion
		#region Constructors
		public FanFlatSupport()
		{

		}

		public FanFlatSupport(string fanPointId, bool placeConnTbl, bool placeConnSmb)
		{
			_fanPointId = fanPointId;
			_initConnTable = placeConnTbl;
			_initConnSymbol = placeConnSmb;
		}
		#endregion
		#region IFanSupport members

		#region GeneratePinSymbolsTables

		/// <summary>
		/// Returns null when the ID does not resolve to a flat point or when no connector masters
		/// that point.
		/// </summary>
		public OccNConnector GetConnector(FlexNailboard nailboard)
		{
			var occFlat = SelfControler<BaseOccurrence>.FindInstance(_fanPointId) as OccNFlatPoint;
			if (occFlat != null)
			{
				var connector = nailboard.GetMasterOccsFirst<OccNConnector>(occFlat);
				if (connector != null)
				{
					return connector;
				}
			}

			return null;
		}

		/// <summary>
		/// This overload takes drawing inputs and has an empty body.
		/// </summary>
		public void GeneratePinSymbolsTables(FlexNailboard nailboard, Flex2DDrawingInputs inps, IFanFlatPoint occFlatFan, bool inline)
		{ }

		public void GeneratePinSymbolsTables(FlexNailboard nailboard, IFanFlatPoint occFlatFan, bool inline)
		{
			// Without a harness there is no derivation root to attach new occurrences to, so
			// nothing is generated.
			var drw = ((OccBaseNailWork)occFlatFan).GetHarness();
			if (drw == null)
			{
				return;
			}

			var connector = nailboard.GetMasterOccsFirst<OccNConnector>((OccBaseNailWork)occFlatFan);
			// A symbol is added only when the connector has none yet, so repeated calls never give
			// a connector a second symbol.
			if ((_initConnSymbol || nailboard.CurrentDisplayConfiguration.ConnectorSymbol.Place) && !connector.GetConnectorSymbols().Any())
			{
				var connSmb = new OccNConnectorSymbol(nailboard, connector);

				// A symbol whose default cannot be set is disposed rather than added, so it never
				// gets relations or a renderable.
				if (connSmb.SetDefaultSymbol())
				{
					nailboard.AddOccurrence(connSmb);
					nailboard.AddDrawingDerivationRootRelation(drw, connSmb, null);
					nailboard.AddOccOccRelation(connector, connSmb, RelationType.ConnectorSymbol);
					nailboard.AddOccOccRelation((OccBaseNailWork)occFlatFan, connSmb, RelationType.FanUsage, 0, nailboard.GetRelActs(RelationType.FanUsage));
					connSmb.Create2DRenderable(nailboard.CurrentView.Scene, nailboard.LayerMan.ZOrderMan);
				}
				else
				{
					connSmb.Dispose();
				}
			}

			// Tables are never generated for inline fans, even when the configuration asks for
			// them.
			if ((_initConnTable || nailboard.CurrentDisplayConfiguration.ConnectorTable.Place) && !inline)
			{
				var tbConnector = new OccNConnectorTable(nailboard, connector);
				nailboard.AddOccurrence(tbConnector);
				nailboard.AddDrawingDerivationRootRelation(drw, tbConnector, null);
				// The table is linked to the connector with the same relation type that is used
				// for the symbol.
				nailboard.AddOccOccRelation(connector, tbConnector, RelationType.ConnectorSymbol);
				nailboard.AddOccOccRelation((OccBaseNailboard)occFlatFan, tbConnector, RelationType.FanUsage, 0, nailboard.GetRelActs(RelationType.FanUsage));
			}
		}

		#endregion

		#region ArrangePinSymbolsTables

		public void ArrangePinSymbolsTables(FlexNailboard nailboard, IFanFlatPoint occFlatFan, string senderId, bool inline)
		{
			// Inline fans turn a further quarter turn; a sender angle of 0 gives a start of π/2.
			var start = GetSenderAngle(occFlatFan.Center, senderId) + (inline ? (float)Math.PI * 0.5f : 0.0f);
			ArrangeFanConnectorSymbols(nailboard, occFlatFan, start);
			ArrangeFanConnectorTables(nailboard, occFlatFan, start);
		}

		/// <summary>
		/// Only inline points are handled, with their previous point as the sender; any other fan
		/// point is ignored.
		/// </summary>
		public void ArrangeFanConnectorSymbols(IFanPointBase controllingOcc, FlexNailboard nailboard)
		{
			var nInline = controllingOcc as OccNInlinePoint;
			if (nInline == null)
			{
				return;
			}

			var start = GetSenderAngle(nInline.Center, nInline.GetPrevPoint());
			ArrangeFanConnectorSymbols(nailboard, nInline, start);
		}

		void ArrangeFanConnectorSymbols(FlexNailboard nailboard, IFanFlatPoint occFlatFan, float start)
		{
			var connSmb = nailboard.GetSlavedOccsFirst<OccNConnectorSymbol>((OccBaseNailWork)occFlatFan) as OccNConnectorSymbol;
			if (connSmb == null)
			{
				return;
			}

			var connector = connSmb.GetConnector() as ILib2DViewOccurrence;
			if (connector == null)
			{
				return;
			}

			var cpInfo = connector.GetConnectingPointInfo(connSmb.LibPrevId);
			if (cpInfo == null)
			{
				return;
			}

			connSmb.TranslationP3 = occFlatFan.Center;
			// The symbol sits on the fan center, turned half a turn from the start and corrected
			// by the connecting point's own rotation; start 0 and a connecting-point rotation of 0
			// give π.
			connSmb.RotationZ = start + (float)Math.PI - cpInfo.Rotation;
		}

		public void ArrangeFanConnectorTables(IFanPointBase controllingOcc, FlexNailboard nailboard)
		{
			var nInline = controllingOcc as OccNInlinePoint;
			if (nInline == null)
			{
				return;
			}

			var start = GetSenderAngle(nInline.Center, nInline.GetPrevPoint());
			ArrangeFanConnectorTables(nailboard, nInline, start);
		}

		static void ArrangeFanConnectorTables(FlexNailboard nailboard, IFanFlatPoint occFlatFan, float start)
		{
			var connTbl = nailboard.GetSlavedOccsFirst<OccNConnectorTable>((OccBaseNailWork)occFlatFan) as OccNConnectorTable;
			if (connTbl == null)
			{
				return;
			}

			var quadrant = AngleUtils.QuadrantReverse(start);
			// Quadrants 2 and 3 shift the table a quarter turn one way and every other quadrant
			// shifts it the other way.
			var offset = quadrant == 2 || quadrant == 3 ? (float)Math.PI * 0.5f : (float)-Math.PI * 0.5f;
			// The table is placed 0.0508 from the center; with start 0 and offset π/2 it lands
			// straight along the positive perpendicular.
			connTbl.TranslationP3 = Math2D.GetRelativePoint(occFlatFan.Center, 0.0508f, start + offset);

			// The table gets the same quadrant that chose its offset, so its layout matches the
			// side it was placed on.
			connTbl.InitQuadrant(quadrant);
		}

		/// <summary>
		/// Falls back to 0 when there is no previous ID or it is not a flat point; otherwise it is
		/// the angle of the line from the previous point to the fan center, measured from the X
		/// axis.
		/// </summary>
		float GetSenderAngle(Point3 fanCenter, string prevPointId)
		{
			var angle = 0.0f;
			if (prevPointId != null)
			{
				var prevPoint = SelfControler<BaseOccurrence>.FindInstance(prevPointId) as OccNFlatPoint;
				if (prevPoint != null)
				{
					angle = Math2D.GetAngleFromXAxis(prevPoint.Center, fanCenter);
				}
			}

			return angle;
		}
		#endregion

		/// <summary>
		/// Slaved tables and connector symbols all move by the same vector, so they keep their
		/// layout relative to the point.
		/// </summary>
		public void CorrectAllDerivedObjects(FlexNailboard nailboard, IFanFlatPoint occPt, Point3 correction)
		{
			foreach (var tb in nailboard.GetSlavedOccsIs<OccNCommonTable, OccNCommonTable>((BaseOccurrence)occPt))
			{
				tb.TranslationP3 += correction;
			}

			foreach (var smb in nailboard.GetSlavedOccs<OccNConnectorSymbol, OccNConnectorSymbol>((BaseOccurrence)occPt))
			{
				smb.TranslationP3 += correction;
			}
		}

		public void RenumberAllIDs(Dictionary<string, string> oldNewIDs)
		{
			// IDs missing from the map are left unchanged.
			if (_fanPointId != null && oldNewIDs.ContainsKey(_fanPointId))
			{
				_fanPointId = oldNewIDs[_fanPointId];
			}
		}

		public List<OccNConnector> GetConnectors(FlexNailboard nailboard)
		{
			// Always holds exactly one element, and that element is null when no connector is
			// found.
			return new List<OccNConnector>() { GetConnector(nailboard) };
		}

		public HashSet<OccNConnectorTable> GetConnectorTables(FlexNailboard nailboard)
		{
			// Gives an empty set when no connector is found.
			return new HashSet<OccNConnectorTable>((GetConnector(nailboard)?.GetConnectorTables()).EmptyIfNull());
		}

		public HashSet<OccNConnectorSymbol> GetConnectorSymbols(FlexNailboard nailboard)
		{
			// distinct
			var xs = new Dictionary<string, OccNConnectorSymbol>();
			// Symbols are deduplicated by ID and the first one seen is kept.
			var fan = SelfControler<BaseOccurrence>.FindInstance(_fanPointId) as OccNInlinePoint;
			foreach (var ot in nailboard.GetSlavedOccsIs<OccNConnectorSymbol>(fan))
			{
				if (!xs.ContainsKey(ot.ID))
				{
					xs.Add(ot.ID, ot);
				}
			}

			return new HashSet<OccNConnectorSymbol>(xs.Values);
		}

		public void ResetPositions()
		{}

		/// <summary>
		/// An assembly parent of the connector is preferred over the connector itself; the list is
		/// empty when neither is found.
		/// </summary>
		public List<OccBaseNailWork> GetPreferredConnectableObjects(FlexNailboard nailboard)
		{
			// either supported assembly, or connector
			var occs = new List<OccBaseNailWork>();
			var occFlat = SelfControler<BaseOccurrence>.FindInstance(_fanPointId) as OccNFlatPoint;
			if (occFlat != null)
			{
				var connector = nailboard.GetMasterOccsFirst<OccNConnector>(occFlat);
				var assembly = connector == null ? null : connector.Parents.SingleOrDefaultSafe(parent => parent is OccNAssembly) as OccNAssembly;
				if (assembly != null)
				{
					occs.Add(assembly);
				}
				else if (connector != null)
				{
					occs.Add(connector);
				}
			}

			return occs;
		}

		public HashSet<OccNPartAccessoryTable> GetPartAccessoryTables(FlexNailboard nailboard)
		{
			// distinct
			return new HashSet<OccNPartAccessoryTable>((GetConnector(nailboard)?.GetPartAccessoryTables()).EmptyIfNull());
		}
		#endregion
	}
}
