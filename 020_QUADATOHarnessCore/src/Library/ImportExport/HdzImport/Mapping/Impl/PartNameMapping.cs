/*
 * Installs a property value as the part's single Internal name entry.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport.Mapping.Impl
{
    public class PartNameMapping : MappingBase
    {
        public override bool Map<T>(T source, GenericPart part)
        {
            if (source is Property property && property != null && property.ValueHolder != null)
            {
                // With no existing entry the company defaults to "*". Otherwise the first entry's
                // company carries over, and any further entries are dropped.
                var company = "*";
                if (part.PartNames != null && part.PartNames.Count > 0)
                {
                    company = part.PartNames[0].Company;
                }
                
                part.PartNames = new PartNameList
                    {new PartnameValue(property.ValueHolder.StrVal, PartnameType.Internal, company)};
                return true;
            }

            // A source that is not a Property, or that has no value holder, leaves the part
            // untouched.
            return false;
        }
    }
}
