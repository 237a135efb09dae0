using Xunit;

namespace Quadato.DorvaLix.MasterData.Tests
{
    public class PartsDatabaseTests
    {
        /// <summary>A property id of the parts database's items (no file names one, so it is given by number).</summary>
        private static readonly MDAnyPropertyId Description = (Properties.MDPartsDatabaseItem)22004;

        [Fact]
        public void PartWrittenInItsTransactionIsReadBackFromTheDatabase()
        {
            string strPart = NativeMasterData.AddItem("parts", (int)MDPartsDatabaseItem.Enums.Type.Component, "P-100");
            MDPart part = (MDPart)MDPartsDatabaseItem.FromDataModelIdentifier(strPart);

            part.Properties[Description] = "Contactor";

            MDPart readBack = (MDPart)MDPartsDatabaseItem.FromDataModelIdentifier(strPart);
            Assert.Equal("P-100", readBack.PartNr);
            Assert.Equal("Contactor", readBack.Properties[Description].ToString());
        }
    }
}
