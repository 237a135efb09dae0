#region Usings

using System;
using System.Windows.Forms;

using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Settings;

#endregion

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	/// <summary>
	/// Filter Line control that replaces the Value column of IPGitemsModel object.
	/// </summary>
	public partial class FilterLineEdit : UserControl
	{
		#region Fields and Properties

		/// <summary>
		/// Both handlers receive the line itself, so the owner can delete it or add a new line
		/// relative to it.
		/// </summary>
		protected Action<FilterLineEdit> _deleteHandler;
		protected Action<FilterLineEdit> _addHandler;
		public bool IsReadyToDisplay { get; set; }

		/// <summary>Line index.</summary>
		public int LineIndex { get; private set; }

		#endregion Fields and Properties

		public FilterLineEdit()
		{
			// The buttons exist only after InitializeComponent, so their tooltips must be set
			// afterwards.
			InitializeComponent();

			LRS l = LRS.Instance;

			deleteItemButton.Tooltip = l["Studio", "DeleteFilterItemButtonTooltip",
				"DeleteFilterItemButtonTooltip"];

			addItemButton.Tooltip = l["Studio", "AddFilterItemButtonTooltip",
				"AddFilterItemButtonTooltip"];
		}

		/// <summary>
		/// Setting all required values on FilterLineEdit
		/// </summary>
		/// <param name="filterName">Name of filter to display</param>
		/// <param name="deleteHandler">Handler for deleteItemButton</param>
		/// <param name="addHandler">Handler for addItemButton</param>
		/// <param name="lineIndex">Index of FilterLineEdit in IPropertyBarControl</param>
		public void Set(string filterName, Action<FilterLineEdit> deleteHandler,
			Action<FilterLineEdit> addHandler, int lineIndex)
		{
			this._deleteHandler = deleteHandler;
			this._addHandler = addHandler;
			this.filterNameLabel.Text = filterName;
			// LineIndex can be set only here. It stays the same when other lines are added or
			// removed.
			this.LineIndex = lineIndex;

			this.Tag = this;	// We keep a reference to this in Tag so we can delete it from _filterLines
								// from the first pin row (or a different one, not in this pin's range)

		}

		#region Event handlers

		/// <summary>
		/// Say we want to add a new filter row
		/// </summary>
		/// <param name="sender">Object which raised event</param>
		/// <param name="e">EventArgs</param>
		private void AddItemButton_Click(object sender, EventArgs e)
		{
			// Before Set is called, both Tag and the handler are null, so a click does nothing.
			this._addHandler?.Invoke(this.Tag as FilterLineEdit);
		}

		/// <summary>
		/// Say we want to delete a filter row
		/// </summary>
		/// <param name="sender">Object which raised event</param>
		/// <param name="e">EventArgs</param>
		private void DeleteItemButton_Click(object sender, EventArgs e)
		{
			this._deleteHandler?.Invoke(this.Tag as FilterLineEdit);
		}

		#endregion Event handlers

		#region Destruction

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))	components.Dispose();

			// Releases the owner's delegates, so a disposed line holds no reference to its owner
			// and a late click invokes nothing.
			this._addHandler = null;
			this._deleteHandler = null;

			base.Dispose(disposing);
		}

		#endregion Destruction
	}
}
