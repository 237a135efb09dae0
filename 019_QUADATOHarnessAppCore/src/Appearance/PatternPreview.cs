/*
 * Shows a live preview of the fill pattern held by a PatternViewModel in a 2D graphics control.
 * CreateGraphicsControl builds the control with a fixed camera over a 0.1 by 0.1 square around the
 * origin. Setting DataContext adds the model's preview renderable and subscribes to its changes.
 * After that, every property change except a rename rebuilds the scene and redraws it.
 * GetPreviewImage rebuilds the scene the same way and captures a fixed-size bitmap, and Dispose
 * detaches the change handler from the model.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.AppCore.Appearance
{
  public class PatternPreview : AppearancePreview
  {
    /// <summary>
    /// Set only through DataContext; Dispose reads it to undo the subscription made there.
    /// </summary>
    private PatternViewModel _vm;
    /// <summary>
    /// Created by CreateGraphicsControl and used by every other member, so that method must have
    /// run before DataContext is set or GetPreviewImage is called.
    /// </summary>
    private GraphicsControl_NI _gcNI;

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PatternViewModel DataContext
    {
      get => this._vm;
      // Dereferences both _gcNI and the new value, so a null model or a control that has not been
      // created yet throws here. The scene is not cleared first, so the first renderable is added
      // to whatever the scene already holds.
      set
      {
        this._vm = value;
        this._vm.PropertyChanged += new PropertyChangedEventHandler(this.PatternViewModel_OnPropertyChanged);
        this._gcNI.Scene.Add(this._vm.GetPreviewRenderable());
        this._gcNI.Scene.Update();
      }
    }

    private void PatternViewModel_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A rename does not change the drawn pattern, so the scene is neither rebuilt nor redrawn
      // for it.
      if (e.PropertyName == "Name")
        return;
      // Clearing first keeps exactly one preview renderable in the scene; without it each change
      // would stack another copy on top of the old ones.
      this._gcNI.Scene.ClearChildren();
      this._gcNI.Scene.Add(this._vm.GetPreviewRenderable());
      this._gcNI.Scene.Update();
      this._gcNI.Render();
    }

    protected override IGraphicsControl CreateGraphicsControl()
    {
      // The control fills the preview's client area, and the four anchors keep it sized with the
      // preview when the preview is resized.
      this._gcNI = (GraphicsControl_NI) Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_WIRE_COLOR, Core.Settings.Settings.Common.GraphicsSettings2D.DisplayDriver, AntialiasingType.AA8);
      this._gcNI.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this._gcNI.Top = 0;
      this._gcNI.Left = 0;
      this._gcNI.Width = this.Width;
      this._gcNI.Height = this.Height;
      // Looks down the Z axis from (0,0,1) at the origin with +Y up. The 0.1 view width matches
      // the model's preview geometry, which runs from x = -0.05 to 0.05, so the sample spans the
      // full width.
      this._gcNI.Camera = new Camera()
      {
        Position = new Point3(0.0f, 0.0f, 1f),
        Target = new Point3(0.0f, 0.0f, 0.0f),
        Up = (Vector3) Point3.UnitY,
        Width = 0.1f,
        Height = 0.1f
      };
      this._gcNI.UpdateCamera(false, true, true);
      this._gcNI.Background.Visible = false;
      return this._gcNI;
    }

    public override Bitmap GetPreviewImage()
    {
      // Rebuilds from the current model state so the image matches it, even when no change event
      // has fired since the last render.
      this._gcNI.Scene.ClearChildren();
      this._gcNI.Scene.Add(this._vm.GetPreviewRenderable());
      this._gcNI.Scene.Update();
      // Renders at 194 by 194 and then clones the inner 192 by 192 region starting at (1,1), which
      // drops a one-pixel ring on every side.
      Bitmap previewImage = (Bitmap) this._gcNI.GetPreviewImage(new Size(194, 194), this._gcNI.Camera, this._gcNI.Scene);
      return previewImage.Clone(new Rectangle(1, 1, 192, 192), previewImage.PixelFormat);
    }

    protected override void Dispose(bool disposing)
    {
      // The model's event holds a reference to this control's handler, so it must be removed;
      // otherwise a model that outlives the preview keeps the disposed control reachable and keeps
      // calling into it.
      if (this._vm != null)
        this._vm.PropertyChanged -= new PropertyChangedEventHandler(this.PatternViewModel_OnPropertyChanged);
      base.Dispose(disposing);
    }
  }
}
