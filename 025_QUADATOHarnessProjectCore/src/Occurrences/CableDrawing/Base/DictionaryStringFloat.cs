/*
 * Declares a string-to-float dictionary type that adds no members of its own.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    using System.Collections.Generic;

    public class DictionaryStringFloat : System.Collections.Generic.Dictionary<string, float>
    {
    }
}
