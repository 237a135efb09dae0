using System.Collections.Generic;
using QUADATO.Harness.Graphics.NonInclude;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>
    /// A picture of a 2D drawing or library preview (bound to a kernel key when it has one),
    /// known by its name in the <see cref="ImageLibrary"/>.
    /// </summary>
    public class Image : BaseRenderable_NI
    {
        public Image() { }

        public Image(long keyId) : base(keyId) { }

        /// <summary>The picture's encoded data (as read from its file), if kept.</summary>
        public byte[] Data { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }
    }

    /// <summary>The images a program has loaded, by name, shared by all drawings.</summary>
    public class ImageLibrary
    {
        private readonly Dictionary<string, Image> _images = new Dictionary<string, Image>();

        public ImageLibrary() { }

        public ImageLibrary(long keyId)
        {
            KeyId = keyId;
        }

        /// <summary>Key of the kernel segment the images are kept in (0: none).</summary>
        public long KeyId { get; }

        public bool ContainsImage(string name) => name != null && _images.ContainsKey(name);

        /// <summary>Adds (or replaces) the image under its name.</summary>
        public void AddImage(Image image) => _images[image.Name] = image;

        public Image GetImage(string name) => name != null && _images.TryGetValue(name, out var img) ? img : null;
    }
}
