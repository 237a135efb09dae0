// Members of the symbol library, symbol and symbol variant: opening and
// creating them in the project.
namespace Quadato.DorvaLix.DataModel.MasterData
{
    public partial class Symbol
    {
        /// <summary>
        /// Makes the symbol's native object in the same project as the library, found through the
        /// library's handle, then links the symbol under the library and stores its number.
        /// </summary>
        private unsafe void Initialize(SymbolLibrary symbolLib, int symbolNumber)
        {
            this.createInternal(Module1.GetProjectId(symbolLib.getHandle()));
            Module1.SetParent(this.getHandle(), symbolLib.getHandle());
            Module1.SetAttribute(this.getHandle(), "Number", symbolNumber);
        }

        private unsafe void Initialize(SymbolLibrary symbolLib, string symbolName)
        {
            this.createInternal(Module1.GetProjectId(symbolLib.getHandle()));
            Module1.SetParent(this.getHandle(), symbolLib.getHandle());
            // A null name is stored as an empty string, so the Name attribute is never set to null
            // here.
            Module1.SetAttribute(this.getHandle(), "Name", symbolName ?? string.Empty);
        }
    }

    public partial class SymbolLibrary
    {
        /// <summary>Opens the symbol library of the name for the project.</summary>
        public unsafe void Initialize(Project proj, string libraryName)
        {
            // Throws before any field is touched, so a failed call leaves m_pProject unassigned;
            // the exception carries the requested name, which may be null.
            if (proj == null)
            {
                throw new SymbolLibraryOpeningFailedException(libraryName);
            }
            // Keeps the project for the library; the native object is then made in that project's
            // id, and a null name is stored as an empty string.
            this.m_pProject = proj;
            this.createInternal(Module1.GetProjectId(proj.getHandle()));
            Module1.SetAttribute(this.getHandle(), "Name", libraryName ?? string.Empty);
        }
    }

    public partial class SymbolVariant
    {
        /// <summary>
        /// Same steps as Symbol.Initialize: create in the parent's project, link the variant under
        /// the symbol, then store its number.
        /// </summary>
        private unsafe void createInternal(Symbol symbol, int variantNr)
        {
            this.createInternal(Module1.GetProjectId(symbol.getHandle()));
            Module1.SetParent(this.getHandle(), symbol.getHandle());
            Module1.SetAttribute(this.getHandle(), "VariantNr", variantNr);
        }
    }
}
