/*
 * Generic contract for occurrences that hold two sequences, symbols and tables. The implementer
 * picks both element types through the two type parameters, and both sequences are read-only
 * enumerations.
 */
using System.Collections.Generic;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    public interface IOccCWithSymbolsAndTables<TSymbol, TTable>
    {
        IEnumerable<TSymbol> Symbols { get; }
        IEnumerable<TTable> Tables { get; }
    }
}
