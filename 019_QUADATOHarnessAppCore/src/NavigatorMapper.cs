/*
 * Mirrors an IDocument's side bar items into a DotNetBar navigation pane. Map builds one button
 * and one fill-docked panel per item, with the item ID in the panel's Tag, and UnMap removes them
 * and detaches from the document. Selection flows both ways: a click on the pane writes SelectedID
 * and SelectedSideID into the document, and the document's ControlSelected and SideIDSelected
 * events update the matching buttons and Selected flags. The _sides dictionary, keyed by item ID,
 * maps a panel Tag back to its SideBarItem. When a mapped document has no items the pane is
 * collapsed to zero width, and its earlier width comes back once a document with items is mapped.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.ScrollBar;
using DevComponents.AdvTree;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.ProjectCore;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;

using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.AppCore.Shared;

namespace QUADATO.Harness.AppCore
{
    public class NavigatorMapper
    {
        NavigationPane _navigationPane;
        IDocument _doc;
        /// <summary>
        /// Keyed by SideBarItem.ID; a later item with the same ID replaces the earlier entry here,
        /// although both still get a button and a panel.
        /// </summary>
        Dictionary<string, SideBarItem> _sides;
        BarUIProvider _barProvider;
        /// <summary>
        /// May be null, in which case collapsing and restoring the pane only changes its width.
        /// </summary>
        Control _disableOnHideCtrl;

        /// <summary>
        /// ItemClick is attached once for the mapper's whole life, unlike the document events,
        /// which follow each mapped document.
        /// </summary>
        public NavigatorMapper(NavigationPane navigationPane, BarUIProvider barProv, Control disableOnHideCtrl)
        {
            _navigationPane = navigationPane;
            _barProvider = barProv;            

            navigationPane.ItemClick += navig_ItemClick;

            _sides = new Dictionary<string, SideBarItem>();
            _disableOnHideCtrl = disableOnHideCtrl;
       }


        public IDocument Document
        {
            get { return _doc; }
        }

        /// <summary>
        /// UnMap runs only when a different document is given; the loop below then adds a button
        /// and a panel for each item of doc.
        /// </summary>
        public void Map(IDocument doc)
        {
            if (doc != _doc)
            {
               UnMap();

               _doc = doc;
               // Events are attached only when the document changes, so mapping the same document
               // again does not subscribe twice; UnMap detaches them from the previous document and
               // forgets it, so a Map after UnMap attaches them again.
               _doc.ControlSelected += doc_ControlSelected;
               _doc.SideIDSelected += doc_SideIDSelected;
            }

            ButtonItem buttonSelect = null;

            foreach (SideBarItem side in doc.Items)
            {
               // The indexer overwrites a duplicate ID instead of throwing as Add would.
               _sides[side.ID] = side;

               bool selected = side.Selected;

               // create button items
               ButtonItem bi = new ButtonItem("bi_" + side.ID, side.Text) { Tooltip = side.Text };
               // If several items are marked Selected, the last one enumerated is the button that
               // gets checked.
               if (selected)
               {
                  buttonSelect = bi;
               }

               bi.ImageIndex = side.Image;
               bi.ImagePaddingHorizontal = 8;

               // Buttons that share an option group behave like radio buttons, so checking one
               // unchecks the others.
               bi.OptionGroup = "navBar";

               // create naviation pane panel and set button item as parent
               NavigationPanePanel pane = new NavigationPanePanel
               {
                  ParentItem = bi,
                  Tag = side.ID
               };

               // The Tag set above is how navig_ItemClick and the document handlers find the item
               // that belongs to a panel.
               _navigationPane.Controls.Add(pane);

               _navigationPane.Items.Add(bi);

               // Dock all controls
               pane.Dock = DockStyle.Fill;
               pane.Controls.Add(side.Control);
               // Going through None makes the Fill assignment a real change, so the control is
               // laid out again in its new parent even if it was already fill-docked.
               side.Control.Dock = DockStyle.None;
               side.Control.Dock = DockStyle.Fill;
            }

            if (buttonSelect != null)
            {
               // If checking the button raises ItemClick, _suspendCheck makes navig_ItemClick
               // return before it writes the restored selection back into the document.
               _suspendCheck = true;
               buttonSelect.Checked = true;
               _suspendCheck = false;
            }

            if (_navigationPane != null)
            {
               if(_navigationPane.Items.Count == 0)
               {
                  // The width is saved only while it is nonzero, so a second empty mapping keeps
                  // the saved width: a 200 wide pane is collapsed to 0 with 200 saved, and the
                  // next document with items restores 200.
                  if (_navigationPane.Width != 0)
                     _barsize = _navigationPane.Width;
            
                  _navigationPane.Width = 0;
                  if (_disableOnHideCtrl != null)
                     _disableOnHideCtrl.Enabled = false;
               }
               else
               {
                  // A width is restored only if the pane is collapsed and a width was saved; a
                  // nonzero width set meanwhile is left alone.
                  if (_barsize != 0 && _navigationPane.Width == 0)
                     _navigationPane.Width = _barsize;

                  if (_disableOnHideCtrl != null)
                     _disableOnHideCtrl.Enabled = true;
               }
            }

            _navigationPane.NavigationBarHeight = 1000;
            _navigationPane.RecalcLayout();
        }

       public void UnMap()
       {
          _navigationPane.Items.Clear();

          _sides.Clear();

          // Panels and scroll bars are first collected into lists because removing them from
          // Controls while enumerating it would break the enumeration.
          List<NavigationPanePanel> naviPanelToRemove = new List<NavigationPanePanel>();
          foreach (var control in _navigationPane.Controls)
          {
             NavigationPanePanel pane = control as NavigationPanePanel;
             if (pane != null)
                naviPanelToRemove.Add(pane);
          }

          List<HScrollBarAdv> scrollBarsToRemove = new List<HScrollBarAdv>();
          foreach (var control in _navigationPane.Controls)
          {
             HScrollBarAdv adv = control as HScrollBarAdv;
             if (adv != null)
                scrollBarsToRemove.Add(adv);
          }

          foreach (var scrollBar in scrollBarsToRemove)
          {
             _navigationPane.Controls.Remove(scrollBar);
             scrollBar.Dispose();
          }

          foreach (var pane in naviPanelToRemove)
          {
             // The first child is the side.Control added in Map; detaching it keeps the document's
             // control from being disposed along with the panel.
             if(pane.Controls.Count > 0)
                pane.Controls.Remove(pane.Controls[0]);
             _navigationPane.Controls.Remove(pane);
             pane.Dispose();
          }
         
          if (_doc != null)
          {
             _doc.ControlSelected -= doc_ControlSelected;
             _doc.SideIDSelected -= doc_SideIDSelected;
             _doc = null;
          }
       }

       bool _suspendCheck = false;

       /// <summary>
       /// Looks up the clicked panel's item through its Tag and pushes that item's SelectID and ID
       /// into the document, then makes it the only Selected item.
       /// </summary>
       void navig_ItemClick(object sender, EventArgs e)
       {
          if (_navigationPane.SelectedPanel == null)
             return;

          string _barKeyOfPanelActivated = _navigationPane.SelectedPanel.Tag.ToString();
          if (_suspendCheck)
             return;

          _doc.SelectedID = _sides[_barKeyOfPanelActivated].SelectID;
          _doc.SelectedSideID = _sides[_barKeyOfPanelActivated].ID;

          // check buttons
          foreach (SideBarItem side in _sides.Values)
             side.Selected = false;

          _sides[_barKeyOfPanelActivated].Selected = true;
       }

       /// <summary>
       /// Handles a selection made through the document's SelectedID. Each item with an equal
       /// SelectID is marked Selected and its button is checked, and the others are cleared. If two
       /// items share a SelectID, both are selected and SelectedSideID ends with the last one
       /// enumerated.
       /// </summary>
       void doc_ControlSelected(object sender, EventArgs e)
       {
         _navigationPane.SuspendLayout();

          foreach (SideBarItem side in _sides.Values)
          {
             side.Selected = _doc.SelectedID == side.SelectID;
             // set button checked depending on side selected
             foreach (Control control in _navigationPane.Controls)
             {
                NavigationPanePanel pane = control as NavigationPanePanel;
                if (pane != null && pane.Tag.ToString() == side.ID)
                   pane.ParentItem.Checked = _doc.SelectedID == side.SelectID;
             }

             // Chrash fixer
             _barProvider.SuspendLayout = true;
             // Avoid to re init panel
             if (_doc.SelectedID == side.SelectID)
                _doc.SelectedSideID = side.ID;
             // Chrash fixer
             _barProvider.SuspendLayout = false;
          }

          _navigationPane.ResumeLayout();
          _navigationPane.RecalcLayout();
       }

       /// <summary>
       /// Handles a selection made through the document's SelectedSideID. IDs are unique keys, so
       /// at most one item matches; it is marked Selected, its button is checked and its SelectID
       /// is copied into SelectedID, and every other item is cleared.
       /// </summary>
       void doc_SideIDSelected(object sender, EventArgs e)
       {
         _navigationPane.SuspendLayout();

          foreach (SideBarItem side in _sides.Values)
          {
             bool sideSelected = _doc.SelectedSideID == side.ID;
             side.Selected = sideSelected;

             if (sideSelected)
                _doc.SelectedID = side.SelectID;

             // set button checked depending on side selected
             foreach (Control control in _navigationPane.Controls)
             {
                NavigationPanePanel pane = control as NavigationPanePanel;
                if (pane != null && pane.Tag.ToString() == side.ID)
                   pane.ParentItem.Checked = _doc.SelectedSideID == side.ID;
             }
          }

          _navigationPane.ResumeLayout();
          _navigationPane.RecalcLayout();
       }

        /// <summary>
        /// 0 until the first empty mapping, so a pane that was never collapsed is never resized by
        /// Map.
        /// </summary>
        int _barsize = 0;
    
     }

}
