using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// A condition on a ValueHolder, with a value and a unit class.
    /// </summary>
    public interface ICondition<T>
    {
        // Evaluates the condition with the passed argument
        bool Evaluate(ValueHolder Value);

        // Gets whether the condition is properly set and ready for use
        bool IsValid { get; }

        /// <summary>
        /// The value the input is compared against.
        /// </summary>
        T Value { set; get; }

        UNIT_CLASS UnitClass { set; get; }

        /// <summary>
        /// Returns a separate condition, so editing the copy leaves the original unchanged.
        /// </summary>
        ICondition<T> Clone();

        /// <summary>
        /// Serialize and Deserialize must use the same separators and unit class to read the string
        /// back. Deserialize returns whether reading succeeded.
        /// </summary>
        string Serialize(string[] Separators, UNIT_CLASS UnitClass);
        bool Deserialize(string SerializationString, string[] Separators, UNIT_CLASS UnitClass);
    }


}
