/*
 * Persistable list of StringStringBoolTriple items. Its second constructor copies the references
 * from items, so the triples themselves are shared with the source.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
namespace QUADATO.Harness.Core.Common
{
    [SerializedClass("SSBTrL")]
    public class StringStringBoolTripleList : List<StringStringBoolTriple>
    {
        public StringStringBoolTripleList()
        {
        }

        public StringStringBoolTripleList(IEnumerable<StringStringBoolTriple> items) : base(items)
        {
        }
    }
}
