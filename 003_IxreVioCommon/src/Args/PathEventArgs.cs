/*
 * Event data carrying a path string, settable after construction.
 */
namespace IxreVio.Common.Args
{
    using System;

    public class PathEventArgs : EventArgs
    {
        public PathEventArgs(string path)
        {
            Path = path;
        }

        public string Path { get; set; }
    }
}
