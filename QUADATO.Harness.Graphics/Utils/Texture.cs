using System;
using System.Collections.Generic;
using System.Drawing;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Textures;

namespace QUADATO.Harness.Graphics.Utils
{
    /// <summary>
    /// An image a style maps onto its geometry: the file it comes from and, once loaded, its bytes
    /// or picture (<see cref="Image"/>), and how the plug-in samples, wraps and blends it.
    /// </summary>
    public class Texture : BaseIdentifiable, IDisposable
    {
        public Texture() { }

        public Texture(string name, byte[] data)
        {
            Name = name;
            Data = data;
        }

        public string Name { get; set; }

        public byte[] Data { get; set; }

        /// <summary>The picture the texture shows (shared by the textures made from it).</summary>
        public BitmapImage Image { get; set; }

        /// <summary>The texture was made in the program (a picture the user picked), not read from a library.</summary>
        public bool IsInternalTexture { get; set; }

        /// <summary>The texture is stored with its material.</summary>
        public bool IsSaved { get; set; }

        /// <summary>The texture is shared by several styles (not disposed with one of them).</summary>
        public bool IsSharedTexture { get; set; }

        public object Tag { get; set; }

        public TextureModulation Modulation { get; set; } = TextureModulation.MODULATE;

        public TextureMinFilter MinFilter { get; set; } = TextureMinFilter.LINEAR;

        public TextureMagFilter MagFilter { get; set; } = TextureMagFilter.LINEAR;

        public TextureWrap Wrap { get; set; } = TextureWrap.REPEAT;

        public TextureMapping Mapping { get; set; } = TextureMapping.DiffuseMapping;

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Data = null;
            IsDisposed = true;
            ReleaseInternal();
        }
    }

    /// <summary>A picture textures are made from, drawn by the plug-in under a handle of its own.</summary>
    public class BitmapImage : BaseIdentifiable, IDisposable
    {
        public BitmapImage(string name, Bitmap bitmap)
        {
            Name = name;
            Bitmap = bitmap;
        }

        /// <summary>A picture made in the program, under a new name.</summary>
        public BitmapImage(Bitmap bitmap) : this(Guid.NewGuid().ToString("N"), bitmap)
        {
            IsInternalImage = true;
        }

        /// <summary>The picture was made in the program, not read from a library.</summary>
        public bool IsInternalImage { get; set; }

        /// <summary>The picture is stored with its material.</summary>
        public bool IsSaved { get; set; }

        public string Name { get; }

        public Bitmap Bitmap { get; private set; }

        /// <summary>The name the plug-in files the picture under.</summary>
        public string GetImageIdentifier() => "img_" + Name;

        public void Dispose()
        {
            Bitmap?.Dispose();
            Bitmap = null;
            ReleaseInternal();
        }
    }

    /// <summary>Making pictures and textures in a loading context's caches.</summary>
    public static class TextureCacheExtensions
    {
        /// <summary>Files <paramref name="bitmap"/> in the image cache under a new name and returns it as a picture for textures.</summary>
        public static BitmapImage CreateImage(this Dictionary<string, System.Drawing.Image> cache, Bitmap bitmap)
        {
            var name = Guid.NewGuid().ToString("N");
            cache[name] = bitmap;
            return new BitmapImage(name, bitmap);
        }

        /// <summary>
        /// Reads the picture file <paramref name="fileName"/> into the image cache (under the file's path; a picture
        /// read before is taken from there) and returns it as a picture for textures.
        /// </summary>
        public static BitmapImage CreateFromFile(this Dictionary<string, System.Drawing.Image> cache, string fileName)
        {
            if (!cache.TryGetValue(fileName, out var image))
            {
                using (var file = new Bitmap(fileName))
                    image = new Bitmap(file);
                cache[fileName] = image;
            }
            return new BitmapImage(fileName, image as Bitmap ?? new Bitmap(image));
        }

        /// <summary>A texture of <paramref name="image"/> sampled, wrapped and mapped as given, filed in the texture cache.</summary>
        public static Texture CreateTexture(this Dictionary<string, Texture> cache, BitmapImage image, TextureMagFilter magFilter, TextureWrap wrap,
            TextureMapping mapping, TextureMinFilter minFilter)
        {
            var t = new Texture(image?.Name, null) { Image = image, MagFilter = magFilter, Wrap = wrap, Mapping = mapping, MinFilter = minFilter };
            cache[t.Name ?? Guid.NewGuid().ToString("N")] = t;
            return t;
        }
    }
}
