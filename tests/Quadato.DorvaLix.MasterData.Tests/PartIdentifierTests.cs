using Xunit;

namespace Quadato.DorvaLix.MasterData.Tests
{
    /// <summary>
    /// 007's MDPartsDatabaseItem.FromDataModelIdentifier, as a caller takes an item by the identifier it kept: an
    /// identifier that names no item of the parts database gives no item (null), so the caller can tell.
    /// </summary>
    public class PartIdentifierTests
    {
        [Fact]
        public void IdentifierThatNamesNoItemGivesNone()
        {
            // The identifier of a part of the database, with a part number that the database does not hold.
            string strPart = NativeMasterData.AddItem("parts", (int)MDPartsDatabaseItem.Enums.Type.Component, "P-200");

            Assert.Null(MDPartsDatabaseItem.FromDataModelIdentifier(strPart.Replace("P-200", "P-201")));
        }
    }
}
