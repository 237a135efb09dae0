/*
 * Declares internal delegates for item added, changed and removed events. It also declares an
 * internal enum that marks an item as a string or a colour, with values starting at one.
 */
using System;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;
using QUADATO.Harness.Common;
using System.Drawing;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Report;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    internal delegate void ItemAddedEventHandler(object Sender, ItemAddedEventArgs Args);
    internal delegate void ItemChangedEventHandler(object Sender, ItemChangedEventArgs Args);
    /// <summary>
    /// Takes event args for the removal of items, plural, unlike the other two handlers.
    /// </summary>
    internal delegate void ItemsRemovedEventHandler(object Sender, ItemsRemovedEventArgs Args);
    
    internal enum StringColorItemType
    {
        String = 1,
        Color = 2
    }
}
