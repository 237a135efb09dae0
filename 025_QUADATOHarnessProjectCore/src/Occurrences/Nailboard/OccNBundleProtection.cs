/*
 * A nailboard bundle occurrence that also carries a surface protection's identity: its own ID,
 * library ID and version. The constructor copies these and the protection's properties on top of
 * the bundle data that OccNBundle sets up. Library lookups then use the protection's library ID
 * and version, including the entity, its color and which library properties are shown. The
 * occurrence is its own BOM annotation master, keyed by library ID, version and supplier.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Class containing OccNBundleProtection Occurrence
	/// </summary>
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard,
		ApiName = "BaseNbSurfaceProtection"
	)]
	public abstract class OccNBundleProtection : OccNBundle, IOccDrawingSurfaceProtection, IDrawingLibraryPart
	{

		/// <summary>
		/// These serialized keys persist the protection identity next to the bundle's own fields.
		/// </summary>
		[Serialized("uidwbp")]
		protected string _IDWBP;

		[Serialized("libverbp")]
		protected int _libVersionBP;

		[Serialized("libidbp")]
		protected string _libIDBP;

		public string IDWBP
		{
			get { return _IDWBP; }
		}

		#region Editable UI properties
		[Editable("pgnNameBundle", "pgdNameBundle", "pgcGeneral")]
		public string NameBundle
		{
			// Returns _nameW, while the constructor sets _name to the protection's name, so the
			// two can differ.
			get { return _nameW; }
		}


		#region Color
		[Editable("pgnSurfaceProtectionColor", "pgdSurfaceProtectionColor", "pgcGeneral")]
		public FlexColor SurfaceProtectionColor
		{
			get
			{
				// Gives FlexColor.Invalid when the library entity is missing or is not a
				// BaseSurfaceProtection.
				var surfaceProtection = GetLibEntity() as BaseSurfaceProtection;
				if (surfaceProtection != null)
				{
					return (FlexColor)surfaceProtection.Color;
				}
				return FlexColor.Invalid;
			}
		}
		#endregion

		#region HelpValues

		public ValueHolder NonRoundedLength_VH
		{
			get
			{
				// Converts the raw _length into the length unit from the current settings.
				return ToValueHolder(_length, (UNIT)global::QUADATO.Harness.Core.Settings.Settings.GetUnits().Length);
			}
		}
		#endregion
		#endregion
		#region Occurrence

		/// <summary>
		/// Construct an empty OccNBundleProtection occurrence in a Nailboard ONLY used for autocreation. This should not be called by users
		/// </summary>
		public OccNBundleProtection()
		{
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Construct an OccNBundleProtection occurrence in a Nailboard
		/// </summary>
		/// <param name="nailboard">Nailboard which contains the drawing</param>
		/// <param name="occBundleProtection">Surface protection occurrence in the Harness</param>
		/// <param name="occBundle">Occurrence in the Harness. Length information</param>
		/// <param name="inputs">The drawing inputs with the colors and settings to draw</param>
		public OccNBundleProtection(FlexNailboard nailboard, OccSurfaceProtectionBase occBundleProtection, OccBundle occBundle, Flex2DDrawingInputs inputs) : base(nailboard, occBundle, inputs)
		{
			// The protection's properties are cloned and merged after the base constructor has
			// filled the bundle properties; AddUniqueRange is used for the merge.
			_properties.AddUniqueRange(occBundleProtection.Properties.Clone());
			_IDWBP = occBundleProtection.ID;
			_name = occBundleProtection.Name;
			this._libIDBP = occBundleProtection.LibID;
			this._libVersionBP = occBundleProtection.LibVersion;
			this._supplierID = occBundleProtection.SupplierID;
		}

		//---------------------------------------------------------------------
		/// <summary>
		/// Gets the library entity that corresponds to this occurrence
		/// </summary>
		/// <returns>The library entity of this occurrence</returns>
		public override LibEntity GetLibEntity()
		{
			// Looks up the protection's library entity, not the bundle's.
			return _organizer.LibraryPool.GetEntity(_libIDBP, _libVersionBP, true, false);
		}
		//------------------------------------------------------------------
		public override MathLib.Point3 GetHookUpDefaultPosition()
		{
			var r2DChannel = GetRenderable() as R2DChannel;
			if (r2DChannel != null)
			{
				// The hook-up point comes from the channel renderable with the Auto option;
				// without one the base position is used.
				return r2DChannel.GetOptimalHookUpPoint(HookUpOption.Auto);
			}

			return base.GetHookUpDefaultPosition();
		}
		//------------------------------------------------------------------
		public override bool ShowProperty(string name)
		{
			// Properties of this occurrence's library entity are always shown; all other names are
			// decided by the base.
			if (IsMyLibraryProperty(name, true, false))
			{
				return true;
			}
			return base.ShowProperty(name);
		}
		#endregion
		#region BomAnnotationAPI
		public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
		{
			return this;
		}
		public string GetLibKey()
		{
			// Example: library ID "A", version 2 and supplier "S" give "A#2#S".
			return $"{_libIDBP}#{_libVersionBP}#{_supplierID}";
		}

		public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
		{
			// The only BOM annotation parent is this occurrence itself.
			var parents = new List<IDrawingGraphicalOccurrence> { this };

			return parents;
		}

		#endregion
	}
}
