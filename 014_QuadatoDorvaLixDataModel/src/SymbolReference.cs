// Members of the symbol reference's lists.
namespace Quadato.DorvaLix.DataModel
{
    public partial class SymbolReference
    {
        public partial class PropertyPlacementsSchemasList
        {
            /// <summary>Adds a property placements schema of the name to the symbol reference (bCustom: a user's one).</summary>
            private unsafe PropertyPlacementsSchema addInternal(string sConfigurationName, bool bCustom)
            {
                System.Collections.Generic.List<string> names = Module1.GetAttribute<System.Collections.Generic.List<string>>(this._symbRef.getHandle(), "PropertyPlacementsSchemas", null);
                if (names == null)
                {
                    names = new System.Collections.Generic.List<string>();
                    Module1.SetAttribute(this._symbRef.getHandle(), "PropertyPlacementsSchemas", names);
                }
                names.Add(sConfigurationName);
                return new PropertyPlacementsSchema(sConfigurationName, names.Count - 1, bCustom);
            }
        }
    }
}
