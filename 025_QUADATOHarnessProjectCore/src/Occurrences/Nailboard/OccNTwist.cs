/*
 * Represents a twist on the nailboard as a bundle variant. It adds a twist factor that the full
 * constructor fills from the designer OccTwist through Clone. Both constructors register
 * "twistFactor" as a removed field of type float. The overrides give the twist its own type tag
 * and an R2DTwist renderable, take channel settings from the Twist entry of the nailboard
 * configuration, return false from ApplyColor, and blank out ElClassUI. ShowProperty always
 * exposes AvoidApplyDisplayConfiguration.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Point2 = QUADATO.Harness.MathLib.Point2;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Twist occurrence
    /// </summary>
    [Serializable, SerializedClass("o2_twist"), ApiClass(ApiName = "OccNbTwist", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "ElClassUI", "LibraryName", "Manufacturer", "Supplier" })]
    public class OccNTwist : OccNBundle, IUVPNOccTwist
    {
        /// <summary>
        /// Twist factor
        /// </summary>
        [SerializedAttribute("twistFactorVH")]
        protected ValueHolder _twistFactor;
        /// <summary>
        ///  Twist factor of this occurrence is specified as the ratio of length that is build up by the twisting strands (here:the wire core) to the overall length of the occurrence.
        /// </summary>
        [ApiProperty(ApiName = "TwistFactor", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/TwistFactorRO/*", PropertyType = "DecimalProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnTwistFactor",
            Description = "pgdTwistFactor",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.RATIO)]
        public ValueHolder TwistFactor_VH
        {
            // Getter only. The field is assigned in the full constructor, and it is persisted
            // under "twistFactorVH".
            get { return _twistFactor; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OccNTwist()
        {
            // The parameterless constructor assigns no twist factor; it only registers the removed
            // field name.
            InitializeRemovedFields();
            this.AddRemovedField("twistFactor", typeof(float));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nailboard">Nailboard (not <code>null</code>)</param>
        /// <param name="occTwist">Twist occurrence (not <code>null</code>)</param>
        /// <param name="inputs">Drawing inputs (not <code>null</code>)</param>
        public OccNTwist(FlexNailboard nailboard, OccTwist occTwist, Flex2DDrawingInputs inputs)
            : base(nailboard, occTwist, inputs)
        {
            InitializeRemovedFields();
            // The value holder is obtained from the designer twist's Clone method, so occTwist
            // must have a non-null TwistFactor_VH.
            _twistFactor = occTwist.TwistFactor_VH.Clone();
        }

        /// <summary>
        /// Sets up removed fields
        /// </summary>
        private void InitializeRemovedFields()
        {
            // Registers the name "twistFactor" with type float through AddRemovedField.
            this.AddRemovedField("twistFactor", typeof(float));
        }

        /// <summary>
        /// Occurrence type
        /// </summary>
        protected override OCC_TYPE OccType
        {
            // Gives twists their own type tag, nTWISTAH, distinct from plain bundles.
            get { return OCC_TYPE.nTWISTAH; }
        }
        public override string ElClassUI
        {
            // Always reads as empty and ignores assignments. ElClassUI is also listed in
            // ApiIgnoreProperties.
            get { return string.Empty; }
            set { }
        }

        protected override ChannelSettings GetBundleSettings(QUADATO.Harness.ProjectCore.DisplayConfiguration style)
        {
            // Twists take their channel settings from the Twist entry of the nailboard display
            // configuration rather than from the bundle settings.
            return style.AsNailboardDisplayConfiguration.Twist;
        }

        protected override R2DChannel CreateNewRndr(System.Collections.Generic.List<QUADATO.Harness.Graphics.Renderables.Nailboard.HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, Core.Appearance.Pattern fillPattern, bool register)
        {
            // Passes the segment, hatch and fill inputs straight to an R2DTwist.
            return new R2DTwist(segmentInfos, segHatchCfg, fillPattern, register );
        }

        protected override bool ApplyColor(QUADATO.Harness.ProjectCore.DisplayConfiguration style)
        {
            // Returns false without reading the style.
            return false;
        }
        public override bool ShowProperty(string name)
        {
            // Exact, case-sensitive name match; every other name is decided by the base class.
            if ("AvoidApplyDisplayConfiguration" == name) return true;

            return base.ShowProperty(name);
        }
    }
}
