/*
 * Edits a connector definition in a property bar. SetValue loads a definition into the controls
 * and keeps it as the baseline, and it must run before PrepareValueForSetToObj, which reads that
 * baseline. Edits raise ValueChanged when a color, shape or flat option changes, or when the
 * control or a size or count editor loses focus. PrepareValueForSetToObj then builds a definition
 * from the controls and returns the baseline itself if nothing differs.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.AppCore.Settings {
	public partial class RpConnectorP8Def : UserControl, IPropertyBarControl {
		/// <summary>
		/// Baseline definition from SetValue: compared against, carried over for its prefix, and
		/// returned when unchanged.
		/// </summary>
		private RPConnectorDefinition _cnDef;
		/// <summary>
		/// True while SetValue fills the controls, so the change events it fires do not raise
		/// ValueChanged.
		/// </summary>
		private bool init;

		public RpConnectorP8Def() {
			InitializeComponent();
		}

		public object PrepareValueForSetToObj(object valueinObj) {
			RPConnectorDefinition cnDef = new RPConnectorDefinition();
			cnDef.Color = cpiShapeColor.Color;
			cnDef.ColorPin = cpiPinColor.Color;
			cnDef.Flat = chFlat.Checked;
			cnDef.Size.Parse(peShapeSize.GetValueFromControl());
			cnDef.SizePin.Parse(pePinSize.GetValueFromControl());
			// The spinner's integer is stored as a unitless INT property, so 12 becomes 12.0.
			cnDef.PinCount = new Property(new PropDef(UNIT_CLASS.NONE, string.Empty, PROP_TYPE.INT),
				new ValueHolder(Convert.ToDouble(iiPinCount.Value)));
			if (rbCylinder.Checked)
				cnDef.Shape = RPConnectorShape.Cylinder;
			else if (rbBox.Checked)
				cnDef.Shape = RPConnectorShape.Box;
			else
				cnDef.Shape = RPConnectorShape.None;

			// Any difference from the definition passed to SetValue yields a new definition with a
			// new ID. If nothing differs, the original instance is returned unchanged. The prefix
			// is never set from a control, so it is carried over from the original.
			cnDef.PinNamePrefix = _cnDef.PinNamePrefix;
			// Sizes and pin count use EqualsWithEps rather than exact equality, so tiny
			// floating-point differences count as unchanged.
			var isChanged = (cnDef.Color != _cnDef.Color) || (cnDef.Shape != _cnDef.Shape) || (cnDef.Flat != _cnDef.Flat) ||
							(cnDef.ColorPin != _cnDef.ColorPin) || !cnDef.PinCount.ValueHolder.NumVal.EqualsWithEps(_cnDef.PinCount.ValueHolder.NumVal) ||
							!cnDef.Size.ValueHolder.NumVal.EqualsWithEps(_cnDef.Size.ValueHolder.NumVal) ||
							!cnDef.SizePin.ValueHolder.NumVal.EqualsWithEps(_cnDef.SizePin.ValueHolder.NumVal);
			if (isChanged) {
				// The new ID pairs a fresh GUID with the VERSION property's number, cast to int.
				var kooid = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.VERSION));
				kooid.ValueString();
				cnDef.ID = new GUIDVer(GuidUtils.GenerateGUID(), (int)kooid.ValueHolder.NumVal );
				return cnDef;
			}

			return _cnDef;
		}

		public event EventHandler ValueChanged;
		public void SetValue(object[] vals, object[] senders) {
			init = true;
			// Only vals[0] is read and it must be an RPConnectorDefinition, since the lines below
			// dereference it.
			_cnDef = vals[0] as RPConnectorDefinition;

			cpiShapeColor.Color = _cnDef.Color;
			peShapeSize.Property = _cnDef.Size.Clone();
			cpiPinColor.Color = _cnDef.ColorPin;
			pePinSize.Property = _cnDef.SizePin.Clone();
			iiPinCount.Value = Convert.ToInt32(_cnDef.PinCount.ValueHolder.NumVal);
			// Checking a radio button here fires rbBox_CheckedChanged, which init silences.
			if (_cnDef.Shape == RPConnectorShape.Cylinder)
				rbCylinder.Checked = true;
			else if (_cnDef.Shape == RPConnectorShape.Box)
				rbBox.Checked = true;
			else
				rbNone.Checked = true;
			chFlat.Checked = _cnDef.Flat;
			init = false;
		}

		/// <summary>
		/// Always editable; the setter is ignored.
		/// </summary>
		public bool ReadOnly {
			get { return false; }
			set { }
		}

		private void RPConnectorDef_Leave(object sender, EventArgs e) {
			OnValueChanged();
		}

		private void OnValueChanged() {
			if (ValueChanged != null && !init)
				ValueChanged.Invoke(this, new EventArgs());
		}

		private void peSize_Leave(object sender, EventArgs e) {
			OnValueChanged();
		}

		/// <summary>
		/// Shared by all three shape radio buttons. Only the newly checked one raises the event, so
		/// one shape change raises ValueChanged once, not twice.
		/// </summary>
		private void rbBox_CheckedChanged(object sender, EventArgs e) {
			if (sender.ObjectIs<RadioButtonStd>())
				if (((RadioButtonStd) sender).Checked)
					OnValueChanged();
		}

		private void cpiBackgroundColor_SelectedColorChanged(object sender, EventArgs e) {
			OnValueChanged();
		}

		private void iiPinCount_Leave(object sender, EventArgs e) {
			OnValueChanged();
		}

		private void cpiPinColor_SelectedColorChanged(object sender, EventArgs e) {
			OnValueChanged();
		}

		private void chFlat_CheckedChanged(object sender, EventArgs e) {
			OnValueChanged();
		}

		private void pePinSize_Leave(object sender, EventArgs e) {
			OnValueChanged();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			_cnDef = null;
			base.Dispose(disposing);
		}
	}
}
