// Where the platform's 3D macro of an article is (017 Cmd3DImportGeometryFromP8R,
// Cmd3DUpdateConnectionPointPatternFromP8): the master-data library's table HxPartMacros names the macro
// file of each part number and variant; the macro's placement data (handles, mounting points,
// connection points) are read from that file. SQL Server does not run on this machine: the code
// compiles and is followed through, not run.
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Platform;

namespace QUADATO.Harness.StdProviders.SqlCommon.SqlHelpers
{
    public static class P8MacroFinder
    {
        public const string CreateTable =
            "IF OBJECT_ID('HxPartMacros') IS NULL CREATE TABLE HxPartMacros (PartNumber NVARCHAR(256) NOT NULL, PartVariant NVARCHAR(64) NOT NULL, MacroPath NVARCHAR(1024) NOT NULL, PRIMARY KEY (PartNumber, PartVariant));";

        /// <summary>
        /// The macro file of the article; null when the master data name none.
        /// </summary>
        public static string GetMacroPath(string partNumber, string partVariant, IDbTransaction transaction)
        {
            var sqlTransaction = SqlHelper.GetSqlTransaction(transaction);
            if (sqlTransaction == null)
                return null;
            return SqlHelper.Query(sqlTransaction.Connection, sqlTransaction,
                    "SELECT MacroPath FROM HxPartMacros WHERE PartNumber = @partNumber AND PartVariant = @partVariant",
                    r => r.GetString(0),
                    ("@partNumber", partNumber), ("@partVariant", partVariant ?? string.Empty))
                .FirstOrDefault();
        }

        /// <summary>
        /// The placement data of the article's macro read from the macro file; null when there is no
        /// such file.
        /// </summary>
        public static Quadato3DMacro GetEmaMacro(string partNumber, string partVariant, string macroPath, Connection connection)
        {
            if (string.IsNullOrEmpty(macroPath) || !File.Exists(macroPath))
                return null;
            using (var stream = File.OpenRead(macroPath))
                return new XmlSerializer(typeof(Quadato3DMacro)).Deserialize(stream) as Quadato3DMacro;
        }
    }
}
