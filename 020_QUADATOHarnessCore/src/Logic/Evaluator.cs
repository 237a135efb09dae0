/*
 * Combines a sequence of logical expressions with one operator over shared data and stops early:
 * OR at the first true item, AND at the first false one.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Logic
{
    public static class Evaluator
    {
        /// <summary>Evaluates logical expression with logical operator over the data.</summary>
        public static bool Evaluate<T>(this IEnumerable<ILogicalExpression<IEnumerable<T>>> expression, Operator op, IEnumerable<T> data)
        {
            // The data is made into an array once, so each item can enumerate it again without
            // re-running a lazy query.
            var arr = data as T[] ?? data.ToArray();
            var emptyList = true;

            foreach (var item in expression)
            {
                emptyList = false;
                bool res = item.Evaluate(arr);
                if ((res && op == Operator.OR)) return true;
                if ((!res && op == Operator.AND)) return false;
            }

            // empty list is automatically true
            if (emptyList) return true;

            // This is reached when no item stopped the loop early. AND over all-true items gives
            // true; OR over all-false items gives false.
            if (op == Operator.AND) return true;
            return false;
        }
    }

}
