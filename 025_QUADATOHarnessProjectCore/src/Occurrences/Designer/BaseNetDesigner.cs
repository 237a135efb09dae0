/*
 * Defines coordinate-system occurrences: an abstract base and a concrete custom coordinate system,
 * which can optionally act as an assembly coordinate system. The base class hides most
 * part-related properties and blocks scaling. It reads position and electrical options from its
 * master occurrence, and passes relation signals coming from connectors and parts. DetachGraphics
 * records each renderable together with its scene parent in child_parent, so that AttachGraphics
 * can put it back later. In the concrete class, LoadGraphics creates a 3D axis cross only for
 * assembly coordinate systems. The _isAssemblyCoordinateSystem flag, set at construction, changes
 * how options, graphics and representatives are resolved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Supplier", "Manufacturer", "InBom", "P8Exportable", "Anchored" })]
    public abstract class OccCoordinateSystemBase : BaseGraphOccWsp, ITransformRelatedObjects
    {
        // Serialized under "asscs". Only the OccCustomCoordinateSystem constructor that takes
        // isAssemblyCs sets it, so it stays false otherwise.
        [Serialized("asscs")]
        protected bool _isAssemblyCoordinateSystem;

        protected OccCoordinateSystemBase()
        {
            // Both constructors share Init so that deserialized and newly created instances start
            // with the same type, flags and disabled actions.
            Init();
        }

        protected OccCoordinateSystemBase(FlexBaseOrganizer workspace) : base(workspace, true)
        {
            Init();
        }

        // The override only passes values through to the base. It exists to attach read-only API
        // and editor metadata to the translation. Rotation_VH below does the same.
        [ApiProperty(ApiName = "Position", PropertyType = "TransformProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Read, IsReadOnly = true, Style = PropertyStyle.Default, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Position/*")]
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DTranslationEditor, QUADATO.Harness.Designer",
            Name = "pgnTranslation", Description = "pgdTranslation", Category = "pgcPosition", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public override ValueHolderList Translation_VH
        {
            get
            {
                return base.Translation_VH;
            }
            set
            {
                base.Translation_VH = value;
            }
        }

        [ApiProperty(ApiName = "Rotation", PropertyType = "TransformProperty<AngleProperty>", DataRequest = ApiDataReaderRequest.Read, IsReadOnly = true, Style = PropertyStyle.Default, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Rotation/*")]
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DRotationEditor, QUADATO.Harness.Designer",
            Name = "pgnRotation", Description = "pgdRotation", Category = "pgcPosition", UnitClass = UNIT_CLASS.ANGLE, ReadOnly = true)]
        public override ValueHolderList Rotation_VH
        {
            get
            {
                return base.Rotation_VH;
            }
            set
            {
                base.Rotation_VH = value;
            }
        }

        public virtual GripPointType GripPointType
        {
            get
            {
                return GripPointType.Point;
            }
        }

        // When a master occurrence exists and this is not an assembly coordinate system, the
        // master's options are returned, so the coordinate system follows its owner. With no
        // organizer, or no master, the locally stored list is used. Assignments are discarded.
        public override List<string> ElOptionsIDs
        {
            get
            {
                if (_organizer == null)
                    return _elOptions;
                BaseOccurrence master = _organizer.GetMasterOccsFirst(this);
                if (master != null && !IsAssemblyCoordinateSystem)
                    return master.ElOptionsIDs;

                return _elOptions;
            }
            set { return; }
        }

        // Reads the translation of the renderable's net transform. Point3.Invalid is returned when
        // there is no renderable, or when it yields no transform.
        public Point3 Position
        {
            get
            {
                var rndr = GetRenderable();
                var tran = rndr?.GetNetTransform(true);
                return tran.HasValue ? tran.Value.Translation : Point3.Invalid;
            }
        }

        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // The designer setting overrides the requested value, so a coordinate system
                // cannot be made visible while coordinate systems are turned off.
                if (!this.Designer.Settings.ShowCoordinateSystems)
                    value = false;
                base.Visible = value;
            }
        }

        public bool IsAssemblyCoordinateSystem
        {
            get
            {
                return _isAssemblyCoordinateSystem;
            }
        }

        // Marks the occurrence as a dependent coordinate system that is kept out of the BOM, with
        // scaling disabled by default.
        private void Init()
        {
            _disabledActions = GetDefaultDisabledActions();
            _type = OCC_TYPE.wCOORDINATESYSTEM;
            _independent = false;
            _inBom = false;
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.Scale;
        }

        public override void DetachGraphics()
        {
            if (!_graphicsAttached) return;

            // child_parent is cleared first, so it holds only the pairs from this detach for
            // AttachGraphics to restore.
            child_parent.Clear();

            var rend = GetRenderable();
            if (rend != null)
            {
                // The current scene parent is stored before removal, so AttachGraphics can re-add
                // the renderable where it was.
                child_parent.Add(rend, rend.Parent);
                _organizer.RemoveRenderable(this, rend);
                if (rend.Attached)
                {
                    // The renderable is removed from its scene parent only when this is an
                    // assembly coordinate system, or has no parent occurrence, and only while not
                    // disposing. Otherwise it stays in the scene graph.
                    if (IsAssemblyCoordinateSystem || Parents.FirstOrDefault() == null)
                        if (rend.Parent != null && !_disposing)
                            rend.Parent.Remove(rend);
                }
            }
            _graphicsAttached = false;
        }

        public override void AttachGraphics(IRenderable parent = null)
        {
            if (_graphicsAttached) return;
            if (_graphicLoaded)
            {
                // With no stored pairs and an explicit parent, every renderable that the organizer
                // holds for this occurrence and that is not attached is added directly to that
                // parent.
                if (child_parent.Count == 0 && parent != null)
                {
                    _organizer.GetRenderables(this).Where(br => !br.Attached)
                        .ForEach(br => { parent.Add(br); });
                }
                else
                {
                    foreach (var v in child_parent)
                    {
                        _graphicsAttached = true;
                        AddRenderable(v.Key, parent);
                        if (IsAssemblyCoordinateSystem)
                        {
                            // For assembly coordinate systems, the target is chosen in order: the
                            // given parent, then the parent remembered at detach, then the current
                            // view's scene. The renderable is added only if that target does not
                            // already contain it.
                            IRenderable rnd = parent ?? v.Value ?? _organizer.CurrentView.Scene;
                            if(!rnd.Contains(v.Key)) rnd.Add(v.Key);
                        }
                    }
                    // The stored pairs are used once. Clearing them lets the next DetachGraphics
                    // record fresh parents.
                    child_parent.Clear();
                }
            }
            _graphicsAttached = true;
        }

        #region relations
        // By default the signal stops here with no action. Signals arriving from a connector,
        // leading part or part are passed on unchanged. A delete request from one of those, or
        // from an assembly occurrence, queues deletion of this coordinate system and continues as
        // a delete with no data.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            List<DynamicCommandItem> ret = new List<DynamicCommandItem>();
            outData = data;
            outContinue = false;
            outAction = RelationAction.Nothing;
            outForcedInvoker = forcedInvoker;
            if (prevInvoker is OccConnector || prevInvoker is OccLeadingPart || prevInvoker is OccPart)
            {
                outData = data;
                outContinue = true;
                outAction = action;
                outForcedInvoker = forcedInvoker;
            }
            if (action == RelationAction.DeleteRequested)
            {
                if(prevInvoker is OccConnector || prevInvoker is OccLeadingPart || prevInvoker is OccPart || prevInvoker is BaseAssemblyOcc)
                {
                    DynamicCommandItem cmd = new DynamicCommandItem(this, DynamicCommands.CmdDeleteOcc);
                    outContinue = true;
                    outAction = RelationAction.DeleteRequested;
                    outData = null;
                    ret.Add(cmd);
                }
            }
            return ret;
        }

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // Only Modify stores a snapshot of translation, rotation, scale and matrix. Every
            // action continues propagating, with data and forced invoker cleared.
            if (action == RelationAction.Modify)
                _internalCustomStorage = new TransformSnapshot(Translation, Rotation, Scale, Transform.Matrix);
            outData = null;
            outAction = action;
            outForcedInvoker = null;
            outContinue = true;
        }
        #endregion

        public override List<BaseOccurrence> GetTransformationRelatedObjects()
        {
            // Only master connectors are returned as transformation-related objects.
            return _organizer.GetMasterOccs(this, typeof(OccConnector));
        }

        public override void Dispose()
        {
            if (_disposed) return;

            _disposing = false;

            _organizer = null;
            _graphicLoaded = false;
            _graphicsAttached = false;
            this.Unregister();
            _disposing = false;
            _disposed = true;
        }

        public override bool ShowProperty(string name)
        {
            // Exportable3D is shown whenever the designer's ExportCS setting is on, before the
            // base class is asked. In every other case the base decision applies first, and then
            // the listed part-related properties are hidden.
            if (name == "Exportable3D")
            {
                if ((_organizer as FlexDesigner)?.Settings.ExportCS == true)
                    return true;
            }
            if (!base.ShowProperty(name)) return false;

            if ((name == "InBom")) return false;
            if ((name == "PG_SupplierID")) return false;
            if ((name == "PG_ManufacturerID")) return false;
            if ((name == "PG_Harness")) return false;
            if ((name == "LibraryName")) return false;
            if ((name == "LibraryVariant")) return false;
            if ((name == "ERPNumber")) return false;
            if ((name == "ElOptions")) return false;
            if ((name == "LeadTime")) return false;
            if ((name == "ManufacturingColor")) return false;
            if ((name == "Temperature")) return false;
            if ((name == "MinimumOrderQuantity")) return false;
            if ((name == "ConstraintsRelations")) return false;
            if ((name == "LeadTime_RP")) return false;
            if ((name == "Temperature_RP")) return false;
            if ((name == "MinimumOrderQuantity_RP")) return false;
            
            return true;
        }

        #region ITransformRelatedObjects Members
        public override BaseOccurrence GetCableUnitRepresentative()
        {
            // Delegates to the master assembly, and yields null when there is none.
            return GetMasterAssembly()?.GetCableUnitRepresentative();
        }
        public override BaseOccurrence GetAssemblyRepresentative()
        {
            // An assembly coordinate system represents its own assembly. Any other coordinate
            // system asks the first occurrence from GetMastersExceptVirtualGroup, or yields null
            // when there is none.
            if (IsAssemblyCoordinateSystem)
                return this;
            else
                return GetMastersExceptVirtualGroup().FirstOrDefault()?.GetAssemblyRepresentative();
        }

        public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
        {
            // Unlike GetTransformationRelatedObjects, this returns master occurrences of any kind,
            // not only connectors.
            return _organizer.GetMasterOccsIs<BaseOccurrence>(this);
        }
        #endregion
    }

    [Serializable]
    [SerializedClass("o3_custcoordsys")]
    [ApiClass(ApiName = "OccWsCoordinateSystem", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace)]
    [ApiClass(ApiName = "OccWdCoordinateSystem", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    public class OccCustomCoordinateSystem : OccCoordinateSystemBase
    {
        public OccCustomCoordinateSystem()
        {
        }

        public OccCustomCoordinateSystem(FlexBaseOrganizer workspace) : base(workspace)
        {
        }

        /// <summary>
        /// Passing true makes this instance an assembly coordinate system. That enables its own
        /// graphics in LoadGraphics and changes how representatives and options resolve.
        /// </summary>
        public OccCustomCoordinateSystem(FlexBaseOrganizer workspace, bool isAssemblyCs) : base(workspace)
        {
            _isAssemblyCoordinateSystem = isAssemblyCs;
        }

        public override bool IsExportable
        {
            get
            {
                return true;
            }
        }

        public override List<IRenderable> LoadGraphics()
        {
            // Graphics are built only once, and only for assembly coordinate systems. The axis
            // size is a quarter of CenterPlaneSize3D, so a plane size of 100 gives axes of 25. The
            // axes are placed with the original library transformation.
            if (!_graphicLoaded && IsAssemblyCoordinateSystem)
            {
                var csgfx = new R3DCoordinateSystem(((float)LibrarySettings.Instance.CenterPlaneSize3D.NumVal) / 4f, OriginalLibTransformation.Translation, RndParams, true)
                {
                    Translation = OriginalLibTransformation.Translation,
                    Rotation = OriginalLibTransformation.Rotation,
                    Scale = OriginalLibTransformation.Scale,
                };
                _organizer.AddRenderable(this, csgfx);
                // The library ID is cleared and _graphicLoaded is set, so repeated calls skip
                // creation and go straight to the base loader.
                _libID = string.Empty;
                _graphicLoaded = true;
            }
            return base.LoadGraphics();
        }
    }
}
