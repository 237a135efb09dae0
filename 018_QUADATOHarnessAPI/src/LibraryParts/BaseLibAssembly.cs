/*
 * Base API wrapper for graphical assembly library parts, built from either a core Assembly entity
 * or a GenericPart, with a helper that reloads the full entity.
 */
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.LibraryParts
{
    public abstract class BaseLibAssembly : CountableLibraryPart, ILibGraphicalPart
    {
        internal BaseLibAssembly(Assembly libEntity) : base(libEntity)
        {
        }

        internal BaseLibAssembly(GenericPart part) : base(part)
        {
        }

        /// <summary>
        /// Looks the part up by this wrapper's GUID and version in the active library provider,
        /// converts and loads it, then casts it; a stored entity that is not an Assembly makes the
        /// cast throw InvalidCastException.
        /// </summary>
        private Assembly CreateLibEntity()
        {
            var libPart = GetActiveLibraryProvider().GetPart(new GUIDVer(GuidVer.GUID, GuidVer.Version));

            var assemblyPart = libPart.ToLibEntity();
            assemblyPart.Load(true);
            return (Assembly) assemblyPart;
        }
    }
}
