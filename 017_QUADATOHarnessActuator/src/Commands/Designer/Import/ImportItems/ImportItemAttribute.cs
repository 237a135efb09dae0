/*
 * Marks a field as an import column, carrying its column key and its sort position; a field may
 * carry only one such mark.
 */
using System;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    internal sealed class ImportItemAttribute : Attribute
    {
        public ImportItemAttribute(String lrsKey, int index)
        {
            this.LRSKey = lrsKey;
            this.Index = index;
        }
        public String LRSKey { get; private set; }
        public int Index    { get; private set; }
    }
}
