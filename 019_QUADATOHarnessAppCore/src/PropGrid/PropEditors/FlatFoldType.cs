/*
 * Selects a fold count for OccFlatPoint objects: 0 (plain), 1 (fold) or 2 (double fold), each
 * shown by its own button. SetValue merges the selected points' FlatPointSettings into a checked
 * button and an enabled-button mask. Clicks check one button and raise ValueChanged.
 * PrepareCommand then wraps one CmdD3DModifyFlatType per point, each carrying the current
 * FoldCount, into a single multi-command.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Core.Common;
using DevComponents.DotNetBar;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.CommonOcc;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public partial class FlatFoldType : UserControl, IPropertyBarControlCMD
	{
		/// <summary>
		/// Bit flags, one per button. EnableButtons adds them together, so plain plus double fold
		/// enabled gives 0x1 + 0x4 = 5, and the setter tests each bit separately.
		/// </summary>
		public const int BTN_PLAIN = 0x1;
		public const int BTN_FOLD = 0x2;
		public const int BTN_DFOLD = 0x4;

		public FlatFoldType()
		{
			InitializeComponent();
		}

		#region Fold Members

		public int FoldCount
		{
			// Returns -1 only when no button is checked.
			get { return btnPlain.Checked ? 0 : (btnFold.Checked ? 1 : (btnDFold.Checked ? 2 : -1)); }
			set { CheckFoldButtons(value); }
		}

		public int EnableButtons
		{
			get { return (btnPlain.Enabled ? BTN_PLAIN : 0) + (btnFold.Enabled ? BTN_FOLD : 0) + (btnDFold.Enabled ? BTN_DFOLD : 0); }
			set { btnPlain.Enabled = ( value & BTN_PLAIN ) != 0; btnFold.Enabled = ( value & BTN_FOLD ) != 0; btnDFold.Enabled = ( value & BTN_DFOLD ) != 0; }
		}

		private void CheckFoldButtons(int foldCnt)
		{
			// Any count at or below zero checks btnPlain; counts above 2 leave all three buttons
			// unchecked.
			btnPlain.Checked = (foldCnt <= 0);
			btnFold.Checked = (foldCnt == 1);
			btnDFold.Checked = (foldCnt == 2);
		}

		#endregion

		#region Helpers

		private void OnFoldCountChange(int fldCnt)
		{
			CheckFoldButtons(fldCnt);
			RaiseValueChanged();
		}

		#endregion

		#region Events

		private void btnFlip_Click(object sender, EventArgs e)
		{
			OnFoldCountChange(1);
		}

		private void btnDFlip_Click(object sender, EventArgs e)
		{
			OnFoldCountChange(2);
		}

		private void btnPlain_Click(object sender, EventArgs e)
		{
			OnFoldCountChange(0);
		}

		#endregion

		#region IPropertyBarControlCMD Members

		/// <summary>
		/// Returns null when changedobj holds no OccFlatPoint. The multi-command is created once,
		/// from the first point's ParentOrganizer, and every later point's command is added to it.
		/// </summary>
		public IUndoable PrepareCommand(IEnumerable<object> changedobj, QUADATO.Harness.Graphics.GraphicsControls.IGraphicsControl ctrl)
		{
			CmdOccMultiCmdHandler multicmd = null;

			foreach (object obj in changedobj)
			{
				OccFlatPoint fp = obj as OccFlatPoint;
				if (Utils.ObjectIs<OccFlatPoint>(obj))
				{
					if (multicmd == null)
						multicmd = new CmdOccMultiCmdHandler(fp.ParentOrganizer, true, true, false);
					multicmd.AddCommand(new CmdD3DModifyFlatType(fp.ParentOrganizer, fp, FoldCount), true);
				}
			}

			return multicmd;
		}

		#endregion

		#region IPropertyBarControl Members

		public event EventHandler ValueChanged;

		private void RaiseValueChanged()
		{
			if ( ValueChanged != null )
				ValueChanged(this, new EventArgs());
		}

		public void SetValue(object[] vals, object[] senders)
		{
			if (vals.Length == 0)
				return;

			// Works on the Clone() result instead of the point's FoldPointType, then merges the
			// rest. Disagreeing counts set FoldCount to -1, and masks are ANDed, so masks 0x7 and
			// 0x3 give 0x3, which leaves double fold disabled.
			FlatPointSettings fps = (FlatPointSettings) (((OccFlatPoint) vals[0]).FoldPointType.Clone());
			for (int li = 1; li < vals.Length; ++li)
			{
				if (fps.FoldCount != ((OccFlatPoint)vals[li]).FoldPointType.FoldCount)
					fps.FoldCount = -1;
				fps.ButtonMask &= ((OccFlatPoint) vals[li]).FoldPointType.ButtonMask;
			}

            CheckFoldButtons(fps.FoldCount);
			EnableButtons = fps.ButtonMask;
		}


		public bool ReadOnly { 
			get { return !btnPlain.Enabled; } 
			// Setting true disables all three buttons. Setting false while btnPlain is disabled
			// enables all three; otherwise btnFold and btnDFold can only lose, never gain, their
			// enabled state here.
			set 
			{
				if ( !btnPlain.Enabled && !value )
					btnPlain.Enabled = btnFold.Enabled = btnDFold.Enabled = true;
				else
				{
					btnPlain.Enabled = !value;
					btnDFold.Enabled &= !value;
					btnFold.Enabled &= !value;
				}
			} 
		}
		#endregion

	}
}
