/*
 * A part browser contract that combines plug-in description and disposal with two query calls,
 * which differ in returning one GenericPart or a List, plus a read-only SelectedVariant string.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using QUADATO.Harness.Common.Plugins;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Provides access to the database query dialog and to the selected database entry
    /// </summary>
    public interface IPartBrowser : IPluginDescriptor, System.IDisposable
    {
        /// <summary>
        /// Only filter and caption are required: bookmarks defaults to null, allowChangeFilter to
        /// true, and allowVariants and hideObsolete to false.
        /// </summary>
        GenericPart GetPart(
                QueryFilter filter, string caption,
                BookmarkList bookmarks = null, bool allowChangeFilter = true,
                bool allowVariants = false, bool hideObsolete = false);

        /// <summary>
        /// Takes the same parameters and defaults as GetPart, so one call site can switch between
        /// the two.
        /// </summary>
        List<GenericPart> GetParts(
                QueryFilter filter, string caption,
                BookmarkList bookmarks = null, bool allowChangeFilter = true,
                bool allowVariants = false, bool hideObsolete = false);

        string SelectedVariant { get; }
    }
}
