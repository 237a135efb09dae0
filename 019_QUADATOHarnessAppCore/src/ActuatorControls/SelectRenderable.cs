/*
 * Turns each renderable into a list row whose name, image and Tag come from the item. A row whose
 * image selector returns -1 is dropped. A row that fails the display filter appears only in "Show
 * all" mode, greyed out, and the base class will not return it.
 */
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.AppCore.ActuatorControls
{
    public class SelectRenderable : SelectEntity<IRenderable>
    {
        public SelectRenderable(IGraphicsControl view,
            BaseSelectionSet<IRenderable> hlSet, IEnumerable<IRenderable> occList,
            Func<IRenderable, int> imageIndexSelector, ImageList imageList,
            Func<IRenderable, bool> shouldDisplayOcc)
            : base(view, hlSet, occList, imageIndexSelector, shouldDisplayOcc)
        {
            // ImageIndex values from the selector index into this list.
            listView1.SmallImageList = imageList;
        }

        protected override IEnumerable<ListViewItem> CreateItems(bool loadAll)
        {
            foreach (IRenderable item in _fromList)
            {
                ListViewItem lvitem = new ListViewItem(item.Name)
                {
                    ImageIndex = _SelectImageIndex(item),
                    Tag = item
                };
                // -1 means no image; such items are skipped even when loadAll is set.
                if (lvitem.ImageIndex == -1)
                {
                    continue;
                }
                if (_DisplayOcc == null || _DisplayOcc(item))
                {
                    yield return lvitem;
                }
                else if (loadAll)
                {
                    // Greyed rows are only shown, since SelectFinished filters them out.
                    lvitem.ForeColor = System.Drawing.SystemColors.GrayText;
                    yield return lvitem;
                }

            }
        }
    }

}
