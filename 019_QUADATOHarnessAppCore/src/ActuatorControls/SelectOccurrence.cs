/*
 * Lists occurrences in a list view for picking, each with an icon and an optional bracketed
 * detail. The constructors pass the organizer's current view and highlight set, the source
 * occurrences and a display filter to the SelectEntity base, and attach the image list here.
 * CreateItems then walks the source list and labels each occurrence. It yields the item as is,
 * yields it greyed, or drops it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.AppCore.ActuatorControls
{
    public class SelectOccurrence : SelectEntity<BaseOccurrence>
    {
        protected FlexBaseOrganizer _organizer;
        public SelectOccurrence() : this(null, null, null) {}
        /// <summary>
        /// Chains with a null occurrence list and a filter that accepts every occurrence; a null
        /// organizer gives the base null for both view and highlight set.
        /// </summary>
        public SelectOccurrence(FlexBaseOrganizer organizer, System.Func<BaseOccurrence, int> imageIndexSelector,
            ImageList imageList) : this(organizer, null, imageIndexSelector, imageList,b => true)
        {
        }

        public SelectOccurrence(FlexBaseOrganizer organizer, IEnumerable<BaseOccurrence> occList, System.Func<BaseOccurrence, int> imageIndexSelector,
            ImageList imageList, System.Func<BaseOccurrence, bool> shouldDisplayOcc) : base(organizer?.CurrentView,  organizer?.HighlightSet,occList,imageIndexSelector, shouldDisplayOcc)
        {
            _organizer = organizer;
            listView1.SmallImageList = imageList;
        }

        /// <summary>
        /// Items are built lazily as the caller enumerates. For example, an occurrence X1 whose
        /// node has wire W5 is labelled X1 [W5].
        /// </summary>
        protected override IEnumerable<ListViewItem> CreateItems(bool loadAll)
        {
            foreach (BaseOccurrence o in _fromList)
            {
                var item = new ListViewItem(o.Name);
                item.ImageIndex = _SelectImageIndex(o);
                item.Tag = o;
                string occSpecificName = null;
                if (o.ObjectIs<OccNode>())
                {
                    IOccCablesSubpart cs = ((OccNode) o).GetCableSubpart();
                    IOccWire wire = ((OccNode) o).GetWire();
                    // The wire name wins; the cable subpart name is used only when there is no
                    // wire, and either way the suffix may stay null.
                    occSpecificName = wire != null ? wire.Name : cs?.Name;
                }
                else if (o.ObjectIs<IOccPin>())
                {
                    if (((IOccPin)o).MetaPin is BaseOccurrence bo)
                    {
                        occSpecificName = bo.Name;
                    }
                }

                if (!string.IsNullOrWhiteSpace(occSpecificName))
                {
                    item.Text = $"{item.Text} [{occSpecificName}]";
                }
                // An image index of -1 drops the occurrence even when loadAll is set; an
                // occurrence the filter rejects is shown, in grey, only when loadAll is true.
                if (item.ImageIndex != -1)
                {
                    if (_DisplayOcc == null || _DisplayOcc(o))
                    {
                        yield return item;
                    }
                    else if (loadAll)
                    {
                        item.ForeColor = System.Drawing.SystemColors.GrayText;
                        yield return item;
                    }
                }
            }
        }
    }
}
