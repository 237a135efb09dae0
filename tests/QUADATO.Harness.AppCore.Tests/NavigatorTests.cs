/*
 * Tests the side bar mapper and the properties panel against two minimal implementations: Doc, a
 * document with two side-bar items that raises SideIDSelected when a side is chosen, and Entity,
 * which holds common document properties. One test maps, unmaps and maps the same document again,
 * then checks that the side bar follows a side chosen on the document. The other reloads a panel
 * with nothing edited and expects no ContentChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.AppCore.Navigators;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.ProjectCore;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The main window's side bar (NavigatorMapper) and the document's properties panel (NvgProperties).
    /// </summary>
    public class NavigatorTests
    {
        /// <summary>
        /// Among its declared events, only SideIDSelected is raised, from SelectSide.
        /// </summary>
        private class Doc : IDocument
        {
            public string DocumentName => "Doc";
            public string SelectedID { get; set; }
            public string SelectedSideID { get; set; }
            /// <summary>
            /// Each Doc gets its own two items; SelectSide("B") must mark the second one.
            /// </summary>
            public List<SideBarItem> Items { get; } = new List<SideBarItem>
            {
                new SideBarItem("A", "a", "A", new Label(), 0, false, ""),
                new SideBarItem("B", "b", "B", new Label(), 0, false, "")
            };
            public string HelpTopic => "";
            public IEnumerable<IWithGraphicsControl> Views => new IWithGraphicsControl[0];
            public event EventHandler ShowSideBar, HideSideBar, ControlSelected, SideIDSelected, DocumentNameChanged;
            public event ProgressHandler NeedProgress;

            public void SelectSide(string id)
            {
                // The id is stored before the event is raised, so a handler reading SelectedSideID
                // sees the new side.
                SelectedSideID = id;
                SideIDSelected?.Invoke(this, EventArgs.Empty);
            }
        }

        private class Entity : ICommonDocProps
        {
            public FlexDocType Type => default(FlexDocType);
            public string Name { get; set; }
            public string Path => "";
            public CommonDocProps CommonProps { get; } = new CommonDocProps();
            public string MsgPrefix => "";
        }

        [Fact]
        public void AfterUnMapAndMapOfTheSameDocumentTheSideBarFollowsItsSelectedSide()
        {
            var doc = new Doc();
            var mapper = new NavigatorMapper(new NavigationPane(), null, null);
            mapper.Map(doc);
            // After this map, unmap and map sequence, the side bar must still react to the
            // document's SideIDSelected.
            mapper.UnMap();
            mapper.Map(doc);

            doc.SelectSide("B");

            // Items[1] is the item with id "B".
            Assert.True(doc.Items[1].Selected);
        }

        [Fact]
        public void ReloadingUneditedPropertiesReportsNoChange()
        {
            var entity = new Entity();
            // One user string property, "Code", with the value "A", so the panel has a value to
            // reload.
            entity.CommonProps.CustomProps.Add(new Property(new PropDef(UNIT_CLASS.STRING, "Code", PROP_TYPE.USER | PROP_TYPE.STRING), new ValueHolder("A")));

            using (var form = new Form())
            using (var panel = new NvgProperties(entity))
            {
                form.Controls.Add(panel);
                form.Show();
                bool changed = false;
                // The handler is attached after the form is shown, so only changes raised by the
                // reload are counted.
                panel.ContentChanged += (s, e) => changed = true;

                panel.ReloadControlsByEntity();

                Assert.False(changed);
            }
        }
    }
}
