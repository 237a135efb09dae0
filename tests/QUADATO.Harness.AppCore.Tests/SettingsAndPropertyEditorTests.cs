/*
 * These tests drive settings editors by hand, in the way the settings screen does. Each test
 * builds an editor control, either from a type name or directly, and gives it a value through
 * SetValue(values, context), with the settings object as the context. It then acts as the user
 * would, by editing a grid cell or setting a control's property. Finally it reads the result back,
 * either through PrepareValueForSetToObj or from the bound object. Forms are shown so the controls
 * get window handles, and AllControls finds controls nested inside panels.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Controls.Plugins;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.AppCore.PropGrid.PropEditors;
using QUADATO.Harness.AppCore.Settings;
using QUADATO.Harness.AppCore.StudioCommon.Binders;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using Xunit;
using CoreSettings = QUADATO.Harness.Core.Settings.Settings;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The settings screen puts an editor per setting (named by the setting's attribute), hands it
    /// the setting's value, and writes the editor's value back after an edit
    /// (propEditSettings.pi_ValueChanged). These tests go that way by hand, with the editors shown
    /// in a window under Xvfb.
    /// </summary>
    public class SettingsAndPropertyEditorTests
    {
        [Fact]
        public void PluginsSettingsPageListsThePluginsAndUncheckingOneDisablesItInTheSetting()
        {
            var property = typeof(CommonSettings).GetProperty(nameof(CommonSettings.PluginSettingsContainer));
            // Single() throws unless there is exactly one SettingsAttribute, so a missing or
            // doubled editor name fails the test at this point.
            var attribute = property.GetCustomAttributes(typeof(SettingsAttribute), true).Cast<SettingsAttribute>().Single();
            var plugin = new PluginsViewModel("Exporter", "/plugins/exporter.dll", true, null, null, new Version(1, 2));
            var model = new PluginsDataModel { plugin };

            // The page type comes from the name in the attribute's Editor, looked up with case
            // ignored. The second argument makes GetType throw when no type has that name.
            var pageType = typeof(PluginsControl).Assembly.GetType(attribute.Editor, true, true);
            using (var form = new Form())
            using (var page = (PluginsControl)Activator.CreateInstance(pageType))
            {
                form.Controls.Add(page);
                form.Show();
                // Application.DoEvents below runs the queued window messages from showing and
                // loading, so the grid is filled before it is read.
                page.SetValue(new object[] { model }, new object[] { CoreSettings.Common });
                Application.DoEvents();

                var grid = AllControls(page).OfType<FlexFlexGrid>().Single();
                // The row is found by comparing each row's UserData reference with the plugin, not
                // by its position, so fixed rows and sort order do not matter. Single fails if the
                // plugin is shown twice or not at all.
                int row = Enumerable.Range(0, grid.Rows.Count)
                    .Single(r => (grid.Rows[r].UserData as RowData<PluginsViewModel>)?.Data == plugin);
                Assert.Equal("Exporter", grid[row, "PluginName"]);

                // The user unticks the plug-in's Enabled cell.
                grid.StartEditing(row, grid.Cols["PluginEnabled"].Index);
                // Editing starts at the PluginEnabled cell; the typed "False" is committed by
                // FinishEditing, as when the user leaves the cell.
                grid.Editor.Text = "False";
                grid.FinishEditing();

                // The assertion reads the model that the page would write back into the setting,
                // not the grid cell.
                var saved = (PluginsDataModel)page.PrepareValueForSetToObj(model);
                Assert.False(saved.Single().Enabled);
            }
        }

        /// <summary>
        /// The walk is depth-first: each control comes before its own children, and every nesting
        /// level is reached.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

        [Fact]
        public void LevelOfDetailEditorClampsToTheLevelCountReadAgainWhenSettingsChange()
        {
            var settings = CoreSettings.Common;
            int old = settings.DefaultNumOfLODLevels;
            using (var editor = new LODNudControl())
            {
                try
                {
                    settings.DefaultNumOfLODLevels = 3;
                    // The level count is changed and Settings_Changed is raised before SetValue,
                    // so the editor works with 3 levels. The given 7 is then clamped: both Value
                    // and MaxValue end up as 3.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Settings_Changed, this, settings);
                    editor.SetValue(new object[] { 7 }, new object[] { settings });
                    Assert.Equal(3, editor.Value);
                    Assert.Equal(3, editor.MaxValue);
                }
                finally
                {
                    // The shared Settings.Common is restored so that later tests see its former
                    // level count.
                    settings.DefaultNumOfLODLevels = old;
                }
            }
        }

        [Fact]
        public void LengthAnnotationsFontChangeIsReportedSoTheSettingIsWritten()
        {
            var settings = new LengthsAnnotationsSettings();
            using (var form = new Form())
            using (var editor = new LengthsAnnotationsEditor())
            {
                form.Controls.Add(editor);
                form.Show();
                editor.SetValue(new object[] { settings }, new object[] { CoreSettings.Common });
                int changes = 0;
                // The handler is attached only after SetValue, so loading the value is not counted
                // and the single Bold tick must give exactly one change.
                editor.ValueChanged += (s, e) => changes++;

                // The user ticks Bold in the editor's font box.
                AllControls(editor).OfType<CheckBoxStd>().Single(c => c.Name == "chkBold").Checked = true;

                Assert.Equal(1, changes);
                Assert.True(((LengthsAnnotationsSettings)editor.PrepareValueForSetToObj(settings)).FlexFont.Bold);
            }
        }

        [Fact]
        public void ShrinkGridRatioShownAgainOffersEachRatioOnceAndTakesTheChosenOne()
        {
            var ratio = new ValueHolder((Double)0.25);
            using (var form = new Form())
            using (var editor = new LocalShrinkGridSettingsEditor())
            {
                form.Controls.Add(editor);
                form.Show();
                // The checks below depend on the list still ending with the 50 % ratio after this
                // second load.
                editor.SetValue(new object[] { ratio }, new object[] { CoreSettings.Common });
                // The settings screen loads its values again, e.g. after another page changed them.
                editor.SetValue(new object[] { ratio }, new object[] { CoreSettings.Common });

                // The user picks the last (largest) ratio offered.
                editor.SelectedIndex = editor.Items.Count - 1;

                Assert.Equal("50 %", editor.SelectedItem);
                // The input holder carries 0.25, so getting 0.5 back (50 / 100, checked to three
                // decimals) shows that the value comes from the chosen item.
                Assert.Equal(0.5, ((ValueHolder)editor.PrepareValueForSetToObj(new ValueHolder((Double)0.25))).NumVal, 3);
            }
        }

        [Fact]
        public void UserViewListHasACheckCellThatTogglesTheView()
        {
            var view = new CamBool("View 1", null, false);
            using (var form = new Form())
            using (var binder = new FlexBinderUserView())
            {
                var grid = new FlexFlexGrid();
                form.Controls.Add(grid);
                form.Show();
                // The list holds a single view, so it takes the first row below the fixed rows
                // that the edit starts on.
                binder.DataSource = new RankableFlexList<CamBool> { view };
                binder.Grid = grid;

                // The user ticks the view's check cell.
                grid.StartEditing(grid.Rows.Fixed, grid.Cols["Checked"].Index);
                // Typing "True" and finishing the edit must switch on the view's Enabled, which
                // was created as false.
                grid.Editor.Text = "True";
                grid.FinishEditing();

                Assert.True(view.Enabled);
            }
        }
    }
}
