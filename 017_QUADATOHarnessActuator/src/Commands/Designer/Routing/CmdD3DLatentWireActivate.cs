/*
 * Activates a latent wire by settling the pin at each of its ends, then hands the change to a
 * CmdD3DLatentWireActivateDynamic sub-command. Execute reads the wire's two parent endpoints and
 * tries to turn super-pin endpoints straight into pins. If either pin is still missing, the
 * command waits for the user to pick pins: each selection change fills the start pin first, then
 * the end pin, refreshes the endpoint highlighting and updates the prompt. Once both pins are
 * known, Finish runs the sub-command, and Undo, Redo and Dispose later pass through to it. Break
 * detaches the selection handler and clears the highlighting.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
	public class CmdD3DLatentWireActivate : CmdD3DBaseWithOp
	{
		private string _spinID = "";

		private string _epinID = "";

		private GUIDVer _sConnGV = GUIDVer.Empty;

		private GUIDVer _eConnGV = GUIDVer.Empty;

		/// <summary>
		/// The latent wire being activated; it is passed to the sub-command, and its name goes into
		/// the prompt text.
		/// </summary>
		private OccLatentWire _lwire;

		/// <summary>
		/// Start pin; null means it still has to be picked. Once both pins are set, Finish runs.
		/// </summary>
		private IOccPin _spin;

		private IOccPin _epin;

		/// <summary>
		/// Created only in Finish, so LatentWire and Wire return null until then.
		/// </summary>
		private CmdD3DLatentWireActivateDynamic _cmd;

		/// <summary>
		/// Parent endpoints kept so they can be highlighted while unresolved and cleared on Break.
		/// </summary>
		private OccControlPoint _hlPt1;

		private OccControlPoint _hlPt2;

		public OccLatentWire LatentWire
		{
			get
			{
				if (_cmd == null)
				{
					return null;
				}
				return _cmd.LatentWire;
			}
		}

		public OccWire Wire
		{
			get
			{
				if (_cmd == null)
				{
					return null;
				}
				return _cmd.Wire;
			}
		}

		public CmdD3DLatentWireActivate(FlexDesigner wsp, OccLatentWire lwire)
			: base(wsp, null)
		{
			_lwire = lwire;
			_repeatable = false;
		}

		public override void Execute()
		{
			base.Execute();
			// c is the start endpoint and n is the end endpoint; they feed _spin and _epin
			// respectively.
			CmdD3DLatentWireDynamicBase.GetParentEndpoints(_lwire, out var c, out var n);
			if (Utils.ObjectIs<OccSuperPin>(c))
			{
				_spin = GetSelectedPin(c, _sConnGV, _spinID);
			}
			if (Utils.ObjectIs<OccSuperPin>(n))
			{
				_epin = GetSelectedPin(n, _eConnGV, _epinID);
			}
			_hlPt1 = c;
			_hlPt2 = n;
			// With a pin still missing, the command stays interactive, and CanSelectOcc limits
			// what can be highlighted or selected.
			if (_spin == null || _epin == null)
			{
				HighlightParentEndpoints();
				Designer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
				RegisterSelectHighlight(CanSelectOcc, CanSelectOcc);
				UpdateDescription();
			}
			else
			{
				Finish();
			}
		}

		public override void Finish()
		{
			// The handler is detached before the sub-command runs, and tree view updates are
			// suspended around it.
			DisableTreeViewUpdate();
			Designer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
			UnregisterSelectHighlight();
			_cmd = new CmdD3DLatentWireActivateDynamic(base.Designer, _lwire, _spin, _epin, true);
			_cmd.Execute();
			EnableTreeViewUpdate();
			base.Finish();
		}

		public override void Undo()
		{
			DisableTreeViewUpdate();
			// Undo reverses the sub-command before the base undo. Redo below uses the mirror
			// order, with the base redo first.
			_cmd.Undo();
			EnableTreeViewUpdate();
			base.Undo();
			RenderControl();
		}

		public override void Redo()
		{
			base.Redo();
			DisableTreeViewUpdate();
			_cmd.Redo();
			EnableTreeViewUpdate();
			RenderControl();
		}

		protected override CmdD3DBaseWithOp CloneCommand()
		{
			return null;
		}

		public override void Dispose()
		{
			if (_cmd != null)
			{
				_cmd.Dispose();
			}
			base.Dispose();
		}

		protected override Base3DOper CreateOperator()
		{
			return new OpD3DSelectEntities(base.Designer);
		}

		public override void Break()
		{
			UnregisterSelectHighlight();
			Designer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
			DeHighlightPoint(_hlPt1);
			DeHighlightPoint(_hlPt2);
			RenderControl();
			base.Break();
		}

		protected override string GetLrsKeyForDesc(int stage)
		{
			// Example: with a start pin set and no end pin, this returns "csdActivateWireEndConn".
			// With both pins set, it returns an empty key.
			if (_spin == null && _epin == null)
			{
				return "csdActivateWireStartEndConn";
			}
			if (_spin == null)
			{
				return "csdActivateWireStartConn";
			}
			if (_epin == null)
			{
				return "csdActivateWireEndConn";
			}
			return "";
		}

		protected override void UpdateDescription()
		{
			string lrsKeyForDesc = GetLrsKeyForDesc(Stage);
			if (string.IsNullOrWhiteSpace(lrsKeyForDesc))
			{
				base.UpdateDescription();
			}
			SetDescription(Singleton<LRS>.Instance["Commands", lrsKeyForDesc, lrsKeyForDesc].FormatMe(_lwire.Name));
		}

		/// <summary>
		/// Walks up through master occurrences, recursively, until it reaches an OccControlPoint or
		/// runs out of masters.
		/// </summary>
		private OccControlPoint GetNearestCP(BaseOccurrence pin)
		{
			if (pin is OccControlPoint)
			{
				return pin as OccControlPoint;
			}
			if (pin == null)
			{
				return null;
			}
			return GetNearestCP(Designer.GetMasterOccsFirstIs<OccControlPoint>(pin));
		}

		/// <summary>
		/// Returns false when either side has no control point, so a null pin never counts as the
		/// same pin.
		/// </summary>
		private bool AreOnSamePin(BaseOccurrence p1, BaseOccurrence p2)
		{
			OccControlPoint nearestCP = GetNearestCP(p1);
			OccControlPoint nearestCP2 = GetNearestCP(p2);
			if (nearestCP != null && nearestCP2 != null)
			{
				return nearestCP == nearestCP2;
			}
			return false;
		}

		/// <summary>
		/// A connector resolves to its first slaved pin. Any other occurrence is returned only if
		/// it implements IOccPin; otherwise the result is null.
		/// </summary>
		private IOccPin GetSelectedPin(BaseOccurrence occ, GUIDVer conn, string pinID)
		{
			if (occ is OccConnector)
			{
				return occ.ParentOrganizer.GetSlavedOccsFirstIs<IOccPin>(occ) as IOccPin;
			}
			return occ as IOccPin;
		}

		private void SelectSet_SelectionChanged(object sender, EventArgs e)
		{
			// The start slot is filled first. The end slot is tried only when the selection is not
			// on the start pin's control point.
			if (_spin == null && CanSelectPin(Designer.SelectSet.SelectedItem, _sConnGV, _spinID, _epin as BaseOccurrence))
			{
				_spin = GetSelectedPin(Designer.SelectSet.SelectedItem, _sConnGV, _spinID);
			}
			else if (_epin == null && !AreOnSamePin(_spin as BaseOccurrence, Designer.SelectSet.SelectedItem) && CanSelectPin(Designer.SelectSet.SelectedItem, _eConnGV, _epinID, _spin as BaseOccurrence))
			{
				_epin = GetSelectedPin(Designer.SelectSet.SelectedItem, _eConnGV, _epinID);
			}
			HighlightParentEndpoints();
			if (_spin != null && _epin != null)
			{
				Finish();
			}
			else
			{
				UpdateDescription();
			}
		}

		private bool CanSelectPin(BaseOccurrence pin, GUIDVer conn, string pinID, BaseOccurrence opositePin)
		{
			// A pin is mapped to its connector. A connector with exactly one slaved OccPin is
			// replaced by that pin. Example: a connector with two slaved pins stays a connector
			// and passes only if it is itself an IOccPin.
			OccConnector occConnector = pin as OccConnector;
			if (occConnector == null && pin is IOccPin)
			{
				occConnector = (pin as IOccPin).Connector;
			}
			else if (occConnector != null && base.Designer.GetSlavedOccsIs<OccPin>(occConnector).CountIs(1))
			{
				pin = base.Designer.GetSlavedOccsFirstIs<OccPin>(occConnector);
			}
			// Flat points are rejected, and so are virtual pins whose super pin is flat.
			if (!(Utils.ObjectIs<IFlatPoint>(pin) || (Utils.ObjectIs<OccVirtualPin>(pin) && Utils.ObjectIs<IFlatPoint>((pin as IOccPin).SuperPin))))
			{
				return pin is IOccPin;
			}
			return false;
		}

		protected override bool CanSelectOcc(BaseOccurrence occ)
		{
			// Accepts non-flat pins, excluding virtual pins on in-line super pins and anything on
			// the same control point as a pin already chosen.
			if (Utils.ObjectIs<IOccPin>(occ) && !Utils.ObjectIs<IFlatPoint>(occ) && (!Utils.ObjectIs<OccVirtualPin>(occ) || !Utils.ObjectIs<OccInLineSuperPin>((occ as IOccPin).SuperPin)) && ((_spin == null || !AreOnSamePin(_spin as BaseOccurrence, occ)) && (_epin == null || !AreOnSamePin(_epin as BaseOccurrence, occ))))
			{
				return true;
			}
			return false;
		}

		private void HighlightParentEndpoints()
		{
			// Unresolved endpoints are highlighted and resolved ones are de-highlighted, so the
			// user sees which end still needs a pin.
			if (_hlPt1 != null)
			{
				if (_spin == null)
				{
					HighlightPoint(_hlPt1);
				}
				else
				{
					DeHighlightPoint(_hlPt1);
				}
			}
			if (_hlPt2 != null)
			{
				if (_epin == null)
				{
					HighlightPoint(_hlPt2);
				}
				else
				{
					DeHighlightPoint(_hlPt2);
				}
			}
			RenderControl();
		}

		private void HighlightPoint(OccControlPoint occ)
		{
			SetPointColor(occ, StudioSettings.Instance.SelectSetDSGColor);
		}

		private void DeHighlightPoint(OccControlPoint occ)
		{
			// Sets FlexColor.Invalid as the colour, then asks the point to update its style.
			SetPointColor(occ, FlexColor.Invalid);
			if (occ != null)
			{
				occ.UpdateStyle(false);
			}
		}

		private void SetPointColor(OccControlPoint pt, FlexColor col)
		{
			// Points without an IRenderable are left untouched.
			if (pt != null && pt.GetRenderable() is IRenderable renderable)
			{
				renderable.Color = col;
			}
		}
	}
}
