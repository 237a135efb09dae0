/*
 * A grid that edits a list of string and color pairs in one of two directions. The key side must
 * be unique: strings for StringToColor, colors for ColorToString. Row 0 is never data, so grid row
 * r is item r - 1 in every event index and in the Strings and Colors arrays. CellChanged validates
 * user edits and rolls back any that break the key rule, using the value saved in BeforeEdit. The
 * _addingRow flag turns this check off while the control writes cells itself.
 */
using QUADATO.Harness.Primitives.Grids.FlexGrid.Editors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.ProjectCore.UvProcessors {
	internal class ColorStringControl : FlexFlexGrid {
		/// <summary>
		/// The direction picks which column is the unique key, and the key column is always placed
		/// at index 1.
		/// </summary>
		internal enum Direction {
			StringToColor = 1,
			ColorToString = 2
		}

		public ColorStringControl(Direction Direction)
			: base() {
			this._direction = Direction;
			this._addingRow = false;
			this.Cols.Count = 3;
			this.DrawMode = DrawModeEnum.OwnerDraw;
			if (this._direction == Direction.ColorToString) {
				this._colorColumnIdx = 1;
				this._stringColumnIdx = 2;
			} else {
				this._colorColumnIdx = 2;
				this._stringColumnIdx = 1;
			}

			// The width is split 2:1 from the control width at construction time. For example, a
			// width of 150 gives the string column 100 and the color column 50.
			this.Cols[this._stringColumnIdx].Width = this.Width * 2 / 3;
			this.Cols[this._colorColumnIdx].Width = this.Width / 3;
			this.Cols[this._colorColumnIdx].AllowResizing = false;
			this.Cols[this._colorColumnIdx].DataType = typeof(FlexColor);
			ColorPickerFlexGrid Editor = new ColorPickerFlexGrid();
			Editor.AlphaEnabled = false;
			Editor.DisabledAlphaValue = 1f;
			this.Cols[this._colorColumnIdx].Editor = Editor;

			this.Cols[this._colorColumnIdx].AllowSorting = false;


			this.Cols[this._stringColumnIdx].DataType = typeof(String);
			this.Cols[this._stringColumnIdx].AllowSorting = false;

			// Only row 0 remains, so the list starts empty. With AllowAddNew off, rows come only
			// from AddItem and AddRow.
			this.Rows.Count = 1;
			this.AllowAddNew = false;

			this.BeforeEdit += new RowColEventHandler(this.ColorStringControl_BeforeEdit);
			this.CellChanged += new RowColEventHandler(this.ColorStringControl_CellChanged);
			this.OwnerDrawCell += new OwnerDrawCellEventHandler(ColorStringControl_OwnerDrawCell);
		}

		public event ItemAddedEventHandler ItemAdded;

		protected void OnItemAdded(ItemAddedEventArgs Args) {
			ItemAddedEventHandler ItemAdded = this.ItemAdded;
			if (ItemAdded != null) {
				ItemAdded(this, Args);
			}
		}

		public event ItemChangedEventHandler ItemChanged;


		protected virtual void OnItemChanged(ItemChangedEventArgs Args) {
			ItemChangedEventHandler ItemChanged = this.ItemChanged;
			if (ItemChanged != null) {
				ItemChanged(this, Args);
			}
		}

		protected virtual void OnItemAdded(ItemChangedEventArgs Args) {
			ItemChangedEventHandler ItemChanged = this.ItemChanged;
			if (ItemChanged != null) {
				ItemChanged(this, Args);
			}
		}

		public event ItemsRemovedEventHandler ItemsRemoved;

		protected virtual void OnItemsRemoved(ItemsRemovedEventArgs Args) {
			ItemsRemovedEventHandler ItemsRemoved = this.ItemsRemoved;
			if (ItemsRemoved != null) {
				ItemsRemoved(this, Args);
			}
		}


		/// <summary>
		/// A pair is rejected only when both halves are blank, meaning a null or empty string
		/// together with FlexColor.Zero. Key uniqueness is not checked here. The cells are written
		/// under _addingRow, so CellChanged neither validates nor reports them.
		/// </summary>
		public Boolean AddItem(String String, FlexColor Color) {
			if (String.IsNullOrEmpty(String)
				&& Color == FlexColor.Zero) {
				return false;
			}
			Row row = this.Rows.Add();
			this._addingRow = true;
			row[this._stringColumnIdx] = String;
			row[this._colorColumnIdx] = Color;
			this._addingRow = false;
			OnItemAdded(new ItemAddedEventArgs(Color, String));

			return true;
		}

		/// <summary>
		/// The counter starts at Rows.Count, which includes row 0. With two items the first label
		/// tried is "Text 3" (the word comes from LRS). If that label exists, "Text 4" is tried,
		/// and so on.
		/// </summary>
		public Boolean AddRow() {
			this._addingRow = true;
			// The number is raised until the text is not already in the grid.
			int number = this.Rows.Count;
			string Text;
			while (this.Strings.Contains(Text = string.Format("{0} {1}", Singleton<LRS>.Instance["Controls", "ChangeTypeEnum.Text", "Text"], number.ToString())))
				number++;
			this.AddItem(Text, FlexColor.Invalid);
			this._addingRow = false;
			return true;
		}		

		/// <summary>
		/// Walks the selection from its end and records each row's item index (grid index minus 1)
		/// before removing it. Duplicate indices are dropped, and one ItemsRemoved event is raised
		/// after all the removals.
		/// </summary>
		public Boolean RemoveSelectedRows() {
			this._addingRow = true;
			ItemsRemovedEventArgs Args = new ItemsRemovedEventArgs();
			for (int i = this.Rows.Selected.Count - 1; i >= 0; i--) {
				Args.Add(this.Rows.Selected[i].Index - 1);
				this.Rows.Remove(this.Rows.Selected[i].Index);
			}
			OnItemsRemoved(Args);
			this._addingRow = false;
			return true;
		}

		/// <summary>
		/// Enforced only when strings are the key. A null or empty string is refused, and so is a
		/// string equal (case-sensitive) to that of any other data row.
		/// </summary>
		protected Boolean StringChangeAllowed(int Row) {
			if (this._direction == Direction.ColorToString) {
				return true;
			}
			if (string.IsNullOrEmpty(this.Rows[Row][this._stringColumnIdx] as string)) {
				return false;
			}
			int Count = this.Rows.Count;
			for (int i = 1; i < Count; i++) {
				if (i != Row
					&& (string.Compare(this.Rows[i][this._stringColumnIdx] as string, this.Rows[Row][this._stringColumnIdx] as string, false) == 0)) {
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Enforced only when colors are the key. The change is refused if any other data row holds
		/// a color equal under FlexColor's == operator.
		/// </summary>
		protected Boolean ColorChangeAllowed(int Row) {
			if (this._direction == Direction.StringToColor) {
				return true;
			}
			FlexColor RowColor = (FlexColor)base[Row, this._colorColumnIdx];
			Int32 count = this.Rows.Count;
			for (int i = 1; i < count; i++) {
				if (i != Row
					&& ((FlexColor)this.Rows[i][this._colorColumnIdx]) == RowColor) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Element i is grid row i + 1, so an empty grid gives an empty array. Colors uses the same
		/// mapping.
		/// </summary>
		public String[] Strings {
			get {
				String[] StringsCollection = new String[this.Rows.Count - 1];
				for (int i = 0, iMax = this.Rows.Count - 1; i < iMax; i++) {
					StringsCollection[i] = base[i + 1, this._stringColumnIdx] as String;
				}
				return StringsCollection;
			}
		}
		public FlexColor[] Colors {
			get {
				FlexColor[] Colors = new FlexColor[this.Rows.Count - 1];
				for (int i = 0, iMax = this.Rows.Count - 1; i < iMax; i++) {
					Colors[i] = (FlexColor)base[i + 1, this._colorColumnIdx];
				}
				return Colors;
			}
		}

		/// <summary>
		/// Assignments made while _addingRow is set are ignored. A change that breaks the key rules
		/// is undone and raises no ItemChanged.
		/// </summary>
		private void ColorStringControl_CellChanged(Object sender, RowColEventArgs e) {
			if (this._addingRow) {
				return;
			}
			// Any column other than the string column is treated as the color column.
			if (e.Col == this._stringColumnIdx) {
				if (!this.StringChangeAllowed(e.Row)) {
					this.RestoreValueBeforeEdit(e.Row, e.Col);
					return;
				}
				OnItemChanged(new ItemChangedEventArgs((FlexColor)this.Rows[e.Row][this._colorColumnIdx],
					this.Rows[e.Row][this._stringColumnIdx] as String,
					e.Row - 1,
					StringColorItemType.String));
			} else {
				if (!ColorChangeAllowed(e.Row)) {
					this.RestoreValueBeforeEdit(e.Row, e.Col);
					return;
				}
				OnItemChanged(new ItemChangedEventArgs((FlexColor)this.Rows[e.Row][this._colorColumnIdx],
					this.Rows[e.Row][this._stringColumnIdx] as String,
					e.Row - 1,
					StringColorItemType.Color));
			}
		}

		private void ColorStringControl_BeforeEdit(Object sender, RowColEventArgs e) {
			// Only one value is kept, so it always belongs to the most recent edit.
			this._valueBeforeEdit = this[e.Row, e.Col];
		}

		/// <summary>
		/// The saved value is written back with _addingRow set, so the restoring write skips
		/// validation and raises no ItemChanged.
		/// </summary>
		private void RestoreValueBeforeEdit(int Row, int Col) {
			this._addingRow = true;
			this[Row, Col] = this._valueBeforeEdit;
			this._addingRow = false;
		}

		/// <summary>
		/// For a FlexColor cell, shows a 16x16 image with a 15x15 swatch filled from the top left,
		/// and replaces the cell text with the color's name.
		/// </summary>
		void ColorStringControl_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e) {
			C1FlexGrid grid = sender as C1FlexGrid;
			if (grid == null)
				return;
			if (grid[e.Row, e.Col] is FlexColor) {
				FlexColor color;
				Bitmap bitmap = new Bitmap(16, 16);
				using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap)) {
					if (grid[e.Row, e.Col] == null) {
						color = FlexColor.White;
					} else {
						color = (FlexColor)grid[e.Row, e.Col];
					}
					using (SolidBrush brush = new SolidBrush((Color)color)) {
						graphics.FillRectangle(brush, 0, 0, 15, 15);
					}
				}
				e.Image = bitmap;
				e.Text = FlexColors.GetName(color);
			}
		}

		protected int _colorColumnIdx;
		protected int _stringColumnIdx;
		/// <summary>
		/// Set while the control itself writes cells. CellChanged returns at once while it is true.
		/// </summary>
		protected Boolean _addingRow;
		private Direction _direction;
		private Object _valueBeforeEdit;
	}

	#region ItemAddedEventArgs
	internal class ItemAddedEventArgs : EventArgs {
		protected FlexColor _color;
		protected String _string;

		internal ItemAddedEventArgs(FlexColor Color, String String) {
			this._color = Color;
			this._string = String;
		}

		public virtual FlexColor Color {
			get {
				return this._color;
			}
		} //Color

		public virtual String String {
			get {
				return this._string;
			}
		}//String
	}//ItemAddedEventArgs
	#endregion

	#region ItemChangedEventArgs
	/// <summary>
	/// Adds the item index (grid row minus 1) and which half of the pair changed.
	/// </summary>
	internal class ItemChangedEventArgs : ItemAddedEventArgs {
		protected int _index;
		protected StringColorItemType _itemType;

		internal ItemChangedEventArgs(FlexColor Color, String String, int Index, StringColorItemType ItemType)
			: base(Color, String) {
			this._index = Index;
			this._itemType = ItemType;
		}

		public int Index {
			get {
				return this._index;
			}
		}
		public StringColorItemType ItemType {
			get {
				return this._itemType;
			}
		}
	}
	#endregion

	#region ItemsRemovedEventArgs
	internal class ItemsRemovedEventArgs : EventArgs {
		protected List<int> _indices;

		internal ItemsRemovedEventArgs()
			: base() {
			this._indices = new List<int>();
		}

		/// <summary>
		/// Each index is stored only once. Indices returns a copy of the list.
		/// </summary>
		public void Add(int Index) {
			if (!this._indices.Contains(Index)) {
				this._indices.Add(Index);
			}
		}
		public int[] Indices {
			get {
				return this._indices.ToArray();
			}
		}
	}
	#endregion

	internal class ColorEqualityComparer : IEqualityComparer<Color> {
		static ColorEqualityComparer() {
			_Instance = new ColorEqualityComparer();
		}

		/// <summary>
		/// Compares by ARGB value only, so a named color and an unnamed color with the same ARGB
		/// value count as equal, which Color's own equality does not.
		/// </summary>
		public Boolean Equals(Color x, Color y) {
			return x.ToArgb() == y.ToArgb();
		}

		public Int32 GetHashCode(Color obj) {
			return obj.GetHashCode();
		}

		public static ColorEqualityComparer Instance {
			get {
				return _Instance;
			}
		}

		private static ColorEqualityComparer _Instance;
	}
}
