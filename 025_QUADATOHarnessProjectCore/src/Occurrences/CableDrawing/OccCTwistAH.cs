/*
 * A twist drawn on a cable drawing as a control path that holds other control paths as content.
 * Its twist factor is read-only in the grid and loaded lazily. It comes from a clone of the twist
 * factor of the OccTwist found under the same IDW, or from a default of 1.2 when none is found.
 * Writes below 1.0 are ignored. The twist renders with a twist segment renderable and uses the
 * Twist display configuration item. Library, supplier, cost and ordering properties are hidden,
 * and direct and full content come from shared control path helpers.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [Serializable]
    [Common.Persistence.SerializedClass("occctwistah")]
    [ApiClass(ApiName = "OccCdTwist", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] {
        nameof(LibraryName),
        nameof(Manufacturer),
        nameof(Supplier),
    })]
    public class OccCTwistAH : OccCStyleableControlPath, IControlPathWithContent
    {
        #region private fields
        // This is used only when no OccTwist is found for this IDW.
        private const double _defaultTwistFactor = 1.2;
        private ValueHolder _twistFactor;
        #endregion private fields


        #region properties
        [ApiProperty(
             PropertyType = "DecimalProperty",
             ApiName = "TwistFactor",
             DocumentationFile = "../../Documentation/docsOccProperties.xml",
             DocumentationPath = "docs/members[@name='Properties']/TwistFactor/*",
             IsReadOnly = true,
             DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnTwistFactor", Description = "pgdTwistFactor", Category = "pgcGeneral", UnitClass = UNIT_CLASS.NUMBER, ReadOnly = true)]
        [ForceRefresh]
        public ValueHolder TwistFactor_VH
        {
            get
            {
                // Loaded on the first read only; later changes on the matching OccTwist are not
                // picked up once this field is filled.
                if (this._twistFactor == null)
                {
                    // The stored value is the result of Clone(), not the OccTwist's own holder. A
                    // missing instance or a non-OccTwist match both fall back to a new holder of
                    // 1.2.
                    this._twistFactor = (SelfControler<BaseOccurrence>.FindInstance(this.IDW) as OccTwist)?.TwistFactor_VH.Clone() ?? new ValueHolder(_defaultTwistFactor);
                }
                return this._twistFactor;
            }
            set
            {
                // Values below 1.0 are silently dropped and the old factor stays: 0.9 is ignored,
                // while 1.0 and 1.5 are stored.
                if (value.NumVal >= 1.0)
                {
                    _twistFactor = value;
                }
            }
        }
        #endregion properties

        #region constructors
        public OccCTwistAH()
            : base()
        {
            Initialize();
        }

        public OccCTwistAH(FlexCableDrawing organizer)
            : base(organizer)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Set by both constructors through this method.
            _type = OCC_TYPE.cTWISTAH;
        }
        #endregion


        #region mandatory method overrides

        public override R2DCControlPathSegment GetCpathRenderable() =>
            new R2DCTwist();

        // A null configuration yields null; otherwise the cable drawing view of it supplies the
        // Twist setting item.
        public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig) =>
            displayConfig?.AsCableDrawingDisplayConfiguration.Twist;
        #endregion

        public override bool ShowProperty(string name)
        {
            // Each name in this chain is hidden no matter what the base says, so adding a property
            // to hide means adding a check before the final base call.
            if (name == nameof(LibraryVariant))
                return false;
            if (name == nameof(LibraryName))
                return false;
            if (name == nameof(ERPNumber))
                return false;
            if (name == nameof(Supplier))
                return false;
            if (name == nameof(SupplierID))
                return false;
            if (name == nameof(PG_SupplierID))
                return false;
            if (name == nameof(Manufacturer))
                return false;
            if (name == nameof(ManufacturerID))
                return false;
            if (name == nameof(PG_ManufacturerID))
                return false;
            if (name == nameof(Temperature))
                return false;
            if (name == nameof(LeadTime))
                return false;
            if (name == nameof(ManufacturingColor))
                return false;
            if (name == nameof(ElClass))
                return false;
            // This is matched by literal string rather than nameof.
            if (name == "ColorCode")
                return false;
            if (name == nameof(Quality))
                return false;
            if (name == nameof(MinimumOrderQuantity))
                return false;
            if (name == nameof(WeightPerUnit))
                return false;
            if (name == nameof(CostPerUnit))
                return false;
            // Forced visible even though the attributes mark it read-only, so users can see the
            // factor without editing it.
            if (name == nameof(TwistFactor_VH))
                return true;
            return base.ShowProperty(name);
        }

        // Flags this path as holding content, and the next member returns the instance itself as
        // that content interface.
        public override bool IsContentControlPath => true;

        public override IControlPathWithContent AsControlPathWithContent
            => this;

        // Virtual so that subclasses can narrow what counts as direct content; AllContent below is
        // built the same way from the shared helper.
        public virtual IEnumerable<OccCControlPath> DirectContent
            => this.CpathGetDirectContent();

        public virtual IEnumerable<OccCControlPath> AllContent
            => this.CpathGetAllContent();
    }
}
