/*
 * Base user control that hosts a graphics control supplied by a subclass and renders it on each
 * paint. The graphics control is created when the control is created, except in the designer under
 * a debugger.
 */
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace QUADATO.Harness.AppCore.Appearance
{
	public partial class AppearancePreview : UserControl
	{
		private IGraphicsControl _gc;

		protected SceneNode _root;

		public AppearancePreview()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Subclasses must override this; the base throws, and OnCreateControl calls it.
		/// </summary>
		protected virtual IGraphicsControl CreateGraphicsControl()
		{
			throw new NotSupportedException();
		}

		public virtual Bitmap GetPreviewImage()
		{
			throw new NotSupportedException();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (!Debugger.IsAttached || base.Site == null || !base.Site.DesignMode)
			{
				_gc = CreateGraphicsControl();
				Control control = _gc as Control;
				if (control != null)
				{
					base.Controls.Add(control);
				}
			}
		}

		/// <summary>
		/// Empty on purpose: the graphics control draws the whole area, so the background is not
		/// erased first.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_gc != null)
			{
				_gc.Render();
			}
		}

		private void Control_Resize(object sender, EventArgs e)
		{
			// Control.Update forces an immediate repaint of any invalidated area, which renders
			// the scene again.
			Update();
		}

		/// <summary>
		/// _gc exists only after OnCreateControl has run.
		/// </summary>
		public void ShowDebugWindow()
		{
			_gc.ShowRenderableTreeForm(false);
		}
	}
}
