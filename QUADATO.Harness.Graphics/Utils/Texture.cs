using System;

namespace QUADATO.Harness.Graphics.Utils
{
    /// <summary>
    /// An image a style maps onto its geometry: the file it comes from and, once loaded, its bytes.
    /// </summary>
    public class Texture : IDisposable
    {
        public Texture() { }

        public Texture(string name, byte[] data)
        {
            Name = name;
            Data = data;
        }

        public string Name { get; set; }

        public byte[] Data { get; set; }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Data = null;
            IsDisposed = true;
        }
    }
}
