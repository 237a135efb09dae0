/*
 * Draws a nailboard wire between a fan point and a fan-in pin, both of which it looks up among the
 * occurrences the nailboard has slaved to it. Until a 2D R2DFanInWire exists, length and obesity
 * sit in plain fields. Once the renderable exists, the properties read and write straight through
 * to it. Create2DRenderable builds that renderable from the two end centers. SendSignal moves its
 * ends whenever a fan-in pin child reports a transform, property or style change. Visibility can
 * be turned on only while the fan point is in fan-in mode, and every applied change is pushed to
 * the slaved objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
  /// <summary>
  /// Occurence predstavuje graficky "povraz" obsahujici skupinu drateb.
  /// </summary>
  /// 
  [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string [] { "AvoidApplyDisplayConfiguration", "Manufacturer", "Selectable", "Supplier" })]
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbFanInWire")]
  [Serializable]
  [SerializedClass("o2_faninwire")]
  public class OccNFanInWire : OccBaseNailWorkBunch
  {
    #region serializovane prvky

    // Holds the constructor's length until Create2DRenderable passes it on; this field is not
    // serialized.
    [NonSerialized]
    private float _initLength;
    [NonSerialized]
    private float _initObesity;
    #endregion serializovane prvky

    public override bool Visible
    {
      get { return base.Visible; }
      set 
      {
          // Hiding is always applied, but showing is ignored unless IsFanIn is true; propagation
          // to slaved objects happens only when the value is applied.
          if ((value == false) || (this.IsFanIn()))
              {
                  base.Visible = value;
                  PropagateVisibility(GetAllGraphicalSuborderedObjects(), value);
              }
      }
    }

    public override bool VisibleByUser
    {
      get { return base.VisibleByUser; }
      set
      {
          // Same rule as Visible: the user can show the wire only while its fan point is in fan-in
          // mode.
          if ((value == false) || (this.IsFanIn()))
              {
          base.VisibleByUser = value;
          PropagateVisibleByUser(GetAllGraphicalSuborderedObjects(), value);
        }
      }
    }
    
    /// <summary> Redukovana delka </summary>
    public float Length
    {
      get 
      {
        // Once a renderable exists it owns the value, so later writes never reach _initLength.
        R2DFanInWire r2D = GetRenderable() as R2DFanInWire;
        if (r2D != null)
          return r2D.Length;
        
        return _initLength;
      }
      set 
      {
        R2DFanInWire r2D = GetRenderable() as R2DFanInWire;
        if (r2D != null)
          r2D.Length = value;
        else
          _initLength = value;
      }
    }

    /// <summary> Obesity </summary>
    public float Obesity
    {
      get 
      {
        R2DFanInWire r2D = GetRenderable() as R2DFanInWire;
        if (r2D != null)
          return r2D.Obesity;

        return _initObesity;
      }
      set 
      {
        R2DFanInWire r2D = GetRenderable() as R2DFanInWire;
        if (r2D != null)
          r2D.Obesity = value;
        else
          _initObesity = value;
      }
    }

    /// <summary> Iterovatelna kolekce parent wires </summary>
    public IEnumerable<OccNWireBase> FanedInWires { get { return this.Parents.OfType<OccNWireBase>(); } }

    /// <summary> Selectable </summary>
    public override bool Selectable
    {
      get { return base.Selectable; }
      set { base.Selectable = value; }
    }


    #region Konstruktory

    /// <summary>
    /// Defaultni konstruktor, potrebny pro serializaci
    /// </summary>
    public OccNFanInWire()
    {
      // Fan-in wires are kept out of the tree view for both constructors.
      _treeNodeVisible = false;
    }

    // The ID joins the connector and fan point IDW values with "_" and appends "W", so "C1" and
    // "F2" give "C1_F2W".
    public OccNFanInWire(FlexNailboard nailboard, OccNConnector occConn, IFanPoint occFanPt, float length, float obesity)
      : base(nailboard, occConn.IDW + "_" + occFanPt.IDW + "W", Singleton<LRS>.Instance["Studio", nameof(OccNFanInWire), nameof(OccNFanInWire)], null)
    {
      _treeNodeVisible = false;
      
      _initLength = length;
      _initObesity = obesity;
      // Ensure that the OCC_TYPE is returned properly when requested in the snapshot mechanism
      _type = OCC_TYPE.nWIRE;
    }
    #endregion konstruktory

    #region Ostatni

    /// <summary>
    /// Provadi tvorbu 2D renderable objektu. Metoda je volana bezprostredne po vytvoreni occurence
    /// </summary>
    /// <param name="parentRndr">parent master renderable, do ktereho bude pridan vytvoreny 2D renderable</param>
    public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
    {
      Point3 fanPoint, fanInPin;
      // With no slaved fan point or fan-in pin, no renderable is built. Length and Obesity then
      // keep using the fields, and Update2DRenderable does nothing.
      if (FindFanInPoints(out fanPoint, out fanInPin) == false)
        return;

      // _visible is saved before AssignLayer runs. If layer assignment changes it, the wire ends
      // up visible only if it was visible both before and after.
      bool recentVisibility = _visible;
      R2DFanInWire r2DFanInWire = new R2DFanInWire(fanPoint, fanInPin, _initLength, _initObesity, _initObesity,
                                                   LPattern.Solid, FlexColor.Black, true);
      parentRndr.Add(r2DFanInWire);
      AddRenderable(r2DFanInWire);
      AssignLayer(zorderMan);
      _visible = (_visible && recentVisibility);
      r2DFanInWire.Visible = _visible;
    }

    // Moves both ends of an existing renderable to the current centers of the fan point and fan-in
    // pin; obesity and length are left as they are.
    public void Update2DRenderable()
    {
      R2DFanInWire r2DFanInWire = GetRenderable() as R2DFanInWire;
      Point3 fanPoint, fanInPin;
      if ((r2DFanInWire == null) || (FindFanInPoints(out fanPoint, out fanInPin) == false))
        return;

      // Both end changes are made inside one edit so the renderable sees them together.
      r2DFanInWire.BeginEdit();

      r2DFanInWire.FanPointCenter = fanPoint;
      r2DFanInWire.FanInPinCenter = fanInPin;

      r2DFanInWire.EndEdit();
    }

    // A CHILD_TRANSFORM coming from an OccNFanInPin skips the base snapshot logic entirely.
    // Relation traversal continues as RELATE with no data and no forced invoker.
    public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker,
      RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue,
      out RelationAction outAction, out object outData)
    {
      //when patching model - otherwise it causes recursion mein "OccNFanInPin.CalcNotesPostion" within SumUpRect invoked by Occurrence.Operate
      if (action == RelationAction.CHILD_TRANSFORM && prevInvoker is OccNFanInPin)
      {
        outContinue = true;
        outData = null;
        outForcedInvoker = null;
        outAction = RelationAction.RELATE;

        return;
      }
      base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker,
        out outContinue, out outAction, out outData);
    }

    public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
      RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue,
      out RelationAction outAction, out object outData, bool useSnapshot)
    {
      switch (action)
      {
        case RelationAction.CHILD_TRANSFORM:
        case RelationAction.ChildrenPropertyChanged:
        case RelationAction.VISUAL_STYLE:
          //Occurrence was changed by one of its children
          if (prevInvoker is OccNFanInPin)
          {
            List<DynamicCommandItem> items = null;
            Update2DRenderable();
            // In snapshot mode the caller gets one RETURN command for this wire; otherwise the
            // method returns null.
            if (useSnapshot == true)
            {
              DynamicCommandItem dci = new DynamicCommandItem(this, DynamicCommands.RETURN, null);
              items = new List<DynamicCommandItem>();
              items.Add(dci);
            }

            outContinue = true;
            outData = null;
            outForcedInvoker = null;
            outAction = RelationAction.RELATE;

            return items;
          }
          break;
      }
      return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker,
        out outContinue, out outAction, out outData, useSnapshot);
    }

    // These are the objects that Visible and VisibleByUser push their value to.
    public IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
    {
      return Nailboard.GetSlavedOccs<OccNFanInPin, BaseOccurrence>(this);
    }

    private bool FindFanInPoints(out Point3 fanPoint, out Point3 fanInPin)
    {
      // Both outputs start as Point3.Invalid so a false result never leaves them unassigned.
      fanPoint = Point3.Invalid;
      fanInPin = Point3.Invalid;

      IFanPoint occFanPt = Nailboard.GetSlavedOccsFirstIs<IFanPoint>(this) as IFanPoint;
      OccNFanInPin occFanInPin = Nailboard.GetSlavedOccsFirstIs<OccNFanInPin>(this) as OccNFanInPin;
      // Only the first slaved object of each kind is used, and both must exist for a true result.
      if (occFanPt == null || occFanInPin == null)
        return false;
      fanPoint = occFanPt.Center;
      fanInPin = occFanInPin.Center;

      return true;
    }

    public bool IsFanIn()
    {
      IFanPoint occFanPt = Nailboard.GetSlavedOccsFirstIs<IFanPoint>(this) as IFanPoint;
      // Returns false when no fan point is slaved, which also blocks showing the wire.
      return (occFanPt != null && occFanPt.FanSupp.FanInMode);
    }

    public IFanPoint GetFanPoint()
    {
        return Nailboard.GetSlavedOccsFirstIs<IFanPoint>(this) as IFanPoint;
    }
    #endregion ostatni

  }
}
