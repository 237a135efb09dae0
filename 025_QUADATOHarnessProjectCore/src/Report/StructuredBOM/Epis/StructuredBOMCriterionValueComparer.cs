/*
 * Compares StructuredBOMCriterion values directly and hashes each value as its underlying integer,
 * so equal criteria always share a hash code.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis
{
    public class StructuredBOMCriterionValueComparer:IEqualityComparer<StructuredBOMCriterion>
    {
        #region Implementation of IEqualityComparer<in StructuredBOMCriterion>

        public bool Equals(StructuredBOMCriterion x, StructuredBOMCriterion y)
        {
            return x == y;
        }

        public int GetHashCode(StructuredBOMCriterion x)
        {
            return (int)x;
        }

        #endregion
    }
}
