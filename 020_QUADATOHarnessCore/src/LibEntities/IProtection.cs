/*
 * Defines library entities for harness surface protection. A shared abstract base holds color, 3D
 * material and 2D pattern properties, and four concrete kinds derive from it: a plain surface
 * protection, a loom, a wrap tape and a shrink tubing. Each class creates its Property objects in
 * InitClass, replaces them from a GenericPart's property list in ImportGenericPart, and appends
 * the same fields to the part built by ExportGenericPart. Every override calls the base first, so
 * base properties always precede subclass ones. GetAllUsedMaterials merges the base appearance
 * usages with the GUIDs stored in the material and pattern properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media.Media3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.MathLib;
using Point3D = System.Windows.Media.Media3D.Point3D;

namespace QUADATO.Harness.Core.LibEntities
{
    /// <summary>
    /// Base class for Surface Protection
    /// </summary>
    public abstract class BaseSurfaceProtection : LibEntity
    {
        /// <summary>
        /// These three fields are null until InitClass runs; ImportGenericPart may swap each
        /// instance through SetUpProperty, and ExportGenericPart adds these same Property objects
        /// to the exported part.
        /// </summary>
        Property _color; //color of the product...
        Property _material;
        Property _pattern;

        /// <summary>
        /// Color of surface protection.
        /// </summary>
        [PropAttribute(FLEX_PROPERTY.COLOR)] 
        public Property Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// Material for rendering.
        /// </summary>
        [PropAttribute( FLEX_PROPERTY.MATERIAL_3D )]
        public Property Material
        {
            get { return _material; }
            set { _material = value; }
        }

        /// <summary>
        /// Pattern for 2d rendering.
        /// </summary>
        [PropAttribute(FLEX_PROPERTY.PATTERN_2D)]
        public Property Pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }

        public BaseSurfaceProtection()
        {

        }

        public BaseSurfaceProtection( GenericPart p )
            : base( p )
        {

        }

        /// <summary>
        /// Writes a fixed GUID string into the material value; _material must already exist from
        /// InitClass, otherwise this throws a NullReferenceException.
        /// </summary>
        public void InitializeMaterial()
        {
            _material.ValueHolder.StrVal = "07889AAF-FFC5-47C4-8200-40CF84468DF1";
        }

        #region BaseClass methods implementation

        /// <summary>
        /// The base runs first so inherited properties exist before these are built; only color
        /// gets an explicit default (white) through its own ValueHolder.
        /// </summary>
        protected override void InitClass()
        {
            base.InitClass();

            _color = new Property( PropDefArray.Instance.GetProperty(FLEX_PROPERTY.COLOR), new ValueHolder( System.Drawing.Color.White ) );
            _material = new Property( PropDefArray.Instance.GetProperty( FLEX_PROPERTY.MATERIAL_3D ), true );
            _pattern = new Property( PropDefArray.Instance.GetProperty( FLEX_PROPERTY.PATTERN_2D ), true );
        }

        /// <summary>
        /// SetUpProperty takes the field by ref so it can replace it with the matching entry from
        /// part.Properties.
        /// </summary>
        public override void ImportGenericPart(GenericPart part)
        {
            base.ImportGenericPart(part);

            SetUpProperty(ref _color, FLEX_PROPERTY.COLOR, part.Properties);
            SetUpProperty( ref _material, FLEX_PROPERTY.MATERIAL_3D, part.Properties );
            SetUpProperty( ref _pattern, FLEX_PROPERTY.PATTERN_2D, part.Properties );
        }

        /// <summary>
        /// Exported order is base properties, then color, material, pattern; subclasses append
        /// theirs after these.
        /// </summary>
        public override GenericPart ExportGenericPart()
        {
            GenericPart p = base.ExportGenericPart();

            p.Properties.Add(_color);
            p.Properties.Add(_material);
            p.Properties.Add(_pattern);

            return p;
        }
        #endregion

        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);

            list.Add(FLEX_PROPERTY.COLOR);
            list.Add(FLEX_PROPERTY.MATERIAL_3D);
            list.Add(FLEX_PROPERTY.PATTERN_2D);
        }

        /// <summary>
        /// Collects each appearance the entity uses, keyed by Guid so an id appears at most once;
        /// base entries are inserted first and win over later ones with the same id.
        /// </summary>
        public override AppearanceList GetAllUsedMaterials()
        {
            // add current one (to get him on edit as used
            var appearances = new Dictionary<Guid, AppearanceUsage>();
            base.GetAllUsedMaterials().ForEach( appearance => appearances[ appearance.Id ] = appearance );

            var dict = QUADATO.Harness.Core.Appearance.Material.GetPredefinedMaterialsDict();
            // If the string is not a valid GUID, TryParse leaves g as Guid.Empty and the entry is
            // skipped; predefined materials are also excluded, and any new usage is appended to
            // the inherited _materials list as well.
            if ( !string.IsNullOrEmpty( _material.ValueHolder.StrVal ) )
            {
                Guid g;
                Guid.TryParse( _material.ValueHolder.StrVal, out g );
                if ( g != Guid.Empty && !dict.ContainsKey( g ) && !appearances.ContainsKey( g ) )
                {
                    var ent = new AppearanceUsage { Id = g, IsMaterial = true };
                    appearances[ g ] = ent;
                    _materials.Add( ent );
                }
            }

            // Patterns get the same treatment without the predefined-material check; IsMaterial
            // false marks the usage as a pattern.
            if ( !string.IsNullOrEmpty( _pattern.ValueHolder.StrVal ) )
            {
                Guid g;
                Guid.TryParse( _pattern.ValueHolder.StrVal, out g );
                if ( g != Guid.Empty && !appearances.ContainsKey( g ) )
                {
                    var ent = new AppearanceUsage { Id = g, IsMaterial = false };
                    appearances[ g ] = ent;
                    _materials.Add( ent );
                }
            }

            // Dictionary enumeration order is not defined, so callers should not rely on the order
            // of the returned list.
            return new AppearanceList( appearances.Values );
        }
    }

    /// <summary>
    /// Surface Protection
    /// </summary>
    [Serializable]
    public class SurfaceProtection : BaseSurfaceProtection
    {
        public SurfaceProtection()
        {

        }

        public SurfaceProtection( GenericPart p )
            : base( p )
        {

        }

        /// <summary>
        /// This is the only member SurfaceProtection adds; the category alone separates it from the
        /// other protection kinds.
        /// </summary>
        public override CategoryType CategoryType
        {
            get { return CategoryType.SurfaceProtection; }
        }
    }

    /// <summary>
    /// Loom
    /// </summary>
    [Serializable]
    public class Loom : BaseSurfaceProtection
    {
        Property _Thickness;
        Property _MaxDiam;

        public Loom()
        {

        }

        public Loom( GenericPart p )
            : base( p )
        {

        }
        [PropAttribute(FLEX_PROPERTY.THICKNESS)] 
        public Property Thickness
        {
            get { return _Thickness; }
            set { _Thickness = value; }
        }

        [PropAttribute( FLEX_PROPERTY.OUTSIDE_DIAMETER )]
        public Property MaxDiameter
        {
            get { return _MaxDiam; }
            set { _MaxDiam = value; }
        }

        public override CategoryType CategoryType
        {
            get { return CategoryType.Loom; }
        }

        #region BaseClass methods implementation

        protected override void InitClass()
        {
            base.InitClass();

            _Thickness = new Property( PropDefArray.Instance.GetProperty(FLEX_PROPERTY.THICKNESS), true);
            _MaxDiam = new Property( PropDefArray.Instance.GetProperty( FLEX_PROPERTY.OUTSIDE_DIAMETER ), true);
            // The outside diameter accepts only an upper bound, i.e. it is treated as a maximum.
            _MaxDiam.ValueHolder.IntervalSupp= INTERVAL_SUPPORT.ONLY_UPPER;
        }

        public override void ImportGenericPart(GenericPart part)
        {
            base.ImportGenericPart(part);

            SetUpProperty(ref _Thickness, FLEX_PROPERTY.THICKNESS, part.Properties);
            SetUpProperty( ref _MaxDiam, FLEX_PROPERTY.OUTSIDE_DIAMETER, part.Properties );
            // Reapplied because SetUpProperty may have replaced _MaxDiam with the imported
            // Property, which would otherwise keep whatever interval setting it arrived with.
            _MaxDiam.ValueHolder.IntervalSupp= INTERVAL_SUPPORT.ONLY_UPPER;
        }

        public override GenericPart ExportGenericPart()
        {
            GenericPart p = base.ExportGenericPart();

            p.Properties.Add(_Thickness);
            p.Properties.Add( _MaxDiam );

            return p;
        }
        #endregion

        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);

            list.Add(FLEX_PROPERTY.THICKNESS);
            list.Add( FLEX_PROPERTY.OUTSIDE_DIAMETER );
        }

        /// <summary>
        /// A loom requires only the outside diameter; thickness is supported but optional.
        /// </summary>
        public override void FillNeededProperties(List<FLEX_PROPERTY> list)
        {
            base.FillNeededProperties(list);

            list.Add( FLEX_PROPERTY.OUTSIDE_DIAMETER );
        }   
    }

    /// <summary>
    /// Wrap tape
    /// </summary>
    [Serializable]
    public class WrapTape : BaseSurfaceProtection
    {
        /// <summary>
        /// Overlap, thickness and width of the tape; all three are created in InitClass and
        /// exported in that order.
        /// </summary>
        Property _Overlap;
        Property _Thickness;
        Property _Width;

        public WrapTape()
        {

        }

        public WrapTape( GenericPart p )
            : base( p )
        {

        }
        [PropAttribute(FLEX_PROPERTY.OVERLAP)] 
        public Property Overlap
        {
            get { return _Overlap; }
            set { _Overlap = value; }
        }
        [PropAttribute(FLEX_PROPERTY.THICKNESS)] 
        public Property Thickness
        {
            get { return _Thickness; }
            set { _Thickness = value; }
        }
        [PropAttribute(FLEX_PROPERTY.WIDTH)] 
        public Property Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        public override CategoryType CategoryType
        {
            get { return CategoryType.WrapTape; }
        }

        #region BaseClass methods implementation

        protected override void InitClass()
        {
            base.InitClass();

            _Overlap = new Property( PropDefArray.Instance.GetProperty(FLEX_PROPERTY.OVERLAP), true);
            _Thickness = new Property( PropDefArray.Instance.GetProperty(FLEX_PROPERTY.THICKNESS), true);
            _Width = new Property( PropDefArray.Instance.GetProperty(FLEX_PROPERTY.WIDTH), true);
        }

        public override void ImportGenericPart(GenericPart part)
        {
            base.ImportGenericPart(part);

            SetUpProperty(ref _Thickness, FLEX_PROPERTY.THICKNESS, part.Properties);
            SetUpProperty(ref _Overlap, FLEX_PROPERTY.OVERLAP, part.Properties);
            SetUpProperty(ref _Width, FLEX_PROPERTY.WIDTH, part.Properties);
        }

        public override GenericPart ExportGenericPart()
        {
            GenericPart p = base.ExportGenericPart();

            p.Properties.Add(_Overlap);
            p.Properties.Add(_Thickness);
            p.Properties.Add(_Width);

            return p;
        }
        #endregion

        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);

            list.Add(FLEX_PROPERTY.THICKNESS);
            list.Add(FLEX_PROPERTY.OVERLAP);
            list.Add( FLEX_PROPERTY.WIDTH );
        }

        /// <summary>
        /// Width is the only required value for a wrap tape; overlap and thickness stay optional.
        /// </summary>
        public override void FillNeededProperties(List<FLEX_PROPERTY> list)
        {
            base.FillNeededProperties(list);

            list.Add(FLEX_PROPERTY.WIDTH);
        }
    }

    /// <summary>
    /// Shrink Tubing
    /// </summary>
    [Serializable]
    public class ShrinkTubing : BaseSurfaceProtection
    {
        /// <summary>
        /// Diameter before shrinking (stored under the DIAMETER key), diameter after shrinking, and
        /// a length correction.
        /// </summary>
        Property _beforeShrink;
        Property _shrinkDiameter;
        Property _lenCorr;

        public ShrinkTubing()
        {

        }

        public ShrinkTubing( GenericPart p )
            : base( p )
        {

        }

        [PropAttribute( FLEX_PROPERTY.DIAMETER )]
        public Property BeforeShrink
        {
            get { return _beforeShrink; }
            set { _beforeShrink = value; }
        }

        [PropAttribute( FLEX_PROPERTY.SHRINK_DIAMETER )]
        public Property ShrinkDiameter
        {
            get { return _shrinkDiameter; }
            set { _shrinkDiameter = value; }
        }

        [PropAttribute( FLEX_PROPERTY.LENGTH_CORRECTION )]
        public Property LengthCorrection
        {
            get { return _lenCorr; }
            set { _lenCorr = value; }
        }

        public override CategoryType CategoryType
        {
            get { return CategoryType.ShrinkTube; }
        }

        protected override void InitClass()
        {
            base.InitClass();

            _beforeShrink = new Property( PropDefArray.Instance.GetProperty( FLEX_PROPERTY.DIAMETER ), true );
            _shrinkDiameter = new Property( PropDefArray.Instance.GetProperty( FLEX_PROPERTY.SHRINK_DIAMETER ), true);
            _lenCorr = new Property( PropDefArray.Instance.GetProperty( FLEX_PROPERTY.LENGTH_CORRECTION ), true);
            // Gives a new tube a length correction of 0 (numeric 0, text "0"), so it carries zero
            // correction unless an imported part supplies a value.
            _lenCorr.Set( 0d, "0" );
            _lenCorr.SetUpStrVal();
        }

        public override void ImportGenericPart( GenericPart part )
        {
            base.ImportGenericPart( part );

            SetUpProperty( ref _beforeShrink, FLEX_PROPERTY.DIAMETER, part.Properties );
            SetUpProperty( ref _shrinkDiameter, FLEX_PROPERTY.SHRINK_DIAMETER, part.Properties );
            // An imported LENGTH_CORRECTION can replace the zero default set in InitClass.
            SetUpProperty( ref _lenCorr, FLEX_PROPERTY.LENGTH_CORRECTION, part.Properties );
        }

        public override GenericPart ExportGenericPart()
        {
            GenericPart p = base.ExportGenericPart();

            p.Properties.Add( _beforeShrink );
            p.Properties.Add( _shrinkDiameter );
            p.Properties.Add( _lenCorr );

            return p;
        }

        public override void FillSupportedProperties( List<FLEX_PROPERTY> list )
        {
            base.FillSupportedProperties( list );

            list.Add( FLEX_PROPERTY.DIAMETER );
            list.Add( FLEX_PROPERTY.SHRINK_DIAMETER );
            list.Add( FLEX_PROPERTY.LENGTH_CORRECTION );
        }

        /// <summary>
        /// Both diameters are required; the length correction is supported but optional.
        /// </summary>
        public override void FillNeededProperties( List<FLEX_PROPERTY> list )
        {
            base.FillNeededProperties( list );

            list.Add( FLEX_PROPERTY.DIAMETER );
            list.Add( FLEX_PROPERTY.SHRINK_DIAMETER );
        }

    }
}
