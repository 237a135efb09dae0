/*
 * Implements the basic endpoint occurrence and its connector lookup. For each wire that ends here,
 * GetEndPin walks the wire's ordered control-point IDs outward from this endpoint to the first
 * connector pin. GetConnectorWithMostWires counts those pins per connector and breaks ties by the
 * smaller ID, while GetConnectableConnectors returns each reachable connector once. The rest
 * controls property-grid visibility, builds the R3DEndPoint renderable, marks points as dependent
 * after loading, and takes representatives from the top paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics;

using Vector3 = QUADATO.Harness.MathLib.Vector3;
using Point3 = QUADATO.Harness.MathLib.Point3;

using QUADATO.Harness.AppCore;
using CodeGenAttributes = QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
  /// <summary>
  /// Endpoint occurrence.
  /// </summary>
    [Serializable, SerializedClass("o3_ept"), CodeGenAttributes.ApiClass(DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsEndControlPoint"), CodeGenAttributes.ApiClass(DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "OccWdEndControlPoint"), CodeGenAttributes.ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Selectable", "Supplier", "Manufacturer", "InBom", "P8Exportable", "Color" })]
   public class OccEndPoint : OccOrientedControlPoint, ITypedGraphOcc<R3DEndPoint>
   {
    // Pairs a connector with the number of wires reaching it; the count starts at 1 because an
    // entry is created only when the first such wire is seen.
    private class ConnectorCounter
    {
        public OccConnector Connector;
        public int Counter;

        public ConnectorCounter(OccConnector connector)
        {
            this.@Connector = connector;
            this.@Counter = 1;
        }
    }

    public OccEndPoint()
    {
      // Both constructors set the endpoint type and register the removed field, so every instance
      // carries the same setup.
      this._type = OCC_TYPE.wEND_POINT;
      InitializeRemovedFields();
    }

    public OccEndPoint(FlexBaseOrganizer organizer)
      : base(organizer)
    {
      this._type = OCC_TYPE.wEND_POINT;
      InitializeRemovedFields();
    }

    private void InitializeRemovedFields()
    {
      // Registers "locked" as a removed boolean field; the LockedToConnector property below stands
      // in for it in the property grid.
      this.AddRemovedField("locked", typeof(bool));
    }

        /// <summary>
        /// Gets most loaded connector at end point.
        /// </summary>
        /// <returns></returns>
        public OccConnector GetConnectorWithMostWires()
        {
            // Get all end wires of end point
            var endWires = this.GetParentOrganizer().GetMasterOccs<OccWire, OccWire>(this);
            // Counters are keyed by connector ID. Wires whose end pin is missing, has no connector
            // or no connector ID, or is an OccSpecialComponentBase are left out.
            var dict = new Dictionary<string, ConnectorCounter>();

            foreach (var endWire in endWires)
            {
                // Get end pin of wire
                var endPin = OccEndPoint.GetEndPin(this, endWire);

                // Connector can't be own target for 3D auto connect, because of flag's position
                if (endPin?.Connector?.ID != null && !(endPin is OccSpecialComponentBase))
                {
                    // Create counters
                    if (!dict.ContainsKey(endPin.Connector.ID))
                    {
                        dict.Add(endPin.Connector.ID, new ConnectorCounter(endPin.Connector));
                    }
                    else
                    {
                        // counter can't access old value, that's why dictionary is needed
                        dict[endPin.Connector.ID].Counter++;
                    }
                }
            }

            // Picks the highest count, and on equal counts the connector whose ID compares lower
            // with string.CompareTo, which is culture-sensitive. Example: A=2, B=3, C=3 gives B,
            // because C compares greater than B. With no counters the result is null.
            int greatestCount = int.MinValue;
            string greatestCountConnectorID = string.Empty;
            OccConnector occConnector = null;
            foreach (var counter in dict.Values)
            {
                //if connector has bigger counter
                if (counter.Counter > greatestCount)
                {
                    greatestCount = counter.Counter;
                    occConnector = counter.Connector;
                    greatestCountConnectorID = counter.Connector.ID;
                }
                //if connector has the same counter, but it's ID is smallest (helps create deterministic results)
                else if (counter.Counter == greatestCount && counter.Connector.ID.CompareTo(greatestCountConnectorID) < 0)
                {
                    greatestCount = counter.Counter;
                    occConnector = counter.Connector;
                    greatestCountConnectorID = counter.Connector.ID;
                }
            }

            return occConnector;
        }


    /// <summary>
        /// Gets all connectors connectable with this EP.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<OccConnector> GetConnectableConnectors()
        {
            // Uses the same end-pin rule as GetConnectorWithMostWires, but pins without a
            // connector are also collected; GetConnectors drops them.
            var endWires = this.GetParentOrganizer().GetMasterOccs<OccWire, OccWire>(this);
            var pins = new List<IOccPin>();

            foreach (var endWire in endWires)
            {
                // Get end pin of wire
                var endPin = OccEndPoint.GetEndPin(this, endWire);

                // Connector can't be own target for 3D auto connect, because of flag's position
                if (endPin != null && !(endPin is OccSpecialComponentBase))
                {
                    pins.Add(endPin);
                }
            }

            return OccEndPoint.GetConnectors(pins);
        }

        static IEnumerable<OccConnector> GetConnectors(List<IOccPin> pins)
        {
            // Keeps the first connector seen for each ID and skips pins with no connector.
            var dict = new Dictionary<string, OccConnector>();

            foreach (var pin in pins)
            {
                // Create conectors list
                if (pin.Connector != null && !dict.ContainsKey(pin.Connector.ID))
                {
                    dict.Add(pin.Connector.ID, pin.Connector);
                }
            }

            return dict.Values;
        }

    static IOccPin GetEndPin(OccEndPoint occEP, OccWire w)
    {
      // The index n stays 0 when the endpoint's ID is not in the wire's list, so the search then
      // starts from the wire's first point.
      List<string> occ = w.GetAllControlPoints();
      int n = 0;
      for (int i = 0; i < occ.Count; i++)
      {
        if (occEP.ID == occ[i])
        {
          n = i;
          break;
        }
      }

      //down
      for (int i = n + 1; i < occ.Count; i++)
      {
        // The exact type check means subclasses of OccControlPoint, such as other endpoints, count
        // as stopping points rather than being skipped.
        if (SelfControler<BaseOccurrence>.FindInstance(occ[i]).GetType() != typeof(OccControlPoint))
        {
          if (SelfControler<BaseOccurrence>.FindInstance(occ[i]) is IOccPin && (SelfControler<BaseOccurrence>.FindInstance(occ[i]) as IOccPin).PinParentPart is OccConnector)
          {
            return SelfControler<BaseOccurrence>.FindInstance(occ[i]) as IOccPin;
          }
          else
          {
            break;
          }

        }
      }

      //up
      for (int i = n - 1; i >= 0; i--)
      {
        // The same rule is applied walking back toward the wire's start; if neither direction
        // finds a connector pin, the result is null.
        if (SelfControler<BaseOccurrence>.FindInstance(occ[i]).GetType() != typeof(OccControlPoint))
        {
          if (SelfControler<BaseOccurrence>.FindInstance(occ[i]) is IOccPin && (SelfControler<BaseOccurrence>.FindInstance(occ[i]) as IOccPin).PinParentPart is OccConnector)
          {
            return SelfControler<BaseOccurrence>.FindInstance(occ[i]) as IOccPin;
          }
          else
          {
            break;
          }

        }
      }

      return null;
    }

    //Replacement for DPH attribute "Locked"
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.CPPositionalConstrain", Name = "pgnLocked", Description = "pgdLocked", Category = "pgcGeneral"), ForceRefresh]
    public OccEndPoint LockedToConnector { get { return this; } set { } }

    public R3DEndPoint ToTypedRenderable()
    {
      return GetRenderable() as R3DEndPoint;
    }

    public override List<string> ElOptionsIDs
    {
      // Reads come from the options shared by the related occurrences; writes go straight to the
      // base storage.
      get { return GetSharedElOptionsIDs(); }
      set { base.ElOptionsIDs = value; }
    }

    public override bool ShowProperty(string name)
    {
      // Exportable3D is forced visible when the designer settings export control points, even if
      // the base would hide it.
      if (name == "Exportable3D")
        if (_organizer is FlexDesigner fd)
          if (fd.Settings.ExportControlPoints)
            return true;

      if (!base.ShowProperty(name))
        return false;

      //visible in 3D with offset
      if (name == "Selectable")
        return false;

      return true;
    }

    protected override R3DControlPoint CreateRenderable(Point3 center, float radius)
    {
      return new R3DEndPoint(center, radius, RndParams);
    }

    public override void AfterDeserialize()
    {
      base.AfterDeserialize();

      //workaround for moving points by "Copy Occurrence" method (when points aren't independent on positions)
      Independent = false;
    }

    public override BaseOccurrence GetComplexEntityRepresentative()
    {
        // Uses the representative of the first top path that yields one, or null when there are no
        // top paths.
        return GetTopPath_All().OfType<BaseOccurrence>().Select(bo => bo.GetComplexEntityRepresentative()).FirstOrDefault();
    }

    public override BaseOccurrence GetCableUnitRepresentative()
    {
        // The representatives of all top paths are made distinct; the assertion reports when that
        // does not leave exactly one, and the first, or null, is still returned.
        BaseOccurrence[] rso = GetTopPath_All().OfType<BaseOccurrence>().Select(bo => bo.GetCableUnitRepresentative()).Distinct().ToArray();
        RedPillMod.Assert(rso.Length == 1, "jdoe", $"Endpoint '{Name} [{ID}]' has suspicious count of parent Paths ({rso.Length})!", true);
        return rso.FirstOrDefault();
    }
  }
}
