/*
 * Builds and caches a name-sorted list view of appearances from a library provider, with a
 * parallel image list and an Id lookup table, and keeps every open browser of the same concrete
 * type in step. ListViewItems and Images build all three collections lazily. Any change clears the
 * two lists so the next read rebuilds them. BeginUpdate/EndUpdate batch several changes into one
 * rebuild notice. Changes are announced through the global Appearances_Changed event, and
 * instances listen to that same event in OnAppearancesChanged.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Events;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace QUADATO.Harness.AppCore.Appearance
{
	public abstract class AppearanceBrowserViewModel : NotifyPropertyOnce, IDisposable
	{
		protected readonly ILibraryProviderRead _libraryProvider;

		/// <summary>
		/// Null means stale; either getter rebuilds it together with _images and _guidDict.
		/// </summary>
		protected List<ListViewItem> _items;

		protected List<Image> _images;

		/// <summary>
		/// Maps each appearance Id to its object and list item. Update does not clear it, so it
		/// keeps the previous build until a getter rebuilds.
		/// </summary>
		protected Dictionary<Guid, Tuple<AppearanceBase, ListViewItem>> _guidDict;

		protected Bitmap _placeHolderPreview;

		/// <summary>
		/// Nesting depth of BeginUpdate calls; notifications go out only when it returns to zero.
		/// </summary>
		private int _batchUpdate;

		/// <summary>
		/// Latest library action time seen by CheckModelActual, used to detect outside changes.
		/// </summary>
		private double _libTimestamp;

		protected abstract IEnumerable<AppearanceBase> AppearanceBaseItems { get; }

		public List<Image> Images
		{
			get
			{
				if (_items == null || _images == null)
				{
					CreateListViewItemsAndImages();
				}
				return _images;
			}
		}

		public List<ListViewItem> ListViewItems
		{
			get
			{
				if (_items == null || _images == null)
				{
					CreateListViewItemsAndImages();
				}
				return _items;
			}
		}

		public Dictionary<Guid, Tuple<AppearanceBase, ListViewItem>> GuidDictionary => _guidDict;

		protected ILibraryProvider ProviderWrite => _libraryProvider as ILibraryProvider;

		protected AppearanceBrowserViewModel(ILibraryProviderRead libraryProvider)
		{
			_libraryProvider = libraryProvider;
			Singleton<EventProvider>.Instance.Register(NamedEvents.Appearances_Changed, OnAppearancesChanged);
		}

		protected virtual void CreateListViewItemsAndImages()
		{
			// Sorting by name fixes the list order; each item's ImageIndex points at the image
			// added in the same loop step, e.g. the third item gets index 2.
			IOrderedEnumerable<AppearanceBase> source = from m in AppearanceBaseItems
				orderby m.Name
				select m;
			_items = new List<ListViewItem>();
			_images = new List<Image>();
			_guidDict = new Dictionary<Guid, Tuple<AppearanceBase, ListViewItem>>();
			foreach (AppearanceBase item in source)
			{
				// Appearances without a preview fall back to the placeholder so image indexes stay
				// aligned with items.
				_images.Add(item.Preview ?? _placeHolderPreview);
				ListViewItem listViewItem = new ListViewItem
				{
					Text = item.Name,
					ImageIndex = _images.Count - 1,
					Tag = item
				};
				_items.Add(listViewItem);
				// Ids must be unique, because Dictionary.Add throws on a repeated key and leaves
				// the build half done.
				_guidDict.Add(item.Id, new Tuple<AppearanceBase, ListViewItem>(item, listViewItem));
			}
		}

		public void BeginUpdate()
		{
			_batchUpdate++;
		}

		/// <summary>
		/// Example: two BeginUpdate calls need two EndUpdate calls, and only the second one clears
		/// the cache and notifies.
		/// </summary>
		public void EndUpdate(bool suppressEndUpdate = false, bool invokeGlobalEvent = true)
		{
			_batchUpdate--;
			if (_batchUpdate == 0)
			{
				_items = null;
				_images = null;
				if (invokeGlobalEvent)
				{
					FlexEventResult result = default(FlexEventResult);
					Singleton<EventProvider>.Instance.Invoke(NamedEvents.Appearances_Changed, this, ref result);
				}
				if (!suppressEndUpdate)
				{
					RaisePropertyChanged("ListViewItems");
				}
			}
		}

		/// <summary>
		/// Always discards the cache, but inside a batch leaves the notification to EndUpdate.
		/// </summary>
		protected void Update(bool invokeGlobalEvent = true)
		{
			_items = null;
			_images = null;
			if (_batchUpdate == 0)
			{
				if (invokeGlobalEvent)
				{
					FlexEventResult result = default(FlexEventResult);
					Singleton<EventProvider>.Instance.Invoke(NamedEvents.Appearances_Changed, this, ref result);
				}
				RaisePropertyChanged("ListViewItems");
			}
		}

		/// <summary>
		/// Refreshes on events with no sender, or from another instance of exactly this type. Own
		/// events are ignored, and invokeGlobalEvent is false so a refresh is never broadcast again
		/// as a new event.
		/// </summary>
		private void OnAppearancesChanged(object sender, EPEventArg arg)
		{
			if (sender == null)
			{
				Update(invokeGlobalEvent: false);
			}
			else if (sender != this && sender.GetType() == GetType())
			{
				Update(invokeGlobalEvent: false);
			}
		}

		public void Dispose()
		{
			Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Appearances_Changed, OnAppearancesChanged);
			_items = null;
			_images = null;
			_guidDict = null;
		}

		/// <summary>
		/// Polls the library's last action time and refreshes only when it has advanced; any
		/// provider exception is swallowed, so the model stays as it was.
		/// </summary>
		public void CheckModelActual()
		{
			if (_libraryProvider != null)
			{
				try
				{
					double lastestAction = _libraryProvider.GetLastestAction();
					if (lastestAction > _libTimestamp)
					{
						_libTimestamp = lastestAction;
						Update(invokeGlobalEvent: false);
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// The output is saved only if every appearance exported; otherwise it is discarded, and
		/// the exception still propagates after the finally block.
		/// </summary>
		public void Export(List<AppearanceBase> apbs, string path)
		{
			bool allExported = false;
			LibraryPartExporter libraryPartExporter = new LibraryPartExporter(_libraryProvider, path);
			try
			{
				libraryPartExporter.Init();
				foreach (AppearanceBase apb in apbs)
				{
					libraryPartExporter.Export(apb);
				}
				allExported = true;
			}
			finally
			{
				if (allExported)
				{
					libraryPartExporter.SaveAndClose();
				}
				else
				{
					libraryPartExporter.DiscardAndClose();
				}
			}
		}
	}
}
