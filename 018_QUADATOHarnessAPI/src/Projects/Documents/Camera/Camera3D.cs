using System;
using System.Collections.Generic;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics;

namespace QUADATO.Harness.API.Projects.Documents.Camera {
  /// <summary>
  /// This class is for controling the Camera.
  /// </summary>
  public class Camera3D : Camera {
    /// <summary>
    /// This is an internal constructor.
    /// </summary>
    /// <param name="designer">Designer.</param>
    internal Camera3D(Designer designer) {
      _designer = designer;
    }

    /// <summary>
    /// Moves camera in the best position, so all occurrences are seen.
    /// </summary>
    public override void FitView() {
      // The designer must be open before its data can be accessed; otherwise a FileClosedException
      // is raised and passed through the resolver like any other failure.
      try {
        if (!_designer.IsOpened) {
          throw new FileClosedException();
        }
        // Every HpdAccessBegin is paired with HpdAccessEnd. If the fit command throws, the end
        // call is skipped.
        ProjectCore.FlexDesigner flexDesigner =
          _designer.HpdAccessBegin(ApiDataReaderRequest.Full);
        FitSceneCommand(flexDesigner);
        _designer.HpdAccessEnd(flexDesigner);
      }
      catch (Exception exception) {
        // Every failure, including the closed-file case, leaves through ExceptionResolver, so
        // callers see the resolved API exception type.
        throw ExceptionResolver.ResolveAllExceptions(exception);
      }
    }

    /// <summary>
    /// This method adjusts the camera view so the given occurrences are seen
    /// </summary>
    public void ZoomTo(IEnumerable<I3DOccurrence> occurrences) {
      try {
        if (!_designer.IsOpened) {
          throw new FileClosedException();
        }
        ProjectCore.FlexDesigner flexDesigner =
          _designer.HpdAccessBegin(ApiDataReaderRequest.Full);
        // An empty sequence of occurrences is handed on unchanged; what it does depends on
        // ZoomToOccurrences.
        ZoomToOccurrences(occurrences, flexDesigner);
        _designer.HpdAccessEnd(flexDesigner);
      }
      catch (Exception exception) {
        throw ExceptionResolver.ResolveAllExceptions(exception);
      }
    }

    /// <summary>
    /// This method adjusts the camera view.
    /// </summary>
    public void MoveTo(ApiCameraViewMode viewMode) {
      try {
        // GetCamera runs the open check and its own access pair, so no access is held here while
        // the view is set.
        Core.Graphicals.CameraBase camera = GetCamera();
        camera.SetUpSTDView((QUADATO.Harness.Core.ViewMode)viewMode);
        // Update follows SetUpSTDView so the new standard view takes effect on the camera.
        camera.Update();
      }
      catch (Exception exception) {
        throw ExceptionResolver.ResolveAllExceptions(exception);
      }
    }

    /// <summary>
    /// This method returns camera reference.
    /// </summary>
    protected override QUADATO.Harness.Graphics.Camera GetCamera() {
      if (!_designer.IsOpened) {
        throw new FileClosedException();
      }
      ProjectCore.FlexDesigner flexDesigner =
          _designer.HpdAccessBegin(ApiDataReaderRequest.Full);
      // The camera reference is read inside the access pair and still used after HpdAccessEnd has
      // released it.
      QUADATO.Harness.Graphics.Camera camera =
        flexDesigner.CurrentView.Camera;
      _designer.HpdAccessEnd(flexDesigner);
      return camera;
    }

    #region Private

    private Designer _designer;

    #endregion Private
  }
}
