using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;
using LibraryPool = QUADATO.Harness.ProjectCore.FlexProject;
using Core = QUADATO.Harness.Core;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Base API class for part linking.
    /// </summary>
    public abstract class LinkedPartInfo
    {
        /// <summary>
        /// API library part.
        /// </summary>
        protected BaseLibraryPart _part;

        /// <summary>
        /// Internal linked library part.
        /// </summary>
        internal LinkedLibraryPart _linkedLibraryPart;

        /// <summary>
        /// <inheritdoc cref="BaseLibraryPart"/>
        /// Gets library part of linked part.
        /// </summary>
        public BaseLibraryPart Part
        {
            get
            {
                // Reloads the part on every read and replaces _part, so each access may return a
                // new object.
                LazyLoadLibraryPart();
                return _part;
            }
        }

        /// <summary>
        /// Gets <see cref="BaseLibraryPart" /> from internal library if possible or from opened provider library and set it to <see cref="_part" />.
        /// </summary>
        protected void LazyLoadLibraryPart()
        {
            // Lookup order: the current project's library pool, then the open library provider,
            // then an offline part built from the stored link data.
            var libraryPartsFactory = new LibraryPartsFactory();
            _part = libraryPartsFactory.GetApiLibraryPart(LibraryPool.CurrentProject.LibraryPool.GetEntity(
                new Core.Common.GUIDVer(_linkedLibraryPart.PartGuidVer.GUID, _linkedLibraryPart.PartGuidVer.Version), true, true));
            if (_part == null)
            {
                var library = Core.Library.LibrarySystem.Provider;
                if (library != null)
                    _part =
                        libraryPartsFactory.GetApiLibraryPart(library.GetPart(
                            new Core.Common.GUIDVer(_linkedLibraryPart.PartGuidVer.GUID,
                                _linkedLibraryPart.PartGuidVer.Version)));
                // The offline fallback means Part is never null, but it holds only guid, version,
                // part number and variant.
                if (_part == null)
                    _part = new OfflineLibraryPart(new Core.Library.GUIDVerLinkEntry
                    {
                        GUID = _linkedLibraryPart.PartGuidVer.GUID,
                        Version = _linkedLibraryPart.PartGuidVer.Version,
                        PartName = _linkedLibraryPart.PartNumber,
                        Variant = _linkedLibraryPart.PartVariant,
                    });
            }
        }
    }
}
