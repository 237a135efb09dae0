/*
 * Serves as the abstract base for designer occurrences that stand for a group of other
 * occurrences. GetAllOccurrences, GroupedOccurrences and GetAllGraphicalSuborderedObjects return
 * nothing here, so derived classes decide membership. The setters for Visible, VisibleByUser,
 * Selectable and Highlightable push the new value down to those members and to the graphical
 * accessories. The Name setter ignores blank values, stores the name, then calls
 * PropagateComposedUnitName and AfterRename in that order. OccHandle is separate: its constructor
 * sorts a HandleType into main and assembly flags, and CreateRenderable builds either a
 * main-handle or a plain-handle renderable from the original library transformation.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.PlatformCore.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
    {
        "Supplier",
        "Manufacturer",
        "InBom",
        "Anchored"
    })]
    [Serializable]
    public abstract class OccComposedUnit : BaseGraphOccWsp, IHarnessSeparator, IPlatformSynchronizable, IDesignerVirtualOccGroupMaster, ITransformRelatedObjects
    {
        // Set by the constructors and exposed read-only in the debug property grid through
        // IsArtificial.
        [Serialized("isartificial")]
        protected bool _isArtificial;

        // Runs from the Name setter after the new name is stored and before AfterRename, so
        // members see the updated name.
        protected abstract void PropagateComposedUnitName();

        // Both flags start true; when false, the Selectable or Highlightable setter still changes
        // this unit and marks the document dirty but leaves members untouched.
        protected bool _propagateHighlightable = true;
        protected bool _propagateSelectable = true;

        #region construct destruct

        /// <summary>
        /// Constructor.
        /// </summary>
        protected OccComposedUnit()
        {
            // Only Init runs here, so _isArtificial keeps its default of false.
            Init();
        }

        protected OccComposedUnit(FlexDesigner designer)
            : base(designer)
        {
            Init();
            _isArtificial = false;
        }

        protected OccComposedUnit(FlexDesigner designer, string name, bool isArtificial)
            : base(designer)
        {
            Init();
            Name = name;
            _isArtificial = isArtificial;
        }

        // Shared by every constructor: the unit shows in the tree, stays out of the BOM and acts
        // as a tree-view organizer.
        private void Init()
        {
            _treeNodeVisible = true;
            //it must be set in derived to control occurrences management!
            _inBom = false;
            _isTreeViewOrganizer = true;
        }

        // An empty default makes every propagation loop and the highlight set do nothing until a
        // derived class supplies members.
        public virtual IEnumerable<BaseOccurrence> GroupedOccurrences()
        {
            return Enumerable.Empty<BaseOccurrence>();
        }

        public virtual IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            return Enumerable.Empty<BaseOccurrence>();
        }

        public virtual IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            return Enumerable.Empty<BaseOccurrence>();
        }

        #endregion

        // Always reports true; assigned values are discarded.
        public bool HarnessIDSeparation
        {
            get { return true; }
            set { }
        }

        [Editable(Name = "pgnName", Description = "pgdName", Category = "pgcGeneral")]
        [ForceRefresh]
        public override string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // A null name becomes empty before the blank check, so a rejected assignment still
                // leaves _name non-null. For example, assigning "  " while _name is null yields ""
                // and returns without propagating.
                if (_name == null)
                {
                    _name = string.Empty;
                }

                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }

                // Propagation and the rename hook run only for a non-blank value, even when it
                // equals the current name.
                _name = value;

                PropagateComposedUnitName();
                AfterRename();
            }
        }

        [Editable(Name = "Artificial", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public bool IsArtificial
        {
            get { return _isArtificial; }
            set
            {
                _isArtificial = value;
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
                // Switching on is refused for a unit that is not part of the current
                // configuration; switching off always goes through.
                if (!Designer.IsPartOfConfiguration(this) && value)
                {
                    return;
                }

                // With automatic propagation off, only this unit's own flag changes.
                if (!AutoPropagateVisibility)
                {
                    base.Visible = value;

                    return;
                }

                // Members and accessories are updated before this unit's own flag.
                PropagateVisibility(GetAllOccurrences(), value);

                PropagateVisibility(GetGraphicalAccessories(), value);

                base.Visible = value;
            }
        }

        public override bool VisibleByUser
        {
            get
            {
                return base.VisibleByUser;
            }
            set
            {
                if (!Designer.IsPartOfConfiguration(this) && value)
                {
                    return;
                }

                // Unlike Visible, this unit's own flag is set first, and propagation happens
                // whether or not AutoPropagateVisibility is set.
                base.VisibleByUser = value;

                PropagateVisibleByUser(GetAllOccurrences(), value);

                PropagateVisibleByUser(GetGraphicalAccessories(), value);
            }
        }

        public bool ShouldPropagateSelectability
        {
            get { return _propagateSelectable; }
            set { _propagateSelectable = value; }
        }

        public bool ShouldPropagateHighlightability
        {
            get { return _propagateHighlightable; }
            set { _propagateHighlightable = value; }
        }

        [Editable(Name = "pgnSelectable", Description = "pgdSelectable", Category = "pgcGeneral")]
        public override bool Selectable
        {
            get
            {
                return _selectable;
            }
            set
            {
                // Assigning the current value does nothing: nothing is propagated and the document
                // is not marked dirty.
                if (_selectable != value)
                {
                    _selectable = value;

                    if (ShouldPropagateSelectability)
                    {
                        PropagateSelectability(GetAllOccurrences(), value);

                        PropagateSelectability(GetGraphicalAccessories(), value);
                    }

                    SetDocumentDirty();
                }
            }
        }

        public override bool Highlightable
        {
            get
            {
                return _highlightable;
            }
            set
            {
                // Same change check as Selectable: only a real change propagates and marks the
                // document dirty.
                if (_highlightable != value)
                {
                    _highlightable = value;

                    if (ShouldPropagateHighlightability)
                    {
                        PropagateHighlightability(GetAllOccurrences(), value);

                        PropagateHighlightability(GetGraphicalAccessories(), value);
                    }

                    SetDocumentDirty();
                }
            }
        }

        // The getter returns the unit itself so the named editor control receives the instance;
        // the setter ignores input.
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlMovePivotToCenter, QUADATO.Harness.Designer", Name = "pgnMovePivotToCenter", Description = "pgdMovePivotToCenter", Category = "pgcAdvanced"), ForceRefresh]
        public OccComposedUnit MovePivotToCenter
        {
            get { return this; }
            set { }
        }

        // Wraps an empty 3D renderable, marks the graphics as loaded and attaches them to the
        // organizer's current view scene, so _organizer and its CurrentView must be set.
        public void AddRenderable()
        {
            var renderable = new R3DEmpty(true, RndParams);

            AddRenderable(renderable);

            GraphicLoaded = true;

            AttachGraphics(_organizer.CurrentView.Scene);
        }

        // Returns an invalid box by default; derived classes compute a real one.
        public virtual Box GetBoundingBox()
        {
            return Box.Invalid;
        }

        public virtual Point3 GetOrigin()
        {
            // The origin is the renderable's translation, so a renderable must already exist.
            return (Point3)GetRenderable().Translation;
        }

        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            // Highlighting covers grouped occurrences plus accessories, which is a different set
            // from the one GetAllOccurrences gives to propagation.
            return GroupedOccurrences().Concat(GetGraphicalAccessories());
        }

	    public override bool ShowProperty(string name)
	    {
		    // P8Exportable is checked before anything else and is always shown at this level.
		    if (name == "P8Exportable")
		    {
			    return true;
		    }
		    switch (name)
		    {
				// Supply, BOM and library properties are hidden for composed units.
				case "PG_Harness":
				case "PG_SupplierID":
				case "PG_ManufacturerID":
				case "PG_AlternativeParts":
				case "MinimumOrderQuantity":
				case "LeadTime":
				case "InBom":
				case "ElOptions":
				case "Exportable3D":
				case "Temperature":
				case "ManufacturingColor":
				case "LibraryVariant":
				case "LibraryName":
				case "ERPNumber":
					return false;
		    }
		    if ("IsArtificial" == name)
		    {
			    // IsArtificial is shown only while RedPillMod is active.
			    return RedPillMod.IsActive;
		    }

		    return base.ShowProperty(name);
	    }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // Signals are ignored: the relation action is Nothing, further processing is stopped
            // and no commands are returned.
            outData = null;
            outAction = RelationAction.Nothing;
            outContinue = false;
            outForcedInvoker = null;

            return new List<DynamicCommandItem>();
        }

        #region ITransformRelatedObjects Members

        public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
        {
	        // Transforms reach the graphical subordered objects, which is none unless a derived
	        // class overrides the method.
	        return GetAllGraphicalSuborderedObjects();
        }

        #endregion

        public override bool SupportElectricalOptions
        {
            get
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Exposed to the API as OccWsHandle in workspaces and OccWdHandle in wiring diagrams.
    /// </summary>
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsHandle")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdHandle")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
    {
        "Exportable3D",
        "Selectable",
        "Translation_VH",
        "Rotation_VH"
    })]
    [Serializable, SerializedClass("o3_handle")]
    public class OccHandle : OccHandleBase
    {
        // Fixed by the constructor from the handle type; it picks which renderable
        // CreateRenderable builds.
        [Serialized("mhandle")]
        private readonly bool _isMainHandle;

        [Serialized("hndltyp")]
        private readonly HandleType _handleType;

        // Starts empty and is replaced only when a list is passed; only a main handle's renderable
        // uses it.
        private List<string> _matchingMountingPoints = new List<string>();

        // Leaves both flags false and the handle type at its default.
        public OccHandle()
        {

        }
        public OccHandle(FlexBaseOrganizer workspace, HandleType handleType, List<string> matchingMountingPoints=null):base(workspace)
        {
            // MainHandle is main only, AssemblyMainHandle is main and assembly, and AssemblyHandle
            // is assembly only.
            _isMainHandle = handleType == HandleType.MainHandle || handleType ==HandleType.AssemblyMainHandle;
            _handleType = handleType;
            _isAssemblyCoordinateSystem = _handleType == HandleType.AssemblyMainHandle || _handleType == HandleType.AssemblyHandle;
            if (matchingMountingPoints != null)
            {
                _matchingMountingPoints = matchingMountingPoints;
            }
        }

        // Assembly handle info supplies only a colour; the main variant below also passes its
        // mounting point names.
        public OccHandle(FlexBaseOrganizer workspace, AsmHandleInfo asmInfo) : this (workspace,HandleType.AssemblyHandle)
        {
            _assemblyHandleColor = asmInfo.Color;
        }
        public OccHandle(FlexBaseOrganizer workspace, AsmMainHandleInfo asmInfo) : this(workspace, HandleType.AssemblyMainHandle, asmInfo.MatchingMountingPoints)
        {
            _assemblyHandleColor = asmInfo.Color;
        }

        public bool IsMainHandle
        {
            get { return _isMainHandle; }
        }
        public override GripPointType GripPointType 
	    {
		     get { return GripPointType.Handle; }
	    }

        protected override R3DHandleBase CreateRenderable()
        {
            R3DHandleBase renderable;
            // Both renderables copy translation, rotation and scale from
            // OriginalLibTransformation, plus the assembly colour; the main one also carries the
            // mounting point names, and the other uses a relative grid position.
            if (IsMainHandle)
            {
                renderable = new R3DMainHandle(Point3.Zero, RndParams, false, true, string.Empty)
                {
                    Translation = OriginalLibTransformation.Translation,
                    Rotation = OriginalLibTransformation.Rotation,
                    Scale = OriginalLibTransformation.Scale,
                    MatchingMountingPointsNames = _matchingMountingPoints,
                    Color = _assemblyHandleColor
                };
            }

            else
            {
                renderable = new R3DHandle(Point3.Zero, RndParams, HandleGridPosition.Relative)
                    {
                    Translation = OriginalLibTransformation.Translation,
                    Rotation = OriginalLibTransformation.Rotation,
                    Scale = OriginalLibTransformation.Scale,
                    Color = _assemblyHandleColor
                };
            }
            // Gives the renderable the occurrence's name.
            renderable.Name = Name;
            return renderable;
        }

    }
}
