/*
 * Base for workdesk grids. OccGridBase stores the grid's serialized look (enabled flag, line
 * width, pattern, line and face colour) and its defaults. OccGridBaseGeneric<T> ties those values
 * to a renderable of type T: each setter stores the value, writes it to the renderable if one
 * exists and marks the document dirty. SyncToRnd pushes all stored values at once. Construction
 * runs Init, then the virtual Init_VH, then SetDefaults for the workdesk path only. SetDefaults
 * writes into holders that Init_VH created, so that order must hold.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.Occurrences.Workdesk
{
    [Serializable]
    public abstract class OccGridBase : BaseEnvOccWsp
    {
        /// <summary>
        /// Read by subclasses; OccGridGlobal reports a zero grid size while this is false.
        /// </summary>
        [Serialized("en")]
        public bool Enabled = true;

        [Serialized("lw")]
        protected ValueHolder _lwidth_vh;
        [Serialized("pat")]
        protected EPattern _lpat;
        [Serialized("col")]
        protected FlexColor _col;
        [Serialized("fcol")]
        protected FlexColor _faceCol;

        /// <summary>
        /// This path skips SetDefaults and leaves _visible alone. Colours and pattern keep their
        /// default values and the width holder stays at 0.
        /// </summary>
        public OccGridBase()
        {
            Init();
            Init_VH();
        }

        public OccGridBase(FlexWorkdesk wdsk)
            : base(wdsk)
        {
            // Only the workdesk path makes the grid visible initially.
            _visible = true;
            Init();
            // Init_VH must come before SetDefaults, which writes _lwidth_vh.NumVal. Because it is
            // virtual, a subclass override runs here, before the subclass constructor body.
            Init_VH();
            SetDefaults(wdsk);
        }

        void Init()
        {
            _type = OCC_TYPE.dENVIRONMENT;
            _name = "Global Grid";
            _disabledActions = GetDefaultDisabledActions();
            _treeNodeVisible = true;
            _independent = true;
            // Grids are neither selectable nor highlightable; SyncToRnd copies these flags onto
            // the renderable.
            _selectable = _highlightable = false;
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Besides transforms and delete, visibility toggling, zoom-to and flips are disabled
            // for grids.
            return OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale |
                               OccurrenceActionType.Quality | OccurrenceActionType.Delete | OccurrenceActionType.Visibility | OccurrenceActionType.ZoomTo | OccurrenceActionType.FlipVertical | OccurrenceActionType.FlipHorizontal;

        }

        protected virtual void Init_VH()
        {
            _lwidth_vh = new ValueHolder(0);
        }

        /// <summary>
        /// Subclasses call this first and then replace colours or sizes, so these values act only
        /// as fallbacks.
        /// </summary>
        protected virtual void SetDefaults(FlexWorkdesk wdsk)
        {
            _col = FlexColor.Gold;
            _faceCol = FlexColor.Green;
            _lwidth_vh.NumVal = 1;
            _lpat = EPattern.None;
        }

        public abstract Point3 AlignToGrid(Point3 pt);

        /// <summary>
        /// Removes itself from the organizer and unregisters before flagging itself disposed;
        /// base.Dispose is not called.
        /// </summary>
        public override void Dispose()
        {
            _organizer.RemoveOccurrence(this);
            this.Unregister();
            _disposed = true;
        }


        public override bool VisibilityEditable()
        {
            return false;
        }
    }

    [Serializable]
    public abstract partial class OccGridBaseGeneric<T> : OccGridBase where T : R3DGridBase
    {
        public OccGridBaseGeneric()
        {
        }

        public OccGridBaseGeneric(FlexWorkdesk wdsk)
            : base(wdsk)
        {
        }

        [Editable(Name = "pgnLinePattern", Description = "pgdLinePattern", Category = "pgcAppearance")]
        public virtual EPattern PatternX
        {
            get
            {
                // A present renderable is the source of truth: its pattern is copied back into
                // _lpat so the serialized field follows it.
                R3DGridBase g = GetGridRnd();
                if (g != null)
                    _lpat = g.EdgePattern;
                return _lpat;
            }
            set
            {
                _lpat = value;
                R3DGridBase g = GetGridRnd();
                if (g != null)
                    g.EdgePattern = _lpat;
                SetDocumentDirty();
            }
        }

        [Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcAppearance")]
        [ForceRefresh]
        public int Width_VH
        {
            get
            {
                // Returns -1 when no renderable exists, not the stored holder's value.
                R3DGridBase g = GetGridRnd();
                if (g != null)
                    return g.LineWeight;
                else
                    return -1;
            }
            set
            {
                // Values below 1 are ignored completely. For example, 0 leaves both the holder and
                // the renderable unchanged. Accepted values replace the holder with a new unitless
                // one.
                if (value >= 1)
                {
                    _lwidth_vh = new ValueHolder(value);
                    R3DGridBase g = GetGridRnd();
                    if (g != null)
                        g.LineWeight = value;
                    SetDocumentDirty();
                }
            }
        }

        [Editable(Name = "pgnLineColor", Description = "pgdLineColor", Category = "pgcAppearance")]
        [ApiProperty(ApiName = "LineColor", PropertyType = "ColorProperty", DataRequest = ApiDataReaderRequest.Color, DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/LineColor/*")]
        public FlexColor LineColor
        {
            get { return _col; }
            set
            {
                _col = value;
                R3DGridBase g = GetGridRnd();
                // SyncColor writes both colours, so setting the line colour also reapplies the
                // face colour.
                if (g != null)
                    SyncColor(g as T);
                SetDocumentDirty();
            }
        }

        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
        [ApiProperty(ApiName = "Color", PropertyType = "ColorProperty", DataRequest = ApiDataReaderRequest.Color, DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Color/*")]
        public FlexColor FaceColor
        {
            get { return _faceCol; }
            set
            {
                _faceCol = value;
                R3DGridBase g = GetGridRnd();
                if (g != null)
                    SyncColor(g as T);
                SetDocumentDirty();
            }
        }

        protected override Type GetRndType()
        {
            // Tells the base class which renderable type to create for this occurrence.
            return typeof(T);
        }

        public override bool ShowProperty(string name)
        {
            // A base veto always wins; after that, the listed component and transform properties
            // are hidden as well.
            if (!base.ShowProperty(name))
                return false;

            if (name == "ElOptions")
                return false;
            if (name == "InBom")
                return false;

            if (name == "PG_Harness")
                return false;
            if (name == "LibraryName")
                return false;
            if (name == "LibraryVariant")
                return false;
            if (name == "ERPNumber")
                return false;
            if (name == "Properties")
                return false;

            if (name == "PG_SupplierID")
                return false;
            if (name == "PG_ManufacturerID")
                return false;
            if ("LeadTime" == name)
                return false;
            if ("ManufacturingColor" == name)
                return false;
            if ("Temperature" == name)
                return false;
            if ("MinimumOrderQuantity" == name)
                return false;

            if ("LeadTime_RP" == name)
                return false;
            if ("Temperature_RP" == name)
                return false;
            if ("MinimumOrderQuantity_RP" == name)
                return false;

            if (name == "Rotation_VH" || name == "Translation_VH")
                return false;
            if (name == "Selectable")
                return false;

            return true;
        }

        public override bool Visible
        {
            get
            {
                // Every read pushes _visible to the renderable, so a renderable that drifted out
                // of step is corrected when polled.
                SyncVisibilityToRnd(_visible);
                return this._visible;
            }
            set
            {
                // Syncing before the equality check fixes the renderable even when the stored
                // value does not change.
                SyncVisibilityToRnd(value);
                if (value == _visible)
                    return;
                _visible = value;
                SetDocumentDirty();
                OnVisibleChanged();
            }
        }

        protected virtual bool SyncVisibilityToRnd(bool value)
        {
            // Only acts once graphics are loaded and the grid's visibility differs; it returns
            // whether the renderable was changed.
            if (_graphicLoaded && Grid != null && Grid.Visible != value)
            {
                Grid.Visible = value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing without a renderable. The width is truncated to int (1.7 becomes 1).
        /// Visibility goes through the virtual hook, so subclass gating applies.
        /// </summary>
        public void SyncToRnd()
        {
            T g = GetGridRnd();

            if (g == null)
                return;

            g.EdgePattern = _lpat;
            g.LineWeight = (int)_lwidth_vh.NumVal;
            SyncSize(g);

            SyncVisibilityToRnd(Visible);

            g.Highlightable = Highlightable;
            g.Selectable = Selectable;
            SyncColor(g);
        }

        protected virtual void SyncColor(T g)
        {
            g.EdgeColor = LineColor;
            g.FaceColor = FaceColor;
        }


        protected abstract void SyncSize(T g);
    }
}
