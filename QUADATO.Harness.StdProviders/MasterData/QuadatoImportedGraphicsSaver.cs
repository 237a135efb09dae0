// What 017's assembly command (Cmd3DAssembly) saves for a part whose 3D geometry
// came from the electrical platform's import (GeometryImportStatus GeometryImported or FallbackGeometryCreated)
// before the part itself is saved into the open storage file. The imported scene's own chunks already stand in the
// part's storage file (the import writes them there); what the saver adds is the list of materials the imported
// geometry uses, written as the project library pool writes it (LibEntity.SaveUsedMaterials).
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.StdProviders.MasterData
{
    public static class QuadatoImportedGraphicsSaver
    {
        public static void Save3DScene(ILibEntityWithQuadatoImport entity, ILibraryProvider provider, int fid)
        {
            if (entity is LibEntity libEntity)
                entity.SaveUsedMaterials(libEntity.GetAllUsedMaterials(), fid, provider);
        }
    }
}
