using System;
using System.Windows.Forms;

using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;

using Clipboard = QUADATO.Harness.Core.Utils.FlexClipboard;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Object capability to store the copied item in clipboard
    /// </summary>
    public interface IClipBoardSupport
    {
        /// <summary>
        /// In and out types may differ, so an object can accept one clipboard type and produce
        /// another.
        /// </summary>
        Clipboard.Type SupportedClipBoardTypeIn { get; }
        Clipboard.Type SupportedClipBoardTypeOut { get; }
    }

    /// <summary>
    /// Object type for clip board using in exchange with Network or Harness window
    /// </summary>
    public interface IClipBoardObjectType
    {
        Clipboard.Type ClipBoardObjectType { get; }
        /// <summary>
        /// Marks where the object's data lies in the clipboard stream.
        /// </summary>
        StreamPosition ClipBoardTag { get; set; }
    }
}
