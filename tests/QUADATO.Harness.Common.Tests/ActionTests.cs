using QUADATO.Harness.Common.Actions;
using Xunit;

namespace QUADATO.Harness.Common.Tests
{
    /// <summary>019's ActionListProviderUtils runs a mapped action (a shortcut) by the name of its MappedAction.</summary>
    public class ActionTests
    {
        [Fact]
        public void MappedActionRunsByNameOnlyWhileTheListAndTheActionAreEnabled()
        {
            var provider = new ActionListProvider();
            var copy = new Action { Name = "acCopy", MappedAction = "Copy_Glob" };
            int runs = 0;
            copy.Execute += (s, e) => runs++;
            provider.AddAction(copy);

            provider.ExecuteAction("Copy_Glob", this, null);
            provider.ExecuteAction("Paste_Glob", this, null);
            Assert.Equal(1, runs);

            copy.Enabled = false;
            provider.ExecuteAction("Copy_Glob", this, null);
            copy.Enabled = true;
            provider.Enabled = false;
            provider.ExecuteAction("Copy_Glob", this, null);
            Assert.Equal(1, runs);
        }
    }
}
