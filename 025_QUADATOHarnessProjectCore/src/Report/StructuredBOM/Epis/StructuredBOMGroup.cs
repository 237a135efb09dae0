/*
 * Describes one group of a structured bill of materials: its criterion, criterion value, the
 * external name it is exported under, whether it is output, and its parts and properties.
 * StructuredBOMConfig copies the serialized fields to and from the EIS file. Validation hands each
 * part to the static PartValidator, which the config's constructor installs.
 */
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis
{
    /// <summary>
    /// Criterion is for example WireHarnesses, 
    /// CriterionValue for example QUADATO Wire harness number 5P0
    /// </summary>
    [Serializable]
    [XmlRoot("structuredBomGroup")]
    public class StructuredBOMGroup
    {
        public const string XMLId = "structuredBomGroup";

        [Serialized("criterion")]
        public StructuredBOMCriterion Criterion { get; set; }

        [Serialized("criterionValue")]
        public string CriterionValue { get; set; }

        [Serialized("groupName")]
        public string ExternalGroupName { get; set; }

        [Serialized("output")]
        public bool Output { get; set; }

        [Serialized("id")]
        public string Id { get; set; }

        /// <summary>
        /// Not marked for serialization; Validate expects it to be non-null.
        /// </summary>
        public List<BaseReportEntry> Parts { get; set; }

        public Dictionary<string, Property> UserDefinedProperties { get; set; }

        public Dictionary<string, Property> Properties { get; set; }

        /// <summary>
        /// Shared by every group and replaced each time a StructuredBOMConfig is constructed; it
        /// must be set before Validate runs.
        /// </summary>
        public static StructuredBOMPartValidator PartValidator { get; set; }

        public StructuredBOMGroup()
        {
        }

        /// <summary>
        /// Parts is the same list object, not a copy, and UserDefinedProperties and Properties are
        /// left null in the new group.
        /// </summary>
        public StructuredBOMGroup Clone()
        {
            return new StructuredBOMGroup
            {
                Criterion = Criterion,
                CriterionValue = CriterionValue,
                ExternalGroupName = ExternalGroupName,
                Output = Output,
                Id = Id,
                Parts = Parts
            };
        }
        

        /// <summary>
        /// A blank name fails. A group with no parts passes the part check, because Any is false on
        /// an empty list.
        /// </summary>
        public bool Validate()
        {
            if (string.IsNullOrWhiteSpace(ExternalGroupName))
            {
                return false;
            }

            if (Parts.Any((BaseReportEntry p) => !PartValidator.ValidatePart(p)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Common (mandatory) properties are read from Properties with no units. All others are read from
        /// UserDefinedProperties. A missing entry gives null, and the caller uses that null to
        /// leave the property out.
        /// </summary>
        public string GetEpisPropertyValue(IEpisBOMProperty property)
        {
            Property userDefinedValue;
            // Only the Common type takes this branch; every other type, Mandatory included, is
            // looked up in UserDefinedProperties. A Common property missing from Properties does
            // not fall back there.
            if (property.PropertyTypeParsed == EpisBOMPropertyType.Common)
            {
                if (Properties.TryGetValue(property.QuadatoPropertyDescriptor, out Property value) && value != null)
                {
                    return value.GetDisplayValueWithoutUnits();
                }
            }
            else if (UserDefinedProperties.TryGetValue(property.QuadatoPropertyDescriptor, out userDefinedValue))
            {
                return userDefinedValue?.GetDisplayValue();
            }

            return null;
        }
    }
}
