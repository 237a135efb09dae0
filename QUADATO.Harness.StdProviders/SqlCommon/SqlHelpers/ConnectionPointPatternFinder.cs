// The platform's connection point pattern of an article (017
// Cmd3DUpdateConnectionPointPatternFromP8): the master-data library's table HxConnectionPointPatterns
// keeps the pattern of each part number and variant, stored with the program's persistence. SQL Server
// does not run on this machine: the code compiles and is followed through, not run.
using System.Data;
using System.IO;
using System.Linq;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Platform;

namespace QUADATO.Harness.StdProviders.SqlCommon.SqlHelpers
{
    public class ConnectionPointPatternFinder
    {
        public const string CreateTable =
            "IF OBJECT_ID('HxConnectionPointPatterns') IS NULL CREATE TABLE HxConnectionPointPatterns (PartNumber NVARCHAR(256) NOT NULL, PartVariant NVARCHAR(64) NOT NULL, Data VARBINARY(MAX) NOT NULL, PRIMARY KEY (PartNumber, PartVariant));";

        /// <summary>
        /// The article's pattern; an empty pattern when the master data hold none.
        /// </summary>
        public ConnectionPointsPattern GetConnectionPointPattern(string partNumber, string partVariant, IDbTransaction transaction)
        {
            var sqlTransaction = SqlHelper.GetSqlTransaction(transaction);
            byte[] data = sqlTransaction == null
                ? null
                : SqlHelper.Query(sqlTransaction.Connection, sqlTransaction,
                        "SELECT Data FROM HxConnectionPointPatterns WHERE PartNumber = @partNumber AND PartVariant = @partVariant",
                        r => (byte[])r[0],
                        ("@partNumber", partNumber), ("@partVariant", partVariant ?? string.Empty))
                    .FirstOrDefault();
            if (data == null)
                return new ConnectionPointsPattern();
            using (var stream = new MemoryStream(data))
                return Serializer.Deserialize<ConnectionPointsPattern>(stream) ?? new ConnectionPointsPattern();
        }
    }
}
