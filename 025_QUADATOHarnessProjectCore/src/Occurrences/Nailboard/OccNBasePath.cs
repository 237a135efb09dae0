using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using System;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Base object for a path from certain layout.
    /// </summary>
    /// <seealso cref="QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailWorkBunch" />
    [Serializable()]
    [ApiIgnoreProperties(
            IgnoredPropertiesHpdNames = 
            new string[]{"CostPerItem", "WeightPerItem"}
        )]
    public abstract class OccNBasePath : OccBaseNailWorkBunch
    {
        /// <summary>
        /// The length
        /// </summary>
        [Serialized("lngthui")]
        protected float _length;

        /// <summary>
        /// Gets the obesity.
        /// </summary>
        /// <value>
        /// The obesity.
        /// </value>
        public abstract float Obesity { get; }

        /// <summary>
        /// Gets the length lock. vh
        /// </summary>
        /// <value>
        /// The length lock. vh.
        /// </value>
        [QUADATO.Harness.Core.Attributes.Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        [ApiProperty(
            ApiName = "Length", 
            DocumentationFile = "../../Documentation/docsOccProperties.xml", 
            DocumentationPath = "docs/members[@name='Properties']/Length/*",
            PropertyType = "LengthProperty",
            IsReadOnly = true, 
            DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.LibraryData)]
        public virtual ValueHolder Length_VH
        {
            get
            {
                // The stored length is wrapped in the length unit currently chosen in the
                // settings, so the displayed value follows a settings change without touching
                // _length.
                return ToValueHolder(_length, (UNIT)Settings.GetUnits().Length);
            }
            // The setter is empty on purpose: the property is marked read-only for the grid and
            // the API, and writes are silently ignored, so _length can only be changed by derived
            // classes.
            set
            {
            }
        }

        /// <summary>
        /// Gets the outside diameter. vh
        /// </summary>
        /// <value>
        /// The outside diameter. vh.
        /// </value>
        [QUADATO.Harness.Core.Attributes.Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        [ApiProperty(
            ApiName = "OutsideDiameter", 
            DocumentationFile = "../../Documentation/docsOccProperties.xml", 
            DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*",
            PropertyType = "LengthProperty",
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.LibraryData)]
        public virtual ValueHolder OutsideDiameter_VH
        {
            get
            {
                // The diameter is not stored here; each derived path supplies it through Obesity
                // and it is shown in the current settings length unit.
                return ToValueHolder(Obesity, (UNIT)Settings.GetUnits().Length);
            }
            // Assignments are ignored, which matches the read-only flags on this property.
            set
            {
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccNBasePath"/> class.
        /// </summary>
        public OccNBasePath() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccNBasePath" /> class.
        /// </summary>
        /// <param name="nailboard">The nailboard occurrene belongs to.</param>
        /// <param name="uidW">The unique identifier.</param>
        /// <param name="nameW">Name of the occurrence.</param>
        /// <param name="props">Initial properties.</param>
        /// <param name="rapid">if set to <c>true</c> [rapid].</param>
        public OccNBasePath(FlexNailboard nailboard, string uidW, string nameW, PropertyList props, bool rapid) : base(nailboard, uidW, nameW, props, rapid) { }
    }
}
