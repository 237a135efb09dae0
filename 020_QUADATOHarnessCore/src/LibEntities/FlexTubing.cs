#region uses

using System.Collections.Generic;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;

#endregion

namespace QUADATO.Harness.Core.LibEntities
{
    /// <summary>
    /// Flexible tubing class.
    /// </summary>
    public class FlexTubing : BaseSurfaceProtection
    {
        #region Props

        /// <summary>
        /// Internal diameter in wire's length units.
        /// </summary>
        private Property _InnerDiameter;

        /// <summary>
        /// The Outer diameter
        /// </summary>
        private Property _OuterDiameter;

        /// <summary>
        /// The _ fill ratio property.
        /// </summary>
        private Property _FillRatio;

        /// <summary>
        /// The _ bend radius.
        /// </summary>
        private Property _BendRadius;

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FlexTubing()
        {          
        }

        /// <summary>
        /// Constructor from the generic part.
        /// </summary>
        /// <param name="p">Generic part for import.</param>
        public FlexTubing(GenericPart p)
            : base(p)
        {
        }

        /// <summary>
        /// Gets or sets the inner diameter.
        /// </summary>
        /// <value>The inner diameter.</value>
        public Property InnerDiameter
        {
            get { return _InnerDiameter; }
            set { _InnerDiameter = value; }
        }

        /// <summary>
        /// Gets or sets the outer diameter.
        /// </summary>
        /// <value>The outer diameter.</value>
        public Property OuterDiameter
        {
            get { return _OuterDiameter; }
            set { _OuterDiameter = value; }
        }

        /// <summary>
        /// Gets or sets the bend radius.
        /// </summary>
        /// <value>The bend radius.</value>
        public Property BendRadius
        {
            get { return _BendRadius; }
            set { _BendRadius = value; }
        }

        /// <summary>
        /// Gets or sets the fill ratio.
        /// </summary>
        /// <value>The fill ratio.</value>
        public Property FillRatio
        {
            get { return _FillRatio; }
            set { _FillRatio = value; }
        }

        /// <summary>
        /// Gets the type of the category.
        /// </summary>
        /// <value>The type of the category.</value>
        public override CategoryType CategoryType
        {
            get { return CategoryType.FlexTube; }
        }

        /// <summary>
        /// Initializes tubing's properties.
        /// </summary>
        protected override void InitClass()
        {
            base.InitClass();

            // Inner diameter uses the generic DIAMETER key, and outer diameter uses
            // OUTSIDE_DIAMETER.
            _InnerDiameter = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.DIAMETER), true);
            _OuterDiameter = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.OUTSIDE_DIAMETER), true);
            _BendRadius = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.BEND_RADIUS), true);
            // Fill ratio defaults to 100 with the matching string "100", instead of the flag the
            // other properties use.
            _FillRatio = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.FILL_RATIO), new ValueHolder(100d, "100"));
        }

        /// <summary>
        /// Imports all data from a GenericPart object.
        /// </summary>
        /// <param name="part">A library part.</param>
        public override void ImportGenericPart(GenericPart part)
        {
            // base
            base.ImportGenericPart(part);

            // specific
            SetUpProperty(ref _InnerDiameter, FLEX_PROPERTY.DIAMETER, part.Properties);
            SetUpProperty(ref _OuterDiameter, FLEX_PROPERTY.OUTSIDE_DIAMETER, part.Properties);
            SetUpProperty(ref _BendRadius, FLEX_PROPERTY.BEND_RADIUS, part.Properties);
            // An imported fill ratio replaces the 100 default only if SetUpProperty finds it in
            // the part.
            SetUpProperty(ref _FillRatio, FLEX_PROPERTY.FILL_RATIO, part.Properties);
        }

        /// <summary>
        /// Exports all data to a GenericPart object.
        /// </summary>
        /// <returns></returns>
        public override GenericPart ExportGenericPart()
        {
            //base
            GenericPart part = base.ExportGenericPart();

            //specific
            part.Properties.Add(_InnerDiameter);
            // The export order matches the import order: inner, outer, bend radius, fill ratio.
            part.Properties.Add(_OuterDiameter);
            part.Properties.Add(_BendRadius);
            part.Properties.Add(_FillRatio);
            return part;
        }



        /// <summary>
        /// Appends "list" with list of FLEX_PROPERTY enum that describes properties that are supposed
        /// to be supported by this entity
        /// </summary>
        /// <param name="list">accumulator for supported props</param>
        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);

            // All four tubing properties are supported, and only the two diameters are required.
            list.AddRange(
                new[]
                    {
                        FLEX_PROPERTY.DIAMETER,
                        FLEX_PROPERTY.OUTSIDE_DIAMETER,
                        FLEX_PROPERTY.BEND_RADIUS,
                        FLEX_PROPERTY.FILL_RATIO,
                    });
        }

        /// <summary>
        /// Appends "list" with list of FLEX_PROPERTY enum that describe properties that the entity
        /// needs and must have assigned
        /// </summary>
        /// <param name="list">accumulator for supported props</param>
        public override void FillNeededProperties(List<FLEX_PROPERTY> list)
        {
            base.FillNeededProperties(list);

            // Bend radius and fill ratio may stay unset; both diameters must be assigned.
            list.AddRange(
                new[]
                {
                    FLEX_PROPERTY.DIAMETER, 
                    FLEX_PROPERTY.OUTSIDE_DIAMETER,
                });            
        }
    }
}
