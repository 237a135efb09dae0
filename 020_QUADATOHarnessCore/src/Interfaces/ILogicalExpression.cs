namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// A condition tested against a data item of type T.
    /// </summary>
    public interface ILogicalExpression<T>
    {
        /// <summary>
        /// Evaluates the expression with a given data
        /// </summary>
        /// <param name="data">data to evaluate with</param>
        /// <returns>a result of the expression on a given data. true or false.</returns>
        bool Evaluate(T data);
    }
}
