/*
 * Abstract base for support occurrences. It sets their defaults at construction: disabled actions
 * come from GetDefaultDisabledActions, the occurrence is independent, and it is kept out of the
 * BOM. It also hides a fixed set of property-grid entries. Color reads and writes the style of the
 * occurrence's BaseRenderable_New. Writing builds a per-color style from Style.SupportObjects
 * through GetStyleFromColor, assigns it and then calls the AfterColorSet hook. Reading asks the
 * GetColorFromStyle hook first and falls back to the renderable's own Color. AddAndAttach uses
 * GraphicLoaded to skip graphics setup once it has run.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.CodeGenAttributes;

using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Attributes;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.Auxiliary
{
    /// <summary>
    /// Base abstract class for all support occurrences.
    /// </summary>
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Selectable", "Supplier", "Manufacturer", "InBom", "P8Exportable" })]
    public abstract class OccSupportBase : BaseGraphOccWsp
    {
        #region StU

        /// <summary>
        /// static method to generate styles out of the flex color element
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        internal static Style GetStyleFromColor(FlexColor c)
        {
            // The style name is the SupportObjects name plus "_" plus the color text, so each
            // color gets its own name. Line, edge and diffuse colors are all set to the same
            // color.
            Style flexstyle = Style.SupportObjects.ChangeName(Style.SupportObjects.Name + "_" + c.ToString(true), true)
                .ChangeLineColor((Color3)c, false)
                .ChangeEdgeColor((Color3)c, false)
                .ChangeDiffuse((Color3)c, false);
            flexstyle.IsSaved = false;
            flexstyle.IsPredefinedStyle = false;
            // Alpha is only changed when it differs from 1 beyond the epsilon, so an opaque color
            // keeps the alpha of the base style.
            if (!c.A.EqualsWithEps(1))
                flexstyle = flexstyle.ChangeAlpha(c.A, false);
            return flexstyle;
        }

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// <see cref="BaseGraphOccWsp"/>
        /// </summary>
        protected OccSupportBase()
        {
            // Init calls the virtual GetDefaultDisabledActions, and C# runs a subclass override
            // even from this base constructor. So a subclass's override decides the initial
            // disabled actions.
            Init();
        }

        /// <summary>
        /// <see cref="BaseGraphOccWsp"/>
        /// </summary>
        /// <param name="org"></param>
        public OccSupportBase(FlexBaseOrganizer org)
            : base(org, true)
        {
            Init();
        }

        #endregion Constructors & Destructors

        #region Public Interface

        /// <summary>
        /// The color of this occurrence
        /// </summary>
        [ApiProperty(ApiName = "Color",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Color/*",
            PropertyType = "ColorProperty",
            DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
        public virtual FlexColor Color
        {
            get
            {
                // Only a BaseRenderable_New carries a style. With no renderable, or another
                // renderable type, the getter returns FlexColor.Invalid.
                var rnd = GetRenderable() as BaseRenderable_New;
                if (rnd != null)
                {
                    var c = GetColorFromStyle(rnd.Style);
                    // A color recovered from the style wins. Because the base GetColorFromStyle
                    // returns null, subclasses that don't override it get the renderable's Color.
                    return c ?? rnd.Color;
                }
                return FlexColor.Invalid;
            }
            set
            {
                var rnd = GetRenderable() as BaseRenderable_New;
                if (rnd == null)
                {
                    // With no BaseRenderable_New the assignment is dropped silently, and
                    // AfterColorSet is not called either.
                    return;
                }
                var stl = GetStyleFromColor(value);
                if (stl != null)
                    rnd.Style = stl;
                else
                    rnd.Color = value;
                // Runs after the renderable has been updated, so an override sees the new style
                // already in place when it spreads the color further.
                AfterColorSet(value);
            }
        }

        ///<summary>
        /// All IDs of the items that implement electric information
        ///</summary>
        public override List<string> ElOptionsIDs
        {
            // Returns the backing list as is. The setter below discards any assigned value.
            get { return _elOptions; }
            // normally it should not be set
            set { }
        }

        /// <summary>
        /// <see cref="BaseProp.ShowProperty(string)" />
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override bool ShowProperty(string name)
        {
            // Anchored is shown only for occurrences that are not assembly subparts. For subparts
            // the name falls through to the switch and then to the base rule.
            if ("Anchored" == name && !IsAssemblySubpart())
                return true;

            if (name == "Exportable3D" && IsExportable)
            {
                // Exportable3D is shown only when the organizer is a FlexDesigner whose ExportCS
                // setting is true. Otherwise the name reaches the switch below and is hidden.
                if ((_organizer as FlexDesigner)?.Settings.ExportCS ?? false)
                {
                    return true;
                }
            }

            // These names are hidden whatever the base class would decide. Every other name is
            // left to base.ShowProperty.
            switch (name)
            {
                case "Temperature":
                case "PG_Harness":
                case "PG_SupplierID":
                case "PG_ManufacturerID":
                case "PG_AlternativeParts":
                case "MinimumOrderQuantity":
                case "LeadTime":
                case "InBom":
                case "ElOptions":
                case "ManufacturingColor":
                case "ERPNumber":
                case "LibraryName":
                case "LibraryVariant":
                case "Exportable3D":
                    return false;
            }
            return base.ShowProperty(name);
        }

        /// <summary>
        /// <see cref="BaseGraphOccWsp.GetDefaultDisabledActions" />
        /// </summary>
        /// <returns></returns>
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Scale is the default disabled action. Init copies this value into _disabledActions.
            return OccurrenceActionType.Scale;
        }

        /// <summary>
        /// <see cref="BaseGraphOccWsp.GetCableUnitRepresentative" />
        /// </summary>
        /// <returns></returns>
        public override BaseOccurrence GetCableUnitRepresentative()
        {
            return null;
        }

        /// <summary>
        /// Does this occ support el information?
        /// </summary>
        public override bool SupportElectricalOptions
        {
            get { return false; }
        }

        /// <summary>
        ///     <see cref="BaseOccurrence.IsExportable" />
        /// </summary>
        public override bool IsExportable
        {
            get { return true; }
        }

        #endregion Public Interface

        #region virtual methods

        /// <summary>
        /// returns the flexcolor from the given style
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected virtual FlexColor? GetColorFromStyle(Style s)
        {
            // Default hook with no color. It makes the Color getter fall back to the renderable's
            // Color.
            return null;
        }

        /// <summary>
        /// post color-set-event
        /// </summary>
        /// <param name="c"></param>
        protected virtual void AfterColorSet(FlexColor c)
        {
        }

        #endregion virtual methods

        #region internal methods

        /// <summary>
        /// checks if already set up
        /// if not, adds occurrence
        /// </summary>
        /// <param name="rnd"></param>
        /// <param name="parent"></param>
        protected void AddAndAttach(IRenderable rnd, IRenderable parent)
        {
            // The early return keeps the renderable from being added a second time once graphics
            // are loaded.
            if (GraphicLoaded)
                return;
            AddRenderable(rnd, parent);
            // The flag is set before AttachGraphics, so a nested call to AddAndAttach made during
            // attaching returns at the guard.
            GraphicLoaded = true;
            AttachGraphics();
        }

        #endregion

        #region StU

        private void Init()
        {
            _disabledActions = GetDefaultDisabledActions();
            _independent = true;
            // Support occurrences start outside the BOM, which matches InBom being hidden in
            // ShowProperty.
            _inBom = false;
        }

        #endregion
    }
}
