using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace QUADATO.Harness.Designer.Forms.Binders
{
  /// <summary>
  /// Table Binder for Virtual Pins and Occurrences Pins
  /// </summary>
  public class VirtualPinBinder : FlexBinderRowReadOnly<VirtPinList, IOccPin>
  {
    /// <summary>
    /// Maps each pin to the occurrences listed as its wires; a pin is shown only if it is a key
    /// here.
    /// </summary>
    private Dictionary<IOccPin, List<BaseOccurrence>> _listPinWire;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="listPinWire">List of pin, which should be populated</param>
    public VirtualPinBinder(Dictionary<IOccPin, List<BaseOccurrence>> listPinWire)
    {
      _listPinWire = listPinWire;
    }

    /// <summary>
    /// Setup Grid Events
    /// </summary>
    protected override void SetupGridEvents()
    {
      base.SetupGridEvents();
      // Owner drawing replaces the color value with a swatch; DrawMode must be OwnerDraw or the
      // handler is never raised.
      _grid.OwnerDrawCell += flexPins_OwnerDrawCell;
      _grid.DrawMode = DrawModeEnum.OwnerDraw;

    }

    /// <summary>
    /// Get sorting identifier to sort grid by particular column
    /// </summary>
    /// <returns>Sorting identifier</returns>
    protected override string GetSortingIdentifier()
    {
      return ToString();
    }

    /// <summary>
    /// Draw Owner Cell
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Owner Draw Args</param>
    private void flexPins_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
    {
      // Only cells holding a FlexColor are redrawn; all other cells keep the grid's default text
      // rendering.
      if (_grid[e.Row, e.Col] is FlexColor)
      {
        FlexColor color;
        Bitmap bmp = new Bitmap(16, 16);
        System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);

        // A null cell cannot pass the "is FlexColor" test above, so the white fallback is never
        // reached.
        if (_grid[e.Row, e.Col] == null)
        {
          color = FlexColor.White;
        }
        else
        {
          color = (FlexColor)_grid[e.Row, e.Col];
        }

        SolidBrush brush = new SolidBrush(color);
        // Fills 15 by 15 pixels of the 16 by 16 bitmap, leaving the last row and column unfilled.
        g.FillRectangle(brush, 0, 0, 15, 15);
        g.Dispose();
        e.Image = bmp;
        // Clearing the text keeps the color value from being printed beside the swatch.
        e.Text = string.Empty;
      }
    }


    /// <summary>
    /// Set Columns
    /// </summary>
    protected override void SetColumns()
    {
      AddColumn("PinName", LRS.Instance["Designer", "flxCPinName", "flxCPinName"], typeof(string), 60, true);
      AddColumn("Color", LRS.Instance["Designer", "flxCColor", "flxCColor"], typeof(FlexColor), 20, false);
      AddColumn("WireName", LRS.Instance["Designer", "flxCWireName", "flxCWireName"], typeof(string), 40, true);

      // The last column stretches to fill the remaining grid width.
      _grid.ExtendLastCol = true;

      base.SetColumns();
    }

    /// <summary>
    /// Set row data
    /// </summary>
    /// <param name="data">Pin</param>
    /// <param name="R">Row</param>
    /// <param name="RD">Row Data</param>
    protected override void SetRowData(IOccPin data, Row R, RowData<IOccPin> RD)
    {
      //Setting Pin Name
      if (data is OccVirtualPin)
      {
        // Input virtual pins get an "[in]" suffix and never show a connector name, e.g. "P1[in]".
        if ((data as OccVirtualPin).IsInput == true)
        {
          R[_grid.Cols.Fixed] = data.Name + "[in]";
        }
        else
        {
          if (data.Connector != null)
          {
            // Output virtual pins show their connector in brackets when one is set, e.g. "P1
            // [X3]".
            R[_grid.Cols.Fixed] = data.Name + " [" + data.Connector.Name + "]";
          }
          else
          {
            R[_grid.Cols.Fixed] = data.Name;
          }
        }
      }
      else
      {
        // Pins that are not virtual are assumed to always have a connector; a null Connector would
        // throw here.
        R[_grid.Cols.Fixed] = data.Name + " [" + data.Connector.Name + "]";
      }

      //Setting Color
      R[_grid.Cols.Fixed + 1] = data.Color;

      //Setting Wire connected to the Pin
      StringBuilder sb = new StringBuilder();
      int iter = 0;
      // The indexer throws if the pin is not a key; ShouldAddRow filters such pins out first.
      foreach (BaseOccurrence oc in _listPinWire[data])
      {
        // Names are joined with ";" and no trailing separator, e.g. "W1;W2"; an empty list gives
        // an empty string.
        if (iter > 0) { sb.Append(";"); }
        iter++;
        sb.Append(oc.Name);
      }
      R[_grid.Cols.Fixed + 2] = sb.ToString();
    }

    /// <summary>
    /// Should add row
    /// </summary>
    /// <param name="data">Pin</param>
    /// <returns>"True" if the row should be added, "False" if not</returns>
    protected override bool ShouldAddRow(IOccPin data)
    {
      // Rows are created only for pins present in the pin-to-wire map given to the constructor.
      return _listPinWire.ContainsKey(data);
    }

    /// <summary>
    /// Create new row data
    /// </summary>
    /// <param name="D">Pin</param>
    /// <returns>Row data</returns>
    protected override RowData<IOccPin> CreateNewRowData(IOccPin D)
    {
      return new RowData<IOccPin>(D, 0);
    }

  }
}
