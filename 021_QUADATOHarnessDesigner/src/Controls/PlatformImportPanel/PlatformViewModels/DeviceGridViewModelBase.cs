/*
 * Base view model for one row of the platform import grid, wrapping a BaseLine data model. It
 * turns State and Flags into the values the grid shows (action icon and tooltip, row style, icon,
 * part name) and raises change notices for every column that depends on a value it changes. Skip
 * and delete marks are written to the data model through IIgnorable and IDeleteable and pushed
 * down the Children tree, but rows that are placed, or have a placed child, refuse them. On each
 * update pass, UpdateFlags runs before UpdateState, because UpdateState only reads the Placed and
 * ForReplace flags and the parent's flags.
 */
namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using Common;
    using Common.Binding;
    using Common.Extensions;
    using Core.Interfaces;
    using Core.Settings;
    using Enums;
    using PlatformCore.DataModels;
    using PlatformCore.DataModels.Interfaces;
    using PlatformCore.Enums;
    using ProjectCore;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Designer.Platform;

    public abstract class DeviceGridViewModelBase : NotifyPropertyBase, IGridTreeSupportWithCollapse
    {
        /// <summary>
        /// Raised whenever an edit changes the data model; ImportPanelViewModel forwards it as its
        /// DirtyDoc notice.
        /// </summary>
        public const string DirtyPropertyName = "Dirty";
        /// <summary>
        /// Raised by FlagsOnPropertyChanged when one of the blocking flag properties changes.
        /// </summary>
        public const string BlockingForPlacePropertyName = "BlockingForPlace";

        private bool _isVisible = true;
        private bool _isCollapsed;
        /// <summary>
        /// Last style id seen; read and written only in UI-test mode, to detect a style change.
        /// </summary>
        protected string _occId;
        protected string _style;
        protected ModelState _state;
        protected BaseLine _dataModel;
        protected bool _readOnly;

        /// <summary>
        /// DataModel stays null here and must be assigned before members that dereference it, such
        /// as PartName or Level, are read.
        /// </summary>
        protected DeviceGridViewModelBase()
        {
            this.Init();
        }

        protected DeviceGridViewModelBase(BaseLine dataModel)
        {
            this._dataModel = dataModel;
            this.Init();
        }

        /// <summary>
        /// Virtual and called from both base constructors, so overrides such as
        /// ObjectViewModelBase.Init run before any derived constructor body. Flags are created
        /// before Children, and every row starts as Missing.
        /// </summary>
        protected virtual void Init()
        {
            this.InitFlags();
            this.Children = new List<DeviceGridViewModelBase>();
            this._state = ModelState.Missing;
        }

        /// <summary>
        /// Compared with the placed occurrence's library names in UpdateReplaceFlag; a null or
        /// empty value never asks for a replace.
        /// </summary>
        public abstract string OriginalPartNumber { get; }

        /// <summary>
        /// Reading this also rewrites ActionTooltip, so the tooltip is only current after the icon
        /// has been read. For example, ReadyToPlace with active children left gives ResolveChildren
        /// and without them gives Run; Placed gives an icon only while children remain; Missing and
        /// any state not listed give null.
        /// </summary>
        [Reportable(null, "Designer", 1, AllowSorting = false)]
        public Bitmap Action
        {
            get
            {
                // Cleared first so every path that returns null leaves no stale tooltip behind.
                this.ActionTooltip = string.Empty;

                bool canPlaceChildren = this.CanPlaceChildren;

                ImageType imageType;

                switch (this.State)
                {
                    case ModelState.ReadyToPlace:
                        imageType = canPlaceChildren ? ImageType.ResolveChildren : ImageType.Run;
                        break;
                    case ModelState.NeedReplace:
                        imageType = ImageType.Replace;
                        break;
                    case ModelState.Error:
                        imageType = ImageType.Error;
                        break;
                    case ModelState.NeedDelete:
                        imageType = ImageType.Delete;
                        break;
                    case ModelState.NeedReconect:
                        imageType = ImageType.ReconnectWire;
                        break;
                    case ModelState.Placed:
                        if (!canPlaceChildren)
                        {
                            return null;
                        }

                        imageType = ImageType.ResolveChildren;
                        break;
                    default:
                        return null;
                }

                // The tooltip text is looked up under a key built from the image type name.
                this.ActionTooltip = Singleton<Common.LrsSystem.LRS>.Instance["Designer", $"DeviceGridViewModelBase.{imageType}", "ActionTooltip"];

                // Rows with a style (deleted, skipped or resolved) get the styled variant of the
                // icon.
                bool isStyled = this.Style != null;

                return PlatformViewModel.GetIcon(imageType, isStyled, false);
            }
        }

        /// <summary>
        /// Falls back to the localized not-set text when the line has no name. In UI-test mode the
        /// name is prefixed with style, state, parent name, accessory flag and rapid flag, joined
        /// by slashes, for example "x_resolved/Placed/H1/False/False/ABC".
        /// </summary>
        [ReportableTree(LrsName = "PartNumber", Order = 2, TreeColumn = true, AllowSorting = true, TooltipLrsName = "PartNumberTooltip", TooltipLrsNamespace = "Designer")]
        public virtual string PartName
        {
            get
            {
                string partName = this.DataModel.GetName();

                if (Settings.Common.UITest)
                {
                    return !partName.IsNotNullOrEmpty() ? Singleton<Common.LrsSystem.LRS>.Instance["Designer", "P8ImportPanel.P8ArticleNotSet", "notSet"] : $"{this.Style}/{this.State}/{this.DataModel.GetParentLine()?.GetName()}/{this.PlaceAccessoryGraphically}/{this.IsRapidifiable}/{partName}";
                }

                return !partName.IsNotNullOrEmpty() ? Singleton<Common.LrsSystem.LRS>.Instance["Designer", "P8ImportPanel.P8ArticleNotSet", "notSet"] : partName;
            }
        }

        [ReportableVisible]
        public virtual bool IsVisible
        {
            get
            {
                return this._isVisible;
            }

            set
            {
                this._isVisible = value;
                this.OnPropertyChanged("IsVisible");
            }
        }


        [ReportableCollapsed]
        public bool IsCollapsed
        {
            get
            {
                return this._isCollapsed;
            }

            set
            {
                this._isCollapsed = value;
                this.OnPropertyChanged("IsCollapsed");
            }
        }

        [ReportableRowStyle]
        public string Style
        {
            // In UI-test mode a changed style also raises PartName, because that text embeds the
            // style.
            get
            {
                if (Settings.Common.UITest)
                {
                    string styleId = this.GetStyleId();
                    if (styleId != this._style)
                    {
                        this._style = styleId;
                        this.OnPropertyChanged("PartName");
                    }
                    return styleId;
                }

                return this.GetStyleId();
            }
        }

        [Reportable(Order = 1000, AllowSorting = false)]
        public string EmptyColumn => null;

        [Reportable(null, "Designer", 40, AllowEditing = true, AllowResize = false, AllowSorting = false,
            ColumnImageName = "RapidConnectableObject", TooltipLrsName = "Rapid")]
        public virtual bool IsRapid
        {
            get
            {
                // A line that is not rapidifiable always reads false, whatever its stored flag.
                return this.IsRapidifiable && ((IRapidifiable)this.DataModel).IsRapid;
            }

            set
            {
                // Skipped when the line is not rapidifiable, when HasBlockActions reports true, or
                // when the value is unchanged, so a no-op edit never raises Dirty.
                if (!this.IsRapidifiable || this.HasBlockActions() || this.IsRapid == value)
                {
                    return;
                }

                ((IRapidifiable)this.DataModel).IsRapid = value;
                // Icon is raised as well, because the icon depends on IsRapid.
                this.OnPropertiesChanged("IsRapid", "Icon", DirtyPropertyName);
            }
        }

        [Reportable(null, "Designer", Order = 39, AllowEditing = true, AllowResize = false, AllowSorting = false, ColumnImageName = "PlaceAccessoryGraphically", TooltipLrsName = "PlaceAccessoryGraphicallyTooltip", TooltipLrsNamespace = "Designer")]
        public bool PlaceAccessoryGraphically
        {
            get
            {
                // Lines that are not accessories always show false.
                return (this.DataModel as AccessoryLine)?.PlaceAccessoryGraphically ?? false;
            }
            set
            {
                if (this.DataModel is AccessoryLine accessoryLine)
                {
                    accessoryLine.PlaceAccessoryGraphically = value;
                }
                this.OnPropertiesChanged("PlaceAccessoryGraphically", DirtyPropertyName);
            }
        }

        public virtual bool IsSkipped
        {
            get { return this.IsIgnorable && ((IIgnorable) this.DataModel).Ignored; }
            set
            {
                // A row marked for deletion, a row whose data model is not ignorable, a placed
                // row, or a row with a placed child keeps its current skip state.
                if (this.MarkedForDeletion || !this.IsIgnorable || this.Flags.Placed ||
                    this.AnyChildPlaced())
                {
                    return;
                }

                // The old value is captured before the write so that the notice below fires only
                // on a real change.
                bool oldValue = this.IsSkipped;
                ((IIgnorable) this.DataModel).Ignored = value;
                // Children are set even when this row's value did not change. Each child applies
                // its own guard and recurses into its own children, so a placed descendant keeps
                // its value.
                foreach (DeviceGridViewModelBase child in this.Children)
                {
                    child.IsSkipped = value;
                }

                if (oldValue == value)
                {
                    return;
                }

                this.OnPropertiesChanged("IsSkipped", "Style", "Action", DirtyPropertyName);
            }
        }

        public virtual bool MarkedForDeletion
        {
            // Mirrors the skip logic, but the delete mark itself is not blocked by a skip.
            get { return this.IsDeleteable && ((IDeleteable) this.DataModel).MarkedForDeletion; }
            set
            {
                if (!this.IsDeleteable || this.Flags.Placed || this.AnyChildPlaced())
                {
                    return;
                }

                bool oldValue = this.MarkedForDeletion;
                ((IDeleteable) this.DataModel).MarkedForDeletion = value;
                // Walks every descendant, not just direct children; each descendant's setter
                // applies its own guard and repeats the walk for its own subtree.
                foreach (DeviceGridViewModelBase child in this.ChildrenRecursively)
                {
                    child.MarkedForDeletion = value;
                }

                if (oldValue == value)
                {
                    return;
                }

                this.OnPropertiesChanged("MarkedForDeletion", "Style", "Action", DirtyPropertyName);
            }
        }

        public virtual ModelState State
        {
            get { return this._state; }
            // There is no equality check, so every assignment raises Style, Action and Icon, which
            // are all derived from State.
            set
            {
                this._state = value;
                this.OnPropertiesChanged("State", "Style", "Action", "Icon");
                if (Settings.Common.UITest)
                {
                    this.OnPropertiesChanged("PartName");
                }
            }
        }

        public bool IsPlaced => this.State == ModelState.Placed;

        public string ActionTooltip { get; set; }

        /// <summary>
        /// True only when the stored AllChildrenPlaced is false and at least one active child
        /// remains to place.
        /// </summary>
        public virtual bool CanPlaceChildren => !this.AllChildrenPlaced && this.GetAllActiveChildrenForPlace().Any();

        public virtual string OccId
        {
            get { return this._occId; }
            // Placed is recomputed from the id, so a null or empty id marks the row as not placed.
            set
            {
                this._occId = value;
                this.Flags.Placed = this.OccExists;
                this.OnPropertiesChanged("Style", "OccId", "OccExists", "Icon");
            }
        }

        public bool ReadOnly
        {
            get { return this._readOnly; }
            set { this._readOnly = value; }
        }

        /// <summary>
        /// ImportPanelViewModel.Update uses this to update the deepest rows first.
        /// </summary>
        public int Level => this.DataModel.GetLevel();

        public Bitmap Icon => PlatformViewModel.GetIconForDataModel(this.DataModel, this.Style != null, this.IsRapid);

        public BaseLine DataModel
        {
            get { return this._dataModel; }
            set { this._dataModel = value; }
        }

        /// <summary>
        /// True for every import type other than WorkPart, and also when DataModel is null.
        /// </summary>
        public bool ShouldCollapse => this.DataModel?.ImportType != ImportType.WorkPart;

        public DeviceGridViewModelBase Parent { get; set; }
        public List<DeviceGridViewModelBase> Children { get; set; }
        /// <summary>
        /// Builds a new list on each call: the direct children first, then each child's own subtree
        /// in turn.
        /// </summary>
        public List<DeviceGridViewModelBase> ChildrenRecursively => this.Children.Concat(this.Children.SelectMany(ch => ch.ChildrenRecursively)).ToList();

        public bool OccExists => !string.IsNullOrEmpty(this.OccId);

        public virtual bool IsIgnorable => this.DataModel is IIgnorable;

        public bool IsRapidifiable => (this.DataModel as IRapidifiable)?.IsRapidifiable ?? false;

        public virtual bool IsDeleteable => this.DataModel is IDeleteable;

        public virtual ViewModelFlags Flags { get; protected set; }

        /// <summary>
        /// A stored value, not computed here; GetStyleId and CanPlaceChildren read it.
        /// </summary>
        public virtual bool AllChildrenPlaced { get; set; }

        /// <summary>
        /// The checks run in priority order: deletion, then skip, then resolved. A row is resolved
        /// only when AllChildrenPlaced is set and State is Placed or Deleted, so a placed row with
        /// pending children gets no style.
        /// </summary>
        protected string GetStyleId()
        {
            if (this.MarkedForDeletion)
            {
                return "x_markedForDeletion";
            }

            if (this.IsSkipped)
            {
                return "x_disabled";
            }

            if (!this.AllChildrenPlaced)
            {
                return null;
            }

            switch (this.State)
            {
                case ModelState.Placed:
                case ModelState.Deleted:
                    return "x_resolved";
                default:
                    return null;
            }
        }

        protected virtual void InitFlags()
        {
            this.Flags = new ViewModelFlags();
        }

        /// <summary>
        /// An invalid parent wins over a pending replace, and a replace wins over placed. For
        /// example, a placed row under an unplaced parent becomes Missing.
        /// </summary>
        public virtual void UpdateState(FlexDesigner org)
        {
            if (!this.IsParentValid())
            {
                this.State = ModelState.Missing;
                return;
            }

            if (this.Flags.ForReplace)
            {
                this.State = ModelState.NeedReplace;
                return;
            }

            if (this.Flags.Placed)
            {
                this.State = ModelState.Placed;
                return;
            }

            this.State = ModelState.ReadyToPlace;
        }

        /// <summary>
        /// Only placed rows re-check for a replace; for other rows ForReplace keeps its last value.
        /// </summary>
        public virtual void UpdateFlags(FlexDesigner org, BaseOccurrence occ, PlatformDataSearcher searcher)
        {
            if (this.Flags.Placed)
            {
                this.UpdateReplaceFlag(occ);
            }
        }

        public virtual void UpdateReplaceFlag(BaseOccurrence occ)
        {
            string designation = this.OriginalPartNumber;
            // True when the row has a part number that the occurrence does not contain.
            this.Flags.ForReplace = !designation.IsNullOrEmpty() &&
                                    !PlatformSearchHelper.OccContainsLibraryName(occ, designation);
        }

        public virtual bool IsParentValid()
        {
            // Top-level rows, rows under a harness line, and rows whose parent is placed all count
            // as valid.
            return this.Parent == null || this.Parent.DataModel is HarnessLine ||
                   this.Parent.Flags.Placed;
        }

        public virtual bool AreAllChildrenPlaced()
        {
            List<DeviceGridViewModelBase> validChildren = this.GetAllActiveChildrenForPlace().ToList();
            // With the base GetAllActiveChildrenForPlace, placed children are already filtered
            // out, so the result is true exactly when no active child is left.
            return validChildren.Count == 0 || validChildren.All(ch => (ch.Flags.Placed && ch.AllChildrenPlaced) || ch.Flags.Placed);
        }

        public virtual bool IsValid()
        {
            return this.IsParentValid();
        }

        public virtual IEnumerable<DeviceGridViewModelBase> GetAllActiveChildrenForPlace()
        {
            // Main article rows, placed rows and rows blocked for placing are left out of the
            // children that GetAllValidChildren returns.
            return this.GetAllValidChildren().Where(child => !(child is MainArticleViewModel) && !child.Flags.Placed && child.Flags.IsNotBlockedForPlacing);
        }

        /// <summary>
        /// Raises the change of each named property, for the panel that redraws a row (its expander, style and
        /// icon).
        /// </summary>
        public void RaisePropertiesChanged(string[] propertyNames)
        {
            OnPropertiesChanged(propertyNames);
        }

        /// <summary>
        /// Turns the four blocking-related flag changes into one BlockingForPlace notice and
        /// ignores all other flag changes.
        /// </summary>
        protected void FlagsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MissingEnds" || e.PropertyName == "EndsOnSamePin"
                || e.PropertyName == "MissingWireInCable" || e.PropertyName == "ParentLayerOnDifferentPin")
            {
                this.OnPropertyChanged(BlockingForPlacePropertyName);
            }
        }
    }
}
