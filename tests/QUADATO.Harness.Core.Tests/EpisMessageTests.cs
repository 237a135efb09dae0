/*
 * Feeds JSON strings to the JSON message pipe provider and checks the action objects it returns. A
 * known action name yields its typed action with the fields filled in, and an unknown one yields a
 * plain BaseAction.
 */
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.EPIS.Pipe;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>
    /// The JSON messages the EPIS pipe server receives are read into their actions (the pipe itself: PipeServerTests).
    /// </summary>
    public class EpisMessageTests
    {
        private static readonly IPipeProvider Json = PipeProviderFactory.GetProvider(PipeProvider.JsonMessage);

        [Fact]
        public void ExportMessageBecomesAnExportAction()
        {
            var action = Json.ConvertDataFromString(
                "{\"ActionName\":\"ExportDocuments\",\"ExportType\":\"Export_Error\",\"Filter\":[\"W1\"],\"PartGroup\":\"nonsense\",\"ShowDialog\":true}");

            var export = Assert.IsType<ExportDocumentAction>(action);
            Assert.Equal("Export_Error", export.ExportType);
            Assert.Equal(new[] { "W1" }, export.Filter);
            // The unrecognised PartGroup text "nonsense" reads as NotDefined instead of failing
            // the whole message.
            Assert.Equal(PartGroupType.NotDefined, export.PartGroup);
            Assert.True(export.ShowDialog);
        }

        [Fact]
        public void UnknownActionKeepsOnlyItsName()
        {
            var action = Json.ConvertDataFromString("{\"ActionName\":\"SaveProject\",\"Extra\":1}");

            // The exact type is compared, so a subclass would not pass, and the unknown Extra
            // field is ignored.
            Assert.Equal(typeof(BaseAction), action.GetType());
            Assert.Equal("SaveProject", action.ActionName);
        }
    }
}
