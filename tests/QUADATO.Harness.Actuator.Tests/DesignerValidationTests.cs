using System;
using System.Linq;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>
    /// The validation passes a designer runs when it is read (025 FlexDesignerData.CorrectContentData):
    /// a sub part left without its part is deleted through the program's delete command (the command
    /// factory of this assembly).
    /// </summary>
    [Collection("FlexProject")]
    public class DesignerValidationTests
    {
        [Fact]
        public void SubPartWithoutItsPartIsRemovedWhenTheDesignerIsRead()
        {
            // As the program does when it loads the assembly: its command factory registers itself.
            foreach (Type t in typeof(Commands.CommonOcc.CmdDeleteOcc).Assembly.GetTypes())
                SimpleIoCContainer.TryRegisterType(t);
            using (var h = new DesignedHarness())
            {
                h.Designer.AddOccurrence(new OccSubPart(h.Designer) { Name = "orphan" });

                var designer = h.WriteAndReopenDesigner();

                var occs = designer.GetOrganizerOccurrences().ToList();
                Assert.DoesNotContain(occs, o => o.Name == "orphan");
                Assert.Equal(2, occs.OfType<OccConnector>().Count());
            }
        }
    }
}
