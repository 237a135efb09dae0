/*
 * Grid row for a platform connection line, that is, a wire. UpdateFlags computes placement flags
 * from the matching designer occurrence, and UpdateState turns the parent check and those flags
 * into a ModelState. Placed wires are checked for replacement and reconnection. Unplaced wires are
 * checked for problems with their ends, flat connectors and a missing cable member.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
	public class WireViewModel : ObjectViewModelBase
	{
		public WireViewModel()
		{
		}

		public WireViewModel(ConnectionLine dataModel)
			: base(dataModel)
		{
		}

		/// <summary>
		/// Gives null instead of throwing when the data model is not a ConnectionLine.
		/// </summary>
		private ConnectionLine? ConnectionModel => DataModel as ConnectionLine;

		public override string PartFrom
		{
			get
			{
				// A missing source end shows as an empty string.
				var source = ((ConnectionLine)DataModel).GetSource();
				if (source == null)
				{
					return string.Empty;
				}

				return source.ComposeFullName();
			}
		}

		public override string PartTo
		{
			get
			{
				var target = ((ConnectionLine)DataModel).GetTarget();
				if (target == null)
				{
					return string.Empty;
				}

				return target.ComposeFullName();
			}
		}

    		public override void UpdateState(FlexDesigner org)
    		{
    			// An invalid parent outranks every flag.
    			if (!IsParentValid())
    			{
    				State = ModelState.Missing;
    				return;
    			}
    
    			if (Flags.Placed)
    			{
    				// Replace outranks reconnect. With neither set, a placed wire is simply
    				// Placed.
    				State = Flags.ForReplace ? ModelState.NeedReplace : Flags.ForReconnect ? ModelState.NeedReconect : ModelState.Placed;
    				return;
    			}
    
    			var state = Flags.IsNotBlockedForPlacing ? ModelState.ReadyToPlace : ModelState.Missing;
    			var parentLine = ConnectionModel.GetParentLine();
    			// A wire whose parent line was imported as Connectors shows as Placed, even when
    			// unplaced or blocked.
    			if (parentLine != null && parentLine.ImportType == ImportType.Connectors)
    			{
    				state = ModelState.Placed;
    			}

    			State = state;
    		}

    		public override void UpdateFlags(FlexDesigner org, BaseOccurrence occ, PlatformDataSearcher searcher)
    		{
    			// Placed and unplaced wires get separate checks, so problem flags are recomputed
    			// only while the wire is unplaced.
    			if (Flags.Placed)
    			{
    				UpdateReplaceFlag(occ);
    				UpdateReconnectFlag(occ, searcher);
    			}
    			else
    			{
    				SetSpecialWireFlags(occ, searcher);
    			}
    		}

    		
    		public override bool IsParentValid()
    		{
    			// Cable connections must have a parent layer
    			if (ConnectionModel.IsCableConnection && Parent == null) return false;
    			return base.IsParentValid();
    		}
    		
    		public override void UpdateReplaceFlag(BaseOccurrence occ)
    		{
    			// Cable connections never need replacing, so only plain wires use the base check.
    			if (!ConnectionModel.IsCableConnection)
    			{
    				base.UpdateReplaceFlag(occ);
    			}
    			else
    			{
    				Flags.ForReplace = false;
    			}
    		}

    		public override string OriginalPartNumber => ConnectionModel.PartNumber;

    		protected override void InitFlags()
    		{
    			Flags = new WireViewModelFlags();
    			// Subscribes to the new flags so their change notifications reach
    			// FlagsOnPropertyChanged.
    			Flags.PropertyChanged += FlagsOnPropertyChanged;
    		}
    	
    		/// <summary>
    		/// Any problem flag makes the row invalid, even when the base checks pass.
    		/// </summary>
    		public override bool IsValid()
    		{
    			return base.IsValid()  && Flags.IsNotBlockedForPlacing;
    		}

    		private void UpdateReconnectFlag(BaseOccurrence occ, PlatformDataSearcher searcher)
    		{
    			// The designer wire is the occurrence itself when it is a single wire, otherwise a
    			// shield graph's shield wire. Any other occurrence gives null, which is passed on
    			// unchanged.
    			var wire = 
    				occ as OccSingleWireBase ??
    				(occ as OccCablesShieldGraphCond)?.ShieldWire;

    			var pairs = PlatformSearchHelper.GetWireEndPairs(ConnectionModel, wire, searcher);

    			// No end-pair result means no reconnect.
    			Flags.ForReconnect = pairs?.IsForReconnect() ?? false;
    		}

    		private void SetSpecialWireFlags(BaseOccurrence occ, PlatformDataSearcher searcher)
    		{
    			WireViewModelFlags flags = (WireViewModelFlags)Flags;
    			// Clearing first drops flags left from an earlier pass. The checks below run in
    			// order, and the first match sets its single flag and stops. For example, ends on
    			// the same pin plus a flat source connector gives only EndsOnSamePin.
    			flags.ClearFlags();
    			var connection = ConnectionModel;
    			var endsResult = PlatformSearchHelper.GetWireEnds(connection, searcher);

    			if (endsResult.State == WireEndsState.MissingConnectableEnds)
    			{
    				flags.MissingEnds = true;
    				return;
    			}

    			if (endsResult.State == WireEndsState.EndsOnSamePin)
    			{
    				flags.EndsOnSamePin = true;
    				return;
    			}

    			if (endsResult.State == WireEndsState.ParentLayerOnDifferentPin)
    			{
    				flags.ParentLayerOnDifferentPin = true;
    				return;
    			}

    			// Both ends are checked for flat connectors, and either one blocks placing.
    			if (endsResult.SourceOccPin?.Connector is { IsFlatConnector: true })
    			{
    				flags.IsConnectedToFlatConnector = true;
    				return;
    			}

    			if (endsResult.TargetOccPin?.Connector is { IsFlatConnector: true })
    			{
    				flags.IsConnectedToFlatConnector = true;
    				return;
    			}

    			if (connection.IsCableConnection)
    			{
    				// Only forked cables are checked. If no cable is found, or it is another kind,
    				// no flag is set.
    				var occCable = connection.FindCableForCableConnection(searcher) as OccCableForked;
    				if (occCable == null)
    				{
    					return;
    				}

    				// The wire counts as missing only when the cable holds no member with the
    				// connection's name.
    				if (occCable.FindInCable<BaseOccurrence>(connection.GetName()) != null)
    				{
    					return;
    				}

    				flags.MissingWireInCable = true;
    			}
    		}
	}
}
