/*
 * Brings a generic part's property set up to the current props version by applying ordered
 * migration steps in place. Upgrade is an iterator: nothing runs until the result is enumerated,
 * and it then yields the single part. Each private step changes the part's properties or part
 * names and then sets PropsVersion to its end version, so the next version check sees the new
 * value. The steps are not bounded by targetVersion: once the part is below the target, every step
 * whose threshold the part has not reached runs, up to 9003.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.StdProviders.MasterData;

namespace QUADATO.Harness.AppCore
{
    /// <summary>
    /// Upgrade methods for properties.
    /// </summary>
    public class PropsUpgrade : IDataUpgrade
    {
        /// <summary>
        /// Upgrade part props to target version, if needed.
        /// </summary>
        /// <param name="upgradedPartData">Container of part stub database object.</param>
        /// <param name="targetVersion">Target version for upgrade.</param>
        /// <param name="provider">Library provider.</param>
        /// <returns>Upgraded generic part.</returns>
        public IEnumerable<GenericPart> Upgrade(IUpgradePartItem upgradedPartData, int targetVersion, ILibraryProvider provider)
        {
            GenericPart part = upgradedPartData.Part;

            // A part already at or past the target is yielded unchanged and no log entry is
            // written.
            if (part.PropsVersion >= targetVersion)
            {
                yield return part;
                yield break;
            }

            Log.Write($"Props update for part {part.GuidVer}", Log.VerbosityLevel.Debug);

            // These checks are independent ifs rather than else-ifs, so a part runs every step
            // from its own version onward. For example, a part at 6000 skips the first step, and
            // 6000To6001 sets it to 6001, so the 9000, 9001, 9002 and 9003 steps all run after it.
            if (part.PropsVersion < 6000)
            {
                UpgradeVersion_4001To6000(part);
            }

            if (part.PropsVersion < 6001)
            {
                UpgradeVersion_6000To6001(part);
            }

            if (part.PropsVersion < 9000)
            {
                UpgradeVersion_6001To9000(part);
            }

            if (part.PropsVersion < 9001)
            {
                UpgradeVersion_9000To9001(part);
            }

            if (part.PropsVersion < 9002)
            {
                UpgradeVersion_9001To9002(part);
            }

            if (part.PropsVersion < 9003)
            {
                UpgradeVersion_9002To9003(part);
            }

            yield return part;
        }

        /// <summary>
        /// Prepare for upgrade
        /// </summary>
        public void PrepareForUpgrade() { }

        private void UpgradeVersion_4001To6000(GenericPart part)
        {
            // PART_TYPE_DATA_ID is only added when missing, seeded from the GEN_DATA string or an
            // empty string when GEN_DATA is absent.
            if (!part.Properties.Contains(FLEX_PROPERTY.PART_TYPE_DATA_ID))
            {
                Property genDataProp = part.Properties[FLEX_PROPERTY.GEN_DATA];
                string genDataVal = (genDataProp != null) ? genDataProp.ValueHolder.StrVal : "";
                part.Properties[FLEX_PROPERTY.PART_TYPE_DATA_ID] = new Property(FLEX_PROPERTY.PART_TYPE_DATA_ID, new ValueHolder(genDataVal));
            }

            // Maps non-USER system property definitions by name so stored properties can be
            // matched to the current definition. ToDictionary throws if two such definitions share
            // a name.
            Dictionary<string, PropID> propIdDict = PropDefArray.Instance.GetSystemPropDefs()
                .Select(pd => (PropID)pd)
                .Where(pid => !pid.Type.HasFlag(PROP_TYPE.USER))
                .ToDictionary(p => p.Name, p => p);

            // Iterates a snapshot because the loop removes and re-inserts entries of
            // part.Properties.
            foreach (Property prop in part.Properties.Values.ToList())
            {
                PropID curPropId = prop.PropDef;
                // A property whose name matches a system definition but whose id differs is
                // re-keyed. It is removed under the old id, given a new PropDef and stored again
                // under that PropDef.
                if (propIdDict.TryGetValue(curPropId.Name, out PropID newPropId) && !curPropId.Equals(newPropId))
                {
                    part.Properties.Remove(curPropId);
                    PropDef newPropDef = new PropDef(newPropId);
                    prop.PropDef = newPropDef;
                    part.Properties[newPropDef] = prop;
                }

                // The unit class is read after any re-keying, so it comes from the current
                // definition.
                UNIT_CLASS unitClass = prop.PropDef.Unit_Class;
                if (unitClass == UNIT_CLASS.BOOL && prop.ValueHolder.IsStrValEmpty())
                {
                    prop.ValueHolder.Boolean = false;
                }

                // Properties with unit class NONE or AREA lose interval support and are re-parsed
                // from their own string form.
                if (unitClass == UNIT_CLASS.NONE || unitClass == UNIT_CLASS.AREA)
                {
                    prop.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.NO_INTERVAL;
                    prop.Parse(prop.ValueString());
                }
            }

            // Missing GUID properties are dropped by WhereNotNull, and dashes are stripped from
            // the values of the ones that remain.
            IEnumerable<Property> guidProperties = new List<Property>()
        {
            part.Properties[FLEX_PROPERTY.PART_GUID],
            part.Properties[FLEX_PROPERTY.GUID_REFER]
        }
        .WhereNotNull();

            guidProperties.ForEach(guidProp => guidProp.ValueHolder.StrVal = guidProp.ValueHolder.StrVal.Replace("-", ""));

            string articleName = null;
            if (part.Properties.Contains(FLEX_PROPERTY.EMD_ARTICLE_NAME))
            {
                articleName = part.Properties[FLEX_PROPERTY.EMD_ARTICLE_NAME].ValueString();
            }

            // Custom part names from company "ERP" fill EMD_ARTICLE_NAME only when that property
            // is absent or empty.
            List<PartnameValue> ercPNames = part.PartNames
                .Where(pnv => pnv.Company == "ERP" && pnv.Type == PartnameType.Custom)
                .ToList();

            if (ercPNames.Count > 0 && articleName.IsNullOrEmpty())
            {
                articleName = ercPNames.Select(p => p.Name).Aggregate(" ");
                part.Properties[FLEX_PROPERTY.EMD_ARTICLE_NAME] = new Property(FLEX_PROPERTY.EMD_ARTICLE_NAME, new ValueHolder(articleName));
            }

            part.PropsVersion = 6000;
        }

        private void UpgradeVersion_6000To6001(GenericPart part)
        {
            // A thickness stored in meters has its number multiplied by 1000, so 0.002 becomes 2.
            if (part.Properties.Contains(FLEX_PROPERTY.THICKNESS)
                && part.Properties[FLEX_PROPERTY.THICKNESS] is Property p
                && p.ValueHolder != null && p.ValueHolder.UNIT == (int)UNIT.METER)
            {
                p.ValueHolder.NumVal *= 1000;
            }

            part.PropsVersion = 6001;
        }

        private void UpgradeVersion_6001To9000(GenericPart part)
        {
            // This step applies only to function templates that have a wire dimension, and only
            // while the write provider is a MasterDataProvider. An unsupported cross-section unit
            // is replaced by the platform's default area unit, or by SQUARE_MILLIMETER if that
            // unit is also unsupported.
            if (part.PartType == CategoryType.FuncTemplate && LibrarySystem.ProviderWrite is MasterDataProvider
                && part.Properties.Contains(FLEX_PROPERTY.TEMPLATE_WIRE_DIMENSION))
            {
                ValueHolder valueHolder = part.Properties[FLEX_PROPERTY.TEMPLATE_WIRE_DIMENSION].ValueHolder;
                if (!FuncTemplateWireDimensionSolver.IsCrossSectionUnitSupportedInPlatform((UNIT)valueHolder.UNIT, out _))
                {
                    UNIT platformUnit = Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.AREA.ToUnitClass()).UnitID;
                    if (!FuncTemplateWireDimensionSolver.IsCrossSectionUnitSupportedInPlatform(platformUnit, out _))
                    {
                        platformUnit = UNIT.SQUARE_MILLIMETER;
                    }

                    valueHolder.UNIT = (int)platformUnit;
                }
            }

            part.PropsVersion = 9000;
        }

        private void UpgradeVersion_9000To9001(GenericPart part)
        {
            try
            {
                // Each name keeps its position in PartNames so the updated value can be written
                // back to the same slot. Skip(1) leaves the first entry untouched. Grouping by
                // type means company names only have to be unique among names of the same type.
                IEnumerable<IGrouping<PartnameType, (PartnameValue partValue, int index)>> partNamesByType = part.PartNames
                    .Select((partValue, index) => (partValue, index))
                    .Skip(1)
                    .GroupBy(p => p.partValue.Type);
                foreach (IGrouping<PartnameType, (PartnameValue partValue, int index)> partNameGroup in partNamesByType)
                {
                    List<(PartnameValue partValue, int index)> partNames = partNameGroup.ToList();

                    // Starts with the distinct companies of the group. Each entry's resulting
                    // company is appended, so later entries in the group also avoid it.
                    List<string> usedCompanyNames = partNames
                        .Select(p => p.partValue.Company)
                        .Distinct()
                        .ToList();
                    foreach ((PartnameValue partValue, int index) in partNames)
                    {
                        string curCompanyName = partValue.Company;
                        List<string> otherCompanyNames = usedCompanyNames
                            .Where(comp => comp != curCompanyName)
                            .ToList();

                        PartnameValue updatedPartNameValue = partValue;
                        // The company name is made unique within a 30-character limit, and the
                        // part name is trimmed to 255 characters.
                        updatedPartNameValue.Company = PartNameHelperMethods.GetUniqueCompanyName(curCompanyName, otherCompanyNames, 30);
                        updatedPartNameValue.Name = partValue.Name.TrimStringFromRight(255);
                        // Writing the value back by index is what stores the change in the part.
                        part.PartNames[index] = updatedPartNameValue;

                        usedCompanyNames.Add(updatedPartNameValue.Company);
                    }
                }
            }
            catch (Exception e)
            {
                // On failure the error is logged and PropsVersion still advances to 9001, so this
                // step is not attempted again.
                Log.Error("Unable to change company name during UpgradeVersion_9000To9001. Part: " + part.Name, e);
            }

            part.PropsVersion = 9001;
        }

        private void UpgradeVersion_9001To9002(GenericPart part)
        {
            // Applies PropertyList.IndexPropsWithSameName to the user-defined properties.
            PropertyList.IndexPropsWithSameName(part.PropertiesUserDefined);

            part.PropsVersion = 9002;
        }

        private void UpgradeVersion_9002To9003(GenericPart part)
        {
            // EMD_PARTNAME is removed from Cable parts only. The version still advances for every
            // part type.
            if (part.PartType == CategoryType.Cable && part.Properties.Contains(FLEX_PROPERTY.EMD_PARTNAME))
            {
                part.Properties.Remove(FLEX_PROPERTY.EMD_PARTNAME);
            }

            part.PropsVersion = 9003;
        }
    }
}
