using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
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
  public class VirtualPinBinder2 : FlexBinderRowReadOnly<ConnList, KeyValuePair<BaseOccurrence, List<BaseOccurrence>>>
  {
    /// <summary>
    /// Supplies the displayed name for OccPin keys instead of the raw occurrence name.
    /// </summary>
    private WireBinder2.PinNameRetrieve _nameCallback;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="callback">Callback retrieving the displayed pin name</param>
    public VirtualPinBinder2(WireBinder2.PinNameRetrieve callback)
    {
      _nameCallback = callback;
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
        e.Text = string.Empty;
      }
    }


    /// <summary>
    /// Set Columns
    /// </summary>
    protected override void SetColumns()
    {
      AddColumn("PinName", LRS.Instance["Designer", "flxCPinName", "flxCPinName"], typeof(string), 100, true);
      AddColumn("Color", LRS.Instance["Designer", "flxCColor", "flxCColor"], typeof(FlexColor), 20, false);
      AddColumn("WireName", LRS.Instance["Designer", "flxCWireName", "flxCWireName"], typeof(string), 40, true);

      _grid.ExtendLastCol = true;
      // The first column carries the tree outline, so pin names are indented by node level.
      _grid.Tree.Column = 0;

      base.SetColumns();
    }

    /// <summary>
    /// Set row data
    /// </summary>
    /// <param name="data">Pin</param>
    /// <param name="R">Row</param>
    /// <param name="RD">Row Data</param>
    protected override void SetRowData(KeyValuePair<BaseOccurrence, List<BaseOccurrence>> data, Row R, RowData<KeyValuePair<BaseOccurrence, List<BaseOccurrence>>> RD)
    {
      //Setting Pin Name
      R[_grid.Cols.Fixed] = (data.Key is OccPin) ? _nameCallback((IOccPin)data.Key) : data.Key.Name;

      // Every row is a tree node so that the level set at the end can nest pins under connectors.
      R.IsNode = true;

      // Connector rows leave the color and wire columns empty and act only as group headers.
      if (!(data.Key is OccConnector))
      {
        //Setting Color
        R[_grid.Cols.Fixed + 1] = GetColor(data.Key);

        //Setting Wire connected to the Pin
        StringBuilder sb = new StringBuilder();
        int iter = 0;
        // Only IOccWire entries are listed; other occurrences in the value list are skipped.
        foreach (BaseOccurrence oc in data.Value)
        {
          if (oc is IOccWire)
          {
            if (iter > 0) { sb.Append(";"); }
            iter++;
            sb.Append(oc.Name);
          }
        }
        R[_grid.Cols.Fixed + 2] = sb.ToString();
      }

      // Level 0 is a top-level row and level 1 nests under the preceding level-0 row, so row order
      // decides the parent.
      R.Node.Level = GetNodeLevel(data.Key);
    }

    /// <summary>
    /// Create new row data
    /// </summary>
    /// <param name="D">Pin</param>
    /// <returns>Row data</returns>
    protected override RowData<KeyValuePair<BaseOccurrence, List<BaseOccurrence>>> CreateNewRowData(KeyValuePair<BaseOccurrence, List<BaseOccurrence>> D)
    {
      return new RowData<KeyValuePair<BaseOccurrence, List<BaseOccurrence>>>(D, 0);
    }

    /// <summary>
    /// Get color of OC
    /// </summary>
    /// <param name="oc">Occurrence</param>
    /// <returns>Color of occurrence</returns>
    private FlexColor GetColor(BaseOccurrence oc)
    {
      // Virtual pins are checked before OccPin so their own Color is used; a key matching none of
      // the types gets FlexColor.Invalid.
      if (oc is OccVirtualPin)
      {
        return (oc as OccVirtualPin).Color;
      }
      else if (oc is OccPin)
      {
        return (oc as OccControlPoint).Color;
      }
      else if (oc is OccSpecialComponentBase)
      {
        return (oc as OccControlPoint).Color;
      }
      else
      {
        return FlexColor.Invalid;
      }
    }

    /// <summary>
    /// Get node level
    /// </summary>
    /// <param name="data">Data</param>
    /// <returns>Tree level of the row</returns>
    private int GetNodeLevel(BaseOccurrence data)
    {
      // Any pin with a ConnectionPin goes to level 1 before the type checks, even if its type is
      // listed for level 0.
      if (data is IOccPin && (data as IOccPin).ConnectionPin != null)
      {
        return 1;
      }
      else if (data is OccPin || data is OccSuperPin || data is OccDummyPin || data is OccConnector)
      {
        return 0;
      }
      else if (data is OccVirtualPin)
      {
        return 1;
      }
      return 0;
    }

  }
}
