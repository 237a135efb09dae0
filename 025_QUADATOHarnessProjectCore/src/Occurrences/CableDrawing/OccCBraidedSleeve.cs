/*
 * Models a braided sleeve occurrence in a cable drawing, building on the shared bundle-protection
 * behaviour of its base class. Both constructors call the same initializer, which sets the
 * occurrence type and marks the length correction as invalid until a value is assigned. Rendering
 * uses a hatched control-path segment built from the inherited pattern. Display settings come from
 * the braided-sleeve item of the cable drawing configuration. Diameter interval, density and
 * crossing are read live from the library entity when it is a braided sleeve; otherwise they fall
 * back to the invalid marker.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// Cable drawing occurrence of a braided sleeve.
    /// </summary>
    [Serializable]
    [SerializedClass("occcbraidedsleeve")]
    [ApiClass(DocumentSelection                  = ApiAttribute.DocumentSelectionFlags.Project,
              ApiName                            = "OccCdBraidedSleeve")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "LibraryName",
                                                             "Selectable",
                                                             "ColorMajor",
                                                             "AvoidApplyDisplayConfiguration",
                                                             "Length_VH",
                                                             "OutsideDiameter_VH",
                                                             "LineW_VH",  //symbolic linewidth in mm,
                                                             "Supplier",
                                                             "Manufacturer",
                                                             "ElClass",
                                                             "FillPattern" },
                         InheritThisAttribute = true)]
    public class OccCBraidedSleeve : OccCBundleProtection, IUVPNOccBraidedSleeve
    {
        // Persisted under the key "lencorr". It starts as ValueHolder.Invalid from Initialize and
        // is read and written only through LengthCorrection_UI.
        [Serialized("lencorr")]
        protected ValueHolder _lenCorrection;

        #region Construction

        // Parameterless constructor. The base class documents its own parameterless constructor as
        // meant for de-serialization only.
        public OccCBraidedSleeve()
        {
            // Runs after the base constructor has finished, so the type and length correction set
            // here replace any earlier values.
            Initialize();
        }

        /// <summary>
        /// Performs a flexible cable drawing occurrence with reference to the parent organizer.
        /// </summary>
        /// <param name="cableDrawing"></param>
        public OccCBraidedSleeve(FlexCableDrawing cableDrawing) : base(cableDrawing)
        {
            Initialize();
        }

        // Shared by both constructors, so whichever constructor runs, the instance ends up with
        // the braided sleeve type and an invalid length correction.
        private void Initialize()
        {
            _type                = OCC_TYPE.cBRAIDEDSLEEVE;

            // Uses the Invalid marker rather than leaving the field null, so the property getter
            // reports "no value" consistently.
            _lenCorrection       = ValueHolder.Invalid;

        }

        #endregion

        #region Methods

        /// <summary>
        /// Provides a custom renderable object.
        /// </summary>
        /// <returns>A custom renderable object with pattern.</returns>
        public override R2DCControlPathSegment GetCpathRenderable()
        {
            // A new segment object is created on each call, built with whatever GetPattern returns
            // at that moment.
            return new R2DcHatchedControlPathSegment(GetPattern());
        }

        /// <summary>
        /// Gets the braided sleeve settings of a display configuration.
        /// </summary>
        /// <param name="displayConfig"></param>
        /// <returns>The respective setting item of a display configuration.</returns>
        public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            // Guard needed because the next line dereferences displayConfig and would throw
            // NullReferenceException on null input.
            if (displayConfig == null)
            {
                return null;
            }
            // The base ApplyDisplayConfiguration casts this result to ChannelSettings and returns
            // from its bundle loop when the cast gives null.
            return displayConfig.AsCableDrawingDisplayConfiguration.BraidedSleeve;
        }

        #endregion

        #region Properties

        #region implicit properties

        #region IRelConnectingPathOccurrenceData

        /// <summary>
        /// Marks this occurrence as a control path with content.
        /// </summary>
        public override bool IsContentControlPath
        {
            get { return true; }
        }

        /// <summary>
        /// Provides the path relevant instance.
        /// </summary>
        public override IControlPathWithContent AsControlPathWithContent
        {
            // The as-cast yields null instead of throwing when this instance does not implement
            // IControlPathWithContent.
            get { return this as IControlPathWithContent; }
        }

 
        /// <summary>
        /// Shows the diameter interval from library.
        /// </summary>
         [Editable(Name          = "pgnDiameterInterval",
                  Description    = "pgdDiameterInterval",
                  Category       = "pgcGeneral",
                  UnitClass      = UNIT_CLASS.LENGTH,
                  ReadOnly       = true)]
        public ValueHolder DiameterInterval_UI
        {
            get
            {
                // The library entity is looked up on every read. A missing entity, or one of
                // another type, makes the as-cast return null, and the getter returns Invalid
                // instead of throwing.
                BraidedSleeve ls = GetLibEntity() as BraidedSleeve;

                if (ls != null)
                {
                    return ls.Diameter.ValueHolder;
                }
                else
                {
                    return ValueHolder.Invalid;
                }
            }
        }

        /// <summary>
        /// Shows the density from library.
        /// </summary>
         [Editable(Name          = "pgnDensity",
                  Description    = "pgdDensity",
                  Category       = "pgcGeneral",
                  UnitClass      = UNIT_CLASS.PERCENT,
                  ReadOnly       = true)]
        public ValueHolder Density_UI
        {
            get
            {
                // Same lookup pattern as DiameterInterval_UI. Density is shown as a percent, as
                // declared by UnitClass.
                BraidedSleeve ls = GetLibEntity() as BraidedSleeve;

                if (ls != null)
                {
                    return ls.Density.ValueHolder;
                }
                else
                {
                    return ValueHolder.Invalid;
                }
            }
        }

        /// <summary>
        /// Shows the crossing from library.
        /// </summary>
         [Editable(Name          = "pgnCrossing",
                  Description    = "pgdCrossing",
                  Category       = "pgcGeneral",
                  UnitClass      = UNIT_CLASS.PERCENT,
                  ReadOnly       = true)]
        public ValueHolder Crossing_UI
        {
            get
            {
                // Same lookup pattern again. Crossing is read from the library entity, not stored
                // on the occurrence.
                BraidedSleeve ls = GetLibEntity() as BraidedSleeve;

                if (ls != null)
                {
                    return ls.Crossing.ValueHolder;
                }
                else
                {
                    return ValueHolder.Invalid;
                }
            }
        }

        #endregion

        #region Length Correction

        /// <summary>
        /// Provides the length correction of the sleeve.
        /// </summary>
        [Editable(Name          = "pgnLengthCorrection",
                  Description   = "pgdLengthCorrection",
                  Category      = "pgcGeneral",
                  UnitClass     = UNIT_CLASS.PERCENT,
                  ReadOnly      = true)]
        public ValueHolder LengthCorrection_UI
        {
            get
            {
                // The null-coalescing covers a field left null, for example after loading, so
                // callers get the Invalid marker rather than null.
                return _lenCorrection ?? ValueHolder.Invalid;
            }
            set
            {
                // The field holds the object returned by Clone, not the instance the caller passed
                // in.
                _lenCorrection = value.Clone();
            }
        }
        #endregion
        #endregion

        #endregion
    }
}
