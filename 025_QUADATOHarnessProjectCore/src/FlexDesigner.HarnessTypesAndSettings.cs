/*
 * Provides the harness-specific parts of a designer: the fixed set of occurrence types a workspace
 * can hold and their localized names, static fill-ratio checks for bundle coverings and leading
 * parts, harness and cable-unit lists, settings, and a save-as routine. GetFillRatio picks a size
 * value and a set of related occurrences for each occurrence kind and passes both to
 * CalculateFillRatio, and IsMinFilled compares that ratio with a minimum-to-outer diameter share.
 * The harness and cable-unit lists come from live occurrences while the designer is open and from
 * stored data otherwise. SaveAsDesigner writes this designer under a new name, then re-reads the
 * old file as a fresh designer and registers it in the project under the same variant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.IO;
using System.Data;
using System.Windows.Forms;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.PlatformCore.PlatformData;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.ProjectCore {
    /// <summary>
    /// Base class for Workspace and Workdesk. 
    /// </summary>
    public abstract partial class FlexDesigner : FlexBaseDesigner {
        /// <summary>
        /// Builds a new list on each call, so callers may change it freely. Order matters for the
        /// OccCable/OccCableAH pair as marked. The last four entries are the SpecialComponents
        /// types, whose simple names repeat earlier entries such as OccLight.
        /// </summary>
        public static List<Type> GetWorkspaceTypesForHarness() {
            List<Type> ret = new List<Type> {
                typeof ( OccConnector ),
                typeof ( OccConnectorEC ),
                typeof ( OccWire ),
                typeof ( OccWireEC ),
                typeof ( OccSplice ),
                typeof ( OccSpliceEC ),
                typeof ( OccFuse ),
                typeof ( OccFuseEC ),
                typeof ( OccLight ),
                typeof ( OccLightEC ),
                typeof ( OccCapacitor ),
                typeof ( OccCapacitorEC ),
                typeof ( OccResistor ),
                typeof ( OccResistorEC ),
                typeof ( OccLoom ),
                typeof ( OccLoomEC ),
                typeof ( OccWrapTape ),
                typeof ( OccWrapTapeEC ),
                typeof ( OccFlexTubing ),
                typeof ( OccFlexTubingEC ),
                typeof ( OccSurfaceProtection ),
                typeof ( OccSurfaceProtectionEC ),
                typeof ( OccBraidedSleeve ),
                typeof ( OccBraidedSleeveEC ),
                typeof ( OccShrinkTubing ),
                typeof ( OccShrinkTubingEC ),
                typeof(OccCable), // must be before OccCableAH
                typeof(OccCableAH), // must be after OccCable
                typeof ( OccCableForked ),
                typeof ( OccCableForkedEC ),
                typeof ( OccFlatCable ),
                typeof ( OccFlatCableEC ),
                typeof ( OccCustomAttachedPart ),
                typeof ( OccCustomAttachedPartEC ),
                typeof ( OccCavityPlug ),
                typeof ( OccCavityPlugEC ),
                typeof ( OccMultiplePinSeal ),
                typeof ( OccMultiplePinSealEC ),
                typeof ( OccCavitySeal ),
                typeof ( OccCavitySealEC ),
                typeof ( OccWireTerminal ),
                typeof ( OccWireTerminalEC ),
                typeof ( OccTie ),
                typeof ( OccTieFlat ),
                typeof ( OccTieEC ),
                typeof ( OccLabel ),
                typeof ( OccLabelFlat ),
                typeof ( OccLabelEC ),
                typeof ( OccLeadingPart ),
                typeof ( OccLeadingPartEC ),
                typeof ( OccGrommet ),
                typeof ( OccGrommetEC ),
                typeof ( OccClip ),
                typeof ( OccClipEC ),
                typeof ( OccPart ),
                typeof ( OccPartEC ),
                typeof ( OccBackShell ),
                typeof ( OccBackShellEC ),
                typeof ( OccHousing ),
                typeof ( OccHousingEC ),
                typeof ( OccAssembly ),
                typeof ( OccAssemblyEC ),
                typeof ( OccDevice ),
                typeof ( OccDeviceEC ),
                typeof ( QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents.OccLight ),
                typeof ( QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents.OccCapacitor ),
                typeof ( QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents.OccResistor ),
                typeof ( QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents.OccFuse )
            };
            return ret;
        }
        /// <summary>
        /// Collection of Possible Work Space Components type mapped to its Localizable name.
        /// </summary>
        /// <returns></returns>
        public static SortedDictionary<string, string> GetWorkspaceTypesNamesForHarness() {
            // Keys are localized display names and values are type names, so the dictionary is
            // sorted by display text.
            SortedDictionary<string, string> ret = new SortedDictionary<string, string>();
            List<Type> types = GetWorkspaceTypesForHarness();
            foreach ( Type wt in types ) {
                // The type name is passed as both the second and third indexer argument. Assigning
                // through the indexer rather than Add means entries with equal display names
                // collapse into one instead of throwing. For example, both OccLight types have
                // Name "OccLight", so they produce a single entry.
                ret[Singleton<LRS>.Instance["Studio", wt.Name, wt.Name]] = wt.Name;
            }
            // These seven OccConnectableObject_* names are not types in the list above. They are
            // added with the same key scheme so they appear alongside the types.
            ret[Singleton<LRS>.Instance["Studio", "OccConnectableObject_Terminal", "OccConnectableObject_Terminal"]] = "OccConnectableObject_Terminal";
            ret[Singleton<LRS>.Instance["Studio", "OccConnectableObject_Connector", "OccConnectableObject_Connector"]] = "OccConnectableObject_Connector";
            ret[Singleton<LRS>.Instance["Studio", "OccConnectableObject_CO", "OccConnectableObject_CO"]] = "OccConnectableObject_CO";
            ret[Singleton<LRS>.Instance["Studio", "OccConnectableObject_WireTerminal", "OccConnectableObject_WireTerminal"]] = "OccConnectableObject_WireTerminal";
            ret[Singleton<LRS>.Instance["Studio", "OccConnectableObject_SensorSwitchPushbutton", "OccConnectableObject_SensorSwitchPushbutton"]] = "OccConnectableObject_SensorSwitchPushbutton";
            ret[Singleton<LRS>.Instance["Studio", "OccConnectableObject_RelayContactor", "OccConnectableObject_RelayContactor"]] = "OccConnectableObject_RelayContactor";
            ret[Singleton<LRS>.Instance["Studio", "OccConnectableObject_SignalDevice", "OccConnectableObject_SignalDevice"]] = "OccConnectableObject_SignalDevice";
            return ret;
        }

        /// <summary>
        /// Calculates the common property "RelativeFree"
        /// </summary>
        public static float GetFillRatio ( BaseOccurrence bo, FlexDesigner wsp ) {
            // radius holds whatever size measure each branch reads, mostly a diameter, and is
            // passed as the first argument of CalculateFillRatio. masters stays null unless a
            // branch names its own source occurrences. A null value means slaved control paths are
            // gathered further down.
            float radius; IEnumerable<BaseOccurrence> masters = null;
            if ( bo is OccVirtualLeadingPath ) {
                radius = (bo as OccVirtualLeadingPath).MaxDiameter;
            } else if ( bo.GetType() == typeof ( OccTie ) ) {
                var tie = bo as OccTie;
                radius = tie.MaxDiameter;
                // For a tie, the masters handed to CalculateFillRatio are its master bundles, not
                // control paths.
                masters = wsp.GetMasterOccsIs<OccBundle>(tie);
            } else {
                switch ( bo ) {
                    // Pattern cases are tried in order and the first match wins.
                    case OccCableAH cahBo:
                        // Doubling the radius gives a diameter, matching the diameter values the
                        // other branches read.
                        radius = cahBo.Radius * 2;
                        break;
                    case OccLoom loom:
                        radius = ( float )loom.MaxDiameter;
                        break;
                    case OccBraidedSleeve braidedSleeve:
                        radius = ( float )braidedSleeve.DiameterInterval.NumVal;
                        break;
                    case OccShrinkTubing shrinkTubing:
                        radius = ( float )shrinkTubing.BeforeShrink.NumVal;
                        break;
                    case OccFlexTubing flexTubing:
                        radius = ( float )flexTubing.InnerDiameter;
                        // The inner diameter is scaled by the percentage limit. For example, inner
                        // diameter 20 with FillRatioMax 80 gives 20 * 80 * 0.01 = 16.
                        radius *= ( float )flexTubing.FillRatioMax_VH.NumVal * 0.01f;
                        break;
                    // Special components compute their ratio here and return directly, bypassing
                    // CalculateFillRatio.
                    case OccSpecialComponentBase spcBo:
                        var bundles = wsp.GetMasterOccsIs<OccBundle, OccBundle>(bo);
                        if ( bundles.IsEmpty() )
                            return 0;
                        // Preleha prvni oddilova, ktery je mensi, nez KOS. Ta je vhodna, pro kalkulaci ratio !!!
                        foreach ( var bundle in bundles ) {
                            // Bundles are scanned in the order returned, and the first whose
                            // RadiusOrig is below the component radius is used. For example,
                            // component radius 6 over bundle radius 4 gives 6 / 4 * 100 = 150. A
                            // qualifying bundle therefore always yields a value above 100, and no
                            // qualifying bundle yields 0.
                            if ( bundle.RadiusOrig < spcBo.Radius ) {
                                return spcBo.Radius / bundle.RadiusOrig * 100f;
                            }
                        }
                        return 0;
                    case OccPointLeadingPart ptLeadingPart:
                        radius = ptLeadingPart.MaxDiameter;
                        // Leading parts use all their master control paths, with no configuration
                        // filter.
                        masters = wsp.GetMasterOccsIs<OccControlPath>(bo);
                        break;
                    default:
                        // Any other occurrence kind has no fill ratio and reports 0.
                        return 0;
                }
            }
            // This is reached with masters still null by the virtual leading path, cable AH, loom,
            // braided sleeve, shrink tubing and flex tubing branches.
            if ( masters == null ) {
                if ( bo is OccSurfaceProtectionBase ) {
                    // Each master bundle of a surface protection is evaluated on its own, and the
                    // largest ratio is returned.
                    var bundlez = wsp.GetMasterOccs(bo).Where(t => t is OccBundle).ToList<OccBundle>();
                    // With no master bundle, masters stays null and is passed as null to
                    // CalculateFillRatio below.
                    if ( bundlez.Count > 0 ) {
                        float max = 0f;
                        foreach ( var bundle in bundlez ) {
                            // Only control paths belonging to the active electrical configuration
                            // of their own parent designer are counted. If that parent is missing,
                            // the null-conditional passes null to IsPartOfConfiguration.
                            masters = wsp.GetSlavedOccsIs<OccControlPath>(bundle).Where(w => w.IsPartOfConfiguration(w.GetParentOrganizer<FlexDesigner>()?._activeElectricalConfig));
                            max = Math.Max(CalculateFillRatio(radius, masters, wsp), max);
                        }
                        return max;
                    }
                } else
                    masters = wsp.GetSlavedOccsIs<OccControlPath>(bo).Where(w => w.IsPartOfConfiguration(w.GetParentOrganizer<FlexDesigner>()?._activeElectricalConfig));
            }
            return CalculateFillRatio(radius, masters, wsp);
        }

        /// <summary>
        /// Only these four occurrence kinds carry a minimum-fill requirement, so every other
        /// occurrence passes.
        /// </summary>
        public static bool IsMinFilled ( BaseOccurrence bo, FlexDesigner wsp ) {
            if ( !Core.Utils.Utils.IsTypeof<OccPointLeadingPart>( bo ) && !Core.Utils.Utils.IsTypeof<OccVirtualLeadingPath>( bo ) && !Core.Utils.Utils.IsTypeof<OccShrinkTubing>( bo ) && !Core.Utils.Utils.IsTypeof<OccBraidedSleeve>( bo ) )
                return true;
            // The ratio is computed before the branches below, even for cases that then return
            // true early.
            float fillRatio = GetFillRatio(bo, wsp);
            float minObdelnik = 0, outerD = 0;
            if ( bo is OccVirtualLeadingPath ) {
                // A virtual leading path with no slaved control path has no fill requirement.
                if ( !wsp.GetSlavedOccsIs<OccControlPath>(bo).Any() )
                    return true; // VoidPapirovy nema pozadavek na FR
                minObdelnik = ( bo as OccVirtualLeadingPath ).MinDiameter;
                outerD = ( bo as OccVirtualLeadingPath ).MaxDiameter;
            } else if ( bo is OccPointLeadingPart ) {
                // Unlike the virtual path, a point leading part checks its master control paths.
                if ( !wsp.GetMasterOccsIs<OccControlPath>(bo).Any() )
                    return true;
                minObdelnik = ( bo as OccPointLeadingPart ).MinDiameter;
                outerD = ( bo as OccPointLeadingPart ).MaxDiameter;
            } else if ( bo is OccShrinkTubing ) {
                // When no master bundle exists, both diameters stay 0 and the check further down
                // returns true.
                var masterBundle = wsp.GetMasterOccsFirstIs<OccBundle>(bo) as OccBundle;
                if ( masterBundle != null ) {
                    if ( !wsp.GetSlavedOccsIs<OccControlPath>(masterBundle).Any() )
                        return true; // Svazek ma zadne CP
                    minObdelnik = ( float )( bo as OccShrinkTubing ).ShrinkDiameter.NumVal;
                    // The outer diameter is the pre-shrink size, the same value GetFillRatio uses
                    // for shrink tubing.
                    outerD = ( float )( bo as OccShrinkTubing ).BeforeShrink.NumVal;
                }
            } else if ( bo is OccBraidedSleeve ) {
                var masterBundle = wsp.GetMasterOccsFirstIs<OccBundle>(bo) as OccBundle;
                if ( masterBundle != null ) {
                    if ( !wsp.GetSlavedOccsIs<OccControlPath>(masterBundle).Any() )
                        return true;
                    // The lower bound of the diameter interval is the minimum, and its nominal
                    // value is the outer diameter.
                    minObdelnik = ( float )( bo as OccBraidedSleeve ).DiameterInterval.NumVal_Lower;
                    outerD = ( float )( bo as OccBraidedSleeve ).DiameterInterval.NumVal;
                }
            }
            if ( outerD == 0 )
                return true; // Nelze urcit pozadavek
            // The required ratio is the minimum diameter as a percentage of the outer one. For
            // example, minimum 10 and outer 40 give 10 / (40 / 100) = 25, so the check passes when
            // the fill ratio is at least 25.
            return ( minObdelnik / ( outerD / 100 ) ) <= fillRatio;
        }
        /// <summary>
        /// Returns dictionary with &lt;OccHarness.ID, OccHarness.Name> for all OccHarness instances.
        /// </summary>
        public Dictionary<string, string> HarnessesIDs {
            get {
                // While open, the dictionary is built from live harness occurrences, and
                // ToDictionary throws if two share an ID. Otherwise the stored HARNESSES_DATA
                // block is deserialized as a StringPairList and converted with GetDict.
                if ( IsOpened )
                    return GetOrganizerOccurrences<OccHarness, OccHarness>(true).ToDictionary(( hs ) => hs.ID, ( hs ) => hs.Name);
                else
                    return ReadHrnsOrCuData<Dictionary<string, string>, StringPairList>(HARNESSES_DATA, ( deseerialized ) => 
                    deseerialized.GetDict());
            }
        }

        /// <summary>
        /// Returns dictionary with &lt;OccCableUnit.ID, OccCableUnit.Name> for all OccCableUnit instances.
        /// </summary>
        public StringStringBoolTripleList CableUnitsIDs {
            get {
                // Live data is used only when the designer is open and _data is loaded. Each
                // triple is built as (Name, ID, IsValid()), so the name comes first.
                if ( IsOpened && _data != null )
                    return new StringStringBoolTripleList(GetOrganizerOccurrences<OccCableUnit, OccCableUnit>(true).Select(( cu ) => new StringStringBoolTriple(cu.Name, cu.ID, cu.IsValid())));
                else
                    return CableUnitsIDsOffLine;
            }
        }
        /// <summary>
        /// Returns dictionary with &lt;OccCableUnit.ID, OccCableUnit.Name> od offline data if not opened etc.
        /// </summary>
        public StringStringBoolTripleList CableUnitsIDsOffLine {
            get {
                // A null deserialization result is replaced by an empty list.
                return ReadHrnsOrCuData<StringStringBoolTripleList, StringStringBoolTripleList>(CABLEUNITS_DATA, ( deserialized ) => deserialized ?? new StringStringBoolTripleList());
            }
        }
        public event EventHandler DesignerSettingsChanged;
        protected void OnDesignerSettingsChanged ( ) {
            // Subscribers are checked for null before invoking, so raising the event with no
            // handlers does nothing.
            if ( DesignerSettingsChanged != null )
                DesignerSettingsChanged ( this, EventArgs.Empty );
        }
        /// <summary>
        /// Settings for the workspace.
        /// </summary>
        public DesignerSettings Settings {
            get {
                // Returns null while no designer data is loaded.
                return ( _data == null ) ? null : ( _data as FlexDesignerData ).Settings;
            }
            set {
                ( _data as FlexDesignerData ).Settings = value;
                // After the settings are replaced, every control path recomputes its radius before
                // the event fires. Handlers therefore see radii that already reflect the new
                // settings.
                foreach ( OccControlPath cp in GetOrganizerOccurrencesIs<OccControlPath, OccControlPath>() ) {
                    cp.UpdateCPRadius2 ( true);
                }
                OnDesignerSettingsChanged ( );
            }
        }
        /// <summary>
        /// Get Workspace <see cref="DesignerSettings"/>.
        /// </summary>
        /// <returns><see cref="DesignerSettings"/> of the Workspace.</returns>
        protected override ICloneable GetSettings ( ) {
            // Returns the live Settings object, which is null when no data is loaded.
            return Settings;
        }
        /// <summary>
        /// Tasks collection
        /// </summary>	
        public TaskList Tasks {
            get { return _tasks; }
            internal set { _tasks = value; }
        }

        /// <summary>
        /// Contains operational data for the Workspace/Workdesk.
        /// </summary>
        public FlexDesignerData DesignerData => _data as FlexDesignerData;
        /// <summary>
        /// Reads the coordinate system from GetData on each access.
        /// </summary>
        public OccCenterPlanes CoordinateSystem => GetData().CoordinateSystem;
        /// <summary>
        /// Returns null when no designer data is loaded.
        /// </summary>
        public PlatformData PlatformData => DesignerData?.PlatformData;

        /// <summary>
        /// Macro function for SaveAs, returns new FlexDesigner object
        /// </summary>
        [APIMacroFunction(APIMacroFunctionAttribute.APIMacroFunctionStatus.InUse)]
        public FlexDesigner SaveAsDesigner ( string newName ) {
            Log.WriteVerbose ( "SaveAs, Type: {0}, OldName: {1}, NewName: {2}, ID: {3}", ToString ( ), Name, newName, ID );
            // Saving under the current name does nothing and returns null.
            if ( newName == Name )
                return null;
            // ID and Name are captured first because WriteAs moves this object to the new name.
            // The old values are still needed for the ID change and to reopen the original file.
            string oldId = ID; string oldName = Name;
            FlexVariant variant = GetVariant ( );
            // Without a variant nothing is written and null is returned. If WriteAs fails, null is
            // returned as well.
            if ( variant != null && WriteAs ( newName ) ) {
                // Updates the project's organizer entry from the old ID to this object's new ID
                // and name.
                Project.ChangeOrganizerID ( oldId, ID, Name );
                FlexDesigner result = null;
                // The file extension decides whether the re-created designer is a workspace or a
                // workdesk.
                switch(GetFileExtension()) {
                    case "hxw":
                        // The new object is built with the old name, so it stands for the original
                        // file, while this instance now stands for the new one.
                        result = new FlexWorkspace(oldName, Project);
                        break;
                    case "hxd":
                        result = new FlexWorkdesk(oldName, Project);
                        break;
                }
                result.Project = Project;
                // The re-read designer is added to the project under the original variant only if
                // reading succeeds. It is returned either way.
                if ( result.Read(DataReaderRequest.Common) ) {
                    switch(GetFileExtension()) {
                        case "hxw":
                            Project.AddWorkspace(( FlexWorkspace )result, variant);
                            break;
                        case "hxd":
                            Project.AddWorkdesk(( FlexWorkdesk )result, variant);
                            break;
                    }
                }
                // This object, now under the new name, is recorded as an added entity and written
                // again.
                Project.AddedEntities.Add ( this );
                Write ( );
                return result;
            }
            return null;
        }
    }
}
