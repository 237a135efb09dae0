/*
 * Converts nailboard occurrences from the project core model into the matching API 2D occurrence
 * wrappers, each built from the source occurrence's ID. The main override tests the incoming
 * occurrence against an ordered chain of type checks and returns on the first match. Control
 * points, bundles, leading elements, connectors, nodes and static grids go to private helpers,
 * which refine the choice by subtype, by an enum value or by the node's parents. The remaining
 * overrides each wrap a given string ID in one fixed table, symbol, drawing or geometry type. A
 * null result means no wrapper was produced.
 */
using System.Linq;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Nailboard;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;

namespace QUADATO.Harness.API.Internal.Factories
{
	/// <summary>
	/// Nailboard variant of Base2DOccsFactory that supplies the nailboard wrapper type for each
	/// creation member it overrides.
	/// </summary>
	internal class NbOccsFactory : Base2DOccsFactory
	{
		/// <summary>
		/// The checks run top to bottom and the first match wins. An occurrence whose type passes
		/// two checks gets the earlier mapping, so reordering checks can change the result for
		/// subclasses.
		/// </summary>
		protected override Base2DOccurrence Get2DApiOccurrence(BaseOccurrence occ)
		{
			// A null input yields null instead of throwing.
			if (occ == null)
			{
				return null;
			}
			// The helper falls back to OccNbControlPoint, so every control point gets a wrapper.
			if (occ is OccNControlPoint controlPoint)
			{
				return CreateControlPointOccurrence(controlPoint);
			}
			if (occ is OccNCableFork)
			{
				return new OccNbCable(occ.ID);
			}
			if (occ is OccNCableForkInsulator)
			{
				return new OccNbInsulator(occ.ID);
			}
			if (occ is OccNCableForkShield)
			{
				return new OccNbShield(occ.ID);
			}
			if (occ is OccNCableForkTwist)
			{
				return new OccNbCablesTwist(occ.ID);
			}
			if (occ is OccNShieldWire)
			{
				return new OccNbShieldWire(occ.ID);
			}
			if (occ is OccNWire)
			{
				return new OccNbWire(occ.ID);
			}
			// Nodes are mapped by the kinds of their parents, not by their own type, and can yield
			// null.
			if (occ is OccNNode node)
			{
				return CreateNodeEndOccurrence(node);
			}
			if (occ is OccNFlatCable)
			{
				return new OccNbRibbonCable(occ.ID);
			}
			if (occ is OccNFlatWire)
			{
				return new OccNbRibbonCableWire(occ.ID);
			}
			// Connectors are dispatched on their ConnectableObjectType value, not on their runtime
			// subtype.
			if (occ is OccNConnector connector)
			{
				return CreateConnectableObjectOccurrence(connector);
			}
			// The helper falls back to OccNbBundle, so every bundle gets a wrapper.
			if (occ is OccNBundle bundle)
			{
				return CreateOrganizerOccurrence(bundle);
			}
			if (occ is OccNHarness)
			{
				return new OccNbWireHarness(occ.ID);
			}
			if (occ is OccNPin)
			{
				return new OccNbPin(occ.ID);
			}
			if (occ is OccNPinSplice)
			{
				return new OccNbSpecialComponentPin(occ.ID);
			}
			// The helper falls back to OccNbLeadingPart, so every leading element gets a wrapper.
			if (occ is OccNLeadingElement leadingPart)
			{
				return CreateLeadingPartOccurrence(leadingPart);
			}
			if (occ is OccNLeadingPath)
			{
				return new OccNbLeadingPath(occ.ID);
			}
			if (occ is OccNFanInWire)
			{
				return new OccNbFanInWire(occ.ID);
			}
			if (occ is OccNFanInPin)
			{
				return new OccNbFanInPin(occ.ID);
			}
			if (occ is OccNNail)
			{
				return new OccNbNail(occ.ID);
			}
			if (occ is OccNShrinkTubeOverlap)
			{
				return new OccNbShrinkTubingOverlap(occ.ID);
			}
			if (occ is OccNShrinkChannel)
			{
				return new OccNbGap(occ.ID);
			}
			if (occ is OccNFlatPinPoint)
			{
				return new OccNbRibbonConnectorPoint(occ.ID);
			}
			if (occ is OccNFlatTiePoint)
			{
				return new OccNbRibbonCableTie(occ.ID);
			}
			if (occ is OccNFlatLabelPoint)
			{
				return new OccNbRibbonLabel(occ.ID);
			}
			if (occ is OccNInlinePoint)
			{
				return new OccNbRibbonInlineConnectorPoint(occ.ID);
			}
			// This check comes after the ribbon pin, tie, label and inline point checks. An
			// occurrence matching any of those earlier checks never reaches this generic ribbon
			// control point.
			if (occ is OccNFlatPoint)
			{
				return new OccNbRibbonControlPoint(occ.ID);
			}
			if (occ is OccNText)
			{
				return new OccNbText(occ.ID);
			}
			if (occ is OccNOuterDimension)
			{
				return new OccNbOuterDimension(occ.ID);
			}
			if (occ is OccNInnerDimension)
			{
				return new OccNbInnerDimension(occ.ID);
			}
			if (occ is OccNPrintFrame)
			{
				return new OccNbPlotFrame(occ.ID);
			}
			if (occ is OccNWireTerminal)
			{
				return new OccNbWireTerminal(occ.ID);
			}
			if (occ is OccNAttachedPart)
			{
				return new OccNbAccessory(occ.ID);
			}
			// This check sits before the general annotation check, so a match here becomes a
			// balloon rather than a plain annotation.
			if (occ is OccNBOMAnnotation)
			{
				return new OccNbBalloon(occ.ID);
			}
			if (occ is OccNAnnotation)
			{
				return new OccNbAnnotation(occ.ID);
			}
			if (occ is OccNDevice)
			{
				return new OccNbDevice(occ.ID);
			}
			if (occ is OccNAssembly)
			{
				return new OccNbAssembly(occ.ID);
			}
			// Static occurrences other than the two grid kinds handled in the helper produce null.
			if (occ is OccBaseNailStatic staticNbOcc)
			{
				return CreateStaticOccurrence(staticNbOcc);
			}
			// Any occurrence type not matched above returns null, so callers must handle a missing
			// wrapper.
			return null;
		}

		/// <summary>
		/// Each fan variant is tested before its plain counterpart, for example
		/// OccNFanCapacitorPoint before OccNCapacitor. If the order were swapped, a type passing
		/// both checks would take the plain mapping.
		/// </summary>
		private Base2DOccurrence CreateControlPointOccurrence(OccNControlPoint controlPoint)
		{
			if (controlPoint is OccNFanCapacitorPoint)
			{
				return new OccNbCapacitorFanPoint(controlPoint.ID);
			}
			if (controlPoint is OccNCapacitor)
			{
				return new OccNbCapacitor(controlPoint.ID);
			}
			if (controlPoint is OccNFanFusePoint)
			{
				return new OccNbFuseFanPoint(controlPoint.ID);
			}
			if (controlPoint is OccNFuse)
			{
				return new OccNbFuse(controlPoint.ID);
			}
			if (controlPoint is OccNFanLightPoint)
			{
				return new OccNbLightFanPoint(controlPoint.ID);
			}
			if (controlPoint is OccNLight)
			{
				return new OccNbLight(controlPoint.ID);
			}
			if (controlPoint is OccNFanResistorPoint)
			{
				return new OccNbResistorFanPoint(controlPoint.ID);
			}
			if (controlPoint is OccNResistor)
			{
				return new OccNbResistor(controlPoint.ID);
			}
			if (controlPoint is OccNFanSplicePoint)
			{
				return new OccNbSpliceFanPoint(controlPoint.ID);
			}
			if (controlPoint is OccNSplicePoint)
			{
				return new OccNbSplice(controlPoint.ID);
			}
			if (controlPoint is OccNFanLeadingPoint)
			{
				return new OccNbLeadingFanPoint(controlPoint.ID);
			}
			if (controlPoint is OccNLeadingPoint)
			{
				return new OccNbLeadingPoint(controlPoint.ID);
			}
			if (controlPoint is OccNClipPoint)
			{
				return new OccNbClipPoint(controlPoint.ID);
			}
			// The generic fan check follows all specific fan checks, so it only catches fan points
			// none of them matched.
			if (controlPoint is OccNFanControlPoint)
			{
				return new OccNbFanControlPoint(controlPoint.ID);
			}
			if (controlPoint is OccNCustomPoint)
			{
				return new OccNbCustomPoint(controlPoint.ID);
			}
			if (controlPoint is OccNLabelPoint)
			{
				return new OccNbLabel(controlPoint.ID);
			}
			if (controlPoint is OccNTiePoint)
			{
				return new OccNbCableTie(controlPoint.ID);
			}
			// This fallback means the helper never returns null.
			return new OccNbControlPoint(controlPoint.ID);
		}

		/// <summary>
		/// The checks are ordered, with the first match winning. Bundles matching none of the seven
		/// specific kinds become a plain OccNbBundle.
		/// </summary>
		private Base2DOccurrence CreateOrganizerOccurrence(OccNBundle bundle)
		{
			if (bundle is OccNSurfaceProtection)
			{
				return new OccNbSurfaceProtection(bundle.ID);
			}
			if (bundle is OccNBraidedSleeve)
			{
				return new OccNbBraidedSleeve(bundle.ID);
			}
			if (bundle is OccNFlexTubing)
			{
				return new OccNbFlexibleTubing(bundle.ID);
			}
			if (bundle is OccNLoom)
			{
				return new OccNbLoom(bundle.ID);
			}
			if (bundle is OccNShrinkTubing)
			{
				return new OccNbShrinkTubing(bundle.ID);
			}
			if (bundle is OccNWrapTape)
			{
				return new OccNbWrapTape(bundle.ID);
			}
			if (bundle is OccNTwist)
			{
				return new OccNbTwist(bundle.ID);
			}
			return new OccNbBundle(bundle.ID);
		}

		/// <summary>
		/// The checks are ordered, with the first match winning. Leading elements that are not a
		/// grommet, loop or clip become a generic OccNbLeadingPart.
		/// </summary>
		private Base2DOccurrence CreateLeadingPartOccurrence(OccNLeadingElement leadingPart)
		{
			if (leadingPart is OccNLeadingGrommet)
			{
				return new OccNbGrommet(leadingPart.ID);
			}
			if (leadingPart is OccNLoop)
			{
				return new OccNbLoop(leadingPart.ID);
			}
			if (leadingPart is OccNLeadingClip)
			{
				return new OccNbClip(leadingPart.ID);
			}
			return new OccNbLeadingPart(leadingPart.ID);
		}

		/// <summary>
		/// The result depends only on the enum value, so two connectors of the same class can map
		/// to different wrappers.
		/// </summary>
		private Base2DOccurrence CreateConnectableObjectOccurrence(OccNConnector connector)
		{
			Base2DOccurrence result;
			switch (connector.ConnectableObjectType)
			{
			case ConnectableObject2DType.ConnectableObject:
				result = new OccNbConnectableObject(connector.ID);
				break;
			case ConnectableObject2DType.Terminal:
				result = new OccNbTerminal(connector.ID);
				break;
			case ConnectableObject2DType.WireTerminal:
				result = new OccNbWireTerminalGraph(connector.ID);
				break;
			case ConnectableObject2DType.SensorSwitchPushbutton:
				result = new OccNbSensorSwitchPushbutton(connector.ID);
				break;
			case ConnectableObject2DType.RelayContactor:
				result = new OccNbRelayContactor(connector.ID);
				break;
			case ConnectableObject2DType.SignalDevice:
				result = new OccNbSignalDevice(connector.ID);
				break;
			default:
				// This covers every enum value not listed above, including ConnectableObject2DType
				// values added later.
				return new OccNbConnector(connector.ID);
			}
			return result;
		}

		/// <summary>
		/// The end type comes from the first parent category found, in fixed priority: insulator,
		/// shield, shield wire, twist, then wire. For example, a node whose parents are a wire and
		/// a cable fork shield becomes OccNbShieldEnd, because the shield check runs first. Each
		/// check enumerates Parents again.
		/// </summary>
		private Base2DOccurrence CreateNodeEndOccurrence(OccNNode node)
		{
			if (node.Parents.Any((BaseOccurrence p) => p is OccNCableForkInsulator))
			{
				return new OccNbInsulatorEnd(node.ID);
			}
			if (node.Parents.Any((BaseOccurrence p) => p is OccNCableForkShield))
			{
				return new OccNbShieldEnd(node.ID);
			}
			if (node.Parents.Any((BaseOccurrence p) => p is OccNShieldWire))
			{
				return new OccNbShieldWireEnd(node.ID);
			}
			if (node.Parents.Any((BaseOccurrence p) => p is OccNCableForkTwist))
			{
				return new OccNbTwistEnd(node.ID);
			}
			if (node.Parents.Any((BaseOccurrence p) => p is OccNWire))
			{
				return new OccNbWireEnd(node.ID);
			}
			// Reached when Parents is empty or holds none of the five kinds, so such a node gets
			// no wrapper.
			return null;
		}

		/// <summary>
		/// Maps the two local grid kinds to their style wrappers. Every other static occurrence
		/// yields null.
		/// </summary>
		private Base2DOccurrence CreateStaticOccurrence(OccBaseNailStatic staticNbOcc)
		{
			if (staticNbOcc is OccNLocalRotateGrid)
			{
				return new LocalRotationGridNbStyle(staticNbOcc.ID);
			}
			if (staticNbOcc is OccNLocalShrinkGrid)
			{
				return new LocalGridNbStyle(staticNbOcc.ID);
			}
			return null;
		}

		/// <summary>
		/// This and the table creators below build a wrapper directly from the given ID, without
		/// looking up an occurrence.
		/// </summary>
		protected override Base2DOccurrence CreateNotesTable(string id)
		{
			return new OccNbNotesTable(id);
		}

		protected override Base2DOccurrence CreateConnectorTable(string id)
		{
			return new OccNbConnectorTable(id);
		}

		protected override Base2DOccurrence CreateCapacitorTable(string id)
		{
			return new OccNbCapacitorTable(id);
		}

		protected override Base2DOccurrence CreateFuseTable(string id)
		{
			return new OccNbFuseTable(id);
		}

		protected override Base2DOccurrence CreateSpliceTable(string id)
		{
			return new OccNbSpliceTable(id);
		}

		protected override Base2DOccurrence CreateLightTable(string id)
		{
			return new OccNbLightTable(id);
		}

		protected override Base2DOccurrence CreateResistorTable(string id)
		{
			return new OccNbResistorTable(id);
		}

		protected override Base2DOccurrence CreateControlPathTable(string id)
		{
			return new OccNbControlPathTable(id);
		}

		/// <summary>
		/// Always returns null, so this factory produces no cable units table wrapper for any ID.
		/// </summary>
		protected override Base2DOccurrence CreateCableUnitsTable(string id)
		{
			return null;
		}

		protected override Base2DOccurrence CreateBomTable(string id)
		{
			return new OccNbBOMTable(id);
		}

		protected override Base2DOccurrence CreatePatternLegendTable(string id)
		{
			return new OccNbPatternLegendTable(id);
		}

		protected override Base2DOccurrence CreateSurfProtectionTable(string id)
		{
			return new OccNbSurfProtectionTable(id);
		}

		protected override Base2DOccurrence CreateWireRunTable(string id)
		{
			return new OccNbWireRunTable(id);
		}

		protected override Base2DOccurrence CreateAccessoryListTable(string id)
		{
			return new OccNbAccessoryListTable(id);
		}

		protected override Base2DOccurrence CreatePartAccessoryTable(string id)
		{
			return new OccNbPartAccessoryTable(id);
		}

		protected override Base2DOccurrence CreateHarnessesTable(string id)
		{
			return new OccNbHarnessesTable(id);
		}

		/// <summary>
		/// Connector symbols use the connectable object symbol wrapper, not a connector-specific
		/// one.
		/// </summary>
		protected override Base2DOccurrence CreateConnectorSymbol(string id)
		{
			return new OccNbConnectableObjectSymbol(id);
		}

		protected override Base2DOccurrence CreateCapacitorSymbol(string id)
		{
			return new OccNbCapacitorSymbol(id);
		}

		protected override Base2DOccurrence CreateFuseSymbol(string id)
		{
			return new OccNbFuseSymbol(id);
		}

		protected override Base2DOccurrence CreateLightSymbol(string id)
		{
			return new OccNbLightSymbol(id);
		}

		protected override Base2DOccurrence CreateResistorSymbol(string id)
		{
			return new OccNbResistorSymbol(id);
		}

		protected override Base2DOccurrence CreateSpliceSymbol(string id)
		{
			return new OccNbSpliceSymbol(id);
		}

		protected override Base2DOccurrence CreateSpiderDiagram(string id)
		{
			return new OccNbSpiderDiagram(id);
		}

		/// <summary>
		/// Declared internal rather than protected, so other classes in the assembly can call it
		/// directly on the factory.
		/// </summary>
		internal override Base2DOccurrence CreatePart(string id)
		{
			return new OccNbPart(id);
		}

		protected override Base2DOccurrence CreateHousing(string id)
		{
			return new OccNbHousing(id);
		}

		protected override Base2DOccurrence CreateBackShell(string id)
		{
			return new OccNbBackShell(id);
		}

		/// <summary>
		/// The checks are ordered, with the first match winning. Geometry types outside these ten
		/// yield null.
		/// </summary>
		protected override Base2DOccurrence CreateGeometricObject(BaseOccurrence occ)
		{
			if (occ is OccNArc)
			{
				return new OccNbArc(occ.ID);
			}
			if (occ is OccNLine)
			{
				return new OccNbLine(occ.ID);
			}
			if (occ is OccNPolyline)
			{
				return new OccNbPolyline(occ.ID);
			}
			if (occ is OccNPolygon)
			{
				return new OccNbPolygon(occ.ID);
			}
			if (occ is OccNSpline)
			{
				return new OccNbSpline(occ.ID);
			}
			if (occ is OccNPoint)
			{
				return new OccNbPoint(occ.ID);
			}
			if (occ is OccNRectangle)
			{
				return new OccNbRectangle(occ.ID);
			}
			if (occ is OccNCircle)
			{
				return new OccNbCircle(occ.ID);
			}
			if (occ is OccNEllipse)
			{
				return new OccNbEllipse(occ.ID);
			}
			// Grids are tested last among the shapes. A type that also passes an earlier shape
			// check maps to that shape instead.
			if (occ is OccNGrid)
			{
				return new OccNbGrid(occ.ID);
			}
			return null;
		}

		protected override Base2DOccurrence CreateLabelSymbol(string id)
		{
			return new OccNbLabelSymbol(id);
		}

		protected override Base2DOccurrence CreateCableTieSymbol(string id)
		{
			return new OccNbCableTieSymbol(id);
		}

		protected override Base2DOccurrence CreateLibrarySymbol(string id)
		{
			return new OccNbSymbol(id);
		}

		protected override Base2DOccurrence CreateDrawing(string id)
		{
			return new OccNbDrawing(id);
		}

		protected override Base2DOccurrence CreateRaster(string id)
		{
			return new OccNbRaster(id);
		}

		protected override Base2DOccurrence CreateDrawingBorder(string id)
		{
			return new OccNbDrawingBorder(id);
		}

		protected override Base2DOccurrence CreateDrawingHeader(string id)
		{
			return new OccNbDrawingHeader(id);
		}

		protected override Base2DOccurrence CreateDimension(string id)
		{
			return new OccNbDimension(id);
		}

		/// <summary>
		/// Produces the global grid style from an ID. The local rotation and shrink grid styles
		/// come from the static occurrence helper instead.
		/// </summary>
		protected override Base2DOccurrence CreateGlobalGridStyle(string id)
		{
			return new GlobalGridNbStyle(id);
		}

		protected override Base2DOccurrence CreateImageOccurrence(string id)
		{
			return new OccNbImage(id);
		}

		protected override Base2DOccurrence CreateAssemblyTable(string id)
		{
			return new OccNbAssemblyTable(id);
		}

		/// <summary>
		/// Wraps the ID in a custom table wrapper, like the other table creators.
		/// </summary>
		protected override Base2DOccurrence CreateCustomTable(string id)
		{
			return new OccNbCustomTable(id);
		}
	}
}
