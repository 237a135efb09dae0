using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using QUADATO.Harness.AppCore.Settings;
using QUADATO.Harness.Core.Settings;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The settings screen (SettingsControl over propEditSettings, as Tools | Settings shows it) puts an editor per
    /// setting into its category pages; an edit there is written into the settings object, which the program saves.
    /// </summary>
    public class SettingsScreenTests
    {
        private static IEnumerable<Control> AllControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

        private static IEnumerable<Node> AllNodes(NodeCollection nodes) =>
            nodes.Cast<Node>().SelectMany(n => new[] { n }.Concat(AllNodes(n.Nodes)));

        [Fact]
        public void SettingChangedOnTheSettingsScreenIsWrittenIntoTheSettingsAndSaved()
        {
            // The library program's settings (what Settings.Common is when no studio settings were loaded): the
            // studio's own settings name editors of the designer part, which this test does not load.
            var settings = LibrarySettings.Instance;
            int old = settings.UndoSteps;
            using (var form = new Form())
            using (var screen = new SettingsControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(screen);
                form.Show();
                try
                {
                    screen.LoadAll(settings);
                    Application.DoEvents();

                    // The user picks the page of the setting's category in the tree on the left.
                    var tree = AllControls(screen).OfType<CategorySettingsView>().Single();
                    var node = AllNodes(tree.Nodes).Single(n => n.DataKey is Panel page && AllControls(page).Any(c => c.Name == nameof(CommonSettings.UndoSteps)));
                    tree.SelectedNode = node;
                    Application.DoEvents();
                    var editor = AllControls(screen).OfType<NudSettings>().Single(c => c.Name == nameof(CommonSettings.UndoSteps));
                    Assert.Equal(old, editor.Value);

                    editor.Value = old + 7;
                    Assert.Equal(old + 7, settings.UndoSteps);

                    settings.SaveSingleton(true);
                    Assert.Equal(old + 7, ((CommonSettings)settings.LoadFromFile()).UndoSteps);
                }
                finally
                {
                    settings.UndoSteps = old;
                    settings.SaveSingleton(true);
                }
            }
        }
    }
}
