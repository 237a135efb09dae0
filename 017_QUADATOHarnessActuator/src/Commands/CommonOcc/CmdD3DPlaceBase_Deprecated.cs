/*
 * Abstract base for commands that pick a part from the library, create occurrences from it through
 * the organizer's occurrence factory, and hand them to an operator that the subclass builds.
 * Execute first loads the occurrences when _loadOccOnExecute is set, calls Break if nothing was
 * created and otherwise calls the OnOccurrencesCreated hook, then creates the operator if the
 * command is not canceled. Undo records a relation snapshot for each created occurrence and
 * removes it from the organizer. Redo adds the occurrences back and replays that snapshot. Break
 * and Dispose release the loaded occurrences; Break forces it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
	public abstract class CmdD3DPlaceBase_Deprecated : BaseActionCmd, ILibraryPlaceCommand, ICreateOccCommand, ICommand, ICloneable, IDisposable, IUndoable
	{
		/// <summary>
		/// Handed to the part browser when the user picks a part.
		/// </summary>
		protected BookmarkList _bookmarks;

		protected FlexBaseOrganizer _organizer;

		protected Dictionary<BaseOccurrence, RelSnapshot> _RelSnapshot;

		protected SortedOccurrences _occs;

		protected GUIDVer _partGuidVer;

		protected Base3DOper _operator;

		protected string _UndoName = "";

		protected string _UndoDescription = "";

		protected bool _loadOccOnExecute = true;

		/// <summary>
		/// Link type passed to the occurrence factory; subclasses may override it.
		/// </summary>
		protected virtual LinkType LinkType => LinkType.Mandatory;

		protected virtual bool ShowLinkDialog => true;

		protected CmdD3DPlaceBase_Deprecated(FlexBaseOrganizer organizer, IRenderable parentNode, BookmarkList bookmarks, CmdRunEnv environment)
			: base(organizer.CurrentView, parentNode, environment)
		{
			_bookmarks = bookmarks;
			_organizer = organizer;
		}

		public CategoryType[] GetCategoryTypes()
		{
			return GetTypeFilter();
		}

		protected abstract CategoryType[] GetTypeFilter();

		protected virtual SortedOccurrences LoadOccurrences()
		{
			return LoadOccurrences(GetTypeFilter(), "");
		}

		/// <summary>
		/// The browser opens only while no valid part GUID and version is set. If it is cancelled,
		/// the result stays an empty SortedOccurrences whose Occurrence is null. The description is
		/// cleared before the browser opens and refreshed afterwards.
		/// </summary>
		protected SortedOccurrences LoadOccurrences(CategoryType[] typeFilter, string caption, bool encapsulated = false, string compositionName = null)
		{
			SortedOccurrences result = new SortedOccurrences();
			ClearDescription();
			if (BrowseForPart)
			{
				_partGuidVer = GetPartGuidVersion(typeFilter, caption);
			}
			// This re-checks the field because browsing may have left it as GUIDVer.Empty.
			if (_partGuidVer.isValid())
			{
				result = LoadOccurrences(_partGuidVer, ShowLinkDialog, LinkType, encapsulated);
			}
			UpdateDescription();
			return result;
		}

		protected SortedOccurrences LoadOccurrences(GUIDVer gv, bool showLinkDialog, LinkType linkType, bool encapsulated = false)
		{
			return _organizer.OccurrenceFactory.CreateOccurrenceFromLibrary(gv.GUID, gv.Version, _organizer, showLinkDialog, linkType, encapsulated);
		}

		/// <summary>
		/// Focus returns to the current view whether or not a part was chosen. A null part gives
		/// GUIDVer.Empty, so BrowseForPart stays true on the next load.
		/// </summary>
		protected GUIDVer GetPartGuidVersion(CategoryType[] typeFilter, string caption)
		{
			GenericPart part = LibrarySystem.PartBrowser.GetPart(typeFilter.ToQueryFilter(), caption, _bookmarks, true, false, StudioSettings.Instance.HideObsoletePart);
			_organizer.CurrentView.Focus();
			if (part == null)
			{
				return GUIDVer.Empty;
			}
			return new GUIDVer(part.ID, part.Version);
		}

		public SortedOccurrences SortedOccs => _occs;

		/// <summary>
		/// Hook that runs before the operator is created; it does nothing by default.
		/// </summary>
		protected virtual void CheckSelectSet()
		{
		}

		public override void Execute()
		{
			base.Execute();
			if (_loadOccOnExecute)
			{
				LoadAndSortOccs();
			}
			if (!IsCanceled)
			{
				CheckSelectSet();
				_operator = CreateOperator();
			}
		}

		/// <summary>
		/// Detaches the operator before disposing it, then nulls the field so that a second call
		/// does nothing.
		/// </summary>
		protected virtual void CancelOps()
		{
			if (_operator != null)
			{
				_operator.Detach();
				_operator.Dispose();
				_operator = null;
			}
		}

		protected abstract Base3DOper CreateOperator();

		protected void LoadAndSortOccs()
		{
			_occs = LoadOccurrences();
			// A null main occurrence means no part was chosen or nothing was created, so the
			// command breaks instead of going on to operator creation.
			if (_occs.Occurrence == null)
			{
				Break();
			}
			else
			{
				OnOccurrencesCreated(_occs);
			}
		}

		protected virtual void OnOccurrencesCreated(SortedOccurrences sortedOccs)
		{
		}

		protected override List<ActionControlBase> CreateExposedActionList()
		{
			return new List<ActionControlBase>();
		}

		/// <summary>
		/// The getter ignores _UndoName. It returns the main occurrence's name, or an empty string
		/// before anything is loaded.
		/// </summary>
		public override string UndoName
		{
			get
			{
				if (_occs == null || _occs.Occurrence == null)
				{
					return "";
				}
				return _occs.Occurrence.Name;
			}
			set
			{
				_UndoName = value;
			}
		}

		public override string UndoDescription
		{
			get
			{
				if (_occs == null || _occs.Occurrence == null)
				{
					return "";
				}
				return _occs.Occurrence.ID.ToString();
			}
			set
			{
				_UndoDescription = value;
			}
		}

		/// <summary>
		/// Occurrences that Undo and Redo act on; subclasses can narrow or widen this set.
		/// </summary>
		protected virtual IEnumerable<BaseOccurrence> CreatedOccurrencies => _occs.AllOccurrences;

		/// <summary>
		/// Each snapshot is taken while the occurrence is still in the organizer. The same
		/// dictionary goes into every call and is returned from it, so it collects the snapshots of
		/// all created occurrences.
		/// </summary>
		public override void Undo()
		{
			_RelSnapshot = new Dictionary<BaseOccurrence, RelSnapshot>();
			foreach (BaseOccurrence createdOccurrence in CreatedOccurrencies)
			{
				_RelSnapshot = _organizer.CreateRelationSnaphotOcc(createdOccurrence, _RelSnapshot);
				createdOccurrence.DetachGraphics();
				_organizer.RemoveOccurrence(createdOccurrence);
			}
			RenderControl();
			base.Undo();
		}

		/// <summary>
		/// Graphics are reattached only for BaseGraphOccWsp occurrences. The relation snapshot is
		/// restored once every occurrence is back in the organizer.
		/// </summary>
		public override void Redo()
		{
			_organizer.SelectSet.Clear();
			foreach (BaseOccurrence createdOccurrence in CreatedOccurrencies)
			{
				_organizer.AddOccurrence(createdOccurrence);
				if (createdOccurrence is BaseGraphOccWsp)
				{
					createdOccurrence.AttachGraphics();
				}
			}
			_organizer.RestoreRelationSnapshotOcc(_RelSnapshot);
			RenderControl();
			base.Redo();
		}

		public override void Suspend()
		{
			DoHideActions();
			_cmdStatus = CommandStatus.SUSPENDED;
		}

		public override void Awake()
		{
			DoShowActions();
			_cmdStatus = CommandStatus.WORKING;
		}

		public override void Break()
		{
			DestroyAllCreatedObjects(force: true);
			base.Break();
		}

		/// <summary>
		/// Disposes the occurrences without force, so the flag passed on is true only when the
		/// command stands undone.
		/// </summary>
		public override void Dispose()
		{
			if (!base.Disposed)
			{
				DestroyAllCreatedObjects(force: false);
				_organizer = null;
			}
			base.Dispose();
		}

		public BaseOccurrence CreatedOccurrence => _occs.Occurrence;

		public SortedOccurrences CreatedOccurrenceSorted => _occs;

		/// <summary>
		/// Setting PartGuidVer before Execute skips the part browser.
		/// </summary>
		protected bool BrowseForPart => !_partGuidVer.isValid();

		public GUIDVer PartGuidVer
		{
			get
			{
				return _partGuidVer;
			}
			set
			{
				_partGuidVer = value;
			}
		}

		/// <summary>
		/// Passes true when forced or when the command is undone, and false otherwise.
		/// </summary>
		private void DestroyAllCreatedObjects(bool force)
		{
			if (_occs != null)
			{
				_occs.Dispose(_unDone || force);
			}
		}
	}
}
