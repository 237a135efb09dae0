using System.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.StdProviders.Storage;
using Xunit;

namespace QUADATO.Harness.StdProviders.Tests
{
    /// <summary>The function definitions the exporter gives pins that carry none.</summary>
    public class MasterDataStorageTests
    {
        [Fact]
        public void ConnectorPinsWithoutDefinitionBecomeOnePlugFunction()
        {
            var pins = new PinInfoList();
            pins.AddRange(Enumerable.Range(1, 3).Select(i => new PinInfo { ID = "p" + i }));

            MasterDataStorage.AssignDefaultFunctionDefinitions(pins, CategoryType.Connector, Gender.Male, ProductGroups.NOT_ASSIGNED);

            Assert.All(pins, p => Assert.Equal(StandardFunctionDefinitions.ConnectorPlug, FunctionDefinitionFactory.GetFunctionDefinition(p, true)));
            Assert.Equal(new[] { 0, 1, 2 }, pins.Select(p => p.FunctionDefinitionPinOrder));
            var group = Assert.Single(MasterDataStorage.GetGroupedPins(pins, CategoryType.Connector, ProductGroups.NOT_ASSIGNED));
            Assert.Equal(3, group.Count);
        }
    }
}
