/*
 * Derives nailboard occurrences and relations from one designer occurrence that marks a point on
 * the harness: a pin, a super pin, a multi-layer end point, or a flat or inline super pin.
 * GenerateNailboardOccsByPoints picks a branch by the exact runtime type. It looks up nailboard
 * counterparts that already exist in the shared ID map and links them through AddOccOccRelation
 * and derivation-root relations to their nailboard harness. Cable fork elements are split at the
 * point by the two GenerateCableForkOccs methods, which walk slaved sub-elements depth first and
 * place a plain or fan control point in each. New occurrences are returned to the caller, except
 * the sub pins of flat or inline super pins, which go straight into the drawing and the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;

namespace QUADATO.Harness.ProjectCore
{
  public partial class FlexNailboard : Flex2DDrawing
  {
    /// <summary>
    /// Returns the nailboard occurrences created for workOcc, which may be an empty list when only
    /// relations between existing ones are added. The type tests use exact Type equality, so a
    /// subclass of a listed type that is not itself listed matches no branch. noccs maps designer
    /// IDs to nailboard occurrences, and the flat super pin branch writes new entries into it.
    /// </summary>
    private List<OccBaseNailWork> GenerateNailboardOccsByPoints(BaseOccurrence workOcc, Dictionary<string, OccBaseNailWork> noccs, FlexDesigner designer, Flex2DDrawingInputs nailInps, OccHarness harness3D)
    {
      List<OccBaseNailWork> newnOccs = new List<OccBaseNailWork>();
      Type occType = workOcc.GetType();
      // No occurrence is created in this branch. The master lookups run for all three pin types,
      // but only an exact OccVirtualPin gets connector relations.
      if (typeof(OccVirtualPin) == occType || typeof(OccDummyPinVirtual) == occType || typeof(OccPin) == occType)
      {
        OccNPin nThisPin = noccs.ContainsKey(workOcc.ID) ? noccs[workOcc.ID] as OccNPin : null;
        if (nThisPin != null)
        {
          OccSuperPin workOccSuperPin = workOcc.ParentOrganizer.GetMasterOccsFirst<OccSuperPin>(workOcc);
          OccConnectionPin workOccConnPin = workOcc.ParentOrganizer.GetMasterOccsFirst<OccConnectionPin>(workOcc);
          OccFlatSuperPin workOccFlatSuperPin = workOcc.ParentOrganizer.GetMasterOccsFirst<OccFlatSuperPin>(workOcc);
          if ((workOccSuperPin != null) || (workOccConnPin != null) || (workOccFlatSuperPin != null))
          {
            if (typeof(OccVirtualPin) == occType)
            {
              // A pin whose only master is a connection pin takes that connection pin as its root.
              OccSuperPin workOccRootPin = workOccSuperPin ?? workOccFlatSuperPin ?? (OccSuperPin)workOccConnPin;
              // Connectors come from the root super pin's masters, not the pin's own, so the
              // virtual pin is tied to every nailboard connector that owns its root.
              foreach (OccConnector workOccConn in workOccRootPin.ParentOrganizer.GetMasterOccs<OccConnector, OccConnector>(workOccRootPin))
              {
                if (noccs.ContainsKey(workOccConn.ID))
                {
                  OccNConnector nOccConn = noccs[workOccConn.ID] as OccNConnector;
                  if (nOccConn != null)
                  {
                    this.AddOccOccRelation(nOccConn, nThisPin, RelationType.NailConnectorToPin, 0, new List<RelationAction>(), false);
                  }
                }
              }
            }
          }
        }
      }
      // One nailboard pin is built for the super or connection pin, and only once a wire with a
      // nailboard path in a harness is found. Afterwards every cable fork element mastered by the
      // pin is split at it.
      if (typeof(OccSuperPin) == occType || typeof(OccConnectionPin) == occType)
      {
        OccNPin nSuperPin = null;
        // The cast also serves OccConnectionPin, which the root selection above likewise treats as
        // an OccSuperPin.
        OccSuperPin workSuperPin = (OccSuperPin)workOcc;
        foreach (IOccWire workWire in workSuperPin.GetAllWires())
        {
          OccNControlPath nPath = noccs.ContainsKey(workWire.ID) ? noccs[workWire.ID] as OccNControlPath : null;
          if (nPath != null)
          {
            // The harness is read from the path found in the map, before a shield is swapped for
            // its control path below.
            OccNHarness nHarness = nPath.GetHarness();
            if (nHarness != null)
            {
              OccNCableForkShield nShield = nPath as OccNCableForkShield;
              if (nShield != null)
              {
                // A shield stands for the control path slaved to it through
                // NailShieldToControlPath. If none is found, nPath becomes null and the is-test
                // below skips this wire.
                nPath = this.GetSlavedOccsFirst(nShield, RelationType.NailShieldToControlPath) as OccNControlPath;
              }
              if (nPath is IDrawingWireOccurrence)
              {
                // The pin and its connector and virtual-pin relations are made on the first
                // qualifying wire only. A super pin with no qualifying wire gets no nailboard pin,
                // but its cable forks are still processed below.
                if (nSuperPin == null)
                {
                  nSuperPin = new OccNPin(this, workSuperPin);
                  newnOccs.Add(nSuperPin);
                  this.AddDrawingDerivationRootRelation(nHarness, nSuperPin, null, false);
                  foreach (OccConnector workOccConn in workOcc.ParentOrganizer.GetMasterOccs<OccConnector, OccConnector>(workOcc))
                  {
                    OccBaseNailWork nOccConn;
                    if (noccs.TryGetValue(workOccConn.ID, out nOccConn) && nOccConn is OccNConnector)
                    {
                      this.AddOccOccRelation(nOccConn, nSuperPin, RelationType.NailConnectorToPin, 0, new List<RelationAction>(), true);
                    }
                  }
                  foreach (OccVirtualPin workVirtualPin in workSuperPin.Children.OfType<OccVirtualPin>())
                  {
                    OccBaseNailWork nOcc;
                    if (noccs.TryGetValue(workVirtualPin.ID, out nOcc))
                    {
                      OccNPin nVirtualPin = nOcc as OccNPin;
                      if (nVirtualPin != null)
                      {
                        // Virtual pins under the super pin hang from the new nailboard pin with
                        // the same relation type a connector uses.
                        this.AddOccOccRelation(nSuperPin, nVirtualPin, RelationType.NailConnectorToPin, 0, Enumerable.Empty<RelationAction>(), true);
                      }
                    }
                  }
                }
                // Every qualifying wire, the first included, is related to the one shared pin.
                this.AddOccOccRelation(nPath, nSuperPin, RelationType.NailWireToPin, 0, new List<RelationAction>(), false);
              }
            }
          }
        }
        foreach (OccCablesSubpartGraph workSubpart in workOcc.ParentOrganizer.GetMasterOccsIs<OccCablesSubpartGraph, OccCablesSubpartGraph>(workOcc))
        {
          OccNCableForkElement nCableElm = noccs.ContainsKey(workSubpart.ID) ? noccs[workSubpart.ID] as OccNCableForkElement : null;
          if (nCableElm != null)
          {
            // Top-level call with no parent point and a NaN parent strip length, so the element's
            // own strip length becomes the split offset.
            newnOccs.AddRange(this.GenerateCableForkOccsFromSuperPin(nCableElm, (OccSuperPin)workOcc, null, float.NaN, nailInps));
            foreach (OccNWireBase nWire in nCableElm.GetAllSubControlPaths(false).OfType<OccNWireBase>())
            {
              // Runs after the split, so each wire among the element's sub control paths gets its
              // default length to this pin.
              nWire.SetDefaultLengthToPin(workOcc.ID);
            }
          }
        }
      }
      if (typeof(OccMultiLayerEndPoint) == occType)
      {
        IControlPath topPath = ((OccMultiLayerEndPoint)workOcc).GetTopPath_First();
        if (topPath != null)
        {
          OccNCableForkElement nCableElm = noccs.ContainsKey(topPath.ID) ? noccs[topPath.ID] as OccNCableForkElement : null;
          if (nCableElm != null)
          {
            // Layers are keyed by ID and a layer returned twice is kept once, because
            // Dictionary.Add would throw on a duplicate key.
            Dictionary<string, OccControlPath> hiddenLayers = new Dictionary<string, OccControlPath>();
            foreach (OccControlPath hiddenLayer in ((OccMultiLayerEndPoint)workOcc).GetAllHiddenCableLayers())
            {
              if (!hiddenLayers.ContainsKey(hiddenLayer.ID))
              {
                hiddenLayers.Add(hiddenLayer.ID, hiddenLayer);
              }
            }
            // Starts the recursion with total strip length 0 and no parent point.
            newnOccs.AddRange(this.GenerateCableForkOccsFromMultiEndPt(nCableElm, (OccMultiLayerEndPoint)workOcc, null, 0f, float.NaN, hiddenLayers, nailInps));
          }
        }
      }
      // Needs a master connector and, for each master flat cable, nailboard counterparts of both
      // the connector and the cable. Each matching cable gets its own inline point and its own
      // nailboard flat pin.
      if (typeof(OccFlatSuperPin) == occType || typeof(OccInLineSuperPin) == occType)
      {
        OccConnector workOccConn = workOcc.ParentOrganizer.GetMasterOccsFirst<OccConnector>(workOcc);
        if (workOccConn != null)
        {
          foreach (OccFlatCable workFlatCable in workOcc.ParentOrganizer.GetMasterOccs<OccFlatCable, OccFlatCable>(workOcc))
          {
            OccNFlatCable nFlatCable = null;
            OccNConnector nOccConn = null;
            if (noccs.ContainsKey(workOccConn.ID))
            {
              nOccConn = noccs[workOccConn.ID] as OccNConnector;
            }
            if (noccs.ContainsKey(workFlatCable.ID))
            {
              nFlatCable = noccs[workFlatCable.ID] as OccNFlatCable;
            }
            if (nOccConn != null && nFlatCable != null)
            {
              OccNHarness nHarness = nFlatCable.GetHarness();
              if (nHarness != null)
              {
                OccNInlinePoint nInlinePoint = null;
                if (typeof(OccFlatSuperPin) == occType)
                {
                  // Exactly one of the two constructors runs, because occType had to equal one of
                  // these two types to enter the branch.
                  nInlinePoint = new OccNFlatPinPoint(this, nailInps, (OccFlatSuperPin)workOcc, workFlatCable);
                }
                if (typeof(OccInLineSuperPin) == occType)
                {
                  nInlinePoint = new OccNInlinePoint(this, nailInps, (OccInLineSuperPin)workOcc, workFlatCable);
                }
                this.AddDrawingDerivationRootRelation(nHarness, nInlinePoint, null, false);
                this.AddOccOccRelation(nFlatCable, nInlinePoint, RelationType.NailFlatCableToInlinePoint, 0, new List<RelationAction>(), false);
                this.AddOccOccRelation(nOccConn, nInlinePoint, RelationType.NailConnectorToPin, 0, new List<RelationAction>(), false);
                List<OccNPin> nSubPins = new List<OccNPin>();
                OccNPin nFlatPin;
                // Reuses a nailboard occurrence with the pin's ID if the drawing has one.
                // Otherwise it builds one, which requires the slaved pin to be an OccVirtualPin,
                // registers it in the drawing and in noccs, and restores its relations.
                foreach (IOccPin workPin in workOcc.ParentOrganizer.GetSlavedOccsIs<IOccPin, IOccPin>(workOcc))
                {
                  OccNPin nSubPin = this.GetOccurrenceByIDW(workPin.ID) as OccNPin;
                  if (nSubPin == null)
                  {
                    nSubPin = new OccNPin(this, (OccVirtualPin)workPin);
                    this.AddOccurrence(nSubPin);
                    // The map entry is added only when missing, so an existing entry for this ID
                    // is never overwritten.
                    if (!noccs.ContainsKey(workPin.ID))
                    {
                      noccs[workPin.ID] = nSubPin;
                    }
                    this.RestoreRelationsByWorkOccs(designer, new List<BaseOccurrence>() { workPin as BaseOccurrence }, noccs, harness3D);
                  }
                  nSubPins.Add(nSubPin);
                  this.AddOccOccRelation(nInlinePoint, nSubPin, RelationType.NailInlinePointToPin, 0, new List<RelationAction>(), false);
                }
                nFlatCable.PrepareSuperpinIdReplace(workOcc.ID, nInlinePoint.ID);
                newnOccs.Add(nInlinePoint);
                // The flat pin is built after the inline point and related to the connector, to
                // the inline point and to each sub pin collected above.
                nFlatPin = new OccNPin(this, (OccSuperPin)workOcc);
                this.AddDrawingDerivationRootRelation(nHarness, nFlatPin, null, false);
                this.AddOccOccRelation(nOccConn, nFlatPin, RelationType.NailConnectorToPin, 0, new List<RelationAction>(), true);
                this.AddOccOccRelation(nInlinePoint, nFlatPin, RelationType.NailInlinePointToPin, 0, new List<RelationAction>(), false);
                newnOccs.Add(nFlatPin);
                foreach (OccNPin nSubPin in nSubPins)
                {
                  this.AddOccOccRelation(nFlatPin, nSubPin, RelationType.NailConnectorToPin, 0, Enumerable.Empty<RelationAction>(), true);
                }
                foreach (IOccWire workWire in ((OccSuperPin)workOcc).GetAllWires())
                {
                  OccNFlatWire nFlatWire = noccs.ContainsKey(workWire.ID) ? noccs[workWire.ID] as OccNFlatWire : null;
                  // A flat wire is tied directly to the flat pin only if it has the same harness
                  // and flat cable (compared by reference) and does not already end at a pin under
                  // this super pin. Wires that reach such a pin are linked through that sub pin
                  // instead.
                  if (nFlatWire != null && object.ReferenceEquals(nHarness, nFlatWire.GetHarness()) && object.ReferenceEquals(this.GetMasterOccsFirst<OccNFlatCable>(nFlatWire), nFlatCable) && this.GetConnectedWspPin(workWire, workOcc.ID) == null)
                  {
                    this.AddOccOccRelation(nFlatWire, nFlatPin, RelationType.NailWireToPin, 0, new List<RelationAction>(), false);
                  }
                }
              }
            }
          }
        }
      }
      return newnOccs;
    }

    /// <summary>
    /// Splits a cable fork element at a multi-layer end point and recurses into slaved sub-elements
    /// that are hidden layers of that point. Other sub-elements only get the new point inserted.
    /// The split offset here is always 0, so totalStripLen keeps its starting value through the
    /// recursion.
    /// </summary>
    private List<OccBaseNailWork> GenerateCableForkOccsFromMultiEndPt(OccNCableForkElement occCableElm, OccMultiLayerEndPoint occMultiPt, OccNControlPoint occParentPt, float totalStripLen, float parentStripLen, Dictionary<string, OccControlPath> occHiddenLayers, Flex2DDrawingInputs nailInps)
    {
      OccNControlPoint nPoint;
      List<OccBaseNailWork> newnOccs = new List<OccBaseNailWork>();
      List<OccNWireBase> nWires = this.GetSlavedOccsIs<OccNWireBase, OccNWireBase>(occCableElm);
      // The choice between a plain and a fan point is made from the slaved wires and the point's
      // ID, not only from the wire count as in the super-pin variant.
      if (!NailboardDerivationUtilities.ShouldBeFanPoint(nWires, occMultiPt.ID))
      {
        nPoint = new OccNControlPoint(this, occCableElm, occMultiPt);
      }
      else
      {
        nPoint = new OccNFanControlPoint(this, nailInps, occCableElm, occMultiPt);
      }
      float stripLen = 0f;
      float diffStripLen = 0f;
      occCableElm.InsertBySplitPoint(occMultiPt.ID, occParentPt, nPoint, diffStripLen);
      // If the new point became the element's first point, it is tied to the start node, otherwise
      // to the end node. An element without the matching node type gets no node relation.
      OccNNode nNode = occCableElm.MyPoints[0] == nPoint.ID
        ? occCableElm.Children.Where(node => node is OccNNodeStart).FirstOrDefault() as OccNNode
        : occCableElm.Children.Where(node => node is OccNNodeEnd).FirstOrDefault() as OccNNode;
      if (nNode != null)
      {
        this.AddOccOccRelation(nPoint, nNode, RelationType.NailControlPointToNode, 0, new List<RelationAction>(), true);
      }
      newnOccs.Add(nPoint);
      foreach (OccNCableForkElement nSubElm in this.GetSlavedOccsIs<OccNCableForkElement, OccNCableForkElement>(occCableElm))
      {
        // Only hidden layers recurse with the new point as their parent. Visible sub-elements get
        // the point inserted with no further descent.
        if (occHiddenLayers.ContainsKey(nSubElm.IDW))
        {
          newnOccs.AddRange(this.GenerateCableForkOccsFromMultiEndPt(nSubElm, occMultiPt, nPoint, totalStripLen + diffStripLen, stripLen, occHiddenLayers, nailInps));
        }
        else
        {
          nSubElm.InsertBySplitPoint(occMultiPt.ID, nPoint, null, totalStripLen);
        }
      }
      // Called after every sub-element has been handled, with the wire list read before the split.
      occCableElm.ReplaceMultiPoint(nWires, occMultiPt.ID, nPoint, totalStripLen);
      return newnOccs;
    }

    /// <summary>
    /// Splits a cable fork element at a super pin and recurses depth first into every slaved
    /// sub-element, with the new point as its parent. The offset is the parent's strip length minus
    /// this element's: parentStripLen 120 and stripLen 80 give 40. At the top level parentStripLen
    /// is NaN and the offset is the whole strip length, for example 80.
    /// </summary>
    private List<OccBaseNailWork> GenerateCableForkOccsFromSuperPin(OccNCableForkElement occCableElm, OccSuperPin occSuperPin, OccNControlPoint occParentPt, float parentStripLen, Flex2DDrawingInputs nailInps)
    {
      OccNControlPoint nPoint;
      List<OccBaseNailWork> newnOccs = new List<OccBaseNailWork>();
      List<OccNWireBase> nWires = this.GetSlavedOccsIs<OccNWireBase, OccNWireBase>(occCableElm);
      // An element with no slaved wires gets a plain control point, otherwise a fan point. The
      // last constructor argument is true only for the top-level call.
      if (nWires.Count == 0)
      {
        nPoint = new OccNControlPoint(this, occCableElm, occSuperPin, occParentPt == null);
      }
      else
      {
        nPoint = new OccNFanControlPoint(this, nailInps, occCableElm, occSuperPin, occParentPt == null);
      }
      float stripLen = occCableElm.GetStripLength(occSuperPin.ID);
      float diffStripLen = !float.IsNaN(parentStripLen) ? parentStripLen - stripLen : stripLen;
      // A child strip longer than its parent's, for example 80 against 50 giving -30, is clamped
      // to 0 and logged rather than used as a negative offset.
      if (diffStripLen < 0f)
      {
        diffStripLen = 0f;
        Log.Warn("Error diffStripLen<0: SlaveName: {0}, ID: {1}", new object[] { occCableElm.Name, occCableElm.ID });
      }
      occCableElm.InsertBySplitPoint(occSuperPin.ID, occParentPt, nPoint, diffStripLen);
      newnOccs.Add(nPoint);
      foreach (OccNCableForkElement nSubElm in this.GetSlavedOccsIs<OccNCableForkElement, OccNCableForkElement>(occCableElm))
      {
        // Children receive this element's strip length as their parent length.
        newnOccs.AddRange(this.GenerateCableForkOccsFromSuperPin(nSubElm, occSuperPin, nPoint, stripLen, nailInps));
      }
      OccNFanControlPoint nFanPoint = nPoint as OccNFanControlPoint;
      if (nFanPoint != null)
      {
        // Fan wires are inserted only after all sub-elements are split, using the wires read at
        // the start.
        occCableElm.InsertFanPoint(nWires, occSuperPin.ID, nFanPoint, stripLen);
      }
      return newnOccs;
    }

    /// <summary>
    /// Returns the first pin slaved to the wire (OccVirtualPin, then OccDummyPinVirtual, then
    /// OccPin) that has a super pin, connection pin or flat super pin master with the given ID.
    /// Returns null if there is none. Because of the type order, a matching virtual pin wins over
    /// the other pin types.
    /// </summary>
    private IOccPin GetConnectedWspPin(IOccWire iwire, string superPinId)
    {
      BaseOccurrence wireOcc = (BaseOccurrence)iwire;
      List<BaseOccurrence> pins = new List<BaseOccurrence>();
      pins.AddRange(iwire.ParentOrganizer.GetSlavedOccs<OccVirtualPin, BaseOccurrence>(wireOcc));
      pins.AddRange(iwire.ParentOrganizer.GetSlavedOccs<OccDummyPinVirtual, BaseOccurrence>(wireOcc));
      pins.AddRange(iwire.ParentOrganizer.GetSlavedOccs<OccPin, BaseOccurrence>(wireOcc));
      foreach (BaseOccurrence pin in pins)
      {
        List<BaseOccurrence> superPins = new List<BaseOccurrence>();
        superPins.AddRange(pin.ParentOrganizer.GetMasterOccs<OccSuperPin, BaseOccurrence>(pin));
        superPins.AddRange(pin.ParentOrganizer.GetMasterOccs<OccConnectionPin, BaseOccurrence>(pin));
        superPins.AddRange(pin.ParentOrganizer.GetMasterOccs<OccFlatSuperPin, BaseOccurrence>(pin));
        foreach (BaseOccurrence superPin in superPins)
        {
          if (((OccSuperPin)superPin).ID == superPinId)
          {
            return pin as IOccPin;
          }
        }
      }
      return null;
    }
  }
}
