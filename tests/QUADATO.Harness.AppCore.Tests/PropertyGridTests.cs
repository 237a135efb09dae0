using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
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
                grid.Init(invoker, view);
                grid.SelectedObjects = new object[] { points };
                Application.DoEvents();

                var sizeEditor = (n1LabCtrl)grid.Controls.Cast<Control>().Single(c => c.Name == nameof(ControlPointSettings.Size));
                var box = sizeEditor.Controls.OfType<PITextBox>().Single();
                Assert.Equal(new Property(UNIT_CLASS.LENGTH, points.Size).GetDisplayValue(), box.Text);

                string shown = new Property(UNIT_CLASS.LENGTH, new ValueHolder(5, UNIT.MILLIMETER)).GetDisplayValue();
                box.Text = shown;
                // The box commits its text when it loses the focus.
                typeof(PITextBox).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });

                Assert.Equal(shown, new Property(UNIT_CLASS.LENGTH, points.Size).GetDisplayValue());
                invoker.Undo();
                Assert.Equal(new Property(UNIT_CLASS.LENGTH, new ValueHolder(2, UNIT.MILLIMETER)).GetDisplayValue(), new Property(UNIT_CLASS.LENGTH, points.Size).GetDisplayValue());
            }
        }
    }
}
