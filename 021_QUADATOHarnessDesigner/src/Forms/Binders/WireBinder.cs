using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using C1.Win.C1FlexGrid;
using System.Drawing;

namespace QUADATO.Harness.Designer.Forms.Binders
{
  /// <summary>
  /// Display binder for list of wire occurrences
  /// </summary>
  public class WireBinder : FlexBinderRowReadOnly<WireList, IOccWire>
  {
    /// <summary>
    /// The pin this wire list belongs to; SetRowData dereferences it, so it must be set before rows
    /// are filled.
    /// </summary>
    private BaseOccurrence _superPin;

    /// <summary>
    /// Gets or Sets a superpin on which the binder is active
    /// </summary>
    public BaseOccurrence SuperPin
    {
      get { return _superPin; }
      set { _superPin = value; }
    }

    /// <summary>
    /// Sets up the grids events
    /// </summary>
    protected override void SetupGridEvents()
    {
      base.SetupGridEvents();
      _grid.OwnerDrawCell += flexPins_OwnerDrawCell;
      _grid.DrawMode = DrawModeEnum.OwnerDraw;
    }

    /// <summary>
    /// Gets the sorting identifier to sort grid by particular column
    /// </summary>
    /// <returns>Sorting ID</returns>
    protected override string GetSortingIdentifier()
    {
      return ToString();
    }

    /// <summary>
    /// Method to override default functionality of flex grid for drawing cell!
    /// It draws multi-color cells as a color rectangle.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Owner Draw Args</param>
    protected void flexPins_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
    {
      // Multi-color wires are drawn as a generated 16 by 16 color rectangle instead of text.
      if (_grid[e.Row, e.Col] is FlexMultiColor)
      {
        Bitmap bmp = GraphUtil.GenerateColorRectangle((FlexMultiColor)_grid[e.Row, e.Col], 16, 16);
        e.Image = bmp;
        e.Text = String.Empty;
      }
    }

    /// <summary>
    /// Setup Columns
    /// </summary>
    protected override void SetColumns()
    {
      AddColumn("WireName", LRS.Instance["Designer", "flxCWireName", "flxCWireName"], typeof(string), 60, true);
      AddColumn("Color", LRS.Instance["Designer", "flxCColor", "flxCColor"], typeof(FlexMultiColor), 20, false);
      AddColumn("Diameter", LRS.Instance["Designer", "flxCDiameter", "flxCDiameter"], typeof(string), 30, true);
      AddColumn("OpositePin", LRS.Instance["Designer", "flxCOppositePin", "flxCOppositePin"], typeof(string), 60, true);

      _grid.ExtendLastCol = true;

      base.SetColumns();
    }

    /// <summary>
    /// Sets a row data
    /// </summary>
    /// <param name="data">Wire occurrence</param>
    /// <param name="R">Row</param>
    /// <param name="RD">Row Data</param>
    protected override void SetRowData(IOccWire data, Row R, RowData<IOccWire> RD)
    {
      //Setting WireName
      if (data != null && !data.Independent)
      {
        // Non-independent wires show their top cable, e.g. "W1[C2]".
        R[_grid.Cols.Fixed] = data.Name + "[" + data.GetTopCable().Name + "]";
      }
      else
      {
        R[_grid.Cols.Fixed] = data.Name;
      }

      //Setting Color
      R[_grid.Cols.Fixed + 1] = data.Color;

      //Setting Wire Diameter
      R[_grid.Cols.Fixed + 2] = data.OutsideDiameterProperty.GetDisplayValue();

      //Setting Other pin name
      string oppPin = "";
      if (data != null)
      {
        List<BaseOccurrence> pins = data.GetEndingPins().ToList<BaseOccurrence>();
        // The pin being viewed and its slaved pins are removed so that only the far end remains
        // among the ending pins.
        pins.Remove(_superPin);

        foreach (IOccPin slavePin in _superPin.ParentOrganizer.GetSlavedOccsIs<IOccPin>(_superPin))
        {
          pins.Remove(slavePin as BaseOccurrence);
        }

        IOccPin oppositePin = null;

        // The first remaining pin that is neither virtual nor a connection pin is taken as the
        // opposite pin.
        for (int iter = 0; iter < pins.Count; iter++)
        {
          if (!(pins[iter] is OccVirtualPin) && !(pins[iter] is OccConnectionPin))
          {
            oppositePin = pins[iter] as IOccPin;
            break;
          }
        }

        // For super pins and special components the row shows the container and the first
        // connected slave pin, e.g. "X1\\P4".
        if (oppositePin is OccSuperPin || oppositePin is OccSpecialComponentBase)
        {
          IOccPin firstSlavePin = null;

          OccNode node = data.GetNode(oppositePin);
          if (node != null)
          {
            firstSlavePin = node.GetConnectedPin(false);
          }

          string connectorOf1 = null;
          if (oppositePin is OccSpecialComponentBase)
          {
            connectorOf1 = oppositePin.SpecialComponent.Name;
          }
          else if (Utils.IsTypeof<OccSuperPin>(oppositePin))
          {
            connectorOf1 = oppositePin.Connector.Name;
          }
          else if (Utils.IsTypeof<OccFlatSuperPin>(oppositePin))
          {
            connectorOf1 = oppositePin.Connector.Name;
          }
          else
          {
            connectorOf1 = "";
          }

          if (firstSlavePin != null)
          {
            oppPin = connectorOf1 + "\\" + firstSlavePin.Name;
          }
          else
          {
            // Without a connected slave pin the super pin's own name is shown, marked as
            // unconnected.
            oppPin = connectorOf1 + "\\" + oppositePin.Name + "[" + LRS.Instance["Designer", "Unconnected", "Unconnected"] + "]";
          }
        }
        else if (oppositePin != null)
        {
          if (oppositePin.Connector != null)
          {
            oppPin = oppositePin.Connector.Name + "\\" + oppositePin.Name;
          }
          else
          {
            oppPin = oppositePin.Name;
          }
        }
        else
        {
          // No real far-end pin was found, so only the unconnected label is shown.
          oppPin = LRS.Instance["Designer", "Unconnected", "Unconnected"];
        }
      }
      R[_grid.Cols.Fixed + 3] = oppPin;
    }

    /// <summary>
    /// Creates a new row data for given wire
    /// </summary>
    /// <param name="D">Wire</param>
    /// <returns>Row data</returns>
    protected override RowData<IOccWire> CreateNewRowData(IOccWire D)
    {
      return new RowData<IOccWire>(D, 0);
    }

    /// <summary>
    /// Disposes WireBinder
    /// </summary>
    public override void Dispose()
    {
      // Drops the reference to the super pin before the base dispose.
      _superPin = null;
      base.Dispose();
    }
  }
}
