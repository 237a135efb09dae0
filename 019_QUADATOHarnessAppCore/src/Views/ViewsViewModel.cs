/*
 * Presents an organizer's custom views as list view items and applies edits to them. The item list
 * is rebuilt on each read: eight placeholder slots come first, then each view, taken in slot
 * order, either replaces its slot or is appended after the slots, and its preview goes into a new
 * image list. Edits write to the views and then mark the document modified through the organizer.
 * Changes to the view collection, and edits that move or refresh views, raise a change notice for
 * the item list so the panel rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore.Views
{
    public class ViewsViewModel : NotifyPropertyOnce, IDisposable
    {
        private FlexBaseOrganizer _organizer;
        private ImageList _imageList;
        private string _helpTopic;

        /// <summary>
        /// A null organizer is accepted: ListViewItems then returns an empty list, and HelpTopic
        /// uses the NotSet environment.
        /// </summary>
        public ViewsViewModel(FlexBaseOrganizer organizer)
        {
            _organizer = organizer;
            if (organizer != null)
                _organizer.CustomViews.CollectionChanged += ViewsCollectionChanged;
        }

        /// <summary>
        /// Holds the list made by the most recent ListViewItems read, so it is null until that
        /// property has been read once.
        /// </summary>
        public ImageList ImageList
        {
            get { return _imageList; }
        }

        public List<ListViewItem> ListViewItems
        {
            get
            {
                if (_organizer == null)
                    return new List<ListViewItem>();

                var views = _organizer.CustomViews.OrderBy((v) => v.SlotID);
                var items = new List<ListViewItem>();
                // Built again on each read so that image indexes match the items returned by this
                // call.
                _imageList = new ImageList();
                _imageList.ImageSize = new Size(96, 96);
                _imageList.ColorDepth = ColorDepth.Depth32Bit;

                // Placeholders named "View 1" to "View 8" carry no Tag, and the group callback
                // gets null for them.
                for (var i = 0; i < 8; ++i)
                    items.Add(new ListViewItem
                              {
                                      Text = String.Format(Singleton<LRS>
                                              .Instance["Designer", "Views_View", "View {0}"], i + 1),
                                      Group = ListViewGroupCallback?.Invoke(null)
                                  });

                // Each preview is added before its item, so Count - 1 is that preview's index; for
                // example, the third view gets index 2.
                foreach (var v in views)
                {
                    _imageList.Images.Add(v.Preview);
                    var item = new ListViewItem
                               {
                                       Text = v.Name,
                                       ImageIndex = (_imageList.Images.Count - 1),
                                       Tag = v,
                                       Group = ListViewGroupCallback?.Invoke(v)
                                   };

                    // A slot from 0 to 7 replaces its placeholder. Any other slot, such as -1
                    // after a swap with an empty slot, is appended after the eight. When two views
                    // share a slot, the later one in the ordering overwrites the earlier one.
                    if (v.SlotID >= 0 && v.SlotID < 8)
                    {
                        items[v.SlotID] = item;
                    }
                    else
                    {
                        items.Add(item);
                    } 
                }

                return items;
            }
        }

        public string HelpTopic
        {
            get
            {
                if (_helpTopic == null)
                {
                    // Chosen once and cached. Only the Nailboard environment gets the NLB topic;
                    // every other value, including NotSet, gets the other topic.
                    var env = _organizer != null ? _organizer.GetRuntimeEnvironment() : CmdRunEnv.NotSet;
                    _helpTopic = env == CmdRunEnv.Nailboard ? "NLB_Views_Creating.htm" : "WSP_Views_Creating.htm";
                }

                return _helpTopic;
            }
        }

        public void Dispose()
        {
            if (_organizer?.CustomViews != null)
                _organizer.CustomViews.CollectionChanged -= ViewsCollectionChanged;

            if (_imageList != null)
            {
                _imageList.Dispose();
                _imageList = null;
            }

            _organizer = null;
        }

        /// <summary>
        /// Maps a view, or null for a placeholder, to its group; if unset, items get no group.
        /// </summary>
        public Func<CustomView, ListViewGroup> ListViewGroupCallback;

        private void ViewsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(ListViewItems));
        }

        private void DirtyDocument()
        {
            _organizer.OnDataModified(new DocChangedEventArg(null));
        }

        /// <summary>
        /// The name uses the current count plus one, so after deletions it can repeat an existing
        /// name. Adding the view fires CollectionChanged, which raises the item list notice.
        /// </summary>
        public void SaveView(int slotID)
        {
            var cv = new CustomView(String.Format(Singleton<LRS>
                    .Instance["Designer", "Views_View", "View {0}"], _organizer.CustomViews.Count + 1));
            cv.GetSettingsFromDocument(_organizer);
            cv.SlotID = slotID;
            _organizer.CustomViews.Add(cv);
            DirtyDocument();
        }

        public void UpdateView(CustomView cv)
        {
            if (cv == null)
                return;
            cv.GetSettingsFromDocument(_organizer);
            DirtyDocument();
            // Raised here because the collection itself did not change, yet the preview must be
            // rebuilt.
            RaisePropertyChanged(nameof(ListViewItems));
        }

        public void ExecuteView(CustomView cv)
        {
            if (cv == null)
                return;

            var cmd = new CmdSetCustomView(_organizer, cv);
            cmd.Execute();
        }

        public void DeleteView(CustomView cv)
        {
            if (cv == null)
                return;

            _organizer.CustomViews.Remove(cv);
            DirtyDocument();
        }

        public void DeleteViews(IEnumerable<CustomView> views)
        {
            // Detached during the loop so that removing many views raises one notice at the end
            // instead of one per view.
            _organizer.CustomViews.CollectionChanged -= ViewsCollectionChanged;
            foreach (var view in views)
            {
                _organizer.CustomViews.Remove(view);
            }

            _organizer.CustomViews.CollectionChanged += ViewsCollectionChanged;
            DirtyDocument();
            RaisePropertyChanged(nameof(ListViewItems));
        }

        public void SetViewFlags(CustomView cv, bool useCamera, bool useVisibility)
        {
            // cv has no null check here, unlike the other edits, so callers must pass a view.
            cv.UseCamera = useCamera;
            cv.UseVisibility = useVisibility;
            DirtyDocument();
        }

        public void RenameView(CustomView cv, string text)
        {
            if (cv == null)
                return;

            cv.Name = text;
            DirtyDocument();
        }

        public void SwapViews(CustomView cv1, CustomView cv2)
        {
            if (cv1 == null && cv2 == null)
                return;

            // A missing view counts as slot -1; for example, if cv1 is in slot 2 and cv2 is null,
            // cv1 moves to -1 and is listed after the eight slots.
            var slot1 = cv1?.SlotID ?? -1;
            var slot2 = cv2?.SlotID ?? -1;

            if (cv1 != null)
                cv1.SlotID = slot2;
            if (cv2 != null)
                cv2.SlotID = slot1;

            DirtyDocument();
            RaisePropertyChanged(nameof(ListViewItems));
        }
    }
}
