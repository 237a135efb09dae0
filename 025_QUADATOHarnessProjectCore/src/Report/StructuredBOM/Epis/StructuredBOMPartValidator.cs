/*
 * Decides whether a bill-of-materials part can be exported by checking up to two properties named
 * in the filter section of the EPIS configuration. The ERP number must be non-empty, and the
 * specific property must match a semicolon-separated pattern list. The constructor looks for both
 * among the mandatory and user-required BOM properties, and a check whose property is not found is
 * skipped. SpecificPropertyComparer turns the pattern list into exact, prefix, suffix and
 * substring sets and tests a value against them.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore.Reports.StructuredBOM.Epis;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis
{
    public class StructuredBOMPartValidator
    {
        private IEpisBOMProperty _erpNrPropertyToValidate;

        private IEpisBOMProperty _specificPropertyToValidate;

        private SpecificPropertyComparer _specificPropertyComparer;

        /// <summary>
        /// The raw pattern text, kept for the error message.
        /// </summary>
        private string _specificPropertyValues;

        public StructuredBOMPartValidator()
        {
            IEPISInfo iepisInfo = SimpleIoCContainer.GetInstance<IEPISInfo>(null);
            string erpNrPropertyDescriptor = iepisInfo.Config.StructuredBom.Filter.ErpPropertyDescriptor;
            string specificPropertyDescriptor = iepisInfo.Config.StructuredBom.Filter.SpecificPropertyDescriptor;
            IEnumerable<IEpisBOMProperty> bomProperties = iepisInfo.StructuredBOMProperties.MandatoryProperties.Concat(iepisInfo.StructuredBOMProperties.UserRequiredProperties);
            _erpNrPropertyToValidate = bomProperties.Where((IEpisBOMProperty prop) => prop.QuadatoPropertyDescriptor == erpNrPropertyDescriptor)?.SingleOrDefaultSafe();
            _specificPropertyToValidate = bomProperties.Where((IEpisBOMProperty prop) => prop.QuadatoPropertyDescriptor == specificPropertyDescriptor)?.SingleOrDefaultSafe();
            // Without a matching specific property the comparer stays null, and
            // ValidatePartInternal skips that check.
            if (_specificPropertyToValidate != null)
            {
                _specificPropertyValues = iepisInfo.Config.StructuredBom.Filter.SpecificPropertyValue;
                // Example: 'A;[B];C*;*D' gives the fragment A, the exact value B, the prefix C and
                // the suffix D. An empty entry, as from a trailing ';', becomes an empty fragment
                // that every non-empty value contains.
                string[] specificPropertyValues = _specificPropertyValues.Split(new char[1] { ';' });
                _specificPropertyComparer = new SpecificPropertyComparer(specificPropertyValues);
            }
        }

        /// <summary>
        /// Without withErrors it returns false at the first failed check, and the error list stays
        /// empty. With withErrors it runs both checks and gathers one localized message per
        /// failure. The result is true only when no check failed.
        /// </summary>
        private bool ValidatePartInternal(BaseReportEntry part, bool withErrors, out List<string> errors)
        {
            errors = new List<string>();
            // An ERP number that is null or empty fails.
            if (_erpNrPropertyToValidate != null && EpisReportHelper.GetEpisPropertyValue(part, _erpNrPropertyToValidate).IsNullOrEmpty())
            {
                if (!withErrors)
                {
                    return false;
                }

                errors.Add(string.Format(LRS.Instance["Epis", "ErpNumberIsEmpty", "ERP number (Property {0}) is empty."], _erpNrPropertyToValidate.UserPropertyName));
            }

            if (_specificPropertyToValidate != null)
            {
                string episPropValue = EpisReportHelper.GetEpisPropertyValue(part, _specificPropertyToValidate);
                if (!_specificPropertyComparer.CheckSpecificProperty(episPropValue))
                {
                    if (!withErrors)
                    {
                        return false;
                    }

                    errors.Add(string.Format(LRS.Instance["Epis", "SpecificPropertyInvalid", "Property [{0}] value is '{1}' but should be '{2}'"], _specificPropertyToValidate.UserPropertyName, episPropValue ?? string.Empty, _specificPropertyValues));
                }
            }

            return errors.Count == 0;
        }

        /// <summary>
        /// Returns a message for each failed check.
        /// </summary>
        public bool ValidatePart(BaseReportEntry part, out List<string> errors)
        {
            return ValidatePartInternal(part, withErrors: true, out errors);
        }

        /// <summary>
        /// Stops at the first failure and discards the messages.
        /// </summary>
        public bool ValidatePart(BaseReportEntry part)
        {
            return ValidatePartInternal(part, withErrors: false, out var _);
        }
    }

    /// <summary>
    /// Pattern rules: '[x]' means equal to x, '*x' ends with x, 'x*' starts with x, and '*x*' or a
    /// plain 'x' contains x. All comparisons are case-sensitive.
    /// </summary>
    internal class SpecificPropertyComparer
    {
        private List<string> _specificPropertyValuesEqual;

        private List<string> _specificPropertyValuesLike;

        private List<string> _specificPropertyValuesStartsWith;

        private List<string> _specificPropertyValuesEndsWith;

        public SpecificPropertyComparer(string[] specificPropertyValues)
        {
            _specificPropertyValuesEqual = new List<string>();
            _specificPropertyValuesLike = new List<string>();
            _specificPropertyValuesStartsWith = new List<string>();
            _specificPropertyValuesEndsWith = new List<string>();
            foreach (string item in specificPropertyValues)
            {
                string str = item;
                if (str.StartsWith("[") && str.EndsWith("]"))
                {
                    _specificPropertyValuesEqual.Add(RemoveStringEdgeChars(removeStart: true, removeEnd: true, str));
                }
                else if (str.StartsWith("*") && !str.EndsWith("*"))
                {
                    _specificPropertyValuesEndsWith.Add(RemoveStringEdgeChars(removeStart: true, removeEnd: false, str));
                }
                else if (!str.StartsWith("*") && str.EndsWith("*"))
                {
                    _specificPropertyValuesStartsWith.Add(RemoveStringEdgeChars(removeStart: false, removeEnd: true, str));
                }
                else
                {
                    // A lone '*' is stripped to an empty fragment, which matches any non-empty
                    // value.
                    if (str.StartsWith("*") && str.EndsWith("*"))
                    {
                        str = RemoveStringEdgeChars(removeStart: true, removeEnd: true, str);
                    }

                    _specificPropertyValuesLike.Add(str);
                }
            }
        }

        /// <summary>
        /// Drops one character from each requested end and stops once the string is empty. Example:
        /// '*' with both ends requested becomes '' after the first removal, so the end removal is
        /// skipped.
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
        /// Null or empty values fail, even against an empty pattern such as '[]'. The sets are
        /// tried in the order exact, prefix, suffix, fragment, and the first hit returns true.
        /// </summary>
        public bool CheckSpecificProperty(string propertyValue)
        {
            if (propertyValue.IsNullOrEmpty())
            {
                return false;
            }

            if (_specificPropertyValuesEqual.Contains(propertyValue))
            {
                return true;
            }

            using (List<string>.Enumerator prefixEnumerator = _specificPropertyValuesStartsWith.GetEnumerator())
            {
                while (prefixEnumerator.MoveNext())
                {
                    if (propertyValue.StartsWith(prefixEnumerator.Current))
                    {
                        return true;
                    }
                }
            }

            using (List<string>.Enumerator suffixEnumerator = _specificPropertyValuesEndsWith.GetEnumerator())
            {
                while (suffixEnumerator.MoveNext())
                {
                    if (propertyValue.EndsWith(suffixEnumerator.Current))
                    {
                        return true;
                    }
                }
            }

            using (List<string>.Enumerator fragmentEnumerator = _specificPropertyValuesLike.GetEnumerator())
            {
                while (fragmentEnumerator.MoveNext())
                {
                    if (propertyValue.Contains(fragmentEnumerator.Current))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
