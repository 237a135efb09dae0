/*
 * Represents a wire terminal placed on a nailboard. Most displayed properties read through to the
 * library WireTerminal returned by GetLibEntity and fall back to fixed defaults when there is
 * none. The symbol rotation is cached lazily in _symbolRotation, with NaN meaning not yet
 * resolved: GetSymbolRotation finds the nailboard view, looks up the library connecting point
 * whose View matches that view's ID and stores its rotation. GetLibraryGraphics loads that view's
 * 2D graphics into a new R2DWireTerminal and applies the rotation. Create2DRenderable draws
 * nothing, and Delete and Visibility actions are always disabled.
 */
using Persistence = QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [ApiClass(DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Nailboard,
        ApiName = "OccNbWireTerminal")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
    { "AvoidApplyDisplayConfiguration", nameof(Color), nameof(Manufacturer), nameof(Rotation_VH),
    nameof(Scale_VH), nameof(Selectable), nameof(Supplier), nameof(Width_VH) })]
    [Persistence.SerializedClass("occnwireterminal")]
    public class OccNWireTerminal : OccBaseNailWork
    {
        /************************************************************
         *
         *	Members variables
         *
         ************************************************************/
        private float _symbolRotation;

        /************************************************************
         *
         *	Constructors/Destructors
         *
         ************************************************************/
        public OccNWireTerminal() 
        {
            Initialize();
        }

        // Identity and properties come from the designer wire terminal. The library ID and version
        // are copied after Initialize, which does not touch them.
        public OccNWireTerminal(FlexNailboard nailboard, OccWireTerminal wireTerm)
            : base(nailboard, wireTerm.ID, wireTerm.Name, wireTerm.Properties)
        {
            Initialize();
            _libID = wireTerm.LibID;
            _libVersion = wireTerm.LibVersion;
        }

        private void Initialize()
        {
            _type = OCC_TYPE.nWIRE_TERMINAL;
            // NaN is the "not resolved" marker tested by IsSymbolRotationSet; a real rotation of 0
            // still counts as set.
            _symbolRotation = float.NaN;
        }

        // Intentionally empty, so this occurrence adds no renderable of its own to the parent.
        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
        {

        }

        // The default set is empty, but DisabledActions below still adds Delete and Visibility on
        // top of the base actions.
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.None;
        }

        #region display properties

        /// <summary>
        /// Determins if a displayed property to be displayed in the project tree.
        /// 
        /// Some of the properties which are not editable will be not displayed.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public override bool ShowProperty(string propertyName)
        {

            // Per-unit cost and weight are hidden and per-item values are shown; rotation and
            // translation are hidden too. Every other name is decided by the base class.
            switch (propertyName)
            {
                case nameof(CostPerUnit):
                    return false;

                case nameof(WeightPerUnit):
                    return false;

                case nameof(CostPerItem):
                    return true;

                case nameof(WeightPerItem):
                    return true;

                case nameof(Rotation_VH):
                    return false;

                case nameof(Translation_VH):
                    return false;
            }
            return base.ShowProperty(propertyName);
        }

        /// <summary>
        /// Gets the strip length property as value holder.
        /// </summary>
        [Editable(Name = "pgnStripLength", Description = "pgdStripLength", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder StripLength
        {
            get
            {
                WireTerminal libPart = GetLibEntity() as WireTerminal;

                // Without a library part this reports zero in the current length units, not an
                // empty value.
                return ((libPart == null) ? new ValueHolder(0.0, Settings.GetUnits().Length) : libPart.StripLen.ValueHolder);
            }
        }

        /// <summary>
        /// Gets the add on length property as value holder.
        /// </summary>
        [Editable(Name = "pgnAddOnLength", Description = "pgdAddOnLength", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder AddOnLength
        {
            get
            {
                WireTerminal libPart = GetLibEntity() as WireTerminal;

                return ((libPart == null) ? new ValueHolder(0.0, Settings.GetUnits().Length) : libPart.AddOnLen.ValueHolder);
            }
        }

        /// <summary>
        /// Gets the outside diameter property as value holder.
        /// </summary>
        [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder OutsideDiameter
        {
            get
            {
                WireTerminal libPart = GetLibEntity() as WireTerminal;

                return ((libPart == null) ? new ValueHolder(0.0, Settings.GetUnits().Length) : libPart.OutsideDiameter.ValueHolder);
            }
        }

        /// <summary>
        /// Gets the insulation crimp property.
        /// </summary>
        [Editable(Name = "pgnInsulationCrimp", Description = "pgdInsulationCrimp", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.BOOL)]
        public bool InsulationCrimp
        {
            get
            {
                WireTerminal libPart = GetLibEntity() as WireTerminal;

                // Reports true when the library part is missing, so the default here is "crimped".
                return (libPart == null || libPart.InsulationCrimp);
            }
        }

        /// <summary>
        /// Gets the core size as value holder.
        /// </summary>
        [Editable(Name = "pgnInsulationCrimp", Description = "pgdCoreSize", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.AREA)]
        public ValueHolder CoreSizeInterval
        {
            get
            {
                WireTerminal libPart = GetLibEntity() as WireTerminal;

                // Falls back to zero built with the current length units when the library part is
                // missing.
                return ((libPart == null) ? new ValueHolder(0.0, Settings.GetUnits().Length) : libPart.CoreSize.ValueHolder);
            }
        }

        /// <summary>
        /// Gets the material property as value holder.
        /// </summary>
        [Editable(Name = "pgnBaseMaterial", Description = "pgdBaseMaterial", Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.STRING)]
        public ValueHolder BaseMaterial
        {
            get
            {
                WireTerminal libPart = GetLibEntity() as WireTerminal;

                // Text properties fall back to an empty-string value holder when the library part
                // is missing.
                return ((libPart == null) ? new ValueHolder("") : libPart.BaseMaterial.ValueHolder);
            }
        }

        /// <summary>
        /// Gets the plating property as value holder.
        /// </summary>
        [Editable(Name = "pgnPlating", Description = "pgdPlating", Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.STRING)]
        public ValueHolder Plating
        {
            get
            {
                WireTerminal libPart = GetLibEntity() as WireTerminal;

                return ((libPart == null) ? new ValueHolder("") : libPart.Plating.ValueHolder);
            }
        }

        /// <summary>
        /// Gets the force property as value holder.
        /// </summary>
        [Editable(Name = "pgnPullOfForce", Description = "pgdPullOfForce", Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.FORCE)]
        public ValueHolder PullOfForce
        {
            get
            {
                WireTerminal libPart = GetLibEntity() as WireTerminal;

                // Falls back to an empty-string value holder, like the text properties, rather
                // than a numeric zero.
                return ((libPart == null) ? new ValueHolder("") : libPart.PulloffForce.ValueHolder);
            }
        }

        /// <summary>
        /// Gets the wire terminal gender as string.
        /// </summary>
        [Editable(Name = "pgnWireTerminalGender", Description = "pgdWireTerminalGender", Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.STRING)]
        public string Gender
        {
            get
            {
                WireTerminal libPart = GetLibEntity() as WireTerminal;

                // The numeric gender value is truncated to int, cast to the library Gender enum
                // and translated through the LRS "Library" table; a missing part gives an empty
                // string.
                return ((libPart == null) ? string.Empty : Singleton<LRS>.Instance.GetEnum("Library", (QUADATO.Harness.Core.LibEntities.Enums.Gender)(int)libPart.Gender.ValueHolder.NumVal));
            }
        }

        public override bool ShowHideShowAllButMeAvailable 
        { get { return false; } }

        // Adds Delete and Visibility to whatever the base disables, so these two can never be
        // re-enabled by base settings.
        public override OccurrenceActionType DisabledActions 
        { get { return base.DisabledActions | OccurrenceActionType.Delete | OccurrenceActionType.Visibility; } }
        #endregion display properties

        /***********************************************************
         *
         *	Methods/Functions
         *
         ************************************************************/

        /// <summary>
        /// Gets the information whether the symbol rotation was already set
        /// </summary>
        protected bool IsSymbolRotationSet
        {
            get
            {
                return !float.IsNaN(_symbolRotation);
            }
        }

        /// <summary>
        /// Determines the helper lib entity for nailboard.
        /// </summary>
        /// <returns></returns>
        public View GetNailboardView()
        {
            WireTerminal libPart = GetLibEntity() as WireTerminal;

            // Returns null when the library entity is missing or not a WireTerminal; otherwise the
            // view is resolved from the library pool.
            return ((libPart == null) ? null : GetNailboardView(libPart, LibraryPool));
        }

        /// <summary>
        /// Retrieves the library graphics.
        /// </summary>
        /// <returns>R2DWireTerminal</returns>
        public R2DWireTerminal GetLibraryGraphics()
        {
            // Created before the view check, so it is simply dropped when null is returned for a
            // missing nailboard view.
            R2DWireTerminal r2dWireTerminal = new R2DWireTerminal();

            View dataViewNailboard = GetNailboardView();
            if (dataViewNailboard == null)
                return null;
            ControlSceneManager sceneManager = ParentOrganizer.CurrentView.SceneManager;
            // The handle from OpenLibPart and the ID/version string identify the library part
            // whose nailboard view graphics are loaded into r2dWireTerminal.
            int libPart = OpenLibPart();
            GUIDVer viewGuidVersion = new GUIDVer(LibID, LibVersion);
            Dictionary<string, string> DILParams = null;
            QUADATO.Harness.Graphics.LibPartLoader.LoadEntityGraphics2D(sceneManager, libPart,
                LibraryPool.LibraryProvider.StorageRead, r2dWireTerminal, true, out DILParams, viewGuidVersion.ToString(), dataViewNailboard.ID);
            // Resolves and caches the rotation on first use; a view exists at this point, so the
            // lookup runs against it.
            r2dWireTerminal.InitialRotation = GetSymbolRotation();
            return r2dWireTerminal;
        }

        // Returns the rotation rather than storing it; storing is done by the parameterless
        // overload. It gives 0 when the cache is already set, the library part is missing or no
        // connecting point matches.
        protected float GetSymbolRotation(string nbViewID)
        {
            if (!IsSymbolRotationSet)
            {
                WireTerminal wtLib = (GetLibEntity() as WireTerminal);
                if (wtLib != null)
                {
                    // Only the first point whose View equals the ID counts. For points on views
                    // "A" and "B" and ID "B", the second point's rotation is returned.
                    ConnectingPointInfo cnPointInfo = wtLib.ConnectingPoints.FirstOrDefault(cnPoint => cnPoint.View == nbViewID);
                    if (cnPointInfo != null)
                        return cnPointInfo.Rotation;
                }
            }
            return 0;
        }

        public float GetSymbolRotation()
        {
            if (!IsSymbolRotationSet)
            {
                // If no nailboard view is found, the cache stays NaN and NaN is returned, so the
                // lookup is retried on the next call. When a view exists but has no matching
                // point, 0 is cached and later calls do not search again.
                View targetView = GetNailboardView();
                if (targetView != null)
                    _symbolRotation = GetSymbolRotation(targetView.ID);
            }
            return _symbolRotation;
        }
    }
}
