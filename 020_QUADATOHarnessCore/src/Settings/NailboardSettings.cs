/*
 * Holds the nailboard drawing settings: default text font, translation dictionary, wire path and
 * bend radius flags, nail style defaults, point sizes, preview layout, and which parts of an
 * imported document go into the nail SVG drawing. The constructor first calls Reset to give every
 * value declared here its default. It then registers removed field names with a handler, which
 * serialization reaches through RemovedFieldHandler. NailDefaults packs four separate fields into
 * one NailDefault value for the property grid and API, and unpacks it on set. Clone builds a fresh
 * instance and copies each value across.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.Settings
{
	[Serializable]
	[System.Reflection.Obfuscation]
	[SerializedClass("nailbsett")]
	[ApiClass(
		ApiName = "NailboardSettings",
		DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Project
	)]
	public class NailboardSettings : DrawingSettings, IWithRemovedFields
	{
		/// <summary>
		/// Removed handler for removed fields on serialization
		/// </summary>
		private readonly RemovedFieldHandler _removedFieldHandler;

		[SerializedAttribute("DefText")]
		public MathLib.Styling.FlexFont DefaultTextFont2D;
		/// <summary>
		/// Reset assigns a new TransDictinarySetting, and the API exposes this field as read-only.
		/// </summary>
		[Attributes.Settings(Name = "pgnTranslationDictionary", Category = "pgcNail\\Texts",
			Editor = "QUADATO.Harness.AppCore.Settings.TranslationSelector, QUADATO.Harness.AppCore")]
		[SerializedAttribute("TranslationDictionary")]
		[ApiProperty(
			ApiCategory = "Texts",
			PropertyType = "ApiTransDictionarySetting",
			ApiName = "TranslationDictionary",
			DocumentationFile = "../Documentation/docsSettings.xml",
			DocumentationPath = "docs/members[@name=\"NTexts\"]/TranslationDictionary/*",
			IsReadOnly = true
		)]
		public TransDictinarySetting TranslationDictionary;

		/// <summary>
		/// WirePath and BendRadius both default to false in Reset.
		/// </summary>
		[SerializedAttribute("WirePath")]
		public bool WirePath;

		[SerializedAttribute("BendRadius")]
		public bool BendRadius;

		/// <summary>
		/// Nail style flag
		/// </summary>
		[SerializedAttribute("NailStyle")]
		public bool NailStyleIsStandard;
		/// <summary>
		/// Nail symbol ID
		/// </summary>
		[SerializedAttribute("NailSymbol")]
		public GUIDVer NailSymbolId;

		/// <summary>
		/// Nail camera ID
		/// </summary>
		[SerializedAttribute("NailView")]
		public string NailViewId;

		/// <summary>
		/// Custom point size for the bundles
		/// </summary>
		[SerializedAttribute("CustomPointSize")]
		public Core.Props.ValueHolder CustomPointSize;

		/// <summary>
		/// Size of nail at default
		/// </summary>
		[SerializedAttribute("NailSize")]
		public Core.Props.ValueHolder NailSize;

		/// <summary>
		/// Preview image layout
		/// </summary>
		[Attributes.Settings(Name = "pgnPreviewLayout",
		Category = "pgcNailboard\\Preview")]
		[SerializedAttribute("PreviewNBLayout")]
		public override CommonSettings.Preview2DMode PreviewLayout { get; set; }


		/// <summary>
		/// The Nail Defaults from a selected Nail Symbol/View
		/// </summary>
		[Attributes.Settings(Name = "pgnNailDefault",
		Category = "pgcNail\\Entities",
		Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.NailStyleEditor")]
		[ApiProperty(
			ApiCategory = "Objects",
			PropertyType = "ApiNailDefault",
			ApiName = "NailDefaults",
			DocumentationFile = "../Documentation/docsSettings.xml",
			DocumentationPath = "docs/members[@name=\"NObjects\"]/NailDefaults/*",
			IsReadOnly = true
		)]
		public DataStructures.NailDefault NailDefaults
		{
			// Builds a new NailDefault from the four fields on every read. Replacing a member of
			// the returned value does not update these settings, so assign the whole value back
			// through the setter.
			get
			{
				return new DataStructures.NailDefault(NailStyleIsStandard, NailSize, NailSymbolId, NailViewId);
			}
			set
			{
				// A NailDefault with no symbol always counts as standard style. For example,
				// Standard false with an empty SymbolId stores true, while Standard false with a
				// set SymbolId stores false.
				NailStyleIsStandard = value.Standard || value.SymbolId.isEmpty();
				// The size holder is stored as given, not cloned, unlike in Clone.
				NailSize = value.Size;
				NailSymbolId = value.SymbolId;
				NailViewId = value.ViewId;
			}
		}

		/// <summary>
		/// Save drawing frame of imported document to nail SVG drawing
		/// </summary>
		[Attributes.Settings(Name = "pgnSaveDF",
			Category = "pgcNail\\Template", UnitClass = UNIT_CLASS.NONE)]
		[SerializedAttribute("SaveDrawingFrame")]
		public override bool SaveDrawingFrame { get; set; }

		/// <summary>
		/// Save drawing header of imported document to nail SVG drawing
		/// </summary>
		[Attributes.Settings(Name = "pgnSaveDH",
			Category = "pgcNail\\Template", UnitClass = UNIT_CLASS.NONE)]
		[SerializedAttribute("SaveDrawingHeader")]
		public override bool SaveDrawingHeader { get; set; }

		/// <summary>
		/// Save custom properties of imported document to nail SVG drawing
		/// </summary>
		[Attributes.Settings(Name = "pgnSaveCustomProps",
			Category = "pgcNail\\Template", UnitClass = UNIT_CLASS.NONE)]
		[SerializedAttribute("SaveCustomProps")]
		public override bool SaveCustomProps { get; set; }

		/// <summary>
		/// Save free geometry of imported document to nail SVG drawing
		/// </summary>
		[Attributes.Settings(Name = "pgnSaveFreeGeometry",
			Category = "pgcNail\\Template", UnitClass = UNIT_CLASS.NONE)]
		[SerializedAttribute("SaveFreeGeometry")]
		public override bool SaveFreeGeometry { get; set; }


		/// <summary>
		/// Save tables of imported document to nail SVG drawing
		/// </summary>
		[Attributes.Settings(Name = "pgnSaveTables",
			Category = "pgcNail\\Template", UnitClass = UNIT_CLASS.NONE)]
		[SerializedAttribute("SaveTables")]
		public override bool SaveTables { get; set; }

		/// <summary>
		/// The Obsolete_ values have private setters, so only this class can set them directly.
		/// They are kept so that stored values under these serialized names still load. Reset sets
		/// all of them to false except the surface protection colors and subharness positions
		/// flags, which default to true.
		/// </summary>
		[SerializedAttribute("UpdatePlaceConnSymbols")]
		public bool Obsolete_UpdatePlaceConnSymbols { get; private set; }
		[SerializedAttribute("UpdatePlaceConnTables")]
		public bool Obsolete_UpdatePlaceConnTables { get; private set; }
		[SerializedAttribute("UpdatePlaceSpliceSymbols")]
		public bool Obsolete_UpdatePlaceSpliceSymbols { get; private set; }
		[SerializedAttribute("UpdatePlaceSpliceTables")]
		public bool Obsolete_UpdatePlaceSpliceTables { get; private set; }
		[SerializedAttribute("UpdatePlaceSpliceSpiders")]
		public bool Obsolete_UpdatePlaceSpliceSpiders { get; private set; }
		[SerializedAttribute("UpdatePlaceTieSymbols")]
		public bool Obsolete_UpdatePlaceTieSymbols { get; private set; }
		[SerializedAttribute("UpdatePlaceLabelSymbols")]
		public bool Obsolete_UpdatePlaceLabelSymbols { get; private set; }
		[SerializedAttribute("UpdateTakeOverColors")]
		public bool Obsolete_UpdateTakeOverBundleColors { get; private set; }
		[SerializedAttribute("UpdateTakeOverCblColors")]
		public bool Obsolete_UpdateTakeOverCableColors { get; private set; }
		[SerializedAttribute("UpdateTakeOverSrfPrtColors")]
		public bool Obsolete_UpdateTakeOverSurfProtColors { get; private set; }
		[SerializedAttribute("UpdateRoundBendRadius")]
		public bool Obsolete_UpdateRoundBendRadius { get; private set; }
		[SerializedAttribute("UpdateSubHrnsPos")]
		public bool Obsolete_UpdateSubharnessPositions { get; private set; }
		/// <summary>
		/// Carries no SerializedAttribute. It is filled only through the "UserViews" removed-field
		/// callback registered in the constructor, or by Reset and Clone.
		/// </summary>
		public Common.CameraList Obsolete_UserViews { get; private set; }
		[SerializedAttribute("PatternOverride")]
		public Common.PatternOverrideSettings Obsolete_PatternOverride { get; private set; }
		/// <summary>
		/// Reset runs before the handler exists, so it must not depend on _removedFieldHandler.
		/// </summary>
		public NailboardSettings()
		{
			this.Reset();

			// The handler is readonly, so it can only be assigned in a constructor. It is created
			// before the AddRemovedField calls made on this object below.
			_removedFieldHandler = new RemovedFieldHandler();
			// Registered with a name and type but no callback, so no member of this class receives
			// the value. The same holds for "AutoH" and "PlacedSpiderLegLength".
			this.AddRemovedField("DXFColorComp", typeof(bool));
			this.AddRemovedField("AutoH", typeof(bool));
			// The as cast yields null when the loaded value is not a CameraList. This is one way
			// Obsolete_UserViews can end up null after Reset.
			this.AddRemovedField("UserViews", typeof(Common.CameraList),
				value => Obsolete_UserViews = value as Common.CameraList);
			this.AddRemovedField("PlacedSpiderLegLength", typeof(Props.ValueHolder));
		}

		public override object Clone()
		{
			// The parameterless constructor has already run Reset, and the initializer then
			// overwrites those defaults. A member left out of this list keeps its Reset default in
			// the clone instead of the source value. CustomPointSize and NailSize are cloned, and
			// so are the camera list and pattern override when non-null (hence the ?.). Every
			// other value is assigned directly.
			NailboardSettings clone = new NailboardSettings
			{
				PreviewLayout = this.PreviewLayout,
				NailStyleIsStandard = this.NailStyleIsStandard,
				NailSymbolId = this.NailSymbolId,
				NailViewId = this.NailViewId,
				TranslationDictionary = this.TranslationDictionary,
				DefaultTextFont2D = this.DefaultTextFont2D,
				CustomPointSize = this.CustomPointSize.Clone(),
				NailSize = this.NailSize.Clone(),
				SaveDrawingFrame = this.SaveDrawingFrame,
				SaveDrawingHeader = this.SaveDrawingHeader,
				SaveCustomProps = this.SaveCustomProps,
				SaveFreeGeometry = this.SaveFreeGeometry,
				SaveTables = this.SaveTables,
				WirePath = this.WirePath,
				BendRadius = this.BendRadius,
				Obsolete_UpdatePlaceConnSymbols = this.Obsolete_UpdatePlaceConnSymbols,
				Obsolete_UpdatePlaceConnTables = this.Obsolete_UpdatePlaceConnTables,
				Obsolete_UpdatePlaceSpliceSymbols = this.Obsolete_UpdatePlaceSpliceSymbols,
				Obsolete_UpdatePlaceSpliceTables = this.Obsolete_UpdatePlaceSpliceTables,
				Obsolete_UpdatePlaceSpliceSpiders = this.Obsolete_UpdatePlaceSpliceSpiders,
				Obsolete_UpdatePlaceTieSymbols = this.Obsolete_UpdatePlaceTieSymbols,
				Obsolete_UpdatePlaceLabelSymbols = this.Obsolete_UpdatePlaceLabelSymbols,
				Obsolete_UpdateTakeOverBundleColors = this.Obsolete_UpdateTakeOverBundleColors,
				Obsolete_UpdateTakeOverCableColors = this.Obsolete_UpdateTakeOverCableColors,
				Obsolete_UpdateTakeOverSurfProtColors = this.Obsolete_UpdateTakeOverSurfProtColors,
				Obsolete_UpdateRoundBendRadius = this.Obsolete_UpdateRoundBendRadius,
				Obsolete_UpdateSubharnessPositions = this.Obsolete_UpdateSubharnessPositions,
				Obsolete_UserViews = this.Obsolete_UserViews?.Clone() as Common.CameraList,
				Obsolete_PatternOverride = this.Obsolete_PatternOverride?.Clone() as Common.PatternOverrideSettings
			};

			// The new instance builds its own removed-field handler in its constructor rather than
			// sharing the source's handler.
			return clone;
		}

		/// <summary>
		/// The constructor calls this before registering removed fields. Calling it later restores
		/// every value it sets here, but leaves the handler registrations in place.
		/// </summary>
		public override void Reset()
		{
			PreviewLayout = CommonSettings.Preview2DMode.FitToAllEntities;
			NailStyleIsStandard = true;
			NailSymbolId = GUIDVer.Empty;
			TranslationDictionary = new TransDictinarySetting();
			NailViewId = null;
			// Both sizes take the default AREA unit from Settings.GetUnits() at the time Reset
			// runs: 0.005 for the bundle point size and 0.003 for the nail size.
			CustomPointSize = new Core.Props.ValueHolder(0.005f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.AREA));
			NailSize = new Core.Props.ValueHolder(0.003f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.AREA));

			// Of the five template flags, only SaveCustomProps defaults to false.
			SaveDrawingFrame = true;
			SaveDrawingHeader = true;
			SaveCustomProps = false;
			SaveFreeGeometry = true;
			SaveTables = true;

			WirePath = false;
			BendRadius = false;

			Obsolete_UpdatePlaceConnSymbols = false;
			Obsolete_UpdatePlaceConnTables = false;
			Obsolete_UpdatePlaceSpliceSymbols = false;
			Obsolete_UpdatePlaceSpliceSpiders = false;
			Obsolete_UpdatePlaceSpliceTables = false;
			Obsolete_UpdatePlaceTieSymbols = false;
			Obsolete_UpdatePlaceLabelSymbols = false;
			Obsolete_UpdateTakeOverBundleColors = false;
			Obsolete_UpdateTakeOverCableColors = false;
			Obsolete_UpdateTakeOverSurfProtColors = true;
			Obsolete_UpdateRoundBendRadius = false;
			Obsolete_UpdateSubharnessPositions = true;
			// Fresh objects here mean a newly constructed instance never has null for these two,
			// but the UserViews callback can still replace the camera list with null.
			Obsolete_UserViews = new Common.CameraList();
			Obsolete_PatternOverride = new Common.PatternOverrideSettings();
		}



		/// <summary>
		/// Return the handler for removed field on Serialization
		/// </summary>
		public IVersionDeserializer RemovedFieldHandler
		{
			// Hands out the handler created in the constructor, typed as IVersionDeserializer, so
			// that version-aware loading can reach the removed-field registrations.
			get { return _removedFieldHandler; }
		}
	}
}
