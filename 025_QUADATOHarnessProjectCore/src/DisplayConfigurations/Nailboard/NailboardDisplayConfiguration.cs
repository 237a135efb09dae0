/*
 * Holds the nailboard display settings as items in the inherited _properties dictionary, keyed by
 * DisplayConfigurationSettingsName, with typed properties that read and write those entries. Init
 * runs after the base setup, adjusts the BOM table's default columns and passes the nailboard
 * items to SetDefaults. After deserialization, the harness table columns are brought up to date
 * and formulas are corrected. GetDefinitionFor maps a nailboard occurrence to every settings item
 * that applies to it. ImportFromSettings copies the obsolete flags and pattern overrides of a
 * NailboardSettings object onto the matching items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using StringBoolStringTriple = QUADATO.Harness.Core.Common.StringBoolStringTriple;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard
{
	[SerializedClass("nailboardStyle")]
	public class NailboardDisplayConfiguration : DisplayConfiguration
	{
		/// <summary>
		/// Hands the configuration to the base static helper and adds nothing of its own here.
		/// </summary>
		public static GUIDVerList GetListOfUsedLibraryItems(NailboardDisplayConfiguration displayConfiguration)
		{
			return DisplayConfiguration.GetListOfUsedLibraryItems(displayConfiguration);
		}

		/// <summary>
		/// Returns the base helper's success flag unchanged.
		/// </summary>
		public static bool SaveToFile(string fileName, NailboardDisplayConfiguration displayConfigType)
		{
			return DisplayConfiguration.SaveToFile(fileName, displayConfigType);
		}

		public NailboardDisplayConfiguration()
		{
			// The default name comes from a three-key LRS lookup, and it is set before Init so the
			// name is in place while the settings are built.
			_name = LRS.Instance["Studio", "DefaultNbDisplayConfigurationName", "Name"];
			Init();
		}

		/// <summary>
		/// Sealed, so the virtual call from the constructor always lands here and never reaches a
		/// more-derived override.
		/// </summary>
		protected sealed override void Init()
		{
			// Runs first because the lines below read the BOMTable entry, which this class never
			// registers itself.
			base.Init();
			// These nailboard-only items are collected locally and passed to SetDefaults at the
			// end, not written straight into _properties.
			DisplayConfigurationProperties properties = new DisplayConfigurationProperties
			{
				{DisplayConfigurationSettingsName.SurfaceProtections, new SurfaceProtectionsSettings()},
				{DisplayConfigurationSettingsName.HarnessesTable, new TableDisplayConfigurationSettings(typeof(OccNHarnessesTable),new HarnessesTableCols(true))},
				{DisplayConfigurationSettingsName.Harness, new HarnessSettings()},
				{DisplayConfigurationSettingsName.FanPoint, new FanPointSetting()},
				{DisplayConfigurationSettingsName.FanInPin, new FanInPinSettings()},
				{DisplayConfigurationSettingsName.FanOutPin, new FanOutPinSettings()},
				{DisplayConfigurationSettingsName.CableTie, new CableTieSettings()},
				{DisplayConfigurationSettingsName.Label, new LabelSettings()},
				{DisplayConfigurationSettingsName.ControlPoint, new ControlPointSettings()},
				{DisplayConfigurationSettingsName.Fuse, new FuseSettings()},
				{DisplayConfigurationSettingsName.Light, new LightSettings()},
				{DisplayConfigurationSettingsName.Capacitor, new CapacitorSettings()},
				{DisplayConfigurationSettingsName.Resistor, new ResistorSettings()},
				{DisplayConfigurationSettingsName.Splice, new SpliceSettings()},
				{DisplayConfigurationSettingsName.Loop, new LoopSettings()}
			};
			// The as-cast yields null if the stored item is not the BOM subtype, and the
			// null-conditional chains below then skip both column edits.
			var tableDispConfSettingsBOM = _properties[DisplayConfigurationSettingsName.BOMTable] as TableDisplayConfigurationSettingsBOM;
			// Only the first column whose Text is exactly "HarnessID" (case-sensitive) is switched
			// on. If no such column exists, nothing changes.
			var tableColumnSettingBom = tableDispConfSettingsBOM?.TableColumnSettings.FirstOrDefault(entry => entry.Text.Equals("HarnessID"));
			if (tableColumnSettingBom != null)
				tableColumnSettingBom.Value = true;

			// The same lookup for "CableUnitID", which is switched off in a fresh configuration.
			var tableColumnSettingBom_2 = tableDispConfSettingsBOM?.TableColumnSettings.FirstOrDefault(entry => entry.Text.Equals("CableUnitID"));
			if (tableColumnSettingBom_2 != null)
				tableColumnSettingBom_2.Value = false;
			// Called after the BOM column edits and before SetDefaults.
			SetMeToChildren();
			SetDefaults(properties);
		}

		/// <summary>
		/// Starts from the base list and appends the wire symbol's library item only when it is set
		/// and not empty. Distinct then drops repeats under GUIDVer equality: base [A, B] plus wire
		/// symbol B gives [A, B, B], which becomes [A, B].
		/// </summary>
		public override GUIDVerList GetListOfUsedLibraryItems()
		{
			var res = DisplayConfiguration.GetListOfUsedLibraryItems(this);
			if (WireSymbol.WireSymbolGuidVer != null && !WireSymbol.WireSymbolGuidVer.IsEmpty())
			{
				res.Add(WireSymbol.WireSymbolGuidVer);
			}
			return new GUIDVerList(res.Distinct());
		}


		/// <summary>
		/// Imports through the shared routine and tags the file as a Nailboard configuration.
		/// </summary>
		public override DisplayConfiguration FromFile(string fileName)
		{
			return ImportFromFile(fileName, DisplayConfigurationTypes.Nailboard);
		}

		/// <summary>
		/// Acts only when the item being added is BOMTable and its column list exists; any other
		/// name, or a null table or list, is a no-op.
		/// </summary>
		protected override void UpdateValuesForNewlyAddedSettingsItems(DisplayConfigurationSettingsName name)
		{
			if (name == DisplayConfigurationSettingsName.BOMTable
			    && BOMTable != null
			    && BOMTable.TableColumnSettings != null)
			{
				// Visits every column, so each column named "HarnessID" is hidden and each named
				// "CableUnitID" is shown; other columns keep their values.
				foreach (StringBoolStringTriple columnSetting in BOMTable.TableColumnSettings)
				{
					if (columnSetting.Text == "HarnessID")
					{
						columnSetting.Value = false;
					}

					if (columnSetting.Text == "CableUnitID")
					{
						columnSetting.Value = true;
					}
				}
			}
		}

		/// <summary>
		/// The base restore runs first so that the column update and formula correction work on the
		/// loaded items.
		/// </summary>
		public override void AfterDeserialize()
		{
			base.AfterDeserialize();
			// Rebuilds the harness table columns against the stored compatibility version of the
			// loaded data.
			HarnessesTable.UpdateColumns(new HarnessesTableCols(true), _compatibilityVersion);
			CorrectUvPFormulas();
		}

		#region Specific NailboardStyle Properties

		public SurfaceProtectionsSettings SurfaceProtections
		{
			get { return _properties[DisplayConfigurationSettingsName.SurfaceProtections] as SurfaceProtectionsSettings; }
			set { _properties[DisplayConfigurationSettingsName.SurfaceProtections] = value; }
		}

		/// <summary>
		/// The getter checks for the key first, unlike the other accessors here.
		/// </summary>
		public TableDisplayConfigurationSettings HarnessesTable
		{
			get {
				// When the key is missing, a new unregistered TableDisplayConfigurationSettings is
				// returned, so changes made to it are not kept in _properties.
				return !_properties.ContainsKey(DisplayConfigurationSettingsName.HarnessesTable)
					? new TableDisplayConfigurationSettings()
					: _properties[DisplayConfigurationSettingsName.HarnessesTable] as TableDisplayConfigurationSettings;
			}
			// Writing through the setter adds the entry or replaces it.
			set { _properties[DisplayConfigurationSettingsName.HarnessesTable] = value; }
		}

		public FanPointSetting FanPoint
		{
			// Like the other typed accessors below, this indexes _properties directly, and the
			// as-cast gives null when the stored item has a different type.
			get { return _properties[DisplayConfigurationSettingsName.FanPoint] as FanPointSetting; }
			set { _properties[DisplayConfigurationSettingsName.FanPoint] = value; }
		}

		public FanInPinSettings FanInPin
		{
			get { return _properties[DisplayConfigurationSettingsName.FanInPin] as FanInPinSettings; }
			set { _properties[DisplayConfigurationSettingsName.FanInPin] = value; }
		}

		public FanOutPinSettings FanOutPin
		{
			get { return _properties[DisplayConfigurationSettingsName.FanOutPin] as FanOutPinSettings; }
			set { _properties[DisplayConfigurationSettingsName.FanOutPin] = value; }
		}

		public CableTieSettings CableTie
		{
			get { return _properties[DisplayConfigurationSettingsName.CableTie] as CableTieSettings; }
			set { _properties[DisplayConfigurationSettingsName.CableTie] = value; }
		}

		public LabelSettings Label
		{
			get { return _properties[DisplayConfigurationSettingsName.Label] as LabelSettings; }
			set { _properties[DisplayConfigurationSettingsName.Label] = value; }
		}

		public ControlPointSettings ControlPoint
		{
			get { return _properties[DisplayConfigurationSettingsName.ControlPoint] as ControlPointSettings; }
			set { _properties[DisplayConfigurationSettingsName.ControlPoint] = value; }
		}

		/// <summary>
		/// Read and written like the others, but Init does not register this key itself.
		/// </summary>
		public FlatCableSettings FlatCable
		{
			get { return _properties[DisplayConfigurationSettingsName.FlatCable] as FlatCableSettings; }
			set { _properties[DisplayConfigurationSettingsName.FlatCable] = value; }
		}

		public FuseSettings Fuse
		{
			get { return _properties[DisplayConfigurationSettingsName.Fuse] as FuseSettings; }
			set { _properties[DisplayConfigurationSettingsName.Fuse] = value; }
		}

		public LightSettings Light
		{
			get { return _properties[DisplayConfigurationSettingsName.Light] as LightSettings; }
			set { _properties[DisplayConfigurationSettingsName.Light] = value; }
		}

		public ResistorSettings Resistor
		{
			get { return _properties[DisplayConfigurationSettingsName.Resistor] as ResistorSettings; }
			set { _properties[DisplayConfigurationSettingsName.Resistor] = value; }
		}

		public CapacitorSettings Capacitor
		{
			get { return _properties[DisplayConfigurationSettingsName.Capacitor] as CapacitorSettings; }
			set { _properties[DisplayConfigurationSettingsName.Capacitor] = value; }
		}

		public SpliceSettings Splice
		{
			get { return _properties[DisplayConfigurationSettingsName.Splice] as SpliceSettings; }
			set { _properties[DisplayConfigurationSettingsName.Splice] = value; }
		}

		public HarnessSettings Harness
		{
			get { return _properties[DisplayConfigurationSettingsName.Harness] as HarnessSettings; }
			set { _properties[DisplayConfigurationSettingsName.Harness] = value; }
		}

		/// <summary>
		/// Fixed for this class and used to tell nailboard configurations apart from other kinds.
		/// </summary>
		public override DisplayConfigurationTypes DisplayConfigurationType =>
			DisplayConfigurationTypes.Nailboard;

		public override UVPEnvironment UvpEnvironment =>
			UVPEnvironment.Nailboard;


		/// <summary>
		/// Copies each flag one-to-one, so Obsolete_PatternOverride must not be null and every
		/// target item must already exist in _properties. For each pattern kind, the Override flag
		/// is set before SetPattern is called.
		/// </summary>
		public void ImportFromSettings(NailboardSettings nailboardSettings)
		{
			// The placement flags for symbols and tables come from the obsolete update settings.
			ConnectorSymbol.Place = nailboardSettings.Obsolete_UpdatePlaceConnSymbols;
			ConnectorTable.Place = nailboardSettings.Obsolete_UpdatePlaceConnTables;
			SpliceSymbol.Place = nailboardSettings.Obsolete_UpdatePlaceSpliceSymbols;
			SpliceTable.Place = nailboardSettings.Obsolete_UpdatePlaceSpliceTables;
			SpiderDiagram.Place = nailboardSettings.Obsolete_UpdatePlaceSpliceSpiders;
			CableTieSymbol.Place = nailboardSettings.Obsolete_UpdatePlaceTieSymbols;

			Label.Place = nailboardSettings.Obsolete_UpdatePlaceLabelSymbols;
			// The three colour takeover flags go to SurfaceProtections.
			SurfaceProtections.ApplyColorForBundles = nailboardSettings.Obsolete_UpdateTakeOverBundleColors;
			SurfaceProtections.ApplyColorToSurfaceProtection = nailboardSettings.Obsolete_UpdateTakeOverSurfProtColors;
			SurfaceProtections.ApplyColorrForCables = nailboardSettings.Obsolete_UpdateTakeOverCableColors;
			ControlPoint.UpdateRoundBendRadius = nailboardSettings.Obsolete_UpdateRoundBendRadius;
			Harness.UpdateSubharnessPositions = nailboardSettings.Obsolete_UpdateSubharnessPositions;

			// Each pattern kind below follows the same pair: set the enable flag, then apply the
			// stored pattern.
			BraidedSleeve.Override = nailboardSettings.Obsolete_PatternOverride.BraidedSleeveOverrideEnable;
			BraidedSleeve.SetPattern(nailboardSettings.Obsolete_PatternOverride.BraidedSleevePattern);
			Bundle.Override = nailboardSettings.Obsolete_PatternOverride.BundleOverrideEnable;
			Bundle.SetPattern(nailboardSettings.Obsolete_PatternOverride.BundlePattern);
			Cable.Override = nailboardSettings.Obsolete_PatternOverride.CableOverrideEnable;
			Cable.SetPattern(nailboardSettings.Obsolete_PatternOverride.CablePattern);
			FlexTubing.Override = nailboardSettings.Obsolete_PatternOverride.FlexTubingOverrideEnable;
			FlexTubing.SetPattern(nailboardSettings.Obsolete_PatternOverride.FlexTubingPattern);
			Loom.Override = nailboardSettings.Obsolete_PatternOverride.LoomOverrideEnable;
			Loom.SetPattern(nailboardSettings.Obsolete_PatternOverride.LoomPattern);
			FlatCable.Override = nailboardSettings.Obsolete_PatternOverride.FlatCableOverrideEnable;
			FlatCable.SetPattern(nailboardSettings.Obsolete_PatternOverride.FlatCablePattern);
			ShrinkTubing.Override = nailboardSettings.Obsolete_PatternOverride.ShrinkTubingOverrideEnable;
			ShrinkTubing.SetPattern(nailboardSettings.Obsolete_PatternOverride.ShrinkTubingPattern);
			SurfaceProtection.Override = nailboardSettings.Obsolete_PatternOverride.SurfaceProtectionOverrideEnable;
			SurfaceProtection.SetPattern(nailboardSettings.Obsolete_PatternOverride.SurfaceProtectionPattern);
			WrapTape.Override = nailboardSettings.Obsolete_PatternOverride.WrapTapeOverrideEnable;
			WrapTape.SetPattern(nailboardSettings.Obsolete_PatternOverride.WrapTapePattern);
		}

		/// <summary>
		/// A null occurrence yields an empty sequence, and no failure is reported for it.
		/// </summary>
		public IEnumerable<DisplayConfigurationSettingsItem> GetDefinitionFor(OccBaseNailboard occ)
		{
			if (occ == null)
				yield break;
			// The failure is reported only when no item applies to the occurrence and the caller
			// enumerates to the end, because iterator code runs lazily. A caller that stops early,
			// for example with First(), never reaches it.
			bool any = false;
			// The any flag is set before each yield, so even one matching item keeps the failure
			// report from running.
			foreach (var item in GetMatchingDefinitions(occ))
			{
				any = true;
				yield return item;
			}
			if (!any)
				RedPillMod.FailByPET("Failed to get style definition for occurrence '{0}'".FormatMe(occ.GetTypeName()));
		}

		/// <summary>
		/// The checks are independent rather than else-if, so one occurrence can match several
		/// items, and they are yielded in this fixed order. For example, a connector symbol yields
		/// ConnectorSymbol and then WireSymbol, plus any item whose base type it also matches.
		/// </summary>
		private IEnumerable<DisplayConfigurationSettingsItem> GetMatchingDefinitions(OccBaseNailboard occ)
		{
			// A splice point matches here; component symbols and tables get the splice symbol and
			// table items further down.
			if (occ is OccNSplicePoint)
				yield return Splice;
			if (occ is OccNBaseComponentSymbol)
				yield return SpliceSymbol;
			if (occ is OccNSpliceSpider)
				yield return SpiderDiagram;
			if (occ is OccNBaseComponentTable)
				yield return SpliceTable;
			if (occ is IOccNLabelPoint)
				yield return Label;
			if (occ is OccNLabelSymbol)
				yield return LabelSymbol;
			if (occ is IOccNTiePoint)
				yield return CableTie;
			if (occ is OccNTieSymbol)
				yield return CableTieSymbol;
			if (occ is OccNConnectorSymbol)
				yield return ConnectorSymbol;
			if (occ is OccNConnectorTable)
				yield return ConnectorTable;
			if (occ is OccNControlPathTable)
				yield return ControlPathTable;
			if (occ is OccNWireRunTable)
				yield return WireTable;
			if (occ is OccNSurfProtectionTable)
				yield return SurfaceProtectionTable;
			if (occ is OccNPatternLegendTable)
				yield return SurfaceProtectionLegendTable;
			if (occ is OccNBOMTable)
				yield return BOMTable;
			if (occ is OccNHarnessesTable)
				yield return HarnessesTable;
			if (occ is IFanPoint)
				yield return FanPoint;
			// A pin matches this check as well as the next one, so it yields FanInPin and then
			// FanOutPin.
			if (occ is OccNFanInPin || occ is OccNPin)
				yield return FanInPin;
			if (occ is OccNPin)
				yield return FanOutPin;
			if (occ is OccNLeadingElement)
				yield return LeadingPart;
			// A control point yields ControlPoint here and Harness near the end of the list.
			if (occ is OccNControlPoint)
				yield return ControlPoint;
			if (occ is OccNBOMAnnotation)
				yield return BomAnnotation;
			if (occ is OccNAnnotation)
				yield return Annotation;
			if (occ is OccNLoom)
				yield return Loom;
			if (occ is OccNWrapTape)
				yield return WrapTape;
			if (occ is OccNFlexTubing)
				yield return FlexTubing;
			if (occ is OccNBraidedSleeve)
				yield return BraidedSleeve;
			if (occ is OccNShrinkTubing)
				yield return ShrinkTubing;
			if (occ is OccNTwist)
				yield return Twist;
			if (occ is OccNBundle)
				yield return Bundle;
			if (occ is OccNSurfaceProtection)
				yield return SurfaceProtection;
			// Cable forks share the Cable item with cables.
			if (occ is OccNCable || occ is OccNCableFork)
				yield return Cable;
			if (occ is OccNFlatCable)
				yield return FlatCable;
			// Bundles, cables, cable forks and flat cables also get SurfaceProtections after their
			// own item. A bundle, for example, yields Bundle and then SurfaceProtections.
			if (occ is OccNBundle || occ is OccNCable || occ is OccNCableFork || occ is OccNFlatCable)
				yield return SurfaceProtections;
			if (occ is OccNConnectorSymbol)
				yield return WireSymbol;
			if (occ is OccNControlPoint)
				yield return Harness;
			// These checks come last, so when an occurrence also matches a more specific type, the
			// part and generic symbol items follow its specific items.
			if (occ is OccNPart)
				yield return PartSymbol;
			if (occ is OccNSymbolLib)
				yield return GenericSymbol;
		}

		#endregion
	}
}
