/*
 * Places a connector symbol for a given connectable object through the CmdN2DPlaceSymbolFromApi
 * path. Execute first checks that the connectable belongs to the target point, which may be a fan
 * point, an inline point or a control path end symbol, and then runs the base placement.
 * GetSymbolOccurrence builds the connector symbol suited to a nailboard or a cable drawing.
 * SetUpRelations then links the new symbol to the connectable and to its parent point. For
 * nailboard points it also applies the harness scale, and for cable-drawing points it adds the
 * cable unit relation.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Nailboard.Commands.Comon2D
{
  public class CmdN2DPlaceConnObjSymbolFromApi : CmdN2DPlaceSymbolFromApi
  {
    /// <summary>
    /// The connectable object whose symbol is placed; its ID is matched against the point's
    /// connectors in Execute.
    /// </summary>
    private IConnectableOccurrence2D _connectable;
    public CmdN2DPlaceConnObjSymbolFromApi(Flex2DDrawing drawing, BaseOccurrence point, IConnectableOccurrence2D connectable, Point3 position, string libViewId)
      : base(drawing, point, position, libViewId) 
    {
      _connectable = connectable;
    }

    public override void Execute()
    {
      var pt = _point;
      if (pt is IFanPoint)
      {
        // A fan point passes only if one of its fan support's connectors in this nailboard has the
        // same ID as the connectable; inline points are checked the same way below.
        if ((pt as IFanPoint).FanSupp.GetConnectors(Nailboard).FirstOrDefault(c => c.ID == _connectable.ID) == null)
        {
          Break();
        }
      }
      else if (pt is OccNInlinePoint)
      {
        if ((pt as OccNInlinePoint).FanSupport.GetConnectors(Nailboard).FirstOrDefault(c => c.ID == _connectable.ID) == null)
        {
          Break();
        }
      }
      else if (pt is OccCControlPathEndSymbol)
      {
        // A control path end symbol passes only if its own connectable object exists and has the
        // same ID; any other point type calls Break.
        if ((pt as OccCControlPathEndSymbol).ConnectableObject == null || (pt as OccCControlPathEndSymbol).ConnectableObject.ID != _connectable.ID)
        {
          Break();
        }
      }
      else
      {
        Break();
      }

      base.Execute();
    }

    protected override BaseGraphOcc GetSymbolOccurrence()
    {
      if (Drawing is FlexNailboard)
      {
        // A nailboard casts the connectable to OccNConnector and a cable drawing casts it to
        // OccCConnectableObject, so a mismatched object reaches the constructor as null; other
        // drawings use the base class.
        return new OccNConnectorSymbol(Drawing, (IConnectableOccurrence2D)(_connectable as OccNConnector));
      }
      else if (Drawing is FlexCableDrawing)
      {
        return new OccNConnectorSymbol(Drawing, _connectable as OccCConnectableObject);
      }
      return base.GetSymbolOccurrence();
    }

    protected override void SetUpRelations()
    {
      //ConnectableOcc <=>IDN2DEquipConnectionEquipConnection. OccN2DEquipConnectionSymbol
      _drawing.AddOccOccRelation(_connectable as BaseOccurrence, _occ, Core.RelationType.IDN2DEquipConnectionEquipConnection, 0
        , new List<Core.RelationAction>(), true);
      // Nailboard points also get a child-symbol relation and, when they belong to a harness, the
      // harness scale and a derivation root relation.
      var bs = _point as OccBaseNailboard;
      if (bs != null)
      {
        Nailboard.AddOccOccRelation(bs, _occ, Core.RelationType.IDN2DChildSymbol, 0, Nailboard.GetRelActs(Core.RelationType.IDN2DChildSymbol), false);
        var pHarness = bs.GetHarness();
        if (pHarness != null)
        {
          HarnessScaleRatio hScaleFromHarness = pHarness.HarnessScale;
          // The scale is Ratio1 divided by Ratio2 in float arithmetic; for example, ratios 1 and 2
          // give 0.5.
          float harnessScaleFromHarness = (float)hScaleFromHarness.Ratio1 / (float)hScaleFromHarness.Ratio2;
          (_occ as OccBaseNailboard).Scale_VH = new Core.Props.ValueHolder(harnessScaleFromHarness);
          Nailboard.AddDrawingDerivationRootRelation(pHarness, OccAsBaseNailboard, bs, false);
        }
      }
      // Cable-drawing points instead get a child-symbol relation in the cable drawing and a
      // relation to their cable unit and sub-unit index.
      var cs = _point as OccCGraphBase;
      if (cs != null)
      {
        CableDrawing.AddOccOccRelation(_point, _occ, Core.RelationType.IDN2DChildSymbol, 0, CableDrawing.GetRelActs(Core.RelationType.IDN2DChildSymbol), false);
        CableDrawing.AddCableUnitOccRelation( cs.GetCableUnit(), cs.GetSubCableUnitIndex(), _occ );
      }
    }
  }
}
