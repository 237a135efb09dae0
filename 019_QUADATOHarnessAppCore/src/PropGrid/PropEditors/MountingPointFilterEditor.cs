/*
 * Edits a list of mounting-point name filters as a stack of FilterLineEdit rows, with an
 * AddFilterLine control below them. SetValue takes the current names and the R3DMainHandle, reuses
 * or creates one row per name, and lays the rows out. Adding or deleting never changes the list in
 * place. Instead it builds the proposed list in _listToAdd and raises ValueChanged, and the host
 * then calls PrepareCommand to turn the old and new lists into an undoable property change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.LibraryCore.Forms;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public class MountingPointFilterEditor : UserControl, IPropertyBarControlCMD
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Rows are keyed by position and reused across SetValue calls. They are never removed,
		/// only hidden when the list gets shorter.
		/// </summary>
		Dictionary<Int32, FilterLineEdit> _lineControls = new Dictionary<int, FilterLineEdit>();

		AddFilterLine _addEndControl;

		IEnumerable<string> _filterLineNames;

		List<string> _listToAdd;

		R3DMainHandle _mainHandle;

		public bool ReadOnly
		{
			get
			{
				return !Enabled;
			}
			set
			{
				// Setting true disables the control, while setting false keeps Enabled as it was,
				// so this setter never turns Enabled back on.
				Enabled = Enabled && (!value);

			}
		}

		public MountingPointFilterEditor()
		{
			InitializeComponent();
			_addEndControl = new AddFilterLine(AddEndFilter);
			Controls.Add(_addEndControl);
		}

		public void SetValue(object[] values, object[] senders)
		{
			if (values == null)
				return;

			// Only senders[0] and values[0] are read, and values[0] must be an
			// IEnumerable<string>.
			_mainHandle = senders[0] as R3DMainHandle;

			_filterLineNames = (IEnumerable<string>)values[0];

			Int32 index = 0;
			foreach (String item in _filterLineNames)
			{
				FilterLineEdit lineControl;
				if (!_lineControls.TryGetValue(index, out lineControl))
				{
					lineControl = new FilterLineEdit();
					_lineControls.Add(index, lineControl);
					Controls.Add(lineControl);
				}
				lineControl.Set(item, DeleteFilter, AddFilter, index);
				lineControl.IsReadyToDisplay = true;
				index++;
			}
			DisplayControls();
		}

		void DisplayControls()
		{
			Int32 line = 0;

			foreach (UserControl item in Controls)
			{
				// Rows filled by the latest SetValue are placed by LineIndex and shown, and rows
				// left from a longer earlier list are hidden. For example, three names followed by
				// two leaves row 2 hidden.
				if (item as FilterLineEdit is FilterLineEdit lineControl && lineControl.IsReadyToDisplay)
				{
					lineControl.Top = lineControl.LineIndex * lineControl.Height;
					lineControl.Width = Width;
					lineControl.Enabled = true;
					lineControl.Visible = true;
					lineControl.IsReadyToDisplay = false;
					line += lineControl.Height;
				}
				else if (item as FilterLineEdit is FilterLineEdit tempControl)
				{
					tempControl.Enabled = false;
					tempControl.Visible = false;
				}
			}
			_addEndControl.Top = line;
			_addEndControl.Width = Width;
			// The add control sits below the shown rows, and the editor grows tall enough to hold
			// all of them.
			Height = line + _addEndControl.Height;
		}

		protected virtual void OnValueChanged()
		{
			ValueChanged?.Invoke(this, new EventArgs());
		}

		public IUndoable PrepareCommand(IEnumerable<Object> changedObject, IGraphicsControl control)
		{
			CmdPropertyChange cmd = new CmdPropertyChange(null, false, false);

			// With no pending edit or no main handle, the command carries no change. Clearing
			// _listToAdd means one edit yields one command.
			if (_listToAdd != null && _mainHandle != null)
			{
				cmd.AddChangedItem(_mainHandle, "MatchingMountingPointsNames", _filterLineNames.ToList(), _listToAdd);
				_listToAdd = null;
			}
			return cmd;
		}

		public void AddEndFilter()
		{
			AddFilter(null);
		}

		public void AddFilter(FilterLineEdit filterLineControl)
		{
			NewFilterItem form = new NewFilterItem("NewFilterItem");
			if (form.ShowDialog() == DialogResult.OK)
			{
				_listToAdd = new List<string>();
				Int32 index = 0;
				foreach (String item in _filterLineNames)
				{
					if (filterLineControl != null)
					{
						// The new name goes before the clicked row, so names a, b, c with row 1
						// clicked and input x give a, x, b, c. When the end control is used, the
						// name is appended.
						if (filterLineControl.LineIndex == index++)
							_listToAdd.Add(form.TxtInput);
					}
					_listToAdd.Add(item);
				}
				if (filterLineControl == null)
					_listToAdd.Add(form.TxtInput);

				OnValueChanged();
			}
		}

		public void DeleteFilter(FilterLineEdit filterLineControl)
		{
			_listToAdd = new List<string>();
			Int32 index = 0;
			foreach (String item in _filterLineNames)
			{
				// Copies every name except the one at the row's index, so a, b, c with row 1
				// deleted gives a, c.
				if (filterLineControl.LineIndex != index++)
					_listToAdd.Add(item);
			}
			OnValueChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				foreach (KeyValuePair<int, FilterLineEdit> item in _lineControls)
					item.Value.Dispose();
				_lineControls = null;
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public event EventHandler ValueChanged;

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MountingPointFilterEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MountingPointFilterEditor";
			this.Size = new System.Drawing.Size(162, 52);
			this.ResumeLayout(false);
		}
	}
}
