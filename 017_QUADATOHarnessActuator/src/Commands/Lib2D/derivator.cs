/*
 * Runs a symbol derivation out of process. A work copy of a 3D model and the derivation parameters
 * are written to a shared memory file, an external HSymbolDerivator.exe is signalled, and the 2D
 * symbol it writes back is loaded into Current2DSymbol. StartComputationProcess creates the GUID
 * names and the two named auto-reset events that Compute's worker thread uses for this hand-off,
 * so it has to run before Compute. Each Compute with InputData.Compute set is one round trip:
 * signal the library-to-process event, wait on the process-to-library one, then read the result.
 * StopComputation ends the process and thread and deletes the shared files, while Dispose frees
 * the model copy and the symbol.
 */
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Interfaces;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using QUADATO.Harness.Core.SymbolDerivation;
using Application = System.Windows.Forms.Application;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
  public partial class Derivator : IDisposable
  {
    #region constants

    /// <summary>
    /// Suffixes appended to _sharedFileGUID to name the model entry, the parameter entry and the
    /// separate result file.
    /// </summary>
    public const string MODEL = "Model";
    public const string DERIVATION_PARAMETERS = "Parameters";
    public const string SYMBOL = "DerivedSymbol";

    #endregion

    #region events

    /// <summary>
    /// AfterFilter is raised on the calling thread after a hard re-filter; AfterCompute is raised
    /// on the worker thread once the symbol is attached.
    /// </summary>
    public event EventHandler AfterFilter;
    public event EventHandler AfterCompute;

    #endregion

    #region properties

    public SceneNode Origin3DModel { get; private set; }

    public SceneNode Current3DModel { get; private set; } // A work copy of origin 3D model

    public Graphics.Renderables.Common.IRenderable Current2DSymbol { get; set; }

    public SymbolDerivationData InputData { get; set; }

    #endregion

    #region Fields

    /// <summary>
    /// Nodes of these types are disposed from the work copy on every hard re-filter.
    /// </summary>
    private readonly RENDERABLE_TYPE[] NeverDisplayedRenderableTypes = new[] { RENDERABLE_TYPE.R3D_MAIO };
    private string _syncLibToProcGUID;

    private string _syncProcToLibGUID;

    private string _sharedFileGUID;

    private Process _derivationProcess;

    private Thread _comunnicationThread;

    private EventWaitHandle _syncLibToProc;

    private EventWaitHandle _syncProcToLib;
    #endregion

    #region Methods

    #region public

    public void Compute()
    {
      // Filtering and the model re-send happen only when DirtyFlag.Hard is set. Otherwise only the
      // parameters are rewritten.
      if (InputData.Dirty == DirtyFlag.Hard)
      {
        FilterRenderables();

        if (AfterFilter != null)
          AfterFilter(this, EventArgs.Empty);
      }

      if (InputData.Compute)
      {
        // Captured on the calling thread, so the worker can attach the result back on that thread.
        var uiContext = SynchronizationContext.Current;
        _comunnicationThread = new Thread(() =>
        {
          var sw = FileManager.OpenUpdateSharedMemFile(_sharedFileGUID);
          // The model is serialized only on a hard change, while the parameters are written every
          // time, so a soft change sends parameters alone.
          if (InputData.Dirty == DirtyFlag.Hard)
            SceneNodeSerializerFactory.GetIFlexSerializer(sw, _sharedFileGUID + MODEL).Serialize(Current3DModel, true, false, false);

          sw.Write(_sharedFileGUID + DERIVATION_PARAMETERS, FileManager.SerializeObject(InputData), false);

          FileManager.FinalizeWriterStream(sw, true);
          // Hand-off: signal the process, then block until it signals back. The wait has no
          // timeout.
          _syncLibToProc.Set();
          _syncProcToLib.WaitOne();

          var sceneGroup = new R2DGroup();
          var manager = new ControlSceneManager(sceneGroup);
          // The result sits in its own shared file, which is deleted after reading so the next
          // round starts without it.
          var flexStream = FileManager.OpenUpdateSharedMemFile(_sharedFileGUID + SYMBOL);
          manager.LoadEntityGraphics(flexStream, _sharedFileGUID + SYMBOL, false, false);
          FileManager.FinalizeReader(flexStream);
          SharedMemoryFileManager.FileDelete(_sharedFileGUID + SYMBOL);

          // Send runs this synchronously on the captured context, so AfterCompute fires only after
          // the symbol is attached. If the loaded group has children A and B, only A is added; an
          // empty group is added itself.
          Action attachSymbol = () =>
          {
            Current2DSymbol.ClearChildren();
            Current2DSymbol.Add(sceneGroup.ChildCount > 0 ? sceneGroup.Children.First() : sceneGroup);
          };
          if (uiContext != null)
            uiContext.Send(_ => attachSymbol(), null);
          else
            attachSymbol();
          AfterCompute(this, EventArgs.Empty);
        });
        _comunnicationThread.Start();
      }
    }

    public void StopComputation()
    {
      // The process and thread go first, then the named events, then the temporary .stp file and
      // both shared files named from _sharedFileGUID.
      if (_derivationProcess != null && !_derivationProcess.HasExited)
      {
        _derivationProcess.Kill();
        _derivationProcess = null;
      }
      if (_comunnicationThread != null && _comunnicationThread.IsAlive)
        _comunnicationThread.Abort();

      // After this, Compute cannot hand off until StartComputationProcess creates new events.
      if (_syncLibToProc != null)
      {
        _syncLibToProc.Dispose();
        _syncLibToProc = null;
      }
      if (_syncProcToLib != null)
      {
        _syncProcToLib.Dispose();
        _syncProcToLib = null;
      }

      FlexIOBase.DeleteFile(FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), _sharedFileGUID) + ".stp", false);
      SharedMemoryFileManager.FileDelete(_sharedFileGUID);
      SharedMemoryFileManager.FileDelete(_sharedFileGUID + SYMBOL);
    }

    public void Dispose()
    {
      if (Current3DModel != null)
      {
        // The loader set by PreparePreviewData is disposed together with the work copy.
        Current3DModel.Loader.Dispose();
        Current3DModel.Dispose();
        Current3DModel = null;
      }
      if (Current2DSymbol != null)
      {
        Current2DSymbol.Dispose();
        Current2DSymbol = null;
      }
    }

    #endregion

    #region private

    public void StartComputationProcess()
    {
      // Fresh GUIDs on each start keep the event and shared-file names apart from any earlier run.
      _sharedFileGUID = Guid.NewGuid().ToString();
      _syncLibToProcGUID = Guid.NewGuid().ToString();
      _syncProcToLibGUID = Guid.NewGuid().ToString();
      _syncLibToProc = new EventWaitHandle(false, EventResetMode.AutoReset, _syncLibToProcGUID);
      _syncProcToLib = new EventWaitHandle(false, EventResetMode.AutoReset, _syncProcToLibGUID);

      var procStartParams = new ProcessStartInfo();
      procStartParams.FileName = Application.StartupPath + "\\" + "HSymbolDerivator.exe";
      // The process receives, in this order, the library-to-process event name, the
      // process-to-library event name and the shared file name.
      procStartParams.Arguments = _syncLibToProcGUID + " " + _syncProcToLibGUID + " " + _sharedFileGUID;
      // Without RedPillMod the process starts with no shell and no window; with it, the extra
      // /redpill argument is passed instead.
      if (!RedPillMod.IsActive)
      {
        procStartParams.UseShellExecute = false;
        procStartParams.CreateNoWindow = true;
      }
      else 
        procStartParams.Arguments += " /redpill";
      _derivationProcess = Process.Start(procStartParams);
    }

    private void PreparePreviewData()
    {
      var context = new LoadingContext("symbolDerivation3DPreview");
      // The work copy is an empty node whose loader reads the origin's model from library storage,
      // not a copy of the origin's loaded nodes.
      Current3DModel = new R3DEmpty(false, new RenderableParams() { LoadingContext = context }).Node;
      Current3DModel.Loader = CreateLoader(Origin3DModel.Loader as SceneLoaderStd);

      Current2DSymbol = new R2DGroup();
    }

    private ISceneLoader CreateLoader(SceneLoaderStd origModelLoader)
    {
      // A non-negative FID selects loading by FID; otherwise the origin loader's Part is used.
      if (origModelLoader.FID >= 0)
      {
        return new SceneLoaderStd(LibrarySystem.Provider.StorageRead,
                                  "MainStruct",
                                  origModelLoader.FID);
      }
      else
      {
        return new SceneLoaderStd(LibrarySystem.Provider.StorageRead,
                                  "MainStruct",
                                  true,
                                  origModelLoader.Part);
      }
    }

    /// <summary>
    /// Prepares the work copy before it is sent: every node shown again unless the model's own
    /// visibility is respected, and the types a derivation never shows taken out (the other
    /// display switches travel with the parameters).
    /// </summary>
    private void FilterRenderables()
    {
      if (!InputData.RespectVisibility)
        ShowAllNodes(Current3DModel);
      FilterType(Current3DModel, NeverDisplayedRenderableTypes);
    }

    private void FilterType(SceneNode node, params RENDERABLE_TYPE[] types)
    {
      // Walks depth-first through a stack. A matching node is disposed and its subtree is not
      // visited.
      Stack<SceneNode> bfs = new Stack<SceneNode>();
      bfs.Push(node);

      while (bfs.Count > 0)
      {
        var current = bfs.Pop();

        if (types.Any(type => current.RenderableType == type))
          current.Dispose();
        else
          foreach (var sub in current.AllSubNodes())
            bfs.Push(sub);
      }
    }

    private void ShowAllNodes(SceneNode node)
    {
      Stack<SceneNode> bfs = new Stack<SceneNode>();
      bfs.Push(node);

      while (bfs.Count > 0)
      {
        var current = bfs.Pop();

        // Every reachable node is made visible; nothing is disposed here.
        current.IsVisible = true;
        foreach (var sub in current.AllSubNodes())
          bfs.Push(sub);
      }
    }

    #endregion

    #endregion
  }
}
