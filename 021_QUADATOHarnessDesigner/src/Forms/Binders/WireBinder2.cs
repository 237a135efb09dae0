/*
 * Shows a WireList2 in a read-only C1FlexGrid, with one row per wire holding its start pin, name,
 * color, outside diameter and end pin. SetColumns records the two pin column indexes. SetRowData
 * fills each row by position after the fixed columns. The owner-draw handler then shows each pin
 * cell as an icon plus a name from the constructor's callback, and each color cell as a cached
 * swatch.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using C1.Win.C1FlexGrid;
using System.Drawing;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Designer.Forms.Binders
{
	public class WireBinder2: FlexBinderRowReadOnly<WireList2, KeyValuePair<IOccWire,Pair<IOccPin, IOccPin>>>
	{
		/// <summary>
		/// Column indexes returned by AddColumn in SetColumns; the draw handler compares against
		/// them to pick the start or end icon.
		/// </summary>
		private int _colNodeStart;
		private int _colNodeEnd;

		private Bitmap _bmpNodeStart = Properties.Resources._16_WireBegin.ToBitmap();
		private Bitmap _bmpNodeEnd = Properties.Resources._16_WireEnd.ToBitmap();
		private PinNameRetrieve _nameCallback;
		
		public delegate string PinNameRetrieve(IOccPin pin);

		/// <summary>
		/// Swatch cache keyed by color value, created on first use in GetColorRectangle.
		/// </summary>
		private Dictionary<FlexMultiColor, Bitmap> _colorRect;
		private static readonly int bitmapSize = 16;


		public WireBinder2(PinNameRetrieve callback)
		{
			_nameCallback = callback;
		}

		protected override void SetupGridEvents()
		{
			base.SetupGridEvents();
			_grid.OwnerDrawCell += new OwnerDrawCellEventHandler(flexPins_OwnerDrawCell);
			// OwnerDrawCell is raised only while DrawMode is OwnerDraw, so without this line
			// neither the pin names nor the swatches would appear.
			_grid.DrawMode = DrawModeEnum.OwnerDraw;
		}
		protected override string GetSortingIdentifier()
		{
			return this.ToString();
		}
		protected override void SetColumns()
		{
			// SetRowData writes by offset in this order of AddColumn calls: start pin +0, name +1,
			// color +2, diameter +3, end pin +4, so reordering these calls means changing both
			// places.
			_colNodeStart = AddColumn("StartPin", Singleton<LRS>.Instance["Designer", "flxCStartPin", "flxCStartPin"], typeof(BaseOccurrence), 30, true, false).Index;
			AddColumn("WireName", Singleton<LRS>.Instance["Designer", "flxCWireName", "flxCWireName"], typeof(string), 60, true, false);
			AddColumn("Color", Singleton<LRS>.Instance["Designer", "flxCColor", "flxCColor"], typeof(FlexMultiColor), 20, false, false);
			AddColumn("Diameter", Singleton<LRS>.Instance["Designer", "flxCDiameter", "flxCDiameter"], typeof(string), 30, true, false);
			_colNodeEnd = AddColumn("EndPin", Singleton<LRS>.Instance["Designer", "flxCEndPin", "flxCEndPin"], typeof(BaseOccurrence), 30, true, false).Index;

			_grid.ExtendLastCol = true;
			base.SetColumns();
		}
		protected void flexPins_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
		{
			if (_grid[e.Row, e.Col] is IOccPin)
			{
				if (e.Col == _colNodeStart)
				{
					e.Image = _bmpNodeStart;
				}
				if (e.Col == _colNodeEnd)
				{
					e.Image = _bmpNodeEnd;
				}
				// A pin in any other column still gets its name text, only without an icon.
				e.Text = _nameCallback((IOccPin)_grid[e.Row, e.Col]);
			}
			else if (_grid[e.Row, e.Col] is FlexMultiColor)
			{
				FlexMultiColor colors = (FlexMultiColor)_grid[e.Row, e.Col];
				e.Image = GetColorRectangle(colors);
				// Clearing the text leaves only the swatch in the cell.
				e.Text = string.Empty;
			}


		}
		/// <summary>
		/// Rows whose wire key is null are left unfilled; a null pin pair leaves both pin cells
		/// null, which the draw handler does not treat as pins.
		/// </summary>
		protected override void SetRowData(KeyValuePair<IOccWire, Pair<IOccPin, IOccPin>> data, Row R, RowData<KeyValuePair<IOccWire, Pair<IOccPin, IOccPin>>> RD)
		{
			if (data.Key != null)
			{
				R[_grid.Cols.Fixed + 0] = data.Value?.First;
				R[_grid.Cols.Fixed + 1] = data.Key.Name;
				R[_grid.Cols.Fixed + 2] = data.Key.Color;
				R[_grid.Cols.Fixed + 3] = data.Key.OutsideDiameterProperty.GetDisplayValue();
				R[_grid.Cols.Fixed + 4] = data.Value?.Second;
			}
		}
		protected override RowData<KeyValuePair<IOccWire, Pair<IOccPin, IOccPin>>> CreateNewRowData(KeyValuePair<IOccWire, Pair<IOccPin, IOccPin>> D)
		{
			return new RowData<KeyValuePair<IOccWire, Pair<IOccPin, IOccPin>>>(D, 0);
		}

		/// <summary>
		/// Builds each distinct color's 16x16 bitmap once and returns the same instance on later
		/// calls, so redrawing equal colors does not regenerate it.
		/// </summary>
		private Bitmap GetColorRectangle(FlexMultiColor col)
		{
			if (_colorRect == null)
			{
				_colorRect = new Dictionary<FlexMultiColor, Bitmap>();
			}
			if (!_colorRect.ContainsKey(col))
			{
				_colorRect.Add(col, GraphUtil.GenerateColorRectangle(col, bitmapSize, bitmapSize));
			}

			return _colorRect[col];
		}
	}
}
