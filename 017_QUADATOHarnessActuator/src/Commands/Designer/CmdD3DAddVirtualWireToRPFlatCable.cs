/*
 * Adds a virtual wire with a given count to a flat cable and connects the wire's start and end
 * nodes to two of the cable's superpins. Execute first takes the cable's starting superpin as the
 * start pin. If exactly one other superpin is left, that one becomes the end pin and the wire is
 * created at once. Otherwise a selection operator lets the user pick the end pin from the
 * remaining superpins, either directly or through their connector. Undo and Redo pass through to
 * the wire-creation command, and Redo also reconnects the nodes to the stored pins.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer
{
	using System.Collections.Generic;
	using System.Linq;

	using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
	using QUADATO.Harness.Actuator.Commands.Designer.Routing;
	using QUADATO.Harness.Actuator.Operators.Designer;
	using QUADATO.Harness.Actuator.Operators.Lib3D;
	using QUADATO.Harness.Common.Extensions;
	using QUADATO.Harness.Core.Commands;
	using QUADATO.Harness.Core.Utils;
	using QUADATO.Harness.ProjectCore;
	using QUADATO.Harness.ProjectCore.Occurrences;
	using QUADATO.Harness.ProjectCore.Occurrences.Designer;

	public class CmdD3DAddVirtualWireToRPFlatCable : CmdD3DBaseWithOp
	{
		private CmdD3DCreateRPVirtualWire _cmdWire;
		private OccFlatSuperPin _startPin;
		private OccFlatSuperPin _endPin;
		private List<BaseOccurrence> _occsToSel;
		private int _count;

		public CmdD3DAddVirtualWireToRPFlatCable(FlexDesigner designer, OccFlatCable fcable, int count)
			: base(designer, fcable)
		{
			this._count = count;
			this._repeatable = false;
		}

		private OccFlatCable FlatCable => this.Occurrence as OccFlatCable;

		/// <summary>
		/// Both node properties read _cmdWire, so they can be used only after ConnectVWireAndFinish
		/// has created it.
		/// </summary>
		private IEnumerable<OccNodeStart> StartNodes => this.GetNodesFromSubCmd<OccNodeStart>();

		private IEnumerable<OccNodeEnd> EndNodes => this.GetNodesFromSubCmd<OccNodeEnd>();

		public override void Execute()
		{
			// This step fills _endPin and _occsToSel, which CreateOperator and the check below
			// read.
			this.SortSuperpins(this.FlatCable);
			base.Execute();

			// The end pin is already known here, either because only one candidate is left or
			// because it was copied by CloneCommand, so no selection is needed.
			if (this._endPin != null)
			{
				this.ConnectVWireAndFinish();
				return;
			}

			this.RegisterSelectHighlight(this.CanSelectOcc, this.CanSelectOcc);
		}

		public override void Undo()
		{
			if (this._cmdWire != null)
			{
				this._cmdWire.Undo();
			}

			base.Undo();
		}

		public override void Redo()
		{
			if (this._cmdWire != null)
			{
				this._cmdWire.Redo();
			}

			this.StartNodes.ForEach(ns => OccNode.ConnectToPoint(this.Designer, ns, this._startPin));
			this.EndNodes.ForEach(ne => OccNode.ConnectToPoint(this.Designer, ne, this._endPin));

			base.Redo();
		}

		public override void Dispose()
		{
			if (this._cmdWire != null)
			{
				this._cmdWire.Dispose();
			}

			base.Dispose();
		}

		protected override Base3DOper CreateOperator()
		{
			// No operator is created when there is nothing to pick or when the end pin has already
			// been decided.
			if (this._occsToSel == null || this._occsToSel.Count == 0 || this._endPin != null)
			{
				return null;
			}

			// An empty type list is passed here; what may be picked is decided by CanSelectOcc,
			// which Execute registers for highlighting.
			OpD3DSelectEntity oper = new OpD3DSelectEntity(this.Designer, Enumerable.Empty<System.Type>());
			oper.ObjectSelected += this.op_ObjectSelected;

			return oper;
		}

		protected override void DestroyOperator()
		{
			if (Utils.ObjectIs<OpD3DSelectEntity>(this._oper))
			{
				((OpD3DSelectEntity)this._oper).ObjectSelected -= this.op_ObjectSelected;
			}

			base.DestroyOperator();
		}

		public override void Break()
		{
			if (this._oper != null)
			{
				this.UnregisterSelectHighlight();
			}

			base.Break();
		}

		protected override CmdD3DBaseWithOp CloneCommand()
		{
			// The clone copies both pins, so a clone with an end pin skips the selection step.
			return new CmdD3DAddVirtualWireToRPFlatCable(this.Designer, this.FlatCable, this._count)
			{
				_startPin = this._startPin,
				_endPin = this._endPin
			};
		}

		protected override string GetLrsKeyForDesc(int stage)
		{
			return "csdAddVirtualWire_SelectPin";
		}

		private void SortSuperpins(OccFlatCable fcable)
		{
			// A start pin that is already set, for example one copied by CloneCommand, is kept.
			if (this._startPin == null)
			{
				this._startPin = fcable.GetStartingSuperpin();
			}

			var pins = fcable.GetSuperPins().OfType<OccFlatSuperPin>().ToList();
			pins.Remove(this._startPin);

			// A cable with superpins A, where A is the start pin, and B leaves the list [B], so B
			// becomes the end pin and nothing is offered for selection.
			if (pins.Count == 1 && this._endPin == null)
			{
				this._endPin = pins[0];
				this._occsToSel = new List<BaseOccurrence>();
			}
			else
			{
				// When more than one pin is left, or the end pin is already set, all the remaining
				// pins are selection candidates.
				this._occsToSel = pins.Cast<BaseOccurrence>().ToList();
			}
		}

		protected override bool CanSelectOcc(BaseOccurrence occ)
		{
			OccFlatSuperPin pin = this.GetSuperpin(occ);
			return pin != null && this._occsToSel != null && this._occsToSel.Contains(pin);
		}

		private void ConnectVWireAndFinish()
		{
			this._cmdWire = new CmdD3DCreateRPVirtualWire(this.Designer, this.FlatCable, this._count);
			this._cmdWire.Execute();

			this.StartNodes.ForEach(ns => OccNode.ConnectToPoint(this.Designer, ns, this._startPin));
			this.EndNodes.ForEach(ne => OccNode.ConnectToPoint(this.Designer, ne, this._endPin));
			this.Finish();
		}

		private OccFlatSuperPin GetSuperpin(BaseOccurrence conn)
		{
			// Picking a connector resolves to its superpin when that is a flat superpin; any other
			// object is cast directly and gives null if it is not a flat superpin.
			if (Utils.ObjectIs<OccConnector>(conn))
			{
				return ((OccConnector)conn).SuperPin as OccFlatSuperPin;
			}

			return conn as OccFlatSuperPin;
		}

		private void op_ObjectSelected(object sender, SelectedEventArgs e)
		{
			this._endPin = this.GetSuperpin(e.Selected);
			this.UnregisterSelectHighlight();
			this.ConnectVWireAndFinish();
		}

		private IEnumerable<T> GetNodesFromSubCmd<T>()
			where T : OccNode
		{
			// For each occurrence of the wire command, this returns the first slaved node of type
			// T; an occurrence with no such node gives a null entry.
			return this._cmdWire.Occurrences.Select(occ => this._organizer.GetSlavedOccsFirstIs<T>(occ) as T);
		}

		public static bool NeedOperator(BaseOccurrence fcable)
		{
			// Returns true for a flat cable that does not have exactly two slaved flat superpins,
			// which means the end pin cannot be picked automatically.
			return Utils.ObjectIs<OccFlatCable>(fcable) && fcable.ParentOrganizer != null && !fcable.ParentOrganizer.GetSlavedOccsIs<OccFlatSuperPin>(fcable).CountIs(2);
		}
	}
}
