/*
 * Checks the UVP editor control, which is built from UVP class infos of attribute-marked classes.
 * It shows crumb bar items for the classes and for their UvpProperty members, and selecting an
 * item sets EditedUvp to a UVP that reads that property's value. PlainConnector and PlainCable are
 * the sample classes; NotOffered has no UvpProperty attribute and must not appear. The second test
 * saves a UVP in one editor and opens it in another that offers two base classes, which shows the
 * selection is found by class, not by position.
 */
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Uvp;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The UVP editor (a crumb bar) offers the user-visible properties of a plain class; picking
    /// one builds the UVP that then reads that property's value from an object of the class.
    /// </summary>
    public class UvpEditorTests
    {
        /// <summary>
        /// Sample class: only its two UvpProperty members should be offered by the editor.
        /// </summary>
        [UvpClass("Connector", "Connector", "Connector", "Test")]
        public class PlainConnector
        {
            [UvpProperty("PartNumber", "PartNumber", "PartNumber", "Test")]
            public string PartNumber { get; set; }

            [UvpProperty("PinCount", "PinCount", "PinCount", "Test")]
            public int PinCount { get; set; }

            public string NotOffered { get; set; }
        }

        [UvpClass("Cable", "Cable", "Cable", "Test")]
        public class PlainCable
        {
            [UvpProperty("Length", "Length", "Length", "Test")]
            public double Length { get; set; }
        }

        [Fact]
        public void UvpEditorOffersAPlainClassesPropertiesAndThePickedPathReadsTheObjectsValue()
        {
            var classInfo = UvpClassInfo.CreateInstance(typeof(PlainConnector));
            using (var form = new Form())
            // As UvpComplexEditorControl: the edited UVP starts from the first base class.
            using (var editor = new UvpEditorControl(new Uvp(classInfo), new[] { classInfo }, typeof(object), UVPEnvironment.None))
            {
                form.Controls.Add(editor);
                form.Show();
                Application.DoEvents();

                // Items[0] is the editor's root item. Its only sub-item is the connector class,
                // whose sub-items are the offered properties.
                var classItem = editor.Items[0].SubItems.OfType<CrumbBarItem>().Single();
                var offered = classItem.SubItems.OfType<CrumbBarItem>().ToList();
                // The texts are sorted, so the check does not depend on display order.
                Assert.Equal(new[] { "PartNumber", "PinCount" }, offered.Select(i => i.Text).OrderBy(n => n));

                editor.SelectedItem = offered.Single(i => i.Text == "PinCount");

                var connector = new PlainConnector { PartNumber = "X-12", PinCount = 12 };
                Assert.Equal(12, editor.EditedUvp.GetValue(connector));
            }
        }

        [Fact]
        public void UvpEditorShowsASavedPathWhoseClassIsNotTheFirstByName()
        {
            var connectorInfo = UvpClassInfo.CreateInstance(typeof(PlainConnector));
            // PlainCable comes first in this array, ahead of the connector class the UVP was saved
            // for.
            var baseClasses = new[] { UvpClassInfo.CreateInstance(typeof(PlainCable)), connectorInfo };
            Uvp saved;
            using (var form = new Form())
            using (var editor = new UvpEditorControl(new Uvp(connectorInfo), new[] { connectorInfo }, typeof(object), UVPEnvironment.None))
            {
                form.Controls.Add(editor);
                form.Show();
                Application.DoEvents();
                editor.SelectedItem = editor.Items[0].SubItems.OfType<CrumbBarItem>().Single().SubItems.OfType<CrumbBarItem>().Single(i => i.Text == "PinCount");
                // The UVP is kept after the first editor is disposed and is reused below.
                saved = editor.EditedUvp;
            }

            // Reopened where the cable class, first by name, is offered too.
            using (var form = new Form())
            using (var editor = new UvpEditorControl(saved, baseClasses, typeof(object), UVPEnvironment.None))
            {
                form.Controls.Add(editor);
                form.Show();
                Application.DoEvents();

                Assert.Equal("PinCount", editor.SelectedItem.Text);
                Assert.Equal(12, editor.EditedUvp.GetValue(new PlainConnector { PinCount = 12 }));
            }
        }
    }
}
