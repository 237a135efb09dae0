using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;
using System;
using QUADATO.Harness.Common.Reflection;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Class representing shrink tubing component occurrence in the nailboard.
	/// </summary>
	[ApiClass(ApiName = "OccNbShrinkTubingOverlap", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project)]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new [] { "AvoidApplyDisplayConfiguration", "Color", "LinePattern", "Scale_VH", "Selectable", "Rotation_VH", "Width_VH"})]
	[SerializedClass("occnshrinktubeoverlap")]
	public class OccNShrinkTubeOverlap : OccBaseNailWork, IUVPShrinkOverlap, IUVPNOccShrinkTubing
	{
    /// <summary>
    /// Vertical holder for length correction in nbc editor pgd.physical
    /// </summary>
    [Serialized("lencorr")]
		protected ValueHolder _lengthCorrection;
    /// <summary>
    /// Vertical holder for overlap in nbc editor pgd.physical
    /// </summary>
    [Serialized("lngvh")]
    protected ValueHolder _length;
    /// <summary>
    /// Vertical holder for overlap in nbc editor pgd.physical
    /// </summary>
    [Serialized("ol1")]
    protected ValueHolder _overlapLengthOuter;
    /// <summary>
    /// Vertical holder for overlap in nbc editor pgd.physical
    /// </summary>
    [Serialized("ol2")]
    protected ValueHolder _overlapLengthInner;
    /// <summary>
    /// Boolean indicating whether the shrink tubing is overlapping a component or not.
    /// </summary>
    [Serialized("olC")]
    protected bool _componentOverlapped=true;

	    /// <summary>
	    /// Default constructor.
	    /// </summary>
	    public OccNShrinkTubeOverlap()
	    {
	    }

		// Copies every value holder from the source shrink tubing so later edits here don't change
		// the source object. Assumes the source's holders are non-null, since Clone is called on
		// each one directly.
		public OccNShrinkTubeOverlap(FlexNailboard nailboard, OccShrinkTubingEC shrinkTubing)
			: base(nailboard, shrinkTubing.ID, shrinkTubing.Name, shrinkTubing.Properties)
		{
			_type = OCC_TYPE.nSHRINK_TUBE_OVERLAP;
			// The outer and inner overlaps are copied before the length, so that the two overlaps
			// and the length start from the same source values.
			_overlapLengthOuter = shrinkTubing.OverlapLengthOuter.Clone();
			_overlapLengthInner = shrinkTubing.OverlapLengthInner.Clone();
			_componentOverlapped = shrinkTubing.ComponentOverlapped;
			_length = shrinkTubing.Length_VH.Clone();
			_lengthCorrection = shrinkTubing.LengthCorrection.Clone();
			_libID = shrinkTubing.LibID;
			_libVersion = shrinkTubing.LibVersion;
		}

	    // The occurrence can't be moved, transformed, copied, deleted, hidden or zoomed to. Its
	    // values come only from the source shrink tubing.
	    public override OccurrenceActionType GetDefaultDisabledActions()
	    {
	        return OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.Quality | OccurrenceActionType.Delete | OccurrenceActionType.Visibility | 
                OccurrenceActionType.ZoomTo | OccurrenceActionType.FlipVertical | OccurrenceActionType.FlipHorizontal | OccurrenceActionType.Copy;
	    }

		// Builds a zero-length line and attaches it nowhere, so this occurrence adds nothing to
		// the 2D scene.
		public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
		{
			R2DLine dummy2DRndr = new R2DLine(Point3.Zero, Point3.Zero, true);
		}

		// The read-only overlap flag is shown and the editable one is hidden, so the grid shows
		// the value but can't change it. Display styling is hidden. Library and purchasing data
		// are always shown, whatever the base class decides.
		public override bool ShowProperty(string name)
		{
			if ("ComponentOverlappedReadOnly" == name)
				return true;
			if ("ComponentOverlapped" == name)
				return false;
			if ("LibraryName" == name)
				return true;
			if ("LibraryVariant" == name)
				return true;
			if ("ERPNumber" == name)
				return true;
			if ("Manufacturer" == name)
				return true;
			if ("Temperature" == name)
				return true;
			if ("LeadTime" == name)
				return true;
			if ("WeightPerUnit" == name)
				return true;
			if ("CostPerUnit" == name)
				return true;
			if ("Supplier" == name)
				return true;
			if ("MinimumOrderQuantity" == name)
				return true;
			if ("ManufacturingColor" == name)
				return true;
			if ("Color" == name)
				return false;
			if ("LinePattern" == name)
				return false;
			if ("Width_VH" == name)
				return false;
			return base.ShowProperty(name);
		}

	    /// <summary>
        /// Internal function that allow to get the lib entity of this occurrence.
        /// </summary>
        /// <returns>Return the lib entity Shrink tubing.</returns>
        private ShrinkTubing GetLibEntityShrinkTube()
        {
            return Tools.Flex2DDrawings.Utilities.GetLibEntityShrinkTube(this);
        }

    /// <summary>
    /// Vertical holder containing information about overlap in nbc editor pgd.physical
    /// </summary>
    /// <value>ValueHolder Nullable.</value>
    [ApiProperty(ApiName = "OuterOverlapLength",
       DocumentationFile = "../../Documentation/docsOccProperties.xml",
       DocumentationPath = "docs/members[@name='Properties']/OuterOverlap/*",
       PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.None)]
    [Editable(Name = "pgnOverlapLengthOuter", Description = "pgdOverlapLengthOuter", Category = "pgcGeneral", 
        UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    [ForceRefresh]
    public ValueHolder OverlapLengthOuter
    {
      get { return _overlapLengthOuter; }
      set
      {
        // Negative values are dropped without any error, so the previous value stays.
        if (value.NumVal < 0)
          return;
        _overlapLengthOuter = value;
        // Keeps the length equal to outer plus inner, e.g. 12 + 8 gives 20. It reads the inner
        // field directly, so that field must already be set. The getter's fallback is not used
        // here.
        if (_length != null)
          _length.NumVal = _overlapLengthOuter.NumVal + _overlapLengthInner.NumVal;
      }
    }

    /// <summary>
    /// Vertical holder containing information about overlap in nbc editor pgd.physical
    /// </summary>
    /// <value> ValueHolder Nullable.</value>
    [ApiProperty(ApiName = "InnerOverlapLength",
       DocumentationFile = "../../Documentation/docsOccProperties.xml",
       DocumentationPath = "docs/members[@name='Properties']/InnerOverlap/*",
       PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.None)]
    [Editable(Name = "pgnOverlapLengthInner", Description = "pgdOverlapLengthInner", Category = "pgcGeneral",
        UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    [ForceRefresh]
    public ValueHolder OverlapLengthInner
    {
      get
      {
        // Falls back to half the total length on first read, e.g. a length of 20 gives an inner
        // overlap of 10. The fallback is then stored, so later reads return the same object.
        if (_overlapLengthInner == null)
        {
          // A clone is taken first so the unit of Length_VH carries over before the number is
          // overwritten.
          _overlapLengthInner = Length_VH.Clone();
          _overlapLengthInner.NumVal = Length_VH.NumVal / 2;
        }

        return _overlapLengthInner;
      }
      set
      {
        if (value.NumVal < 0)
          return;
        _overlapLengthInner = value;
        // Same sum rule as the outer setter. This path reads the outer field directly and needs it
        // to be non-null.
        if (_length!= null)
          _length.NumVal = _overlapLengthOuter.NumVal + _overlapLengthInner.NumVal;
      }
    }

    /// <summary>
    /// Vertical holder with total length overlap
    /// </summary>
    /// <value> ValueHolder Nullable.</value>
    [ApiProperty(ApiName = "TotalOverlapLength",
       DocumentationFile = "../../Documentation/docsOccProperties.xml",
       DocumentationPath = "docs/members[@name='Properties']/TotalOverlapLength/*",
       PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.None)]
    [Editable(Name = "pgnOverlapLengthTotal", Description = "pgdOverlapLengthTotal", Category = "pgcGeneral",
        UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    [ForceRefresh]
    public ValueHolder OverlapLengthTotal
    {
      // Returns a new holder on every read, so changing the result doesn't affect either overlap.
      // It takes the unit from the outer value, e.g. 12 outer + 8 inner gives 20.
      get
      {
        ValueHolder value = OverlapLengthOuter.Clone();
        // The text is cleared because the copied text belongs to the outer value and no longer
        // matches the sum.
        value.StrVal = "";
        value.NumVal += OverlapLengthInner.NumVal;
        return value;
      }
    }

	    /// <summary>
    /// Boolean indicating whether the shrink tubing is overlapping a component or not.
    /// </summary>
    ///  <value>Flag Indicationg if the shrink tube is overlapping a component.</value>
    [Editable(Name = "pgnComponentOverlapped", Description = "pgdComponentOverlapped", Category = "pgcGeneral", ReadOnly = true)]
    [ForceRefresh]
    public bool ComponentOverlappedReadOnly
    {
      get { return _componentOverlapped; }
    }

	    /// <summary>
    /// Boolean indicating whether the shrink tubing is overlapping a component or not.
    /// </summary>
    ///  <value>Flag Indicationg if the shrink tube is overlapping a component.</value>
    [ApiProperty(ApiName = "OverlappingComponent",
       DocumentationFile = "../../Documentation/docsOccProperties.xml",
       DocumentationPath = "docs/members[@name='Properties']/OverlappingComponent/*",
       PropertyType = "BooleanProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.None)]
    [Editable(Name = "pgnComponentOverlapped", Description = "pgdComponentOverlapped", Category = "pgcGeneral")]
    [ForceRefresh]
    public bool ComponentOverlapped
    {
      get { return _componentOverlapped; }
      set { _componentOverlapped = value; }
    }

	    /// <summary>
    /// Vertical holder containing information about shrink diameter in nbc editor pgd.physical
    /// </summary>
    [Editable(Name = "pgnShrinkDiameter", Description = "pgdShrinkDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
	public ValueHolder ShrinkDiameter
	{
		// Reads from the library entity on every access, so the value follows the library and
		// isn't stored or serialized here.
		get { return GetLibEntityShrinkTube().ShrinkDiameter.ValueHolder; }
	}

	    /// <summary>
    /// Vertical holder containing information about diameter in nbc editor pgd.physical
    /// </summary>
    [Editable(Name = "pgnBeforeShrink", Description = "pgdBeforeShrink", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
	public ValueHolder BeforeShrink
	{
		get { return GetLibEntityShrinkTube().BeforeShrink.ValueHolder; }
	}

	    /// <summary>
		/// Vertical holder containing information about length correction in nbc editor pgd.physical
		/// </summary>
		/// <value>ValueHolder read-only.</value>
		[ApiProperty(ApiName = "LengthCorrection", 
       DocumentationFile = "../../Documentation/docsOccProperties.xml",
       DocumentationPath = "docs/members[@name='Properties']/LengthCorrection/*", 
       PropertyType = "PercentProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.None)]
		[Editable(Name = "pgnLengthCorrection", Description = "pgdLengthCorrection", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, 
        ReadOnly = true)]
        public ValueHolder LengthCorrection
		{
            get
            {
                // A missing correction reads as ValueHolder.Invalid instead of null, so callers
                // can read members without a null check.
                if (_lengthCorrection != null)
                    return _lengthCorrection;
                else
                    return ValueHolder.Invalid;
            }
            set
            {
                // Null assignments are ignored. Other values are cloned, so the caller's holder
                // stays separate from the stored one.
                if (value != null)
                    _lengthCorrection = value.Clone();
            }
		}

	    /// <summary>
		/// Vertical holder containing information about length in nbc editor pgd.physical
		/// </summary>
		/// <value>ValueHolder read-only.</value>
		[ApiProperty(ApiName = "Length",
       DocumentationFile = "../../Documentation/docsOccProperties.xml",
       DocumentationPath = "docs/members[@name='Properties']/Length/*",
       PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.None)]
		[Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public virtual ValueHolder Length_VH
        {
			get
			{
				// Like the length correction, a missing length reads as ValueHolder.Invalid. The
				// inner overlap fallback then halves that value.
				if (_length != null)
					return _length;
				else
					return ValueHolder.Invalid;
			}
            // Unlike the length correction setter, this clones without a null check, so assigning
            // null throws.
            set { _length = value.Clone(); }
		}
	}
}
