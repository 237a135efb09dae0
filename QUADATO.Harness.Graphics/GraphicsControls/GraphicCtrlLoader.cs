using System;
using System.IO;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Plugins;
using QUADATO.Harness.Core.Graphicals;

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>
    /// Makes graphics controls through the graphics plug-in: the assembly
    /// QUADATO.Harness.Graphics.Hoops beside the program, whose <see cref="IGraphicsLoader"/> named
    /// "Hoops" is created once. When the plug-in is missing or gives no control for a type, an
    /// <see cref="EmptyGraphicsControl"/> stands in. Reached as Singleton&lt;GraphicCtrlLoader&gt;.Instance.
    /// </summary>
    public class GraphicCtrlLoader
    {
        public const string PluginAssemblyName = "QUADATO.Harness.Graphics.Hoops";

        /// <summary>The name the graphics plug-in reports.</summary>
        public const string PluginName = "Hoops";

        private IGraphicsLoader _loader;
        private bool _searched;

        /// <summary>The plug-in's loader (null when there is none); may be set to another loader.</summary>
        public IGraphicsLoader Loader
        {
            get
            {
                if (!_searched)
                {
                    _searched = true;
                    _loader = FindLoader();
                    if (_loader != null && GraphicsLibrary.Instance == null)
                        GraphicsLibrary.Instance = _loader.LoadLibrary();
                }
                return _loader;
            }
            set
            {
                _loader = value;
                _searched = true;
            }
        }

        /// <summary>
        /// The plug-in is found as the program finds its plug-ins: by assembly file and the name
        /// the plug-in reports (<see cref="PluginName"/>).
        /// </summary>
        private static IGraphicsLoader FindLoader()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            if (!File.Exists(Path.Combine(dir, PluginAssemblyName + ".dll")))
                return null;
            return DynamicLoader.GetPlugin<IGraphicsLoader>(new PluginInfo(PluginAssemblyName + ".dll", PluginName), dir);
        }

        public IGraphicsControl GetNewControl(GRAPHIC_CONTROL_TYPE type) => GetNewControl(type, default(DriverType), default(AntialiasingType));

        public IGraphicsControl GetNewControl(GRAPHIC_CONTROL_TYPE type, DriverType driver) => GetNewControl(type, driver, default(AntialiasingType));

        public IGraphicsControl GetNewControl(GRAPHIC_CONTROL_TYPE type, DriverType driver, AntialiasingType antialias)
        {
            return Loader?.LoadControl(type, driver, antialias) ?? new EmptyGraphicsControl(type);
        }

        /// <summary>
        /// A new control in the place of <paramref name="host"/>, the view's placeholder in its panel (the callers then
        /// hold the view instead of the placeholder), filling the panel; a host without a parent (a form) gets it docked inside.
        /// </summary>
        public IGraphicsControl GetNewControl(Control host, GRAPHIC_CONTROL_TYPE type, DriverType driver, AntialiasingType antialias)
        {
            var ctrl = GetNewControl(type, driver, antialias);
            if (host != null && ctrl is Control c)
            {
                c.Dock = DockStyle.Fill;
                var parent = host.Parent;
                if (parent != null)
                {
                    parent.Controls.Add(c);
                    parent.Controls.Remove(host);
                }
                else
                    host.Controls.Add(c);
            }
            return ctrl;
        }
    }
}
