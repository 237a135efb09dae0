/*
 * Represents the 3D center planes as an environment occurrence whose size and visibility are kept
 * in step with a cached R3DCenterPlanes renderable. The constructor fills its defaults from the
 * common settings. Size and Visible push changes into the renderable once it exists, and
 * SychronizeRenderable drops the cached renderable and applies both values again. Moving,
 * deleting, transformation, harness assignment and selection changes are switched off, and
 * ShowProperty hides the part, BOM and supplier fields from the property grid.
 */
using QUADATO.Harness.Common.Persistence;
using System;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [SerializedClass("o3_coordsys")]
    [ApiClass(ApiName = "OccWsCenterPlanes", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Studio, GenerateUserDefinedProperties = false)]
    [ApiClass(ApiName = "OccWdCenterPlanes", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, GenerateUserDefinedProperties = false)]
    public class OccCenterPlanes : BaseEnvOccWsp
    {
        /// <summary>
        /// Serialized plane size. It can be null, in which case the Size getter fills it from the
        /// renderable's own size.
        /// </summary>
        [Serialized("size")]
        protected ValueHolder _size;

        /// <summary>
        /// Cached renderable, kept out of serialization. SuppRenderable fills it on first use and
        /// SychronizeRenderable clears it.
        /// </summary>
        [NonSerialized]
        private R3DCenterPlanes _sp;

        public OccCenterPlanes()
        {
            _type = OCC_TYPE.wENVIRONMENT;
            _treeNodeVisible = true;
            _independent = true;
            _disabledActions = GetDefaultDisabledActions();
            // Without common settings the planes start visible. The Visible getter reports this
            // field only until graphics are loaded.
            _visible = Settings.Common?.CenterPlane3DVisible ?? true;
            // The default plane size is 0.1 m when no common settings are available.
            _size = Settings.Common?.CenterPlaneSize3D ?? new ValueHolder(0.1f, UNIT.METER);
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // The constructor stores these flags in _disabledActions, so the planes cannot be
            // moved, rotated, scaled or deleted.
            return OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.Delete;
        }

        protected override Type GetRndType()
        {
            return typeof(R3DCenterPlanes);
        }

        /// <summary>
        /// Users cannot edit visibility here, although the Visible setter still works from code.
        /// </summary>
        public override bool VisibilityEditable()
        {
            return false;
        }

        public override void Dispose()
        {
            base.Dispose();
        }
        /// <summary>
        /// A property is shown only if the base class shows it and its name is not in the fixed
        /// list below. For example "LeadTime" returns false, and a name the base already hides
        /// stays hidden.
        /// </summary>
        public override bool ShowProperty(string name)
        {
            if (!base.ShowProperty(name))
            {
                return false;
            }

            if (name == "ElOptions")
            {
                return false;
            }

            if (name == "InBom")
            {
                return false;
            }

            if (name == "PG_Harness")
            {
                return false;
            }

            if (name == "LibraryName")
            {
                return false;
            }

            if (name == "ERPNumber")
            {
                return false;
            }

            if (name == "Properties")
            {
                return false;
            }

            if (name == "PG_SupplierID")
            {
                return false;
            }

            if (name == "PG_ManufacturerID")
            {
                return false;
            }

            if ("LeadTime" == name)
            {
                return false;
            }

            if ("ManufacturingColor" == name)
            {
                return false;
            }

            if ("Temperature" == name)
            {
                return false;
            }

            if ("MinimumOrderQuantity" == name)
            {
                return false;
            }

            if ("LeadTime_RP" == name)
            {
                return false;
            }

            if ("Temperature_RP" == name)
            {
                return false;
            }

            if ("MinimumOrderQuantity_RP" == name)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks up the renderable once through GetRenderable and caches it. If the lookup yields
        /// nothing of type R3DCenterPlanes, the result is null and the lookup is tried again on the
        /// next access.
        /// </summary>
        public R3DCenterPlanes SuppRenderable
        {
            get
            {
                if (_sp == null)
                {
                    _sp = GetRenderable() as R3DCenterPlanes;
                }

                return _sp;
            }
        }

        [ApiProperty(ApiName = "Size", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Size/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcGeneral", UnitClass = Common.UNIT_CLASS.LENGTH)]
        public ValueHolder Size
        {
            get
            {
                // Lazy default: when no size is stored, the getter takes a Clone of the
                // renderable's PlaneSize_VH.
                if (_size == null)
                {
                    _size = SuppRenderable.PlaneSize_VH.Clone();
                }

                return _size;
            }
            set
            {
                // The document is marked dirty even when the value does not change. The getter
                // assumes a renderable exists when _size is null.
                SetDocumentDirty();
                _size = value;
                if (SuppRenderable != null)
                {
                    // Only the numeric part reaches the renderable, cast to float; the holder's
                    // unit is not passed on.
                    SuppRenderable.Size = (float)_size.NumVal;
                }
            }
        }

        public override bool Visible
        {
            get
            {
                // Once graphics are loaded, the renderable's state takes precedence over _visible,
                // so the field holds the stored value and the value used before loading.
                if (_graphicLoaded && SuppRenderable != null)
                {
                    return SuppRenderable.Visible;
                }

                return _visible;
            }
            set
            {
                // Setting the current value again does nothing: the document is not marked dirty
                // and OnVisibleChanged is not raised.
                if (_visible != value)
                {
                    _visible = value;

                    if (_graphicLoaded && SuppRenderable != null)
                    {
                        SuppRenderable.Visible = value;
                    }

                    SetDocumentDirty();
                    OnVisibleChanged();
                }
            }
        }

        /// <summary>
        /// Center planes belong to no harness and have no editable translation or rotation. These
        /// overrides return null and discard any assignment.
        /// </summary>
        public override BaseOccurrence PG_Harness
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public override ValueHolderList Translation_VH
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public override ValueHolderList Rotation_VH
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Selection state is read-only here: the getter returns the inherited _selectable and
        /// assignments are ignored.
        /// </summary>
        public override bool Selectable
        {
            get
            {
                return _selectable;
            }
            set
            {
            }
        }

        /// <summary>
        /// Clearing _sp first makes SuppRenderable fetch the renderable again, so the values below
        /// go to the current renderable rather than a cached earlier one.
        /// </summary>
        public void SychronizeRenderable()
        {
            _sp = null;
            SetRndrsVisibility(GetRenderable(), _visible);
            // Visibility comes from the stored field, and the size is pushed after it through the
            // Size getter. That getter may first fill _size from the freshly fetched renderable.
            // Listeners are notified last.
            SuppRenderable.PlaneSize_VH = Size;

            OnVisibleChanged();
        }
    }
}
