/*
 * Edits the end type and end size of one or more AnnotationConfiguration objects from the property
 * bar. SetValue checks the incoming objects, fills the combo with every AnnotationEndType and
 * selects the one they all share, and gives the size editor the shared size or a property with no
 * value. User edits raise ValueChanged, except while SetValue is repopulating the controls.
 * PrepareValueForSetToObj then builds, for each target object, a clone with only the fields the
 * user has set overwritten.
 */
using System;
using System.Windows.Forms;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Primitives.Editors.PropertyEditors;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public partial class AnnotationEndTypeEditor : UserControl, IPropertyBarControl
	{
		/// <summary>
		/// True only while SetValue runs, so index and value changes caused by refilling the
		/// controls are not passed on as user edits.
		/// </summary>
		private bool _killEvents;

		public AnnotationEndTypeEditor()
		{
			InitializeComponent();
		}

		public event EventHandler ValueChanged;

		public void SetValue(object[] vals, object[] senders)
		{
			bool sameEndType     = true;
			bool sameEndSize     = true;

			foreach (object tp in vals)
			{
				// Any element that is not an AnnotationConfiguration disables the editor and
				// returns before any control is touched. An empty array passes this loop and is
				// disabled below.
				if (! (tp is AnnotationConfiguration)) { this.Enabled = false; return; /*not an Annotation object*/}
			}

			_killEvents = true;
			if (vals.Length > 0)
			{
				PropDef pdef;
                int selectedIndex;

                AnnotationConfiguration acfgFirst = (AnnotationConfiguration)vals[0];

				if (vals.Length > 1)
				{
					// Each later object is compared with the first. For example, end types A, A, B
					// clear sameEndType, so the combo is left with no selection.
					for (int i = 1; i < vals.Length; i ++)
					{
						if (acfgFirst.EndType != ((AnnotationConfiguration)vals[i]).EndType)
						{
							sameEndType = false;
						} 
						if (acfgFirst.EndSize != ((AnnotationConfiguration)vals[i]).EndSize)
						{
							sameEndSize = false;
						} 
					}
				}

                selectedIndex = -1;
				cmbEndType.Items.Clear();
				// The list is rebuilt on every call from all enum values in enum order. The index
				// is kept only when every object has the same end type.
				foreach (AnnotationEndType f in Enum.GetValues(typeof(AnnotationEndType)))
				{
					EndTypeItem item = new EndTypeItem(f);
					cmbEndType.Items.Add(item);
					if (sameEndType && acfgFirst.EndType == f)
						selectedIndex = cmbEndType.Items.Count - 1;
				}
				cmbEndType.SelectedIndex = sameEndType ? selectedIndex : -1;

				pdef = new PropDef(UNIT_CLASS.LENGTH, "EndSize", PROP_TYPE.DOUBLE);
				peEndSize.Property = sameEndSize ? new Property(pdef, acfgFirst.EndSizeVH) : new Property(pdef, true);
			}
			else { this.Enabled = false; }

			_killEvents = false;
		}

		public bool ReadOnly
		{
			get { return ! this.Enabled; }
			// This setter can only disable the editor; setting it to false leaves a disabled
			// editor disabled.
			set { this.Enabled = this.Enabled && ! value; }
		}

		public object PrepareValueForSetToObj(object valueinObj)
		{
			if (valueinObj == null || ! (valueinObj is AnnotationConfiguration)) { return null; }

			// The clone keeps each object's own values where the user set nothing: no combo
			// selection keeps its end type, and empty size text keeps its size.
			AnnotationConfiguration r = ((AnnotationConfiguration)valueinObj).Clone();

			if (cmbEndType.SelectedIndex > -1)
				r.EndType = ((EndTypeItem)cmbEndType.SelectedItem).EndType;

			if (peEndSize.Property.ValueHolder.StrVal != "")
				r.EndSizeVH = peEndSize.Property.ValueHolder.Clone();

			return r;
		}

		private void cmbFrameType_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnValueChanged();
		}
		
		private void peEndSize_ValueChanged(object sender, EventArgs e)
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
        private struct EndTypeItem
        {
            public AnnotationEndType EndType;
            public EndTypeItem(AnnotationEndType endType)
            {
                EndType = endType;
            }
            public override string ToString()
            {
                // The combo text is the LRS.Instance entry indexed by "Nailboard" and the enum
                // name, which is passed twice.
                return LRS.Instance["Nailboard", this.EndType.ToString(), this.EndType.ToString()];
            }
        }
		#endregion
	}
}
