namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Interface for BatchEdit property
    /// </summary>
    public interface IBatchEditable
    {
        /// <summary>
        /// Returns whether batch editing could begin; call EndEdit only once it has begun.
        /// </summary>
        bool BeginEdit();

        void EndEdit();
    }
}
