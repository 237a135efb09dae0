// The master-data library (plug-in "LibrarySystem.MasterData.Internal", 018
// MasterDataLibraryConnection): a SQL Server library shared with the electrical platform's part master
// data, whose part data go through MasterDataProxyStorage. SQL Server does not run on this machine: the
// code compiles and is followed through, not run.
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.StdProviders.SQL;
using QUADATO.Harness.StdProviders.SqlCommon.SqlHelpers;
using QUADATO.Harness.StdProviders.Storage;

namespace QUADATO.Harness.StdProviders.MasterData
{
    public class MasterDataProvider : SqlServerLibraryProvider
    {
        public new const string NAME = "LibrarySystem.MasterData.Internal";

        private MasterDataProxyStorage _storage;

        public override string PluginName => NAME;

        public override string PluginDescription => "Library in the platform's part master data";

        public override SupportedFeatures SupportedFeatures => base.SupportedFeatures | SupportedFeatures.MasterDataFeatures | SupportedFeatures.Import3DfromP8;

        /// <summary>
        /// The master data also name the 3D macro of each article (P8MacroFinder) and keep its
        /// connection point pattern (ConnectionPointPatternFinder).
        /// </summary>
        protected override void OpenStore(Connection connection, bool readOnly)
        {
            base.OpenStore(connection, readOnly);
            if (!readOnly)
            {
                SqlHelper.Execute(Sql, null, P8MacroFinder.CreateTable);
                SqlHelper.Execute(Sql, null, ConnectionPointPatternFinder.CreateTable);
            }
        }

        public override IStorageRead StorageRead => _storage ?? (_storage = new MasterDataProxyStorage(this));

        /// <summary>
        /// Removes part data that no part of the library owns any more (019 LibraryPartImporter runs it
        /// after an import).
        /// </summary>
        public void CleanUpDatabase()
        {
            CheckWritable();
            SqlHelper.Execute(Sql, null, "DELETE FROM HxChunks WHERE PartKey NOT IN (SELECT PartKey FROM HxParts)");
        }
    }
}
