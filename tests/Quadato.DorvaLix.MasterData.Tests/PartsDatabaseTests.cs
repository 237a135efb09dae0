using Quadato.DorvaLix.MasterData;
using Xunit;

namespace Quadato.DorvaLix.MasterData.Tests
{
    public class PartsDatabaseTests
    {
        /// <summary>A property id of the parts database's items (no file names one, so it is given by number).</summary>
        private static readonly MDAnyPropertyId Description = (Properties.MDPartsDatabaseItem)22004;

        private static MDPartsDatabase Open(string strName)
        {
            NativeCoreHost.SetSetting(NativeMasterData.DatabaseSetting, strName);
            return new MDPartsManagement().OpenDatabase();
        }

        [Fact]
        public void ItemWrittenInTransactionIsReadBackAndStoredOnCommit()
        {
            using (MDPartsDatabase db = Open("commit"))
            {
                MDPart part = db.AddPart("P-100");
                using (MDPartsDatabaseTransaction transaction = db.CreateTransaction())
                {
                    part.Properties[Description] = "Contactor";
                    Assert.Equal("Contactor", part.Properties[Description].ToString());
                    transaction.Commit();
                }
                Assert.True(db.ExistsPart("P-100"));
                Assert.Equal("Contactor", db.GetPart("P-100").Properties[Description].ToString());
            }
        }

        [Fact]
        public void TransactionEndedWithoutCommitTakesTheWriteBack()
        {
            using (MDPartsDatabase db = Open("rollback"))
            {
                MDPart part = db.AddPart("P-200");
                part.Properties[Description] = "Relay";
                using (db.CreateTransaction())
                {
                    part.Properties[Description] = "Timer";
                    Assert.Equal("Timer", part.Properties[Description].ToString());
                }
                Assert.Equal("Relay", part.Properties[Description].ToString());
                Assert.Equal("Relay", db.GetPart("P-200").Properties[Description].ToString());
            }
        }

        [Fact]
        public void WriteOutsideTransactionIsStoredAtOnce()
        {
            using (MDPartsDatabase db = Open("single"))
            {
                db.AddPart("P-300").Properties[Description] = "Fuse";
                Assert.Equal("Fuse", db.GetPart("P-300").Properties[Description].ToString());
                Assert.Null(db.GetPart("P-301"));
            }
        }
    }
}
