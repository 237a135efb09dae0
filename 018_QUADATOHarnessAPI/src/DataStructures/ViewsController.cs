/*
 * Exposes a document's saved custom views as eight fixed slots (0 to 7) plus an open-ended list of
 * unmapped views whose slot IDs start at 8. Every member re-reads the document's organizer through
 * GetOrganizer, so the View objects handed out hold only an ID and this controller, not a copy of
 * the view. The lists returned by MappedViews and UnmappedViews are fresh snapshots whose change
 * events are wired back here, so editing a returned list edits the document. Public members pass
 * any failure through ExceptionResolver, while private helpers throw directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.ProjectCore;
using Settings = QUADATO.Harness.Core.Settings.Settings;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// The controller of saved views.
    /// </summary>
    public class ViewsController
    {
        /// <summary>
        /// The document whose organizer holds the custom views; it is also used to check that the
        /// document is open and to run commands.
        /// </summary>
        private GraphicDocument _parentDocument;

        /// <summary>
        /// Gets the list of mapped views.
        /// </summary>
        public MappedViewsCollection MappedViews
        {
            get
            {
                // A new collection is built on every read, one entry per slot 0 to 7, with null
                // for an empty slot, so index i always equals slot i.
                var views = new List<View>();
                for (int i = 0; i < 8; i++)
                {
                    views.Add(this.GetViewAtSlot(i));
                }

                var mappedViews = new MappedViewsCollection(views);
                // Only ItemChanged events are acted on by the handler, so assigning an index
                // reassigns that slot; other list changes do not reach the document.
                mappedViews.ViewChanged += new ViewsChangedEventHandler(this.ChangeMappedViewsList);
                return mappedViews;
            }
        }

        /// <summary>
        /// Gets or sets the view at slot 0 (F1).
        /// </summary>
        /// <value>
        /// The view or <c>null</c> if the slot is empty.
        /// </value>
        public View View1
        {
            get
            {
                try
                {
                    // Each ViewN property reads or writes slot N minus one; the slot is looked up
                    // again on every access rather than cached.
                    return this.GetViewAtSlot(0);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    // Writing a different view or null here deletes the view that was in the slot,
                    // as described in SetViewAtSlot.
                    this.SetViewAtSlot(value, 0);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the view at slot 1 (F2).
        /// </summary>
        /// <value>
        /// The view or <c>null</c> if the slot is empty.
        /// </value>
        public View View2
        {
            get
            {
                try
                {
                    return this.GetViewAtSlot(1);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    this.SetViewAtSlot(value, 1);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the view at slot 2 (F3).
        /// </summary>
        /// <value>
        /// The view or <c>null</c> if the slot is empty.
        /// </value>
        public View View3
        {
            get
            {
                try
                {
                    return this.GetViewAtSlot(2);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    this.SetViewAtSlot(value, 2);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the view at slot 3 (F4).
        /// </summary>
        /// <value>
        /// The view or <c>null</c> if the slot is empty.
        /// </value>
        public View View4
        {
            get
            {
                try
                {
                    return this.GetViewAtSlot(3);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    this.SetViewAtSlot(value, 3);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the view at slot 4 (F5).
        /// </summary>
        /// <value>
        /// The view or <c>null</c> if the slot is empty.
        /// </value>
        public View View5
        {
            get
            {
                try
                {
                    return this.GetViewAtSlot(4);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    this.SetViewAtSlot(value, 4);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the view at slot 5 (F6).
        /// </summary>
        /// <value>
        /// The view or <c>null</c> if the slot is empty.
        /// </value>
        public View View6
        {
            get
            {
                try
                {
                    return this.GetViewAtSlot(5);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    this.SetViewAtSlot(value, 5);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the view at slot 6 (F7).
        /// </summary>
        /// <value>
        /// The view or <c>null</c> if the slot is empty.
        /// </value>
        public View View7
        {
            get
            {
                try
                {
                    return this.GetViewAtSlot(6);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    this.SetViewAtSlot(value, 6);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the view at slot 7 (F8).
        /// </summary>
        /// <value>
        /// The view or <c>null</c> if the slot is empty.
        /// </value>
        public View View8
        {
            get
            {
                try
                {
                    return this.GetViewAtSlot(7);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    this.SetViewAtSlot(value, 7);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the list of unmapped views.
        /// </summary>
        /// <value>
        /// The list of unmapped views.
        /// </value>
        public IList<View> UnmappedViews
        {
            get
            {
                // The list is a copy of the document's unmapped views ordered by slot ID, so
                // position 0 corresponds to slot ID 8, position 1 to slot ID 9, and so on, as long
                // as the slot IDs are contiguous.
                BindingList<View> unmappedViews = new BindingList<View>(this.GetUnmappedViews())
                {
                    RaiseListChangedEvents = true
                };

                // Adds, deletions, clears and replacements on the returned list are forwarded to
                // the document through ChangeUnmappedViewsList.
                unmappedViews.ListChanged += new ListChangedEventHandler(this.ChangeUnmappedViewsList);
                return unmappedViews;
            }
        }

        internal ViewsController(GraphicDocument graphicDocument)
        {
            this._parentDocument = graphicDocument;
        }

        /// <summary>
        /// Sets the document's current view to the specified view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <exception cref="API.Exceptions.ArgumentException">View not found in this document.</exception>
        public void UseView(View view)
        {
            try
            {
                // A null view throws before the organizer is touched.
                Validations.ValidateNonNullArguments(() => new[] { view });
                var organizer = this.GetOrganizer();

                // Matching is by ID only, so a View obtained from another document's controller is
                // rejected unless an identical ID exists here.
                var customView = organizer.CustomViews.FirstOrDefault(v => v.ID == view.Id);
                if (customView == null)
                {
                    throw new Exceptions.ArgumentException("View not found in this document.");
                }

                // The switch goes through the document's command runner instead of changing the
                // organizer directly.
                var cmd = new CmdSetCustomView(organizer, customView);
                this._parentDocument.RunCommand(cmd);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Stores the current view to this document.
        /// </summary>
        /// <param name="name">The name of the view.</param>
        /// <returns>The saved view.</returns>
        public View SaveCurrentView(string name)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new[] { name });
                FlexBaseOrganizer organizer = this.GetOrganizer();

                // The current display driver setting is saved so it can be restored after the view
                // captures its settings.
                var oldDisplayDriver = Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver;
                // The global driver is temporarily switched to the one the document reports for
                // previews while the view reads the document's settings.
                Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver = (QUADATO.Harness.Core.Graphicals.DriverType)(this._parentDocument.GetDriverTypeForPreview());
                var view = new CustomView(name);
                view.GetSettingsFromDocument(organizer);
                Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver = oldDisplayDriver;

                // New views go into the unmapped range, after the highest slot ID currently in
                // use, so saving never occupies or displaces a mapped slot.
                view.SlotID = this.FreeUnmappedSlot(organizer);
                organizer.CustomViews.Add(view);
                return new View(view.ID, this);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Shared entry point for every read and write; it throws FileClosedException when the
        /// document is closed, so no member works on a closed document.
        /// </summary>
        private FlexBaseOrganizer GetOrganizer()
        {
            if (!this._parentDocument.IsOpened)
            {
                throw new FileClosedException("Document is closed.");
            }

            return this._parentDocument.HpdAccessBegin(ApiDataReaderRequest.Full);
        }

        /// <summary>
        /// Unlike GetViewAtSlot, a missing ID is an error here rather than a null result.
        /// </summary>
        internal CustomView GetCustomView(string id)
        {
            CustomView view = this.GetOrganizer().CustomViews.FirstOrDefault(v => v.ID == id);
            if (view == null)
            {
                throw new Exceptions.ArgumentException("Custom view (ID=" + id + ") not found in this document.");
            }

            return view;
        }

        private View GetViewAtSlot(int slotId)
        {
            var organizer = this.GetOrganizer();
            var customView = organizer.CustomViews.FirstOrDefault(v => v.SlotID == slotId);
            // An empty slot yields null, which is what the ViewN getters and MappedViews report
            // for it.
            return customView == null ? null : new View(customView.ID, this);
        }

        private void SetViewAtSlot(View view, int slotId)
        {
            var organizer = this.GetOrganizer();
            var customViews = organizer.CustomViews;

            // The view currently in the slot is removed from the document, not just unassigned.
            // Assigning a different view to a slot, or setting it to null, therefore deletes that view.
            var oldView = customViews.FirstOrDefault(v => v.SlotID == slotId);
            // When the slot already holds the same view, it is left in place and only its slot is
            // rewritten below.
            if (oldView != null && (view == null || oldView.ID != view.Id))
            {
                customViews.Remove(oldView);
            }

            // Clearing a slot ends after the removal; nothing else in the document changes.
            if (view == null)
            {
                return;
            }

            // The assigned view must already be saved in the document, for example by
            // SaveCurrentView; it may currently sit in another mapped slot or in the unmapped
            // range.
            var newView = customViews.FirstOrDefault(v => v.ID == view.Id);
            if (newView == null)
            {
                throw new Exceptions.ArgumentException("View (ID=" + view.Id + ") not found.");
            }

            // Moving the view leaves its previous slot empty; if it came from slot 3 and is
            // assigned to slot 0, slot 3 then reads as null.
            newView.SlotID = slotId;

            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Views_Changed, null);
        }

        private List<View> GetUnmappedViews()
        {
            // A view counts as unmapped by its IsMapped flag; ordering by slot ID gives the list
            // the same order as the slot numbers above 7.
            return this.GetOrganizer().CustomViews
                .Where(v => !v.IsMapped)
                .OrderBy(v => v.SlotID)
                .Select(v => new View(v.ID, this))
                .ToList();
        }

        /// <summary>
        /// Sender is the collection built by MappedViews, whose index is the slot number, so the
        /// changed index is passed straight as the slot.
        /// </summary>
        private void ChangeMappedViewsList(object sender, ListChangedEventArgs e)
        {
            var views = sender as IList<View>;
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                this.SetViewAtSlot(views[e.NewIndex], e.NewIndex);
            }
        }

        private void ChangeUnmappedViewsList(object sender, ListChangedEventArgs e)
        {
            var views = sender as IList<View>;
            // BindingList reports the change after it has happened, so each branch reads the list
            // in its new state.
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                this.AddUnmappedView(views, e.NewIndex);
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // ItemDeleted carries only the old index, so the deleted view is found by
                // comparing the document against what remains in the list.
                this.DeleteUnmappedView(views);
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                // Reset is what BindingList raises on Clear, which therefore deletes every
                // unmapped view from the document.
                this.ClearUnmappedViews();
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                this.SwapUnmappedView(views, e.NewIndex);
            }

            // Listeners are notified for every list change, including ones the branches above
            // ignore.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Views_Changed, null);
        }

        /// <summary>
        /// Replacing list position i moves the assigned view into slot ID i + 8 and gives that
        /// slot's former occupant the assigned view's old slot. Example: A at slot 10 assigned to
        /// position 0 moves to slot 8, and B, which held slot 8, moves to slot 10.
        /// </summary>
        private void SwapUnmappedView(IList<View> views, int changedIndex)
        {
            var organizer = this.GetOrganizer();

            var newView = views[changedIndex];
            // A null replacement or a view not found in the document is ignored, leaving the
            // document unchanged.
            if (newView == null)
            {
                return;
            }

            var view1 = organizer.CustomViews.FirstOrDefault(v => v.ID == newView.Id);
            if (view1 == null)
            {
                return;
            }

            // The occupant of the target slot must be looked up before view1 moves there,
            // otherwise the search by slot ID would find view1 itself.
            var view2 = organizer.CustomViews.FirstOrDefault(v => v.SlotID == changedIndex + 8);
            var slot1 = view1.SlotID;
            view1.SlotID = changedIndex + 8;

            if (view2 == null)
            {
                // If the target slot was empty, view1 simply moves and its old slot becomes free.
                return;
            }

            view2.SlotID = slot1;
        }

        private void AddUnmappedView(IList<View> views, int newItemIndex)
        {
            var organizer = this.GetOrganizer();

            // Only views already stored in the document can be added; an unknown ID is ignored
            // rather than rejected.
            var view = organizer.CustomViews.FirstOrDefault(v => v.ID == views[newItemIndex].Id);
            if (view == null)
            {
                return;
            }

            // The added view gets a slot after the current highest, so adding a mapped view here
            // moves it out of its mapped slot and into the unmapped range.
            view.SlotID = this.FreeUnmappedSlot(organizer);
        }

        private void DeleteUnmappedView(IList<View> views)
        {
            var organizer = this.GetOrganizer();

            // The first unmapped view in the document whose ID no longer appears in the list is
            // taken as the deleted one; only one view is removed per event.
            var deletedView = organizer.CustomViews.Where(v => !v.IsMapped)
                .FirstOrDefault(v => !views.Any(i => i.Id == v.ID));
            if (deletedView == null)
            {
                return;
            }

            organizer.CustomViews.Remove(deletedView);
        }

        private void ClearUnmappedViews()
        {
            var organizer = this.GetOrganizer();
            // ToList takes a snapshot first because removing items while still enumerating
            // CustomViews would change the sequence being iterated.
            foreach (var view in organizer.CustomViews.Where(v => !v.IsMapped).ToList())
            {
                organizer.CustomViews.Remove(view);
            }
        }

        private int FreeUnmappedSlot(FlexBaseOrganizer organizer)
        {
            // The highest slot ID among all views, mapped or not, is the starting point. Example:
            // views in slots 2, 5, 9 and 11 give 11, so the result is 12.
            var lastUnmapped = organizer.CustomViews.OrderByDescending(v => v.SlotID).FirstOrDefault()?.SlotID ?? 8;
            // When every existing view is mapped, for example slots 0 to 3 only, the highest ID is
            // below 8 and the first unmapped slot, 8, is returned.
            return lastUnmapped < 8 ? 8 : lastUnmapped + 1;
        }
    }
}
