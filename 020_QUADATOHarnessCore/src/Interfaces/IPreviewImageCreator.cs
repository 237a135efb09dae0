using System.Collections.Generic;
using System.Windows.Media;

using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Graphicals;
using SD = System.Drawing;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Generic interface of a preview image creator. Default usage is e.g. when a part
    /// geometry is changed and a preview image needs to be re-done.
    /// </summary>
    public interface IPreviewImageCreator
    {
        /// <summary>
        /// Renders a preview image of the geometry held in the open storage file fid.
        /// </summary>
        SD.Image CreateImage(
                IStorageRead storage, int fid);

        /// <summary>
        /// Names of renderables left out of the image.
        /// </summary>
        IEnumerable<string> RenderablesToHide { get; set; }
    }
}
