/*
 * Tests the property grid and several property editors from the outside. Each test fills an editor
 * with SetValue, acts on one of its controls as a user would, and then reads the result back
 * through ValueChanged, PrepareValueForSetToObj or PrepareCommand. Several tests pass two or more
 * objects with differing values to cover the mixed case: the editor must show no single value
 * there, yet apply the user's pick to every object. Editors that need layout are put on a shown
 * Form first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.AppCore.PropGrid.PropEditors;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Editors.Patterns;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The property grid (as the display-configuration editor hosts it) puts an editor per editable property of the
    /// selected object, named by the property; an edit runs the grid's property-storage command through the view's
    /// command invoker, so the model changes and the change can be undone.
    /// </summary>
    public class PropertyGridTests
    {
        [Fact]
        public void GridShowsTheObjectsPropertiesAndAnEditChangesTheModelUndoably()
        {
            // Init runs before Size is set. The 2 mm size is the value the grid must show first
            // and the value undo must restore.
            var points = new ControlPointSettings();
            points.Init();
            points.Size = new ValueHolder(2, UNIT.MILLIMETER);
            var invoker = new CommandInvoker();

            using (var view = new QUADATO.Harness.Graphics.GraphicsControls.EmptyGraphicsControl())
            using (var form = new Form { Width = 400, Height = 600 })
            using (var grid = new PropGrid.PropGrid { Width = 380 })
            {
                form.Controls.Add(grid);
                form.Show();
                // The grid gets the invoker before any object is selected, so edits run through
                // that invoker and the Undo below can reverse them.
                grid.Init(invoker, view);
                grid.SelectedObjects = new object[] { points };
                // DoEvents lets the shown form process its pending messages, so the editors exist
                // before they are searched for.
                Application.DoEvents();

                // Editors are named after their property, so nameof finds the editor for Size.
                var sizeEditor = (n1LabCtrl)grid.Controls.Cast<Control>().Single(c => c.Name == nameof(ControlPointSettings.Size));
                var box = sizeEditor.Controls.OfType<PITextBox>().Single();
                // Texts are compared through GetDisplayValue with the LENGTH unit class, so the
                // test does not depend on how lengths are formatted.
                Assert.Equal(new Property(UNIT_CLASS.LENGTH, points.Size).GetDisplayValue(), box.Text);

                string shown = new Property(UNIT_CLASS.LENGTH, new ValueHolder(5, UNIT.MILLIMETER)).GetDisplayValue();
                box.Text = shown;
                // The box commits its text when it loses the focus.
                typeof(PITextBox).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });

                Assert.Equal(shown, new Property(UNIT_CLASS.LENGTH, points.Size).GetDisplayValue());
                invoker.Undo();
                // After Undo the size must display as 2 mm again.
                Assert.Equal(new Property(UNIT_CLASS.LENGTH, new ValueHolder(2, UNIT.MILLIMETER)).GetDisplayValue(), new Property(UNIT_CLASS.LENGTH, points.Size).GetDisplayValue());
            }
        }

        [Fact]
        public void UserPropertyOfSeveralObjectsWithDifferentValuesIsListedOnce()
        {
            var code = new PropDef(UNIT_CLASS.STRING, "Code", PROP_TYPE.USER | PROP_TYPE.STRING);
            // Four lists share the Code property, three holding A and one holding B, so the value
            // differs across the objects.
            object[] lists = new[] { "A", "A", "B", "A" }
                .Select(v => (object)new PropertyList { new Property(code, new ValueHolder(v)) }).ToArray();

            using (var editor = new PECustomPCtrl())
            {
                editor.SetValue(lists, lists);

                // Code must be listed once, not once per list or once per distinct value.
                Assert.Single(editor.PropList, p => p.PropertyName == "Code");
                // Setting C on that single entry must reach every list, including the one that
                // held B.
                editor.PropList.Single().ValueHolder = new ValueHolder("C");
                foreach (PropertyList list in lists)
                    Assert.Equal("C", ((PropertyList)editor.PrepareValueForSetToObj(list)).Single().ValueHolder.StrVal);
            }
        }

        [Fact]
        public void AccessoryNumberTypedIntoTheBalloonsGridIsReportedAndHandedBack()
        {
            var numbers = new AccessoryBomNumbers
            {
                MastersAccessories = new List<BomNoLibName> { new BomNoLibName { BomNo = "1", LibraryName = "Clip", LibKey = "clip" } },
                AllBomNumbers = new HashSet<string> { "1", "2" }
            };
            using (var form = new Form())
            using (var editor = new AccessoryNumbersEditor())
            {
                form.Controls.Add(editor);
                form.Show();
                editor.SetValue(new object[] { numbers }, new object[] { new object() });
                int changes = 0;
                // The handler is attached after SetValue, so only the edit below is counted.
                editor.ValueChanged += (s, e) => changes++;

                var grid = editor.Controls.OfType<FlexFlexGrid>().Single();
                // The row index is Rows.Fixed, the first row after the fixed ones, where the
                // single accessory is expected.
                Assert.True(grid.StartEditing(grid.Rows.Fixed, grid.Cols["BomNo"].Index));
                grid.Editor.Text = "7";
                grid.FinishEditing();

                // Finishing the edit must be reported exactly once.
                Assert.Equal(1, changes);
                var saved = (AccessoryBomNumbers)editor.PrepareValueForSetToObj(numbers);
                Assert.Equal("7", saved.MastersAccessories.Single().BomNo);
            }
        }

        [Fact]
        public void CfrEditorReportsNoEditWhileTheGridLoadsAnObjectsValue()
        {
            using (var editor = new CFREditor())
            {
                int changes = 0;
                editor.ValueChanged += (s, e) => changes++;
                // Here the handler is attached before SetValue, so a ValueChanged raised while
                // loading would be counted.
                editor.SetValue(new object[] { new CFR(true, 250) }, new object[] { new object() });

                Assert.Equal(0, changes);
                // The CFR read back must still carry the loaded Enabled flag and the threshold of
                // 250.
                var shown = (CFR)editor.PrepareValueForSetToObj(null);
                Assert.True(shown.Enabled);
                Assert.Equal(250, shown.Threshold);
            }
        }

        [Fact]
        public void TerminalDesignationEditorFilledWhileItsBarIsHiddenKeepsRoomForItsRows()
        {
            // Two designations, so two rows are expected.
            var designations = new StringDict { ["1"] = "X1", ["2"] = "X2" };
            using (var form = new Form())
            using (var editor = new TerminalDesignationEditor())
            {
                // The editor is filled while its bar is not shown (yet).
                form.Controls.Add(editor);
                editor.SetValue(new object[] { designations }, new object[] { new object() });

                // The form is never shown, yet the editor's height must already equal the sum of
                // its rows' heights.
                var rows = editor.Controls.Cast<Control>().ToList();
                Assert.Equal(2, rows.Count);
                Assert.Equal(rows.Sum(r => r.Height), editor.Height);
            }
        }

        [Fact]
        public void TableHeaderMovedToTheBottomForTablesThatDifferIsReported()
        {
            // The two tables differ only in HeaderOnBtm, which makes the header position a mixed
            // value.
            var top = new TableConfiguration(new string[1, 1], "", "", null, new TableSettings { HeaderOnBtm = false });
            var bottom = new TableConfiguration(new string[1, 1], "", "", null, new TableSettings { HeaderOnBtm = true });
            using (var form = new Form())
            using (var editor = new TableEditorNB())
            {
                form.Controls.Add(editor);
                form.Show();
                editor.SetValue(new object[] { top, bottom }, new object[] { new object(), new object() });
                int changes = 0;
                editor.ValueChanged += (s, e) => changes++;

                // Neither position is shown for the mixed tables; the user picks Bottom.
                ((CheckBox)editor.Controls.Find("rbBtm", false).Single()).Checked = true;

                // Exactly one change must be reported, even though neither position was shown
                // before the pick.
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void HatchPresetPickedForHatchesOfDifferentAnglesGivesThemThePresetsValues()
        {
            // Both hatches have the same pattern and line width and differ only in the third
            // argument (0.3 and 0.6).
            var first = new SegHatchConfig(LPattern.Solid, 0.0002f, 0.3f);
            var second = new SegHatchConfig(LPattern.Solid, 0.0002f, 0.6f);
            using (var form = new Form())
            using (var editor = new HatchStyleEditor())
            {
                form.Controls.Add(editor);
                form.Show();
                editor.SetValue(new object[] { first, second }, new object[] { new object(), new object() });
                int changes = 0;
                editor.ValueChanged += (s, e) => changes++;

                ((ComboBoxPatternHatch)editor.Controls.Find("cmbHatchPattern", true).Single()).HatchPattern = HPattern.Cars;

                Assert.Equal(1, changes);
                // The preset from GetHatch is the expected result: picking it must overwrite the
                // second hatch's own values.
                var preset = SegHatchConfig.GetHatch(HPattern.Cars);
                var applied = (SegHatchConfig)editor.PrepareValueForSetToObj(second);
                Assert.Equal(HPattern.Cars, applied.HatchPattern);
                // Angle and line distance are floating-point values, so they are compared to 5 and
                // 7 decimal places.
                Assert.Equal(preset.Angle, applied.Angle, 5);
                Assert.Equal(preset.LinesDistance, applied.LinesDistance, 7);
            }
        }

        [Fact]
        public void ElectricOptionTickedForPartsThatDifferInAnotherKeepsEachOptionOnce()
        {
            // A uniquely named temporary folder holds the project, so separate runs do not share
            // it. The finally block deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "h019elopt_" + Guid.NewGuid().ToString("N"));
            try
            {
                // The fuses are created in a workspace of a newly created project.
                var designer = new FlexWorkspace("D1", FlexProject.CreateProject(dir, "P1", null));
                var first = new OccFuse(designer) { Name = "F1" };
                var second = new OccFuse(designer) { Name = "F2" };
                var red = new ElectricOption("Red", "");
                var blue = new ElectricOption("Blue", "");
                var all = new ElectricOptionList { red, blue };
                using (var editor = new ctrlElectricalOptions())
                {
                    // F1 carries Red and F2 carries no option, so Red is mixed. Both objects share
                    // the list of all options.
                    editor.SetValue(new object[] { new ExchElOptions(new List<string> { red.Id }, all, first), new ExchElOptions(new List<string>(), all, second) },
                        new object[] { first, second });

                    // Red is shown mixed (only F1 has it); the user ticks Blue.
                    editor.Controls.OfType<CheckedListBox>().Single().SetItemChecked(1, true);

                    // The command holds one changed item per fuse. F1's new value must keep Red
                    // and add Blue, with each option listed once.
                    var command = (CmdPropertyChange)editor.PrepareCommand(new object[] { first, second }, null);
                    var firstOptions = (ExchElOptions)command.ChangedItems.Single(i => i.ParentObject == first).NewValue;
                    Assert.Equal(new[] { red.Id, blue.Id }, firstOptions.ElOptionsIds);
                }
            }
            finally
            {
                // CurrentProject is cleared so the project made here does not carry over into
                // other tests. Errors from deleting the folder are ignored.
                FlexProject.CurrentProject = null;
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        [Fact]
        public void CabinetsWhoseEnclosureIsHiddenInOnlyTheFirstShowTheEnclosureBoxMixed()
        {
            var hidden = new EnclosureVisibilitySettings { VisibleEnclosure = BaseOccurrence.VisibilityType.NotVisible };
            var shown = new EnclosureVisibilitySettings { VisibleEnclosure = BaseOccurrence.VisibilityType.Visible };
            using (var editor = new EnclosureEditor())
            {
                // Only the first settings object hides the enclosure, so the checkbox must show
                // neither state.
                editor.SetValue(new object[] { hidden, shown }, new object[] { new object(), new object() });

                Assert.Equal(CheckState.Indeterminate, ((CheckBox)editor.Controls.Find("chkShowEnclosure", true).Single()).CheckState);
            }
        }
    }
}
