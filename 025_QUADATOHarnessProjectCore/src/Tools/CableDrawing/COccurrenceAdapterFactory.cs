/*
 * Picks a drawing adapter for a cable-drawing occurrence by its runtime type and, in the second
 * overload, also attaches a worker to it. The first GetAdapter builds a TypeSwitch chain of
 * exact-type Case entries, then CaseIs entries for base types, with a Default that yields a plain
 * BaseAdapter. Evaluate runs the chain on the occurrence, and the chosen delegate writes into a
 * local that is then returned. The second overload calls the first and then sets Worker. Each call
 * creates a new adapter, so no adapter instance is shared between calls.
 */
using System;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
	/// <summary>
	/// Maps specific instance of Nav2D or its descendant to an appropriate Adapter instance.  
	/// 
	/// If the Adapter type expected is not found, returns a new base Adapter class.
	/// </summary> 
	public class COccurrenceAdapterFactory
	{
		#region Methods (2)

		/// <summary>
		/// Two 'GetAdapter' methods below are basically identical
		/// (difference in the second one: worker is passed to the new adapter).
		/// </summary>
		public BaseAdapter GetAdapter( BaseOccurrence occ2D )
		{
			// Stays null unless one of the delegates below runs during Evaluate, so the result
			// depends on TypeSwitch invoking a Case or the Default.
			BaseAdapter adapter = null;
			new TypeSwitch()
					// Default action for unknown types
					.Default( delegate
					{
						// The fallback is the same base class used for some known types below, so
						// an unmapped occurrence still gets a working adapter.
						adapter = new BaseAdapter();
					} )
					// Cases for exact types
					.Case<OccCCableUnit>( delegate ( OccCCableUnit cableUnit )
					{
						adapter = new BaseAdapter();
					} )
					.Case<OccCConnectableObject>( delegate ( OccCConnectableObject connector )
					{
						// The cast gives the conditional operator a common type, since
						// AssemblyAdapter and ConnectableAdapter differ. IsAssembly true gives
						// AssemblyAdapter, and false gives ConnectableAdapter.
						adapter = connector.IsAssembly ? new AssemblyAdapter() : (BaseAdapter) new ConnectableAdapter();
					} )
					.Case<OccCNonGraphConnectableObject>( delegate ( OccCNonGraphConnectableObject nonGraphConnector )
					{
						// it's the same as ConnectableAdapter
						adapter = new ConnectableAdapter();
					} )
					.Case<OccCPin>( delegate ( OccCPin pin )
					{
						adapter = new PinAdapter();
					} )
					.Case<OccCBundle>( delegate ( OccCBundle bundle )
					{
						adapter = new BundleAdapter();
					} )
					.Case<OccCTwistAH>( delegate ( OccCTwistAH twistAH )
					{
						adapter = new TwistAHAdapter();
					} )
					.Case<OccCLoom>( delegate ( OccCLoom loom )
					{
						// Looms share BundleProtectionAdapter with OccCSurfaceProtection further
						// down, so a change to that adapter affects both occurrence types.
						adapter = new BundleProtectionAdapter();
					} )
					.Case<OccCWrapTape>( delegate ( OccCWrapTape wrapTape )
					{
						adapter = new WrapTapeAdapter();
					} )
					.Case<OccCBraidedSleeve>( delegate ( OccCBraidedSleeve braidedSleeve )
					{
						adapter = new BraidedSleeveAdapter();
					} )
					.Case<OccCShrinkTubing>( delegate ( OccCShrinkTubing shrinkTubing )
					{
						adapter = new ShrinkTubingAdapter();
					} )
					.Case<OccCSurfaceProtection>( delegate ( OccCSurfaceProtection surfaceProtection )
					{
						adapter = new BundleProtectionAdapter();
					} )
					.Case<OccCFlexTubing>( delegate ( OccCFlexTubing flexTubing )
					{
						adapter = new FlexTubingAdapter();
					} )
					.Case<OccCCable>( delegate ( OccCCable cable )
					{
						adapter = new CableAdapter();
					} )
					.Case<OccCInsulator>( delegate ( OccCInsulator insulator )
					{
						adapter = new InsulationAdapter();
					} )
					.Case<OccCShield>( delegate ( OccCShield shield )
					{
						adapter = new ShieldAdapter();
					} )
					.Case<OccCTwist>( delegate ( OccCTwist twist )
					{
						adapter = new TwistAdapter();
					} )
					.Case<OccCWire>( delegate ( OccCWire wire )
					{
						// OccCWire, OccCCableWire and OccCCableShieldWire all map to WireAdapter,
						// so each needs its own exact-type entry here.
						adapter = new WireAdapter();
					} )
					.Case<OccCCableWire>( delegate ( OccCCableWire wire )
					{
						adapter = new WireAdapter();
					} )
					.Case<OccCCableShieldWire>( delegate ( OccCCableShieldWire wire )
					{
						adapter = new WireAdapter();
					} )
					.Case<OccCClip>( delegate ( OccCClip clip )
					{
						adapter = new ClipAdapter();
					} )
					.Case<OccCLabel>( delegate ( OccCLabel label )
					{
						adapter = new LabelAdapter();
					} )
					.Case<OccCTie>( delegate ( OccCTie tie )
					{
						adapter = new TieAdapter();
					} )
					.Case<OccCSplicePoint>( delegate ( OccCSplicePoint splicePoint )
					{
						adapter = new SplicePointAdapter();
					} )
					.Case<OccCLeadingPartEndNode>( delegate ( OccCLeadingPartEndNode leadingPartEndNode )
					{
						// Leading-part end nodes get only base behaviour, like cable units and
						// unknown types.
						adapter = new BaseAdapter();
					} )
					.Case<OccCLoop>( delegate ( OccCLoop loop )
					{
						adapter = new LoopAdapter();
					} )
					.Case<OccCLeadingPart>( delegate ( OccCLeadingPart leadingPart )
					{
						adapter = new BaseLeadingPartAdapter();
					} )
					.Case<OccCGrommet>( delegate ( OccCGrommet gromet )
					{
						// Grommets share BaseLeadingPartAdapter with OccCLeadingPart instead of
						// having their own adapter.
						adapter = new BaseLeadingPartAdapter();
					} )
					.Case<OccCCoatingPoint>( delegate ( OccCCoatingPoint coatingPoint )
					{
						adapter = new CoatingPointAdapter();
					} )
					.Case<OccCSegment>( delegate ( OccCSegment segment )
					{
						adapter = new SegmentAdapter();
					} )
					.Case<OccCControlPathSegment>( delegate ( OccCControlPathSegment cPathSeg )
					{
						adapter = new ControlPathSegmentAdapter();
					} )
					.Case<OccCShrinkTubeOverlap>( delegate ( OccCShrinkTubeOverlap overlap )
					{
						adapter = new ShrinkTubeOverlapAdapter();
					} )
					.Case<OccCWireTerminal>( delegate ( OccCWireTerminal wt )
					{
						adapter = new WireTerminalAdapter();
					} )
					.Case<OccCFuse>( delegate ( OccCFuse fuse )
					{
						// Fuse, light, resistor and capacitor occurrences all use one
						// SpecialComponentAdapter.
						adapter = new SpecialComponentAdapter();
					} )
					.Case<OccCLight>( delegate ( OccCLight light )
					{
						adapter = new SpecialComponentAdapter();
					} )
					.Case<OccCResistor>( delegate ( OccCResistor resistor )
					{
						adapter = new SpecialComponentAdapter();
					} )
					.Case<OccCCapacitor>( delegate ( OccCCapacitor capacitor )
					{
						adapter = new SpecialComponentAdapter();
					} )

					// All classes inherited from given
					.CaseIs<OccCPoint>( delegate ( OccCPoint cPoint )
					{
						// CaseIs entries match by inheritance, unlike the exact-type Case entries
						// above. The meaning of the false argument is defined inside TypeSwitch.
						adapter = new CpointAdapter();
					}, false )
					.CaseIs<OccCControlPath>( delegate ( OccCControlPath controlPath )
					{
						adapter = new ControlPathAdapter();
					}, false )
					.CaseIs<OccCNode>( delegate ( OccCNode node )
					{
						adapter = new NodeAdapter();
					}, false )
					.CaseIs<OccCAttachedPart>( delegate ( OccCAttachedPart attachedPart )
					{
						// 'Case' condition order matters! Type with the widest scope goes after more specialized ones.
						adapter = new AttachedPartAdapter();
					}, false )

					.Case<OccCTerminalStrip>( delegate ( OccCTerminalStrip cStrip )
					{
						// This is an exact-type entry placed after the CaseIs group.
						adapter = new TerminalStripAdapter();
					} )
					.Evaluate( occ2D );
			// The adapter comes back without a Worker, and callers that need one must use the
			// overload below.
			return adapter;
		}

		public BaseAdapter GetAdapter( BaseOccurrence occ2D, CableDrawingWorkerBase worker )
		{
			// The type mapping lives in the single-argument overload, so mapping changes belong
			// there. This overload then sets the worker on the new adapter, storing whatever value
			// it is given.
			var adapter = GetAdapter( occ2D );
			adapter.Worker = worker;
			return adapter;
		}
		#endregion Methods
	}
}
