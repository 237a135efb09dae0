using System;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;



using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces
{
    /// <summary>
    /// One row of a control-path table on the nailboard.
    /// </summary>
    public interface IOccNControlPathTableItem : IIDentifiable
    {
        /// <summary>
        /// The type name shown for the row.
        /// </summary>
        string GetTypeName();

        /// <summary>
        /// library name
        /// </summary>
        string LibraryName { get; }
        /// <summary>
        /// library variant
        /// </summary>
        string LibraryVariant { get; }
        /// <summary>
        /// Name on the occurrence
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The _VH members are ValueHolders, so they carry a unit along with the number.
        /// </summary>
        ValueHolder Length_VH { get; }
        ValueHolder OutsideDiameter_VH { get; }

        /// <summary>
        /// The ERP number (actually the HarnessPart Compare Name - the "orderno" prop actually)
        /// </summary>
        string ERPNumber { get; }

        /// <summary>
        /// The occurrence type, used to tell the rows of the table apart.
        /// </summary>
        OCC_TYPE Type { get; } 

        ValueHolder ManufacturingColor { get; }

        /// <summary>
        /// Name of the parent path, giving the row its context in the table.
        /// </summary>
        string ParentPathName { get; }


    }
}
