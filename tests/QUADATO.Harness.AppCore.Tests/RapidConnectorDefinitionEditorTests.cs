using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.DataStructures;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// Placing a rapid-prototype connector from the platform panel asks for its definition in the panel's editor
    /// (OpInputRPDefinition over RpConnectorP8Def, as CmdD3DPlaceRPConnectorR names it); the confirmed definition
    /// goes on to the placement.
    /// </summary>
    public class RapidConnectorDefinitionEditorTests
    {
        [Fact]
        public void DefinitionConfirmedInThePanelKeepsItsPinNamePrefix()
        {
            var def = new RPConnectorDefinition { PinNamePrefix = "X" };
            var op = new OpInputRPDefinition(null, new RPDefinitionRequestArgs
            {
                EditorName = "QUADATO.Harness.AppCore.Settings.RpConnectorP8Def, QUADATO.Harness.AppCore",
                DefaultValue = def
            });
            RPConnectorInput confirmed = null;
            op.ValueConfirmed += (o, input) => confirmed = (RPConnectorInput)input;

            op.InputConfirmed();

            Assert.Equal("X", RPConnectorDefinition.FromInput(confirmed).PinNamePrefix);
        }
    }
}
