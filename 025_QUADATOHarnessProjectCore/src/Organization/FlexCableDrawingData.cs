/*
 * Holds the cable drawing organizer's persisted data: settings, last-update time, drawing inputs,
 * display configuration, cable units report and stored node positions are tagged fields, while the
 * added, modified and deleted occurrence id lists are plain lists. Both constructors run Init,
 * which creates fresh settings and report objects. After a full load, AfterFullLoaded runs four
 * repair passes over the organizer's occurrences and relations and ORs their results into the
 * modified-during-load flag. Three passes run only for older compatibility versions; the
 * outer-dimension pass runs on every load. That pass uses CorrectPointForDimensionSymbol to
 * recompute a symbol's dimension-point length from its loaded renderable and write it back through
 * reflection.
 */
using QUADATO.Harness.Graphics.Renderables.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;

namespace QUADATO.Harness.ProjectCore.Organization {

	/// <summary>
	/// Class represents behavior of cable drawing organizer on data container level (saving/loading of data container).
	/// </summary>
	[Serializable]
	[SerializedClass( "cabledrawing" )]
	public class FlexCableDrawingData : Flex2DDrawingData {

		#region Constructor

		public FlexCableDrawingData() {
			Init();
		}

		public FlexCableDrawingData( FlexCableDrawing cableDrawing ) : base( cableDrawing ) {
			Init();
		}

		/// <summary>
		/// Runs base initialisation first, then gives this instance its own settings and empty
		/// report, so both are non-null until a caller or loading replaces them.
		/// </summary>
		protected override void Init() {
			base.Init();

			_settings = new CableDrawingSettings();
			_cableUnitsReport = new ReportEntryLightList();
		}

		#endregion

		#region Examined by outer assemblies

		public CableDrawingSettings Settings { get { return _settings; } set { _settings = value; } }
		public DateTime LastUpdated { get { return _lastUpdated; } set { _lastUpdated = value; } }
		public Flex2DDrawingInputs Inputs { get { return _inputs; } set { _inputs = value; } }
		public CableDrawingDisplayConfiguration CableDrawingDisplayConfiguration { get { return cableDrawingDisplayConfiguration; } set { cableDrawingDisplayConfiguration = value; } }
		/// <summary>
		/// The three id lists have getters only, so callers change their contents in place but
		/// cannot swap the list objects.
		/// </summary>
		public List<string> AddedOccIds { get { return _addedOccIds; } }
		public List<string> ModifiedOccIds { get { return _modifiedOccIds; } }
		public List<string> DeletedOccIds { get { return _deletedOccIds; } }
		public ReportEntryLightList CableUnitsReport { get { return _cableUnitsReport; } set { _cableUnitsReport = value; } }
		public StringDict StoredNodePositions { get { return _storedNodePositions; } set { _storedNodePositions = value; } }
		[SerializedAttribute( "cdDc" )] private CableDrawingDisplayConfiguration cableDrawingDisplayConfiguration;

		#endregion

		#region Properties to Serialize

		[SerializedAttribute( "settings" )] protected CableDrawingSettings _settings;
		/// <summary>
		/// Set to the creation time of the instance, so a freshly built object has a last-updated
		/// value before anything assigns one.
		/// </summary>
		[SerializedAttribute( "lastupd" )] protected DateTime _lastUpdated = DateTime.Now;
		[SerializedAttribute( "postder" )] protected Flex2DDrawingInputs _inputs;
		/// <summary>
		/// Unlike the neighbouring fields, these id lists carry no SerializedAttribute tag.
		/// </summary>
		protected List<string> _addedOccIds = new List<string>();
		protected List<string> _modifiedOccIds = new List<string>();
		protected List<string> _deletedOccIds = new List<string>();
		[SerializedAttribute( "cusReport" )] protected ReportEntryLightList _cableUnitsReport;
		[SerializedAttribute( "storedNodePos" )] protected StringDict _storedNodePositions = new StringDict();

		#endregion

		#region Load/Save

		internal override void AfterFullLoaded( FlexBaseOrganizer org, bool graphicsLoaded ) {
			base.AfterFullLoaded( org, graphicsLoaded );
			// The non-short-circuiting |= runs every fix, even after an earlier one has reported a
			// modification.
			_dataModifiedDuringLoading |= FixMissingRelationSupportedAction( org, graphicsLoaded );
			_dataModifiedDuringLoading |= FixMissingBomMasterRelationOnBalloons( org, graphicsLoaded );
			_dataModifiedDuringLoading |= FixOuterDimensionsLengths( org, graphicsLoaded );
			_dataModifiedDuringLoading |= FixConnectorToPinsRelations( org );
		}

		private bool FixConnectorToPinsRelations( FlexBaseOrganizer org ) {
			// Only for projects whose compatibility version is below 10.12, every connectable
			// object on a pin with virtual sub-pins also gets a direct relation to each of those
			// virtual pins.
			if ( org.CompatibilityVersion < new Version( 10, 12 ) ) {
				var pinAdapter = new PinAdapter();
				foreach ( OccCConnectableObject connector in org.GetOrganizerOccurrences().OfType<OccCConnectableObject>().ToList() ) {
					// Picks the child pin that has at least one virtual pin among its own
					// children; connectors without such a pin are skipped.
					OccCPin realPin = connector.Children.OfType<OccCPin>().SingleOrDefaultSafe( pin1 => pin1.Children.OfType<OccCPin>().Any( pin2 => pin2.IsVirtualPin ) );
					if ( realPin != null ) {
						// Add virtual pin
						foreach ( OccCPin virtPin in realPin.Children.OfType<OccCPin>().Where( vp => vp.IsVirtualPin ).ToList() ) {
							// Uses relation order 0 and the actions the pin adapter defines for
							// PinPin relations.
							org.AddOccOccRelation( connector, virtPin, RelationType.PinPin, 0, pinAdapter.GetRelationActions( RelationType.PinPin ), false );
						}
					}
				}
			}
			return false;
		}

		private bool FixMissingRelationSupportedAction( FlexBaseOrganizer org, bool graphicsLoaded ) {
			bool modified = false;
			// Reads the version from the stored _organizer rather than the org argument, and also
			// covers version 8.1 itself (CompareTo <= 0).
			if ( _organizer != null && _organizer.CompatibilityVersion.CompareTo( new Version( 8, 1 ) ) <= 0 ) {
				// Selects every OccurrenceDerivedDrw relation of the master entries that has no
				// supported actions; only those relations get Remove added.
				foreach ( IRelation rel in _relOcc_Occ.__masterRel.SelectMany( r => r.Value ).Where( rl => rl.Type == RelationType.OccurrenceDerivedDrw && !rl.RelationSupportedActions.Any() ).ToList() ) {
					// Relations that already list any supported action are left unchanged.
					rel.RelationSupportedActions.Add( RelationAction.Remove );
					modified = true;
				}
				foreach ( IRelation rel in _relOcc_Occ.__slaveRel.SelectMany( r => r.Value ).Where( rl => rl.Type == RelationType.OccurrenceDerivedDrw && !rl.RelationSupportedActions.Any() ).ToList() ) {
					rel.RelationSupportedActions.Add( RelationAction.Remove );
					modified = true;
				}
			}
			return modified;
		}

		/// <summary>
		/// All loaded balloon needs to be reconnected to actual master occurrence via BOM master relation.
		/// </summary>
		private bool FixMissingBomMasterRelationOnBalloons( FlexBaseOrganizer org, bool graphicsLoaded ) {
			// Only for compatibility versions below 10.11: each balloon gets a Balloon relation
			// from the occurrence it really annotates, resolved from the occurrence it is hooked
			// up to.
			if ( org.CompatibilityVersion < new Version( 10, 11 ) ) {
				// Balloons are connected only with CableTopLayer, but other occurrences can be visible only in same place as cable
				foreach ( OccNBOMAnnotation balloon in org.GetOrganizerOccurrences<OccNBOMAnnotation, OccNBOMAnnotation>() ) {
					BaseOccurrence hookedUpOcc = balloon.HookupMasterOccurrence;
					BaseOccurrence masterOcc = null;
					if ( hookedUpOcc is OccCCableTopLayer ) {
						// CableTopLayer has master relationship to Cable
						masterOcc = ( (OccCCableTopLayer)hookedUpOcc ).Cable;
					}
					else if ( hookedUpOcc is OccCBundle bundle ) {
						// For surface protected bundle, balloon is connected to bundle, but SR says that it must be connected to protection
						masterOcc = bundle.HasSurfaceProtection ? bundle.SurfaceProtection : bundle;
					}
					else {
						// Either cast yields null when the hooked-up occurrence has no drawing
						// representative of a usable type, and then no relation is added.
						masterOcc = ( hookedUpOcc as IDrawingGraphicalOccurrence )?.GetDerivedDrawingRepresentative() as BaseOccurrence;
					}
					if ( masterOcc != null ) {
						// The new relation uses order 0 and no supported actions.
						org.AddOccOccRelation( masterOcc, balloon, RelationType.Balloon, 0, Enumerable.Empty<RelationAction>(), false );
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Bug no. CV-367: Update of the outer dimensions for OccCOuterDimensions.
		/// This version has different calculation of the outer dimensions on its creation and after creation.
		/// This method is describing this behavior and implements mechanism to bring it to the correct describe (including update on project reload).
		/// Length stored in OCC must also describe distance between control path of the outer dimension line and outer most control path.
		/// </summary>
		private bool FixOuterDimensionsLengths( FlexBaseOrganizer org, bool graphicsLoaded ) {
			// Only dimensions with a slave relation whose order marks Point1 or Point2 as a
			// dimension point are reworked.
			foreach ( OccCOuterDimension dimension in org.GetOrganizerOccurrences().OfType<OccCOuterDimension>().Where( ( dim ) => org.GetSlaveRelationsOcc( dim ).Any( rel => rel.Order == CableDrawingUtilities.OuterDimRelCreateOrder( DimensionPointType.DimensionPoint, DimensionPoint.Point1 )
																																		 || rel.Order == CableDrawingUtilities.OuterDimRelCreateOrder( DimensionPointType.DimensionPoint, DimensionPoint.Point2 ) ) ) ) {
				List<IRelation> relations = org.GetSlaveRelationsOcc( dimension ).ToList();
				IRelation dimOrderRel1 = relations.FirstOrDefault( rel => rel.Order == CableDrawingUtilities.OuterDimRelCreateOrder( DimensionPointType.DimensionPoint, DimensionPoint.Point1 ) );
				IRelation dimOrderRel2 = relations.FirstOrDefault( rel => rel.Order == CableDrawingUtilities.OuterDimRelCreateOrder( DimensionPointType.DimensionPoint, DimensionPoint.Point2 ) );
				// Swaps each end's old dimension-point length for the recomputed one. Example:
				// Length 100, left symbol length 5 recomputed to 8, right end not a dimension
				// point, gives 100 - 5 + 8 = 103.
				float correction = dimension.Length;
				if ( dimOrderRel1 != null ) {
					OccCControlPathEndSymbol symbol = dimension.LeftPoint?.ControlPathEndSymbol;
					if ( symbol != null ) {
						correction -= symbol.DimPointLength;
						// Updates symbol.DimPointLength in place, so the addition on the next line
						// reads the new value.
						CorrectPointForDimensionSymbol( dimension, dimension.LeftPoint );
						correction += symbol.DimPointLength;
					}
				}
				if ( dimOrderRel2 != null ) {
					OccCControlPathEndSymbol symbol = dimension.RightPoint?.ControlPathEndSymbol;
					if ( symbol != null ) {
						correction -= symbol.DimPointLength;
						CorrectPointForDimensionSymbol( dimension, dimension.RightPoint );
						correction += symbol.DimPointLength;
					}
				}
				dimension.SetLength( correction );
				// Refreshes the stored text so it shows the corrected length.
				dimension.OriginalText = dimension.FormatString();
			}
			return false;
		}

		internal static void CorrectPointForDimensionSymbol( OccCOuterDimension dimension, OccCPoint point ) {
			// Points that are not dimension points are left unchanged.
			if ( dimension.GetDimPointTypeForPoint( point ) == DimensionPointType.DimensionPoint ) {
				OccCControlPathEndSymbol symbol = point.ControlPathEndSymbol;
				R2DCSymbol renderable = new R2DCSymbol();
				// The symbol's graphics are loaded into a temporary renderable; if loading fails,
				// nothing is written.
				if ( CableDrawingUtilities.OccCGraphLoadSymbolRenderable( symbol, renderable ) ) {
					// The dimension-point length has no public setter here, so the non-public
					// instance field whose SerializedAttribute tag is "dimPointLength" is located
					// by reflection.
					FieldInfo field = symbol.GetType().GetFields( BindingFlags.Instance | BindingFlags.NonPublic )
						.FirstOrDefault( fInfo => fInfo.GetCustomAttribute<SerializedAttribute>()
							?.Tag?.Equals( "dimPointLength" ) ?? false );
					R2DDimensionPoint r2dDimPoint = CableDrawingUtilities.R2DRootGetDimensionPoint( renderable ) as R2DDimensionPoint;
					if ( field != null && r2dDimPoint != null ) {
						// Stores the length taken from the renderable's dimension point, converted
						// to float.
						field.SetValue( symbol, (float)r2dDimPoint.Length_VH.NumVal );
					}
					else {
						RedPillMod.Fail( "jan.dvorak", "Private field not found during correction CD data.", false );
					}
				}
				// The temporary renderable is disposed whether or not the load and the write
				// succeeded.
				renderable.Dispose();
			}
		}

		#endregion
	}
}
