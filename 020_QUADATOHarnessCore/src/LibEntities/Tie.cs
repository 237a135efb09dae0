#region uses

using System.Collections.Generic;
using System.Drawing;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;

#endregion

namespace QUADATO.Harness.Core.LibEntities
{
    /// <summary>
    /// Tie class.
    /// </summary>
    public class Tie : ConnectionBase
    {
        #region Props

        /// <summary>
        /// The maximum bundle's diameter.
        /// </summary>
        private Property _MaxBundleDiam;

        /// <summary>
        /// The tie's width.
        /// </summary>
        private Property _Width;

        /// <summary>
        /// The tie's color.
        /// </summary>
        private Property _Color;

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Tie()
        {}

        /// <summary>
        /// Constructor from the generic part.
        /// </summary>
        /// <param name="p">Generic part for import.</param>
        public Tie(GenericPart p)
            : base(p)
        {
        }

        #region properties
        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public Property Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        /// <summary>
        /// Gets or sets the maximum diameter of the bundle.
        /// </summary>
        /// <value>The maximum diameter of the bundle.</value>
        public Property MaxBundleDiameter
        {
            get { return _MaxBundleDiam; }
            set { _MaxBundleDiam = value; }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        public Property Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        #endregion

        /// <summary>
        /// Gets the type of the category.
        /// </summary>
        /// <value>The type of the category.</value>
        public override CategoryType CategoryType
        {
            get { return CategoryType.Tie; }
        }

        /// <summary>
        /// Initializes tie's properties.
        /// </summary>
        protected override void InitClass()
        {
            base.InitClass();

            // The maximum bundle diameter is stored under OUTSIDE_DIAMETER, the key used in
            // import, export and the property lists.
            _MaxBundleDiam = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.OUTSIDE_DIAMETER), true);
            _Width = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.WIDTH), true);
            // A new tie defaults to blue until an import supplies a color.
            _Color = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.COLOR), new ValueHolder(System.Drawing.Color.Blue));
        }

        /// <summary>
        /// Imports all data from a GenericPart object.
        /// </summary>
        /// <param name="part">A library part.</param>
        public override void ImportGenericPart(GenericPart part)
        {
            //base
            base.ImportGenericPart(part);

            //specific
            SetUpProperty(ref _MaxBundleDiam, FLEX_PROPERTY.OUTSIDE_DIAMETER, part.Properties);
            // The order here matches ExportGenericPart and the supported list.
            SetUpProperty(ref _Width, FLEX_PROPERTY.WIDTH, part.Properties);
            SetUpProperty(ref _Color, FLEX_PROPERTY.COLOR, part.Properties);
        }

        /// <summary>
        /// Exports all data to a GenericPart object.
        /// </summary>
        /// <returns></returns>
        public override GenericPart ExportGenericPart()
        {
            //base
            GenericPart p = base.ExportGenericPart();

            //specific
            p.Properties.Add(_MaxBundleDiam);
            // Max bundle diameter, width and color are exported in the same order they are
            // imported.
            p.Properties.Add(_Width);
            p.Properties.Add(_Color);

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

            list.Add(FLEX_PROPERTY.OUTSIDE_DIAMETER);
            list.Add(FLEX_PROPERTY.WIDTH);
            list.Add(FLEX_PROPERTY.COLOR);
        }

        public override void FillNeededProperties(List<FLEX_PROPERTY> list)
        {
            base.FillNeededProperties(list);

            // Color is optional; the bundle diameter and width must be assigned.
            list.Add(FLEX_PROPERTY.OUTSIDE_DIAMETER);
            list.Add(FLEX_PROPERTY.WIDTH);
        }


        /// <summary>
        /// Returns true if this entity doesn't have to be counted into the final BOM list 
        /// </summary>
        /// <returns>not countable</returns>
        public override bool IsNotCountable()
        {
            // Returning false means ties are counted in the BOM.
            return false;
        }

        /// <summary>
        /// entity has heavy data like description, catalog content or erp numbers lists requring
        /// special ERP calls
        /// in case of tie it does not have heavy erps
        /// </summary>
        public override bool HasHeavyData
        {
            // Ties have no data that needs the special ERP calls.
            get { return false; }
        }
    }
}
