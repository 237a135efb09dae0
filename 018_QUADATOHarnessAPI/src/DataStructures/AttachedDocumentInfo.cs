/*
 * Read-only record of an attached document: its path, description, preview image and whether it is
 * stored rather than linked.
 */
using System.Drawing;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.DataStructures
{
    public class AttachedDocumentInfo
    {
        public string Path { get; }

        public string Description { get; }

        public bool Attached { get; }

        public Bitmap Preview { get; }

        internal AttachedDocumentInfo(string path, string description, bool isLinked, Bitmap preview)
        {
            Path = path;
            Description = description;
            // A linked document reports Attached as false.
            Attached = !isLinked;
            Preview = preview;
        }
    }
}
