using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Controls.Plugins;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.AppCore.Settings;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using Xunit;
using CoreSettings = QUADATO.Harness.Core.Settings.Settings;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The settings screen and the property grid put an editor per property (named by the
    /// property's attribute or chosen by its type), hand it the object's value, and write the
    /// editor's value back after an edit (propEditSettings/PropEditCtrl.pi_ValueChanged). These
    /// tests go that way by hand, with the screens' editors shown in a window under Xvfb.
    /// </summary>
    public class SettingsAndPropertyEditorTests
    {
        [Fact]
        public void SettingsEditorNamedBySettingChangesUndoStepsAndTheSavedSettingsReadItBack()
        {
            var settings = CoreSettings.Common;
            var field = settings.GetType().GetField(nameof(CommonSettings.UndoSteps));
            var attribute = field.GetCustomAttributes(typeof(SettingsAttribute), true).Cast<SettingsAttribute>().Single();
            int old = settings.UndoSteps;

            // As PropEditCtrl: the Editor string names the control in the AppCore assembly.
            var editorType = typeof(NudSettings).Assembly.GetType(attribute.Editor, true, true);
            using (var form = new Form())
            using (var editor = (NudSettings)Activator.CreateInstance(editorType))
            {
                form.Controls.Add(editor);
                form.Show();
                Application.DoEvents();
                try
                {
                    editor.SetValue(new object[] { old }, new object[] { settings });
                    Assert.Equal(old, editor.Value);

                    editor.Value = old + 7;
                    object newValue = editor.PrepareValueForSetToObj(field.GetValue(settings));
                    field.SetValue(settings, Convert.ChangeType(newValue, field.FieldType));
                    settings.SaveSingleton(true);

                    var reread = (CommonSettings)settings.LoadFromFile();
                    Assert.Equal(old + 7, reread.UndoSteps);
                }
                finally
                {
                    field.SetValue(settings, old);
                    settings.SaveSingleton(true);
                }
            }
        }

        [Fact]
        public void PluginsSettingsPageListsThePluginsAndUncheckingOneDisablesItInTheSetting()
        {
            var property = typeof(CommonSettings).GetProperty(nameof(CommonSettings.PluginSettingsContainer));
            var attribute = property.GetCustomAttributes(typeof(SettingsAttribute), true).Cast<SettingsAttribute>().Single();
            var plugin = new PluginsViewModel("Exporter", "/plugins/exporter.dll", true, null, null, new Version(1, 2));
            var model = new PluginsDataModel { plugin };

            var pageType = typeof(PluginsControl).Assembly.GetType(attribute.Editor, true, true);
            using (var form = new Form())
            using (var page = (PluginsControl)Activator.CreateInstance(pageType))
            {
                form.Controls.Add(page);
                form.Show();
                page.SetValue(new object[] { model }, new object[] { CoreSettings.Common });
                Application.DoEvents();

                var grid = AllControls(page).OfType<FlexFlexGrid>().Single();
                int row = Enumerable.Range(0, grid.Rows.Count)
                    .Single(r => (grid.Rows[r].UserData as RowData<PluginsViewModel>)?.Data == plugin);
                Assert.Equal("Exporter", grid[row, "PluginName"]);

                // The user unticks the plug-in's Enabled cell.
                grid.StartEditing(row, grid.Cols["PluginEnabled"].Index);
                grid.Editor.Text = "False";
                grid.FinishEditing();

                var saved = (PluginsDataModel)page.PrepareValueForSetToObj(model);
                Assert.False(saved.Single().Enabled);
            }
        }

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
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Settings_Changed, this, settings);
                    editor.SetValue(new object[] { 7 }, new object[] { settings });
                    Assert.Equal(3, editor.Value);
                    Assert.Equal(3, editor.MaxValue);
                }
                finally
                {
                    settings.DefaultNumOfLODLevels = old;
                }
            }
        }

        private class Cable
        {
            public ValueHolder Length { get; set; }
        }

        [Fact]
        public void PropertyGridLengthEditorShowsAPlainObjectsValueAndAnEditChangesTheObject()
        {
            var cable = new Cable { Length = new ValueHolder(10, UNIT.MILLIMETER) };
            var lengthProperty = new Property(UNIT_CLASS.LENGTH, new ValueHolder(25, UNIT.MILLIMETER));

            using (var form = new Form())
            using (var editor = new n1LabCtrl())
            {
                form.Controls.Add(editor);
                form.Show();
                editor.SetUpUnitClass(UNIT_CLASS.LENGTH);
                editor.SetValue(new object[] { cable.Length }, new object[] { cable });
                Application.DoEvents();

                var box = editor.Controls.OfType<PITextBox>().Single();
                Assert.Equal(new Property(UNIT_CLASS.LENGTH, cable.Length).GetDisplayValue(), box.Text);
                Assert.Contains("10", box.Text);

                bool changed = false;
                editor.ValueChanged += (s, e) => changed = true;
                box.Text = lengthProperty.GetDisplayValue();
                // The box commits its text when it loses the focus.
                typeof(PITextBox).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(box, new object[] { EventArgs.Empty });
                Assert.True(changed);

                cable.Length = (ValueHolder)editor.PrepareValueForSetToObj(cable.Length);
                string shown = new Property(UNIT_CLASS.LENGTH, cable.Length).GetDisplayValue();
                Assert.Equal(lengthProperty.GetDisplayValue(), shown);
                Assert.Contains("25", shown);
            }
        }
    }
}
