/*
 * Defines serializable groups for a structured BOM export and checks their parts against filter
 * rules from the EPIS configuration. A group is valid when its external name is not blank and
 * every part passes the shared static PartValidator. The validator can check two properties. The
 * ERP number property must have a non-empty value. The specific property's value must match one of
 * the ';'-separated patterns that SpecificPropertyComparer sorts into exact, starts-with,
 * ends-with and contains rules. The list type holds groups for reporting and raises DataChanged
 * only when OnDataChange is called.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.EPIS.StructuredBOM
{
    [System.Serializable]
    [XmlRoot("structuredBomGroup")]
    public class StructuredBOMGroup
    {
        public const string XMLId = "structuredBomGroup";

        public StructuredBOMGroup()
        {
        }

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

        public List<IEpisFlatBOMPartExportSource> Parts { get; set; }

        /// <summary>
        /// Shared by all groups. Validate calls it for every part, so it has to be assigned before
        /// any group with parts is validated.
        /// </summary>
        public static StructuredBOMPartValidator PartValidator { get; set; }

        /// <summary>
        /// Parts is assigned by reference, so the clone and the original share one list, and
        /// changes to its items show in both.
        /// </summary>
        public StructuredBOMGroup Clone() => new StructuredBOMGroup
        {
            Criterion = this.Criterion,
            CriterionValue = this.CriterionValue,
            ExternalGroupName = this.ExternalGroupName,
            Output = this.Output,
            Id = this.Id,
            Parts = this.Parts
        };

        public bool Validate()
        {
            if (string.IsNullOrWhiteSpace(ExternalGroupName))
            {
                return false;
            }
            // Any stops at the first part that fails. An empty Parts list never calls the
            // validator and passes.
            if (Parts.Any(p => { return !PartValidator.ValidatePart(p); }))
            {
                return false;
            }
            return true;
        }
    }

    public class StructuredBOMGroupList
        : List<StructuredBOMGroup>, IReportable<StructuredBOMGroup>
    {
        public StructuredBOMGroupList()
        {
        }

        public StructuredBOMGroupList(params StructuredBOMGroup[] groups) : base(groups)
        {
        }

        public StructuredBOMGroupList(IEnumerable<StructuredBOMGroup> groups) : base(groups)
        {
        }

        /// <summary>
        /// Exposes the list itself as the sequence that IReportable consumers enumerate.
        /// </summary>
        public IEnumerable<StructuredBOMGroup> Iterator => this;

        [NonSerializedEvent]
        public event System.EventHandler DataChanged;

        /// <summary>
        /// Adding or removing items through the List methods does not raise this event, so callers
        /// must invoke OnDataChange after changing the data.
        /// </summary>
        public void OnDataChange() => DataChanged?.Invoke(this, new System.EventArgs());
    }

    public class StructuredBOMPartValidator
    {
        private IEpisBOMProperty _erpNrPropertyToValidate;
        private IEpisBOMProperty _specificPropertyToValidate;
        private SpecificPropertyComparer _specificPropertyComparer;
        private string _specificPropertyValues;

        public StructuredBOMPartValidator()
        {
            // Resolves the EPIS info from the IoC container, so an IEPISInfo has to be registered
            // before the first validator is constructed.
            var episInfo = QUADATO.Harness.Common.IoC.SimpleIoCContainer.GetInstance<IEPISInfo>(null);
            var erpNrPropertyDescriptor = episInfo.Config.StructuredBom.Filter.ErpPropertyDescriptor;
            var specificPropertyDescriptor = episInfo.Config.StructuredBom.Filter.SpecificPropertyDescriptor;

            // Only mandatory and user-required structured BOM properties are searched. Each check
            // below runs only if its matching field ends up non-null.
            var propsToMap = episInfo.StructuredBOMProperties.MandatoryProperties.Concat(
                episInfo.StructuredBOMProperties.UserRequiredProperties);


            _erpNrPropertyToValidate = propsToMap.Where(prop => prop.QuadatoPropertyDescriptor == erpNrPropertyDescriptor)
                .SingleOrDefaultSafe();
            _specificPropertyToValidate = propsToMap.Where(prop => prop.QuadatoPropertyDescriptor == specificPropertyDescriptor)
                .SingleOrDefaultSafe();

            // The pattern string is read and parsed only when a specific property was found.
            // Otherwise _specificPropertyComparer is left unset, and ValidatePartInternal never
            // reaches it.
            if (_specificPropertyToValidate != null)
            {
                _specificPropertyValues = episInfo.Config.StructuredBom.Filter.SpecificPropertyValue;
                // Example: "[A];B*;*C" splits into three patterns: exactly A, starts with B and
                // ends with C.
                var splitValues = _specificPropertyValues.Split(';');
                _specificPropertyComparer = new SpecificPropertyComparer(splitValues);
            }
        }

        /// <summary>
        /// With withErrors false, it returns false at the first failed check and leaves errors
        /// empty. With true, both checks run and each failure adds one localized message, so the
        /// result is false exactly when at least one message was added.
        /// </summary>
        private bool ValidatePartInternal(IEpisFlatBOMPartExportSource part, bool withErrors, out List<string> errors)
        {
            errors = new List<string>();
            if (_erpNrPropertyToValidate != null && part.GetEpisPropertyValue(_erpNrPropertyToValidate).IsNullOrEmpty())
            {
                if (!withErrors)
                {
                    return false;
                }
                errors.Add(string.Format(QUADATO.Harness.Common.Singleton<
                    QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Epis",
                    "ErpNumberIsEmpty",
                    "ERP number (Property {0}) is empty."], _erpNrPropertyToValidate.UserPropertyName));
            }

            if (_specificPropertyToValidate != null)
            {
                var value = part.GetEpisPropertyValue(_specificPropertyToValidate);
                if (!_specificPropertyComparer.CheckSpecificProperty(value))
                {
                    if (!withErrors)
                    {
                        return false;
                    }
                    errors.Add(string.Format(QUADATO.Harness.Common.Singleton<
                        QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Epis",
                        "SpecificPropertyInvalid",
                        "Property [{0}] value is '{1}' but should be '{2}'"],
                        _specificPropertyToValidate.UserPropertyName, value ?? string.Empty, _specificPropertyValues));
                }
            }

            return errors.Count == 0;
        }

        public bool ValidatePart(IEpisFlatBOMPartExportSource part, out List<string> errors)
        {
            return ValidatePartInternal(part, withErrors: true, out errors);
        }

        public bool ValidatePart(IEpisFlatBOMPartExportSource part)
        {
            // Used by StructuredBOMGroup.Validate, where only the pass or fail result matters and
            // the errors list is discarded.
            List<string> dummy;
            return ValidatePartInternal(part, withErrors: false, out dummy);
        }
    }

    internal class SpecificPropertyComparer
    {
        private List<string> _specificPropertyValuesEqual;
        private List<string> _specificPropertyValuesLike;
        private List<string> _specificPropertyValuesStartsWith;
        private List<string> _specificPropertyValuesEndsWith;

        /// <summary>
        /// Each pattern is sorted by its edge characters. "[x]" is an exact match, "*x" a suffix,
        /// "x*" a prefix, and both "*x*" and a plain "x" become contains matches.
        /// </summary>
        public SpecificPropertyComparer(string[] specificPropertyValues)
        {
            _specificPropertyValuesEqual = new List<string>();
            _specificPropertyValuesLike = new List<string>();
            _specificPropertyValuesStartsWith = new List<string>();
            _specificPropertyValuesEndsWith = new List<string>();

            foreach (var value in specificPropertyValues)
            {
                var tempValue = value;
                if (tempValue.StartsWith("[") && tempValue.EndsWith("]"))
                {
                    _specificPropertyValuesEqual.Add(RemoveStringEdgeChars(true, true, tempValue));
                }
                else if (tempValue.StartsWith("*") && !tempValue.EndsWith("*"))
                {
                    _specificPropertyValuesEndsWith.Add(RemoveStringEdgeChars(true, false, tempValue));
                }
                else if (!tempValue.StartsWith("*") && tempValue.EndsWith("*"))
                {
                    _specificPropertyValuesStartsWith.Add(RemoveStringEdgeChars(false, true, tempValue));
                }
                else
                {
                    // Example: "*AB*" becomes "AB". A lone "*" becomes "", because the second trim
                    // is skipped once the string is empty. An empty segment, such as the one after
                    // a trailing ';', also lands here as "". Both match any non-empty value, since
                    // Contains("") is true.
                    if (tempValue.StartsWith("*") && tempValue.EndsWith("*"))
                    {
                        tempValue = RemoveStringEdgeChars(true, true, tempValue);
                    }
                    _specificPropertyValuesLike.Add(tempValue);
                }
            }
        }

        /// <summary>
        /// Removes at most one character from each requested end and skips a removal when the
        /// string is already empty.
        /// </summary>
        private string RemoveStringEdgeChars(bool removeStart, bool removeEnd, string str)
        {
            if (removeStart && str.IsNotNullOrEmpty())
            {
                str = str.Remove(0, 1);
            }
            if (removeEnd && str.IsNotNullOrEmpty())
            {
                str = str.Remove(str.Length - 1);
            }
            return str;
        }

        /// <summary>
        /// Null or empty values never match. The checks run exact, prefix, suffix, then contains,
        /// and return true on the first hit. All comparisons are case-sensitive. Example: with
        /// patterns "[AB]" and "X*", the values "AB" and "XY" match, but "ab" does not.
        /// </summary>
        public bool CheckSpecificProperty(string propertyValue)
        {
            if (propertyValue.IsNullOrEmpty())
            {
                return false;
            }

            if(_specificPropertyValuesEqual.Contains(propertyValue))
            {
                return true;
            }

            foreach (var startList in _specificPropertyValuesStartsWith)
            {
                if (propertyValue.StartsWith(startList))
                {
                    return true;
                }
            }

            foreach (var endList in _specificPropertyValuesEndsWith)
            {
                if (propertyValue.EndsWith(endList))
                {
                    return true;
                }
            }

            foreach (var likeList in _specificPropertyValuesLike)
            {
                if (propertyValue.Contains(likeList))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
