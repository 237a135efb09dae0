#region uses

using System.Collections.Generic;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;

#endregion

namespace QUADATO.Harness.Core.LibEntities
{
    /// <summary>
    /// Braided sleeve class.
    /// </summary>
    public class BraidedSleeve : BaseSurfaceProtection
    {
        /// <summary>
        /// The length correction.
        /// </summary>
        private Property _lenCorr;     

        /// <summary>
        /// The Diameter property.
        /// </summary>
        private Property _Diameter;

        /// <summary>
        /// The knitted density [%].
        /// </summary>
        private Property _Density;


        /// <summary>
        /// The Crossing property.
        /// </summary>
        private Property _Crossing;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public BraidedSleeve()
        {  
        }

        /// <summary>
        /// Constructor from the generic part.
        /// </summary>
        /// <param name="p">Generic part for import.</param>
        public BraidedSleeve(GenericPart p)
            : base(p)
        {
        }


        
        /// <summary>
        /// Gets or sets the diameter.
        /// </summary>
        /// <value>The diameter.</value>
        public Property Diameter
        {
            get { return _Diameter; }
            set { _Diameter = value; }
        }

        /// <summary>
        /// Gets or sets the density.
        /// </summary>
        /// <value>The density.</value>
        public Property Density
        {
            get { return _Density; }
            set { _Density = value; }
        }

        /// <summary>
        /// Gets or sets the crossing.
        /// </summary>
        /// <value>The crossing.</value>
        public Property Crossing
        {
            get { return _Crossing; }
            set { _Crossing = value; }
        }

        /// <summary>
        /// Gets or sets the length correction.
        /// </summary>
        /// <value>The length correction.</value>
        public Property LengthCorrection
        {
            get { return _lenCorr; }
            set { _lenCorr = value; }
        }

        /// <summary>
        /// Gets the type of the category.
        /// </summary>
        /// <value>The type of the category.</value>
        public override CategoryType CategoryType
        {
            get { return CategoryType.BraidedSleeve; }
        }

        /// <summary>
        /// Initializes all members.
        /// </summary>
        protected override void InitClass()
        {
            base.InitClass();

            // The flag passed with each definition is not explained here; these four properties
            // are what ImportGenericPart, ExportGenericPart and FillSupportedProperties handle, so
            // a new property must be added in all four places.
            _Diameter = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.DIAMETER), true);
            _Density = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.KNITTED_DENSITY), true);
            _Crossing = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CROSSING), true);
            _lenCorr = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.LENGTH_CORRECTION), true);

            // Length correction starts at zero with a matching string, so a sleeve that is never
            // imported carries a defined value.
            _lenCorr.Set(0d, "0");
            // Run after Set so the string form follows the number just stored.
            _lenCorr.SetUpStrVal();

            // The diameter holds a min/max interval, not a single value.
            _Diameter.ValueHolder.IntervalSupp = QUADATO.Harness.Common.INTERVAL_SUPPORT.BOTH;
        }

        /// <summary>
        /// Imports all data from a GenericPart object.
        /// </summary>
        /// <param name="part">A library part.</param>
        public override void ImportGenericPart(GenericPart part)
        {
            base.ImportGenericPart(part);

            // SetUpProperty takes each field by ref and can replace the instance built in
            // InitClass.
            SetUpProperty(ref _Diameter, FLEX_PROPERTY.DIAMETER, part.Properties);
            SetUpProperty(ref _Density, FLEX_PROPERTY.KNITTED_DENSITY, part.Properties);
            SetUpProperty(ref _Crossing, FLEX_PROPERTY.CROSSING, part.Properties);
            SetUpProperty(ref _lenCorr, FLEX_PROPERTY.LENGTH_CORRECTION, part.Properties);

            // Set again after import because SetUpProperty can swap in a new Property whose holder
            // lacks the interval setting from InitClass.
            _Diameter.ValueHolder.IntervalSupp = QUADATO.Harness.Common.INTERVAL_SUPPORT.BOTH;
        }

        /// <summary>
        /// Exports all data to a GenericPart object.
        /// </summary>
        /// <returns></returns>
        public override GenericPart ExportGenericPart()
        {
            var p = base.ExportGenericPart();

            // The export order matches the import order and the supported list.
            p.Properties.Add(_Diameter);
            p.Properties.Add(_Density);
            p.Properties.Add(_Crossing);
            p.Properties.Add(_lenCorr);

            return p;
        }

        /// <summary>
        /// Appends "list" with list of FLEX_PROPERTY enum that describes properties that are supposed
        /// to be supported by this entity
        /// </summary>
        /// <param name="list">accumulator for supported props</param>
        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);

            // Every property listed here is handled by import and export.
            list.Add(FLEX_PROPERTY.DIAMETER);
            list.Add(FLEX_PROPERTY.KNITTED_DENSITY);
            list.Add(FLEX_PROPERTY.CROSSING);
            list.Add(FLEX_PROPERTY.LENGTH_CORRECTION);
        }

        /// <summary>
        /// Only the diameter is required; density, crossing and length correction may stay unset.
        /// </summary>
        public override void FillNeededProperties(List<FLEX_PROPERTY> list)
        {
            base.FillNeededProperties(list);

            list.Add(FLEX_PROPERTY.DIAMETER);
        }
    }
}
