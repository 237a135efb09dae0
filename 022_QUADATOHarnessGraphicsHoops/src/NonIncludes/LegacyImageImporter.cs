/*
 * Converts a legacy image file into an FLP file. The image is read into a temporary Hoops segment,
 * the segment's parent is wrapped as a renderable with an Image child, and the result is written
 * out. Success or failure is reported as a bool, and the temporary segment is deleted on both
 * paths.
 */
using System;
using System.IO;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Hoops;
using Image = QUADATO.Harness.Graphics.Renderables.Common.Image; // the kernel stand-in also holds an Image; the renderable is meant

namespace QUADATO.Harness.Graphics.Hoops.NonIncludes
{
    class LegacyImageImporter : ILegacyImageImporter
    {
        public bool ImportImage(string imageFile, string flpFilename)
        {
            Segment modelSegment = new Segment("/temp/model");
            // The key is captured before the try block, so the finally block can delete the
            // temporary tree even when the read fails.
            Int64 rootKeyId = modelSegment.KeyId;

            try
            {
                if (!modelSegment.Read(imageFile))
                    throw new Exception(String.Format("Cannot read {0}.", Path.GetFileName(imageFile)));

                // The parent is used as the group root, which makes the image segment its child.
                IRenderable brnd = new BaseRenderable_NI(modelSegment.Parent.KeyId);
                Image img = new Image(modelSegment.KeyId);
                brnd.Add(img);
                brnd.WriteFlp(flpFilename, false);
            }
            catch (Exception x)
            {
                // Any exception is logged and reported as false instead of being thrown further.
                Logger.Write(x);
                return false;
            }
            finally
            {
                // Runs on both the success and the failure path, so the temporary segment does not
                // outlive the call.
                new NodeHandlerImpl().Delete(rootKeyId);
                modelSegment = null;
            }
            return true;
        }
    }
}
