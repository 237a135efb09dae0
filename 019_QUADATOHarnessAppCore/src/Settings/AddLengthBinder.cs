/*
 * Binds an AddLengthList to a FlexGrid as two editable float columns, length and percentage, with
 * one row per GlobalAddOnLength entry. Cell edits go through UpdateValue into the entry. Deletions
 * from the list arrive through the list's DataChangedFromGrid. Both kinds of change are reported
 * as this binder's DataChanged, which the owning control turns into its own ValueChanged.
 */
using static QUADATO.Harness.Core.Settings.DesignerSettings;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using System;

namespace QUADATO.Harness.AppCore.Settings
{
	public class AddLengthBinder : FlexBinderRowUpdatable<AddLengthList, GlobalAddOnLength>
	{
		private const string COLNAME_LENGTH = "Length";
		private const string COLNAME_PERCENTAGE = "Percentage";

		public event EventHandler DataChanged;

		public void OnDataChange()
		{
			if (this.DataChanged != null)
			{
				this.DataChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Maps the edited column to a field: Length goes to UpToLenth and Percentage to
		/// AddOnLength, while other columns only raise the event. The (float) cast unboxes, so
		/// value must be a boxed float, as the column DataType requests.
		/// </summary>
		protected override bool UpdateValue(QUADATO.Harness.Core.Settings.DesignerSettings.GlobalAddOnLength data, string columnName, object value, int row, int col)
        {
			switch (columnName)
			{
				case COLNAME_LENGTH:
					data.UpToLenth = (float)value;
					break;

				case COLNAME_PERCENTAGE:
					data.AddOnLength = (float)value;
					break;

				default:
					break;
			}

			OnDataChange();
            
            return base.UpdateValue(data, columnName, value, row, col);
        }

		protected override void SetColumns()
		{
			// Column order matters, because SetRowData writes by position: Length at Fixed+0 and
			// Percentage at Fixed+1.
			Column col = _grid.Cols.Add();
			col.Name = COLNAME_LENGTH;
			col.DataType = typeof(float);
			col.Caption = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Length_up_to_(m)", "Length_up_to_(m)"];
			col.Width = 50;
			col.AllowEditing = true;
			col.AllowResizing = false;
			col = _grid.Cols.Add();
			col.Name = COLNAME_PERCENTAGE;
			col.DataType = typeof(float);
			col.Caption = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Add_on_Percentage_(%)", "Add_on_Percentage_(%)"];
			col.TextAlign = TextAlignEnum.LeftCenter;
			col.Width = 60;
			col.AllowEditing = true;
			col.AllowResizing = false;

			this._grid.AllowAddNew = true;
			this._grid.AllowDelete = true;
			this._grid.AllowDragging = AllowDraggingEnum.Both;

			// Forwards deletions made through AddLengthList.Delete as this binder's DataChanged.
			_data.DataChangedFromGrid += new EventHandler(_data_DataChangedFromGrid);

			base.SetColumns();
		}

        void _data_DataChangedFromGrid(object sender, EventArgs e)
        {
            OnDataChange();
		}

		protected override void SetRowData(GlobalAddOnLength data, Row R, RowData<GlobalAddOnLength> RD)
		{
			R[_grid.Cols.Fixed + 0] = data.UpToLenth;
			R[_grid.Cols.Fixed + 1] = data.AddOnLength;
		}

		protected override RowData<GlobalAddOnLength> CreateNewRowData(GlobalAddOnLength D)
		{
			return new RowData<GlobalAddOnLength>(D, 0);
		}

		protected override string GetSortingIdentifier()
		{
			return this.ToString();
		}
	}
}
