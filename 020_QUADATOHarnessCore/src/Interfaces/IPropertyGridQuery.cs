using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Interface allows to alter attribute for any property
    /// </summary>
    public interface IPropertyGridQuery
    {
        /// <summary>
        /// Returns false to hide the named property.
        /// </summary>
        bool ShowProperty(string name);

        bool ShowPropertiesCategory(string name);

        /// <summary>
        /// Returns the attribute to use in place of originalValue for the named property.
        /// </summary>
        EditableAttribute AlterAttribute(EditableAttribute originalValue, string name);
    }
}
