/*
 * Edits the frame type and frame visibility of one or more AnnotationConfiguration objects from
 * the property bar. SetValue fills the combo with every AnnotationFrameType and selects the shared
 * one, and sets the check box to the shared visibility or to indeterminate. Edits raise
 * ValueChanged unless SetValue is refilling the controls. PrepareValueForSetToObj returns a clone
 * of each target with only the user-set fields replaced.
 */
using System;
using System.Windows.Forms;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public partial class AnnotationFrameTypeEditor : UserControl, IPropertyBarControl
	{
		/// <summary>
		/// True only during SetValue, so changes made while refilling the combo and check box are
		/// not reported as edits.
		/// </summary>
		private bool _killEvents;

		public AnnotationFrameTypeEditor()
		{
			InitializeComponent();
		}

		public event EventHandler ValueChanged;

		public void SetValue(object[] vals, object[] senders)
		{
			bool sameFrameType   = true;
			bool sameVisibility = true;
			foreach (object tp in vals)
			{
				// A non-annotation element disables the editor and exits before _killEvents is
				// set. An empty array is disabled in the else branch below.
				if (! (tp is AnnotationConfiguration)) { this.Enabled = false; return; /*not an Annotation object*/}
			}

			_killEvents = true;
			if (vals.Length > 0)
			{
				AnnotationConfiguration a_acfg = (AnnotationConfiguration)vals[0];

				if (vals.Length > 1)
				{
					// One differing object is enough to mark a field as mixed. For example, frame
					// types X, Y leave the combo with no selection.
					for (int i = 1; i < vals.Length; i ++)
					{
						if (a_acfg.FrameType != ((AnnotationConfiguration)vals[i]).FrameType)
						{
							sameFrameType = false;
						} 
						
						if (a_acfg.FrameVisible != ((AnnotationConfiguration)vals[i]).FrameVisible)
						{
							sameVisibility = false;
						}
					}
				}

				int selectedIndex = -1;
				cmbFrameType.Items.Clear();
				foreach (AnnotationFrameType f in Enum.GetValues(typeof(AnnotationFrameType)))
				{
					FrameTypeItem item = new FrameTypeItem(f);
					cmbFrameType.Items.Add(item);
					if (sameFrameType && a_acfg.FrameType == f)
						selectedIndex = cmbFrameType.Items.Count - 1;
				}
				cmbFrameType.SelectedIndex = sameFrameType ? selectedIndex : -1;

				// Mixed visibility shows the indeterminate state, and PrepareValueForSetToObj then
				// leaves FrameVisible alone until the user checks or clears the box.
				chkVisible.CheckState = sameVisibility ? ToCheckState(a_acfg.FrameVisible) : CheckState.Indeterminate;

			}
			else { this.Enabled = false; }

			_killEvents = false;
		}

		public bool ReadOnly
		{
			get { return ! this.Enabled; }
			// This setter only ever disables; assigning false never re-enables the editor.
			set { this.Enabled = this.Enabled && ! value; }
		}

		public object PrepareValueForSetToObj(object valueinObj)
		{
			if (valueinObj == null || ! (valueinObj is AnnotationConfiguration)) { return null; }

			// Only a real combo selection and a determinate check state overwrite the clone's
			// fields.
			AnnotationConfiguration r = ((AnnotationConfiguration)valueinObj).Clone();
			
			if (cmbFrameType.SelectedIndex > -1)
				r.FrameType = ((FrameTypeItem)cmbFrameType.SelectedItem).FrameType;

			if (chkVisible.CheckState != CheckState.Indeterminate)
				r.FrameVisible = chkVisible.Checked;

			return r;
		}

		private void chkVisible_CheckedChanged(object sender, EventArgs e)
		{
			OnValueChanged();
		}

		private void cmbFrameType_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnValueChanged();
		}

		private void OnValueChanged()
		{
			if (! _killEvents && ValueChanged != null) { ValueChanged(this, new EventArgs()); }
		}

		private CheckState ToCheckState(bool isChecked)
		{
			if (! isChecked) { return CheckState.Unchecked; }
			return CheckState.Checked;
		}

		
		#region --- helper structs ---
        private struct FrameTypeItem
        {
            public AnnotationFrameType FrameType;
            public FrameTypeItem(AnnotationFrameType frameType)
            {
                FrameType = frameType;
            }
            public override string ToString()
            {
                return LRS.Instance["Nailboard", this.FrameType.ToString(), this.FrameType.ToString()];
            }
        }
		#endregion
	}
}
