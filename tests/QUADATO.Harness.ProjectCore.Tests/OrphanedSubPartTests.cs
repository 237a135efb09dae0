using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Autocheck;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// The automatic self-check (program started with "-autocheck"): the check this part registers at
    /// start-up (OrphanedSubPart, through its assembly initializer) passes a designer whose parts all
    /// belong to a part, and fails it once a sub part has no part above it.
    /// </summary>
    public class OrphanedSubPartTests
    {
        [Fact]
        public void SubPartWithoutItsPartFailsTheSelfCheck()
        {
            // As the program starts: its assemblies' initializers register their checks, "-autocheck" switches them on.
            QUADATO.Harness.Core.Utils.AppInitialization.InitializeReflection();
            Autocheck.ParseArgs(new[] { "-autocheck" });
            using (var h = new DesignedHarness())
            {
                Assert.True(Singleton<Autocheck>.Instance.TriggerEvent(Trigger.OnStart, h.Designer));

                h.Designer.AddOccurrence(new OccSubPart(h.Designer) { Name = "SP" });

                Assert.False(Singleton<Autocheck>.Instance.TriggerEvent(Trigger.OnStart, h.Designer));
            }
        }
    }
}
