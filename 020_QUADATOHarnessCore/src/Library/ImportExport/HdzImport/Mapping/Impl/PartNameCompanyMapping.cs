/*
 * Sets a part's name-list entry from a company-style property, with the name type fixed at
 * construction.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport.Mapping.Impl
{
    public class PartNameCompanyMapping : MappingBase
    {
        private readonly PartnameType _partNameType;

        public PartNameCompanyMapping(PartnameType partNameType)
        {
            _partNameType = partNameType;
        }

        public override bool Map<T>(T source, GenericPart part)
        {
            if (source is Property property && property != null && property.ValueHolder != null)
            {
                var name = string.Empty;
                // Keeps only the first entry's name, or an empty name if there is none, and
                // replaces the whole list. With an entry "X-1" and value "V", the list becomes one
                // entry ("X-1", this type, "V").
                if (part.PartNames != null && part.PartNames.Count > 0)
                {
                    name = part.PartNames[0].Name;
                }

                part.PartNames = new PartNameList
                    {new PartnameValue(name, _partNameType, property.ValueHolder.StrVal)};
                return true;
            }

            return false;
        }
    }
}
