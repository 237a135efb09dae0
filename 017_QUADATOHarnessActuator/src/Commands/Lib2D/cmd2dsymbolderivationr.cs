/*
 * Records a symbol derivation. It builds a Derivator over the scene of the first 3D view, then
 * asks in turn for the derivation input, the computed 2D symbol and a placement point. The
 * computed symbol is shown under ConstructionParent while it is placed. Finish clones it into
 * ParentRenderable and keeps that clone for Undo and Redo. Break and Finish both release the
 * derivator and empty the construction parent through ClearData.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.SymbolDerivation;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{

  [CommandRecord("SymbolDerivation")]
  public class Cmd2DSymbolDerivationR : BaseRecordableCommandGraph
  {
    #region fields

    private Derivator _derivator = null;
    private IRenderable _derivedSymbol = null;

    #endregion

    #region constructors
    
    /// <summary>
    /// Used by Recorder. Do not remove
    /// </summary>
    public Cmd2DSymbolDerivationR() { }

    public Cmd2DSymbolDerivationR(Graphics.GraphicsControls.IGraphicsControl control) : base(control) { } 

    #endregion

    #region methods

    public override void Execute()
    {
      // Takes the first view whose control is 3D and makes sure its scene is loaded before the
      // derivator reads its root node.
      var lwc = (Context as CommandContext).Views.FirstOrDefault(c => c.GraphicsControl is Graphics.GraphicsControls.IGraphicsControl3D);
      lwc.EnsureLoaded();
      _derivator = new Derivator(lwc.GraphicsControl.Scene.GetNode());

      // The derivator is created before base execution continues.
      base.Execute();
    }

    protected override IEnumerable<DataRequest> CreateDataRequests()
    {
      yield return new SymbolDerivationRequest(this,
                                               _derivator,
                                               input => _derivator.InputData = input,
                                               null);

      yield return new SymbolDerivationComputationRequest(this,
                                                          _derivator,
                                                          input =>
                                                          {
                                                            // An empty result ends the command through Break
                                                            // instead of entering placement; a non-empty one is
                                                            // shown in the construction parent.
                                                            if (_derivator.Current2DSymbol.ChildCount > 0)
                                                              ConstructionParent.Add(_derivator.Current2DSymbol);
                                                            else
                                                              this.Break();
                                                          },
                                                          null);

      yield return new Point2Request(this,
        "Position",
        input =>
        {
          // Z is always 0. The confirmed point sets the final translation and finishes, while the
          // preview handler below only moves the symbol and redraws.
          _derivator.Current2DSymbol.Translation = new MathLib.Vector3(input.X, input.Y, 0);
          Finish();
        },
        input =>
        {
          _derivator.Current2DSymbol.Translation = new MathLib.Vector3(input.X, input.Y, 0);
          RenderControl();
        })
      { DescriptionLRSKey = "csdSymbolDerivation" };
    }

    public override void Redo()
    {
      // Redo and Undo add or remove the same clone kept by Finish, before the base step runs.
      ParentRenderable.Add(_derivedSymbol);
      base.Redo();
    }

    public override void Undo()
    {
      ParentRenderable.Remove(_derivedSymbol);
      base.Undo();
    }

    public override void Break()
    {
      ClearData();
      base.Break();
    }

    public override void Finish()
    {
      Dictionary<string, string> repMap;
      // Only the first child is cloned, which is the symbol the computation request added; the
      // clone is what remains after ClearData empties the construction parent below.
      _derivedSymbol = ConstructionParent.Children.First().Clone(out repMap);
      ParentRenderable.Add(_derivedSymbol);
      // Every node in the clone gets a freshly generated name.
      _derivedSymbol.ForEach(R => R.GenerateName());      
      // Listeners are told that the library content under ParentRenderable changed.
      Singleton<EventProvider>.Instance.Invoke(NamedEvents.Part_Browser_Library_Changed, ParentRenderable);
      ClearData();
      base.Finish();
    }

    protected override BaseRecordableCommand CreateClone()
    {
      return new Cmd2DSymbolDerivationR(View);
    }

    private void ClearData()
    {
      // Nulling the field lets a repeated call skip the dispose.
      if (_derivator != null)
      {
        _derivator.Dispose();
        _derivator = null;
      }
      if (ConstructionParent != null)
        ConstructionParent.ClearChildren();
    }

    #endregion 
  }
}
