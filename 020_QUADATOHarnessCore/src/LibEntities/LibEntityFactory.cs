/*
 * Builds library entities by category and answers per-category questions about them: which
 * properties an entity supports, how an empty property accepts intervals, which localized label a
 * property gets, and which icon stands for a category. A static constructor fills the per-category
 * label overrides and the two uncategorized bitmaps once, and the rest of the class only reads
 * them. GetSupportedPropTypes and GetPropDefs go through CreateInstance to question a throwaway
 * entity of the category, then filter its lists with IsPropertyForbiddenForCategory.
 * FillLocalizedPropertyDict loads the shared property definition array and filters it partly by
 * what the library provider supports.
 */
using System;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Properties;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Core.LibEntities
{
	public static class LibEntityFactory
	{
		/// <summary>
		/// Per-category overrides for property display names, keyed by category and then by
		/// property; a property missing here for a category falls back to its definition's own
		/// localized name in GetLocalizedPropertyName.
		/// </summary>
		private static Dictionary<CategoryType, Dictionary<FLEX_PROPERTY, string>> _locnames;
		/// <summary>
		/// Built once from the uncategorized icon resources; the image getters return these same
		/// instances for Uncategorized and NonExistent on every call, so all callers share them.
		/// </summary>
		private static Bitmap _uncat16;
		private static Bitmap _uncat32;

		/// <summary>
		/// Runs once before the class is first used, so the LRS singleton must be usable by then;
		/// each label is looked up a single time, and later lookups return the stored string.
		/// </summary>
		static LibEntityFactory()
		{
			_uncat16 = Resources._16_category_type_uncategorized.ToBitmap();
			_uncat32 = Resources._32_category_type_uncategorized.ToBitmap();
			_locnames = new Dictionary<CategoryType, Dictionary<FLEX_PROPERTY, string>>();
			LRS instance = Singleton<LRS>.Instance;
			// Wire terminals override labels for two properties, core diameter and diameter; each
			// category below overrides one or two.
			_locnames[CategoryType.WireTerminal] = new Dictionary<FLEX_PROPERTY, string> {
				{
					FLEX_PROPERTY.CORE_DIAMETER,
					instance["Core", "Core_sizes", "Core_sizes"]
				},
				{
					FLEX_PROPERTY.DIAMETER,
					instance["Core", "Outside_Diameters", "Outside Diameters"]
				}
			};
			// Loom and Tie both override OUTSIDE_DIAMETER with different labels, so the same
			// property can carry a different name per category.
			_locnames[CategoryType.Loom] = new Dictionary<FLEX_PROPERTY, string> {
				{
					FLEX_PROPERTY.OUTSIDE_DIAMETER,
					instance["Core", "Max_Diameters", "Max diameter"]
				}
			};
			_locnames[CategoryType.Tie] = new Dictionary<FLEX_PROPERTY, string> {
				{
					FLEX_PROPERTY.OUTSIDE_DIAMETER,
					instance["Core", "Max_Bunle_Diameter", "Max bundle diam."]
				}
			};
			// FlexTube is the only category here that overrides both DIAMETER and
			// OUTSIDE_DIAMETER.
			_locnames[CategoryType.FlexTube] = new Dictionary<FLEX_PROPERTY, string> {
				{
					FLEX_PROPERTY.DIAMETER,
					instance["Core", "Inner_diameter", "Inner diameter"]
				},
				{
					FLEX_PROPERTY.OUTSIDE_DIAMETER,
					instance["Core", "Outside_Diameter", "Outside_Diameter"]
				}
			};
			_locnames[CategoryType.ShrinkTube] = new Dictionary<FLEX_PROPERTY, string> {
				{
					FLEX_PROPERTY.DIAMETER,
					instance["Core", "Before_Shrink_diam", "Before shrink diam."]
				}
			};
			_locnames[CategoryType.Splice] = new Dictionary<FLEX_PROPERTY, string> {
				{
					FLEX_PROPERTY.DIAMETER,
					instance["Core", "Splice_size", "Splice size"]
				}
			};
		}

		/// <summary>
		/// Maps each category to a fresh entity of its concrete type; Material, Pattern,
		/// Uncategorized and None all yield a plain LibEntity. A value with no case returns null
		/// before any GUID is assigned, so callers must expect null.
		/// </summary>
		public static LibEntity CreateInstance(CategoryType type)
		{
			LibEntity libEntity;
			switch (type)
			{
			case CategoryType.Part:
				libEntity = new Part();
				break;
			case CategoryType.Image:
				libEntity = new ImageEntity();
				break;
			case CategoryType.Connector:
				libEntity = new Entities.Connector();
				break;
			case CategoryType.Wire:
				libEntity = new Wire();
				break;
			case CategoryType.Splice:
				libEntity = new Entities.Splice();
				break;
			case CategoryType.Cable:
				libEntity = new Cable();
				break;
			case CategoryType.SurfaceProtection:
				libEntity = new SurfaceProtection();
				break;
			case CategoryType.FlexTube:
				libEntity = new FlexTubing();
				break;
			case CategoryType.WrapTape:
				libEntity = new WrapTape();
				break;
			case CategoryType.Tie:
				libEntity = new Tie();
				break;
			case CategoryType.Loom:
				libEntity = new Loom();
				break;
			case CategoryType.WireTerminal:
				libEntity = new WireTerminal();
				break;
			case CategoryType.Label:
				libEntity = new Label();
				break;
			case CategoryType.CavityPlug:
				libEntity = new CavityPlug();
				break;
			case CategoryType.CavitySeal:
				libEntity = new CavitySeal();
				break;
			case CategoryType.CustomAttached:
				libEntity = new CustomAttachedPart();
				break;
			case CategoryType.LeadingPart:
				libEntity = new LeadingPart();
				break;
			case CategoryType.Symbol2D:
				libEntity = new Symbol2D();
				break;
			case CategoryType.DrawingHeader:
				libEntity = new DrawingHeader();
				break;
			case CategoryType.Border:
				libEntity = new DrawingBorder();
				break;
			case CategoryType.Assembly:
				libEntity = new Assembly();
				break;
			case CategoryType.BraidedSleeve:
				libEntity = new BraidedSleeve();
				break;
			case CategoryType.ShrinkTube:
				libEntity = new ShrinkTubing();
				break;
			case CategoryType.Nail:
				libEntity = new Nail2D();
				break;
			case CategoryType.Grommet:
				libEntity = new Grommet_LD();
				break;
			case CategoryType.Housing:
				libEntity = new Housing();
				break;
			case CategoryType.Backshell:
				libEntity = new BackShell();
				break;
			case CategoryType.Clip:
				libEntity = new Clip();
				break;
			case CategoryType.Device:
				libEntity = new Device();
				break;
			case CategoryType.Applicator:
				libEntity = new Applicator();
				break;
			case CategoryType.FlatCable:
				libEntity = new FlatCable();
				break;
			case CategoryType.MultiplePinSeal:
				libEntity = new MultiplePinCavitySeal();
				break;
			case CategoryType.Uncategorized:
				libEntity = new LibEntity();
				break;
			case CategoryType.WireSymbol:
				libEntity = new WireSymbol2D();
				break;
			case CategoryType.Loop:
				libEntity = new Entities.Loop();
				break;
			case CategoryType.Material:
			case CategoryType.Pattern:
				libEntity = new LibEntity();
				break;
			case CategoryType.Terminal:
				libEntity = new Entities.Terminal();
				break;
			case CategoryType.ConnectableObject:
				libEntity = new Entities.ConnectableObject();
				break;
			case CategoryType.SensorSwitchPushbutton:
				libEntity = new Entities.SensorSwitchPushbutton();
				break;
			case CategoryType.RelayContactor:
				libEntity = new Entities.RelayContactor();
				break;
			case CategoryType.SignalDevice:
				libEntity = new Entities.SignalDevice();
				break;
			case CategoryType.Fuse:
				libEntity = new Entities.Fuse();
				break;
			case CategoryType.Capacitor:
				libEntity = new Entities.Capacitor();
				break;
			case CategoryType.Resistor:
				libEntity = new Entities.Resistor();
				break;
			case CategoryType.Light:
				libEntity = new Entities.Light();
				break;
			case CategoryType.AccessoryList:
				libEntity = new Entities.AccessoryList();
				break;
			case CategoryType.NonExistent:
				libEntity = new Entities.NonExistent();
				break;
			case CategoryType.None:
				libEntity = new LibEntity();
				break;
			default:
				return null;
			}
			// Only entities produced by a case reach here, and each gets its own GenerateGUID
			// result.
			libEntity.GUID = GuidUtils.GenerateGUID();
			return libEntity;
		}

		/// <summary>
		/// Creates the entity from the part's PartType, then calls ImportGenericPart on it, so the
		/// concrete type chosen by PartType is the one that imports the part's data.
		/// </summary>
		public static LibEntity CreateInstance(GenericPart p)
		{
			LibEntity result = LibEntityFactory.CreateInstance(p.PartType);
			result.ImportGenericPart(p);
			return result;
		}

		/// <summary>
		/// Turns the category's property list from GetSupportedPropTypes into definitions from the
		/// shared PropDefArray, keeping the same order.
		/// </summary>
		public static List<PropDef> GetPropDefs(CategoryType typ)
		{
			List<PropDef> list = new List<PropDef>();
			foreach (FLEX_PROPERTY fLEX_PROPERTY in GetSupportedPropTypes(typ))
			{
				list.Add(PropDefArray.Instance.GetProperty(fLEX_PROPERTY));
			}
			return list;
		}

		/// <summary>
		/// Creates a throwaway entity just to query it, so each call also generates a GUID. The
		/// result lists the needed properties first, then appends supported ones that are neither
		/// already present nor forbidden for the category. Example: for Connector, a supported
		/// SCHEMATIC_SYMBOL is dropped, but it would stay if the entity listed it as needed, since
		/// the forbidden check applies only to appended ones.
		/// </summary>
		public static List<FLEX_PROPERTY> GetSupportedPropTypes(CategoryType typ)
		{
			LibEntity libEntity = LibEntityFactory.CreateInstance(typ);
			List<FLEX_PROPERTY> properties = new List<FLEX_PROPERTY>();
			libEntity.FillNeededProperties(properties);
			List<FLEX_PROPERTY> supportedProperties = new List<FLEX_PROPERTY>();
			libEntity.FillSupportedProperties(supportedProperties);
			foreach (FLEX_PROPERTY supportedProperty in supportedProperties)
			{
				// The Contains check keeps a property that is both needed and supported to a
				// single entry, at its needed position.
				if (!properties.Contains(supportedProperty) && !IsPropertyForbiddenForCategory(supportedProperty, typ))
				{
					properties.Add(supportedProperty);
				}
			}
			return properties;
		}

		/// <summary>
		/// Starts from the property's definition and then overrides only the interval support for a
		/// few property and category pairs; every other pair keeps what the Property constructor
		/// set.
		/// </summary>
		public static Property GetEmptyProperty(FLEX_PROPERTY prop, CategoryType c)
		{
			Property property = new Property(PropDefArray.Instance.GetProperty(prop));
			// TEMPERATURE is set to BOTH for every category, and no category branch below touches
			// it.
			if (prop == FLEX_PROPERTY.TEMPERATURE)
			{
				property.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.BOTH;
			}
			// A category matches at most one branch across the two chains below, so no later
			// branch undoes an earlier one. Example: Loom with OUTSIDE_DIAMETER gets BOTH, while
			// Tie with the same property keeps the default.
			if (c == CategoryType.Loom)
			{
				if (prop == FLEX_PROPERTY.OUTSIDE_DIAMETER)
				{
					property.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.BOTH;
				}
			}
			else if (c == CategoryType.WireTerminal)
			{
				if (prop == FLEX_PROPERTY.CORE_DIAMETER)
				{
					property.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.NO_INTERVAL;
				}
				if (prop == FLEX_PROPERTY.DIAMETER)
				{
					property.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.NO_INTERVAL;
				}
			}
			// BraidedSleeve and CavitySeal DIAMETER become NO_INTERVAL, like both wire terminal
			// diameters above.
			if (c == CategoryType.BraidedSleeve)
			{
				if (prop == FLEX_PROPERTY.DIAMETER)
				{
					property.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.NO_INTERVAL;
				}
			}
			else if (c == CategoryType.CavitySeal && prop == FLEX_PROPERTY.DIAMETER)
			{
				property.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.NO_INTERVAL;
			}
			return property;
		}

		/// <summary>
		/// Returns the 16-pixel icon for a category. Some resources are returned as stored, others
		/// pass through ToBitmap on each call, and Uncategorized and NonExistent share the cached
		/// _uncat16. Image, Loop, Material, Pattern, None and any other value with no case return
		/// null.
		/// </summary>
		public static Image GetImageByCategory16(CategoryType c)
		{
			switch (c)
			{
			case CategoryType.Part:
				return Resources._16_Part;
			case CategoryType.Connector:
				return Resources._16_Connector;
			case CategoryType.Wire:
				return Resources._16_Wire;
			case CategoryType.Splice:
				return Resources._16_Splice;
			case CategoryType.Cable:
				return Resources._16_Cable;
			case CategoryType.LeadingPart:
				return Resources._16_LeadingPart;
			case CategoryType.Clip:
				return Resources._16_Clip;
			case CategoryType.Tie:
				return Resources._16_Tie;
			case CategoryType.SurfaceProtection:
				return Resources._16_SurfaceProtection;
			case CategoryType.FlexTube:
				return Resources._16_FlexTubing.ToBitmap();
			case CategoryType.WrapTape:
				return Resources._16_Wrap;
			case CategoryType.Loom:
				return Resources._16_Loom;
			case CategoryType.WireTerminal:
				return Resources._16_Terminator;
			case CategoryType.Label:
				return Resources._16_LabelLib;
			case CategoryType.CavityPlug:
				return Resources._16_Plug;
			case CategoryType.CavitySeal:
				return Resources._16_Seal;
			case CategoryType.MultiplePinSeal:
				return Resources._16_ConnectorSeal.ToBitmap();
			case CategoryType.CustomAttached:
				return Resources._16_AttachedPart;
			case CategoryType.Symbol2D:
				return Resources._16_2DSymbol;
			case CategoryType.DrawingHeader:
				return Resources._16_Mark;
			case CategoryType.Border:
				return Resources._16_DrawingFrame;
			case CategoryType.Assembly:
				return Resources._16_Assembly;
			case CategoryType.BraidedSleeve:
				return Resources._16_BraidedSleeving;
			case CategoryType.ShrinkTube:
				return Resources._16_ShrinkTube;
			case CategoryType.Fuse:
				return Resources._16_Fuse.ToBitmap();
			case CategoryType.Capacitor:
				return Resources._16_Capacitor.ToBitmap();
			case CategoryType.Resistor:
				return Resources._16_Resistor.ToBitmap();
			case CategoryType.Light:
				return Resources._16_Light.ToBitmap();
			case CategoryType.Nail:
				return Resources._16_Nail;
			case CategoryType.Device:
				return Resources._16_Device;
			case CategoryType.Housing:
				return Resources._16_Housing;
			case CategoryType.Grommet:
				return Resources._16_Grommet;
			case CategoryType.Backshell:
				return Resources._16_Backshell;
			case CategoryType.Applicator:
				return Resources._16_Applicator;
			case CategoryType.FlatCable:
				return Resources._16_FlatCable;
			case CategoryType.WireSymbol:
				return Resources._16_WireSymbol.ToBitmap();
			case CategoryType.Terminal:
				return Resources._16_Terminal;
			case CategoryType.ConnectableObject:
				return Resources._16_ConnectableObject_v2;
			case CategoryType.AccessoryList:
				return Resources._16_AccessoryList;
			case CategoryType.SensorSwitchPushbutton:
				return Resources._16_SwitchSingle.ToBitmap();
			case CategoryType.RelayContactor:
				return Resources._16_RelaySingle.ToBitmap();
			case CategoryType.SignalDevice:
				return Resources._16_SignalingDeviceSingle.ToBitmap();
			case CategoryType.Uncategorized:
			case CategoryType.NonExistent:
				return _uncat16;
			default:
				return null;
			}
		}

		/// <summary>
		/// Same mapping at 32 pixels with _uncat32 as the shared fallback; this method has no
		/// WireSymbol case, so WireSymbol returns null here, along with Image, Loop, Material,
		/// Pattern and None.
		/// </summary>
		public static Image GetImageByCategory32(CategoryType c)
		{
			switch (c)
			{
			case CategoryType.Part:
				return Resources._32_Part;
			case CategoryType.Connector:
				return Resources._32_Connector;
			case CategoryType.Wire:
				return Resources._32_Wire;
			case CategoryType.Splice:
				return Resources._32_Splice;
			case CategoryType.Fuse:
				return Resources._32_Fuse.ToBitmap();
			case CategoryType.Capacitor:
				return Resources._32_Capacitor.ToBitmap();
			case CategoryType.Resistor:
				return Resources._32_Resistor.ToBitmap();
			case CategoryType.Light:
				return Resources._32_Light.ToBitmap();
			case CategoryType.Cable:
				return Resources._32_Cable;
			case CategoryType.LeadingPart:
				return Resources._32_LeadingPart;
			case CategoryType.Clip:
				return Resources._32_Clip;
			case CategoryType.Tie:
				return Resources._32_Tie;
			case CategoryType.SurfaceProtection:
				return Resources._32_SurfaceProtection;
			case CategoryType.FlexTube:
				return Resources._32_FlexTubing.ToBitmap();
			case CategoryType.WrapTape:
				return Resources._32_Wrap;
			case CategoryType.Loom:
				return Resources._32_Loom;
			case CategoryType.WireTerminal:
				return Resources._32_Terminator;
			case CategoryType.Label:
				return Resources._32_LabelLib;
			case CategoryType.CavityPlug:
				return Resources._32_Plug;
			case CategoryType.CavitySeal:
				return Resources._32_Seal;
			case CategoryType.MultiplePinSeal:
				return Resources._32_ConnectorSeal.ToBitmap();
			case CategoryType.CustomAttached:
				return Resources._32_AttachedPart;
			case CategoryType.Symbol2D:
				return Resources._32_2DSymbol;
			case CategoryType.DrawingHeader:
				return Resources._32_Mark;
			case CategoryType.Border:
				return Resources._32_DrawingFrame;
			case CategoryType.Assembly:
				return Resources._32_Assembly;
			case CategoryType.BraidedSleeve:
				return Resources._32_BraidedSleeving;
			case CategoryType.ShrinkTube:
				return Resources._32_ShrinkTube;
			case CategoryType.Nail:
				return Resources._32_Nail;
			case CategoryType.Device:
				return Resources._32_Device;
			case CategoryType.Housing:
				return Resources._32_Housing;
			case CategoryType.Grommet:
				return Resources._32_Grommet;
			case CategoryType.Backshell:
				return Resources._32_Backshell;
			case CategoryType.Applicator:
				return Resources._32_Applicator;
			case CategoryType.FlatCable:
				return Resources._32_FlatCable;
			case CategoryType.Terminal:
				return Resources._32_Terminal;
			case CategoryType.ConnectableObject:
				return Resources._32_ConnectableObject_v2;
			case CategoryType.AccessoryList:
				return Resources._32_AccessoryList.ToBitmap();
			case CategoryType.SensorSwitchPushbutton:
				return Resources._32_SwitchSingle.ToBitmap();
			case CategoryType.RelayContactor:
				return Resources._32_RelaySingle.ToBitmap();
			case CategoryType.SignalDevice:
				return Resources._32_SignalingDeviceSingle.ToBitmap();
			case CategoryType.Uncategorized:
			case CategoryType.NonExistent:
				return _uncat32;
			default:
				return null;
			}
		}

		/// <summary>
		/// Tests both levels with ContainsKey, so a category absent from the table, or a property
		/// absent for that category, falls back to the definition's localized name. Example:
		/// DIAMETER for Splice gives the splice size label, while DIAMETER for Wire gives the
		/// generic name.
		/// </summary>
		public static string GetLocalizedPropertyName(FLEX_PROPERTY fp, CategoryType cat)
		{
			if (LibEntityFactory._locnames.ContainsKey(cat) && LibEntityFactory._locnames[cat].ContainsKey(fp))
			{
				return LibEntityFactory._locnames[cat][fp];
			}
			return PropDefArray.Instance[fp].GetLocalizedName();
		}

		/// <summary>
		/// Adds one entry per queryable property to the caller's dictionary, each keyed by a new
		/// PropDefCat tied to CategoryType.None and mapped to the property's localized name; Load
		/// is called on PropDefArray before iterating.
		/// </summary>
		public static void FillLocalizedPropertyDict(Dictionary<PropDefCat, string> ret)
		{
			Log.WriteVerbose("Loading Query properties");
			PropDefArray.Instance.Load();
			foreach (PropDef propDef in PropDefArray.Instance.Iterator)
			{
				// Always skips the part GUID, user-defined properties and LibraryOnly types;
				// CATEGORY and VERSION are kept only when the library provider supports user
				// categories or versioning, respectively. Example: with no provider, CATEGORY and
				// VERSION are both skipped.
				if (!(propDef == FLEX_PROPERTY.PART_GUID) && !propDef.IsUserDefined && (!(propDef == FLEX_PROPERTY.CATEGORY) || LibEntityFactory.IsFeatureSupported(SupportedFeatures.UserCategories)) && (!(propDef == FLEX_PROPERTY.VERSION) || LibEntityFactory.IsFeatureSupported(SupportedFeatures.Versioning)) && !propDef.Type.HasFlag(PROP_TYPE.LibraryOnly))
				{
					ret.Add(new PropDefCat(propDef, CategoryType.None), propDef.GetLocalizedName());
				}
				else
				{
					// Skipped properties are only logged verbosely, with name and localized name,
					// and never reach the dictionary.
					Log.WriteVerbose(" - skipped property '{0}' ({1})".FormatMe(new object[]
					{
						propDef.Name,
						propDef.GetLocalizedName()
					}));
				}
			}
		}

		/// <summary>
		/// Short-circuits to false when no provider exists, so Provider is read only after
		/// LibraryProviderExists is true.
		/// </summary>
		private static bool IsFeatureSupported(SupportedFeatures feature)
		{
			return LibrarySystem.LibraryProviderExists && LibrarySystem.Provider.SupportedFeatures.HasFlag(feature);
		}

		/// <summary>
		/// Only the eight categories listed forbid a property, and for them only SCHEMATIC_SYMBOL;
		/// every other pair is allowed.
		/// </summary>
		private static bool IsPropertyForbiddenForCategory(FLEX_PROPERTY f, CategoryType categoryType)
		{
			switch (categoryType)
			{
			case CategoryType.Connector:
			case CategoryType.Splice:
			case CategoryType.WireTerminal:
			case CategoryType.Terminal:
			case CategoryType.ConnectableObject:
			case CategoryType.SensorSwitchPushbutton:
			case CategoryType.RelayContactor:
			case CategoryType.SignalDevice:
				return f == FLEX_PROPERTY.SCHEMATIC_SYMBOL;
			default:
				return false;
			}
		}
	}
}
