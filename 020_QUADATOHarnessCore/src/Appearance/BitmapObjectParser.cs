// QUADATO.Harness.Core.BitmapObjectParser, the serializer parser that
// AppInitialization registers for System.Drawing.Bitmap. A bitmap is written as the
// Base64 text of its PNG image and read back from it.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using QUADATO.Harness.Common.Persistence.Serialization.Parsers;

namespace QUADATO.Harness.Core
{
    public class BitmapObjectParser : IObjectParser
    {
        public string GetParsableText(object instance)
        {
            var bitmap = (Bitmap)instance;
            using (var ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public object ParseObject(string data)
        {
            if (string.IsNullOrEmpty(data))
                return null;
            using (var ms = new MemoryStream(Convert.FromBase64String(data)))
            using (var image = Image.FromStream(ms))
            {
                // A copy, so the bitmap does not depend on the stream that is closed here.
                return new Bitmap(image);
            }
        }
    }
}
