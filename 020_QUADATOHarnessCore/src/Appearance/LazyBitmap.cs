/*
 * Wraps a Bitmap together with its PNG-encoded bytes and creates the Bitmap on demand through a
 * Lazy; the bytes are the only serialized field. An instance is built from a ready Bitmap, from a
 * producer function or from stored bytes. In the producer case _data stays empty until the first
 * read of SoftCopyBitmap, or BeforeSerialize, encodes the produced image. SoftCopyBitmap hands out
 * the cached instance itself, while HardCopyBitmap returns a new copy, and Dispose releases the
 * cached Bitmap only if it was created.
 */
using QUADATO.Harness.Core.Serialization.Managers;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization;

namespace QUADATO.Harness.Core.Appearance
{
    [SerializedClass("lazybitmap")]
    public class LazyBitmap : IDisposable, QUADATO.Harness.Common.Persistence.ICustomSerializable
    {
        [QUADATO.Harness.Common.Persistence.SerializedAttribute("data")]
        private byte[] _data;

        private Lazy<System.Drawing.Bitmap> _bitmap;

        private bool _usingSourceFunction;
        private Func<Bitmap> _bitmapSource;

        /// <summary>
        /// With takeResponsibility the given Bitmap becomes the cached value and is encoded at
        /// once; otherwise the SoftCopyBitmap setter does the same, finding no earlier value to
        /// dispose.
        /// </summary>
        public LazyBitmap(Bitmap bitmap, bool takeResponsibility = true)
        {
            if (takeResponsibility)
            {
                _bitmap = new Lazy<Bitmap>(() => bitmap);
                _data = BitmapToDataArray(bitmap);
                _usingSourceFunction = false;

                // Reading Value marks it as created, so Dispose and both setters will later
                // dispose this Bitmap.
                var dummy = _bitmap.Value;
            }
            else
                SoftCopyBitmap = bitmap;

            _usingSourceFunction = false;
        }

        public LazyBitmap(Func<Bitmap> bitmapSource)
        {
            // A null producer returns with _bitmap unset, so SoftCopyBitmap then yields null.
            if (bitmapSource == null)
            {
                return;
            }

            _bitmap = new Lazy<Bitmap>(bitmapSource);
            _usingSourceFunction = true;
            _bitmapSource = bitmapSource;
        }

        private LazyBitmap(byte[] buffer)
        {
            // The lambda reads the field _data when first evaluated, not when created, so
            // assigning buffer on the next line still takes effect.
            _bitmap = new Lazy<Bitmap>(() => DataArrayToBitmap(_data));
            _data = buffer;
            _usingSourceFunction = false;
        }


        /// <summary>
        /// Used when deserializing; _data is filled afterwards and decoded on first access.
        /// </summary>
        private LazyBitmap()
        {
            _bitmap = new Lazy<Bitmap>(() => DataArrayToBitmap(_data));
            _usingSourceFunction = false;
        }


        /// <summary>
        /// Sehr vorsichtig mit dem Setter für das Bitmap umgehen
        /// </summary>
        public Bitmap SoftCopyBitmap
        {
            get
            {
                var result = _bitmap?.Value;
                // The first read of a producer-backed instance encodes its result into _data and
                // drops the producer, so later clones and serialization use the bytes.
                if (_usingSourceFunction)
                {
                    _data = BitmapToDataArray(result);
                    _usingSourceFunction = false;
                    _bitmapSource = null;
                }
                return result;
            }

            set
            {
                // Disposes the old Bitmap only if it was created; because the getter returns that
                // same object, a caller still holding it is left with a disposed Bitmap.
                if (_bitmap?.IsValueCreated ?? false)
                    _bitmap?.Value?.Dispose();

                _bitmap = new Lazy<Bitmap>(() => value);
                _data = BitmapToDataArray(value);
                _usingSourceFunction = false;

                // Forced so the new value counts as created and is disposed on the next
                // replacement or Dispose.
                var dummy = _bitmap.Value;
            }
        }

        /// <summary>
        /// Hardcopy
        /// </summary>
        public Bitmap HardCopyBitmap
        {
            get
            {
                // Each call makes a new Bitmap that the caller owns and must dispose.
                return new Bitmap(SoftCopyBitmap);
            }
            set
            {
                // Only the encoded bytes are kept, and the next read decodes a fresh Bitmap, so
                // the caller keeps ownership of the one passed in.
                _data = BitmapToDataArray(value);

                if (_bitmap?.IsValueCreated ?? false)
                    _bitmap?.Value?.Dispose();

                _bitmap = new Lazy<Bitmap>(() => DataArrayToBitmap(_data));
                _usingSourceFunction = false;
                _bitmapSource = null;
            }
        }

        public LazyBitmap Clone()
        {
            // A producer-backed clone shares the producer; otherwise the clone decodes its own
            // Bitmap from the same byte array, which is shared rather than copied.
            if (_usingSourceFunction && _bitmapSource != null)
                return new LazyBitmap(_bitmapSource);
            return new LazyBitmap(_data);
        }

        private Bitmap DataArrayToBitmap(byte[] data)
        {
            // A null array or undecodable bytes give null instead of an exception.
            if (data == null)
                return null;
            // The stream stays open for the lifetime of the Bitmap, as GDI+ requires.
            var ms = new MemoryStream(data);
            {
                try
                {
                    return new Bitmap(ms);
                }
                catch
                {
                    return null;
                }
            }
        }

        private byte[] BitmapToDataArray(Bitmap bitmap)
        {
            if (bitmap == null)
                return null;

            using (var ms = new MemoryStream())
            {
                try
                {
                    // Encodes as PNG whatever the source format; a failed save returns null, so
                    // _data ends up null.
                    bitmap?.Save(ms, ImageFormat.Png);
                    return ms.ToArray();
                }
                catch
                {
                    return null;
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_bitmap?.IsValueCreated ?? false)
                    _bitmap?.Value?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs a pending producer through the getter so _data holds bytes before it is written.
        /// </summary>
        public void BeforeSerialize()
        {
            if (_usingSourceFunction)
            {
                var dummy = SoftCopyBitmap;
            }
        }

        public void AfterSerialize()
        {
        }

        public void BeforeDeserialize()
        {
        }

        public void AfterDeserialize()
        {
        }

        /// <summary>
        /// Every field, including _data, is always serialized.
        /// </summary>
        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }
    }
}
