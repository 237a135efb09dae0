/*
 * Checks method arguments for null, empty strings and null collection members, and names the
 * offending parameter in the exception text. Most checks take a lambda expression instead of a
 * value: the lambda is compiled and run to get the values, and its body is read as
 * MemberExpression nodes to find the names. So each value must be written as a plain variable or
 * member, for example () => new object[] { a, b }. Nulls raise this API's ArgumentNullException
 * and empty strings its ArgumentException, and each check stops at the first failure.
 */
#region

using QUADATO.Harness.API.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using QUADATO.Harness.Common.Extensions;
using ArgumentNullException = QUADATO.Harness.API.Exceptions.ArgumentNullException;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;

#endregion

namespace QUADATO.Harness.API.Common
{
    static internal class Validations
    {
        #region Internal functions
        /// <summary>
        /// Example: with () =&gt; harness and harness null, the body is the member harness, and the
        /// message reads Parameter harness cannot be null.
        /// </summary>
        static internal void ValidateNonNullArgument<T>(Expression<Func<T>> expression) where T : class
        {
            // ReSharper disable once UseNullPropagation
            if (expression.Compile().Invoke() != null)
            {
                return;
            }

            var xExpression = (MemberExpression)expression.Body;
            throw new ArgumentNullException(string.Format("Parameter {0} cannot be null.", xExpression.Member.Name));
        }

        /// <summary>
        /// The is test is false both for null and for any other type, so both cases raise
        /// ArgumentNullException, whose message names only the expected type and not a parameter.
        /// </summary>
        static internal void ValidateNonNullArgumentAndType<T>(object value) where T : class
        {
            if (value is T)
            {
                return;
            }

            throw new ArgumentNullException(string.Format("Parameter cannot be null and must be of type {0}", typeof(T).Name));
        }

        static internal void ValidateNonNullArguments(Expression<Func<object[]>> expression)
        {
            // The lambda body must be an array initializer; value i lines up with initializer
            // expression i, which is how a null value finds its name.
            var arr = (NewArrayExpression)expression.Body;
            // Each call compiles the lambda again before running it.
            var values = expression.Compile().Invoke();
            // Example: () => new object[] { a, b } with a set and b null stops at i = 1 and
            // reports Parameter b cannot be null.
            for (var i = 0; i < values.Length; i++)
            {
                // ReSharper disable once UseNullPropagation
                if (values[i] == null)
                {
                    var exception = (MemberExpression)arr.Expressions[i];
                    throw new ArgumentNullException(string.Format("Parameter {0} cannot be null.", exception.Member.Name));
                }
            }
        }

        static internal void ValidateNonNullArguments(Expression<Func<object>> expression)
        {
            // The lambda body names one value (a value type arrives boxed, inside a conversion).
            if (expression.Compile().Invoke() != null)
            {
                return;
            }

            var body = expression.Body is UnaryExpression conversion ? conversion.Operand : expression.Body;
            throw new ArgumentNullException(string.Format("Parameter {0} cannot be null.", ((MemberExpression)body).Member.Name));
        }

        static internal void ValidateNonNullArguments(params Expression<Func<object>>[] expressions)
        {
            // One lambda per value, checked in the given order: the first null one is reported.
            foreach (var expression in expressions)
            {
                ValidateNonNullArguments(expression);
            }
        }

        static internal void ValidateNonNullArgumentsWithCollections(Expression<Func<System.Collections.IEnumerable>> expression)
        {
            // One collection named by the lambda: it must exist and hold no null member.
            var name = ((MemberExpression)expression.Body).Member.Name;
            var values = expression.Compile().Invoke();
            if (values == null)
            {
                throw new ArgumentNullException(name);
            }

            if (values.Cast<object>().Any(colMember => colMember == null))
            {
                throw new ArgumentNullException(string.Format("Collection {0} contains at least one null member.", name));
            }
        }

        static internal void ValidateNonNullOrEmptyArguments(Expression<Func<string>> expression)
        {
            // One string named by the lambda, checked as the array form checks each member.
            var name = ((MemberExpression)expression.Body).Member.Name;
            var value = expression.Compile().Invoke();
            if (value == null)
            {
                throw new ArgumentNullException(string.Format("Parameter {0} cannot be null.", name));
            }

            if (value.IsEmpty())
            {
                throw new ArgumentException(string.Format("Parameter {0} cannot be an empty string.", name));
            }
        }

        static internal void ValidateNonNullArgumentsWithCollections(Expression<Func<object[]>> expression)
        {
            // Each element is checked for null first, and a non-null element that is an
            // IEnumerable<object> is then scanned for null members.
            var arr = (NewArrayExpression)expression.Body;
            var values = expression.Compile().Invoke();
            for (var i = 0; i < values.Length; i++)
            {
                if (values[i] == null)
                {
                    // Here the bare member name is the whole message, unlike the formatted text of
                    // the other checks.
                    throw new ArgumentNullException(((MemberExpression)arr.Expressions[i]).Member.Name);
                }

                // Only sequences of reference-type elements match IEnumerable<object> through
                // covariance, so a string or a List<int> is not scanned. An empty collection
                // passes, because All is true when there are no members.
                if (values[i] is IEnumerable<object> enumerable && !enumerable.All(colMember => colMember != null))
                {
                    var exception = (MemberExpression)arr.Expressions[i];
                    throw new ArgumentNullException(string.Format("Collection {0} contains at least one null member.", exception.Member.Name));
                }
            }
        }

        static internal void ValidateNonNullOrEmptyArguments(Expression<Func<string[]>> expression)
        {
            var arr = (NewArrayExpression)expression.Body;
            var values = expression.Compile().Invoke();
            // Null is tested before IsEmpty, so the extension is not called on a null string; the
            // two failures raise different exception types.
            for (var i = 0; i < values.Length; i++)
            {
                if (values[i] == null)
                {
                    var exception = (MemberExpression)arr.Expressions[i];
                    throw new ArgumentNullException(string.Format("Parameter {0} cannot be null.", exception.Member.Name));
                }

                // ReSharper disable once UseStringIsNullOrEmpty
                if (values[i].IsEmpty())
                {
                    var exception = (MemberExpression)arr.Expressions[i];
                    throw new ArgumentException(string.Format("Parameter {0} cannot be an empty string.", exception.Member.Name));
                }
            }
        }

        #endregion
    }
}
