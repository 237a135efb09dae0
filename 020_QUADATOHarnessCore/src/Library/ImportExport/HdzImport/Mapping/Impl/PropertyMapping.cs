/*
 * Appends a converted Property to the part's property list.
 */
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport.Mapping.Impl
{
    public class PropertyMapping : MappingBase
    {
        public override bool Map<T>(T source, GenericPart part)
        {
            if (source is Property property && property != null)
            {
                if (property.IsEnumType)
                {
                    // Enum-typed properties get their text form set up before they are stored.
                    property.SetUpStrVal();
                }
                
                part.Properties.Add(property);
                return true;
            }

            return false;
        }
    }
}
