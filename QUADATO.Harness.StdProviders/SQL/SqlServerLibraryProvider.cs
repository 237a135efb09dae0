// The library in a SQL Server database (plug-in "STDProvider.Mssql.Internal", 018
// SqlLibraryConnection: server, database, user/password or Windows authentication). The tables are made
// on first connection. All statements take their values as parameters. SQL Server does not run on this
// machine: the code compiles and is followed through, not run.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.StdProviders.SqlCommon.SqlHelpers;

namespace QUADATO.Harness.StdProviders.SQL
{
    /// <summary>
    /// Library kept in four tables. OpenStore reads every part, category and appearance into memory
    /// once, and each later change is written at once by its own statement. Chunk data is read from
    /// the database on demand.
    /// </summary>
    public class SqlServerLibraryProvider : LibraryProviderBase
    {
        public const string NAME = "STDProvider.Mssql.Internal";

        /// <summary>
        /// Each table is made only when OBJECT_ID finds none, so running this on every writable
        /// open keeps existing data. Chunks have one row per part key and name, and only their Data
        /// may be NULL.
        /// </summary>
        private const string CreateTables =
            "IF OBJECT_ID('HxParts') IS NULL CREATE TABLE HxParts (PartKey NVARCHAR(64) NOT NULL PRIMARY KEY, Data VARBINARY(MAX) NOT NULL);" +
            "IF OBJECT_ID('HxCategories') IS NULL CREATE TABLE HxCategories (Path NVARCHAR(400) NOT NULL PRIMARY KEY, Type INT NOT NULL);" +
            "IF OBJECT_ID('HxChunks') IS NULL CREATE TABLE HxChunks (PartKey NVARCHAR(64) NOT NULL, Name NVARCHAR(256) NOT NULL, Data VARBINARY(MAX) NULL, PRIMARY KEY (PartKey, Name));" +
            "IF OBJECT_ID('HxAppearances') IS NULL CREATE TABLE HxAppearances (Id UNIQUEIDENTIFIER NOT NULL PRIMARY KEY, Kind NVARCHAR(16) NOT NULL, Data VARBINARY(MAX) NOT NULL);";

        /// <summary>
        /// Kind values that tell material rows from pattern rows in HxAppearances.
        /// </summary>
        private const string MaterialKind = "material";
        private const string PatternKind = "pattern";

        /// <summary>
        /// Null while closed; StoreIsOpen follows it.
        /// </summary>
        private SqlConnection _sql;

        public override string PluginName => NAME;

        public override string PluginDescription => "Library in a SQL Server database";

        /// <summary>
        /// Returns a new panel on each call, bound to this plug-in name so exported connections
        /// point back here.
        /// </summary>
        public override ILibrarySystemSettings GetSystemSettings() => new SqlLibrarySettingsControl(PluginName);

        protected override bool StoreIsOpen => _sql != null;

        protected SqlConnection Sql => _sql;

        protected override void OpenStore(Connection connection, bool readOnly)
        {
            _sql = SqlHelper.Open(connection);
            // A read-only open does not create tables.
            if (!readOnly)
                SqlHelper.Execute(_sql, null, CreateTables);

            // Rows whose data gives no part are skipped.
            foreach (var part in SqlHelper.Query(_sql, null, "SELECT Data FROM HxParts", r => Deserialize<GenericPart>((byte[])r[0])))
            {
                if (part == null)
                    continue;
                part.Registered = true;
                Parts[part.GuidVer] = part;
            }
            // Each row becomes "type|path"; for example Type 2 and Path "A/B" give "2|A/B", the
            // line form handed to CategoriesFromLines.
            CategoriesFromLines(SqlHelper.Query(_sql, null, "SELECT Type, Path FROM HxCategories", r => r.GetInt32(0) + "|" + r.GetString(1)));
            foreach (var (kind, data) in SqlHelper.Query(_sql, null, "SELECT Kind, Data FROM HxAppearances", r => (r.GetString(0), (byte[])r[1])))
            {
                // Rows of an unknown kind, or whose data does not deserialize to that kind, are
                // ignored.
                if (kind == MaterialKind && Deserialize<Material>(data) is Material material)
                    Materials[material.Id] = material;
                else if (kind == PatternKind && Deserialize<Pattern>(data) is Pattern pattern)
                    Patterns[pattern.Id] = pattern;
            }
        }

        protected override void CloseStore()
        {
            // Disposing closes the connection, and clearing the field marks the store closed.
            _sql.Dispose();
            _sql = null;
        }

        /// <summary>
        /// The same key is used in HxParts and HxChunks, which links a part to its chunks.
        /// </summary>
        private static string Key(GUIDVer guidVer) => ImportStorage.GetGuidVerCompound(guidVer);

        protected override void StorePart(GenericPart part)
        {
            CheckWritable();
            // Updates first and inserts only when no row changed, sent as one batch with the same
            // parameters.
            SqlHelper.Execute(_sql, null,
                "UPDATE HxParts SET Data = @data WHERE PartKey = @key; IF @@ROWCOUNT = 0 INSERT INTO HxParts (PartKey, Data) VALUES (@key, @data);",
                ("@key", Key(part.GuidVer)), ("@data", Serialize(part)));
        }

        protected override void StorePartRemoved(GUIDVer guidVer)
        {
            CheckWritable();
            // Only the HxParts row is deleted; HxChunks rows for the key are not touched here.
            SqlHelper.Execute(_sql, null, "DELETE FROM HxParts WHERE PartKey = @key", ("@key", Key(guidVer)));
        }

        protected override void StoreCategories()
        {
            CheckWritable();
            // Replaces all categories in one transaction. If any insert throws, Commit is not
            // reached and disposing the transaction rolls back, so the old categories remain.
            using (var transaction = _sql.BeginTransaction())
            {
                SqlHelper.Execute(_sql, transaction, "DELETE FROM HxCategories");
                foreach (var category in Categories.Values)
                    SqlHelper.Execute(_sql, transaction, "INSERT INTO HxCategories (Path, Type) VALUES (@path, @type)", ("@path", category.Path), ("@type", (int)category.Type));
                transaction.Commit();
            }
        }

        protected override void StoreAppearance(AppearanceBase appearance, bool removed)
        {
            CheckWritable();
            if (removed)
            {
                // Deletes by Id alone, so Kind is not needed.
                SqlHelper.Execute(_sql, null, "DELETE FROM HxAppearances WHERE Id = @id", ("@id", appearance.Id));
                return;
            }
            // Kind is only set on insert, so an update never changes it. A Material gives
            // "material"; anything else gives "pattern".
            SqlHelper.Execute(_sql, null,
                "UPDATE HxAppearances SET Data = @data WHERE Id = @id; IF @@ROWCOUNT = 0 INSERT INTO HxAppearances (Id, Kind, Data) VALUES (@id, @kind, @data);",
                ("@id", appearance.Id), ("@kind", appearance is Material ? MaterialKind : PatternKind), ("@data", Serialize(appearance)));
        }

        /// <summary>
        /// A NULL Data value and a missing row both give null.
        /// </summary>
        protected override byte[] ReadChunk(GUIDVer guidVer, string name) =>
            SqlHelper.Query(_sql, null, "SELECT Data FROM HxChunks WHERE PartKey = @key AND Name = @name",
                r => r.IsDBNull(0) ? null : (byte[])r[0], ("@key", Key(guidVer)), ("@name", name)).FirstOrDefault();

        protected override void WriteChunk(GUIDVer guidVer, string name, byte[] data)
        {
            CheckWritable();
            SqlHelper.Execute(_sql, null,
                "UPDATE HxChunks SET Data = @data WHERE PartKey = @key AND Name = @name; IF @@ROWCOUNT = 0 INSERT INTO HxChunks (PartKey, Name, Data) VALUES (@key, @name, @data);",
                ("@key", Key(guidVer)), ("@name", name), ("@data", (object)data ?? DBNull.Value));
        }

        protected override IEnumerable<string> GetChunkNames(GUIDVer guidVer) =>
            SqlHelper.Query(_sql, null, "SELECT Name FROM HxChunks WHERE PartKey = @key", r => r.GetString(0), ("@key", Key(guidVer)));

        protected override void RemoveChunks(GUIDVer guidVer)
        {
            CheckWritable();
            // Removes every chunk row of the part; its HxParts row stays.
            SqlHelper.Execute(_sql, null, "DELETE FROM HxChunks WHERE PartKey = @key", ("@key", Key(guidVer)));
        }
    }
}
