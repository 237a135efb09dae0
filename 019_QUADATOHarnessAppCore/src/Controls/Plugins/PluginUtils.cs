/*
 * Loads one plugin file through the IPluginLoader taken from the IoC container. It turns each
 * plugin loaded from that file into a PluginsViewModel for the settings grid, marked enabled, with
 * its modules resolved and its toolbar icon scaled to 16x16. A missing file throws
 * FileNotFoundException, and a failed load throws InvalidPluginFileException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces.Plugins;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;

namespace QUADATO.Harness.AppCore.Controls.Plugins
{
    /// <summary>
    /// Plugin utitlity loader class for application settings
    /// </summary>
    public static class PluginUtils
    {
        /// <summary>
        /// Get list of plugins for data grid initialization
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static IList<PluginsViewModel> LoadPlugin(string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException(path);

            var loader = SimpleIoCContainer.GetInstance<IPluginLoader>(null);
            if (!loader.LoadPath(path, InitMethod.OnLoad, null))
                throw new InvalidPluginFileException(path);

            IList<PluginsViewModel> plugins = new List<PluginsViewModel>();
            loader.GetLoadedPlugins(path).ForEach(p =>
            {
                Image image = null;
                // An icon failure is logged and the plugin is still added, just without an image.
                try
                {
                    image = ResizeImage(p.ToolbarIcon);
                }
                catch (Exception ex)
                {
                    Log.WriteException(ex, true);
                }
                // Each model takes the file path as its Path, so the grid groups all plugins from
                // one file under one header.
                plugins.Add(new PluginsViewModel(p.Name, path, true, image, AppInitialization.ResolveModules(p.Module), p.Version));
            });
            return plugins;
        }
        private static Image ResizeImage(Image image)
        {
            try
            {
                // A null icon or one already 16x16 is returned unchanged; a 32x32 icon is
                // resampled down to 16x16.
                if(image != null && (image.Size.Width != 16 || image.Size.Height != 16))
                {
                    return GraphUtil.ResampleBitmap((Bitmap)image, 16, 16, InterpolationMode.HighQualityBicubic);
                }
            }
            catch
            {
            }
            // If the cast to Bitmap or the resampling throws, the original image is returned.
            return image;
        }
    }
}
