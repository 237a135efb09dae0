/*
 * Pairs an ImageList with a function that maps any object to an index in that list. Both are kept
 * as given and exposed read-only.
 */
using System;
using System.Windows.Forms;

namespace QUADATO.Harness.Core.Common
{
    public class IconProvider
    {
        private readonly Func<object, int> _getImageIndex;
        private readonly ImageList _imagelist;

        public IconProvider(ImageList images, Func<object, int> getImageIndex)
        {
            _getImageIndex = getImageIndex;
            _imagelist = images;
        }

        public Func<object, int> GetImageIndex => _getImageIndex;

        public ImageList ImageList => _imagelist;
    }
}
