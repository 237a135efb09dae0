namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Interface for property transfering objects..
    /// </summary>
    public interface IOccPropertyTransfer
    #region User Code
    {
        /// <summary>
        /// this function provide ability to transfer harness properies from one occurrence to another.
        /// using function of transfer needs next steps:
        /// 1) implement the IOccPropertyTransfer interface in source object interface.
        /// 2) implement the IOccPropertyTransfer interface in target object interface.
        /// 3) call the function for the source object like 'sourceOccurrence.TransferPropertiesToTargetOccurrence(targetOccurrence)'
        /// </summary>
        /// <param name="targetOccurrence"></param>
        void TransferPropertiesToTargetOccurrence(IOccPropertyTransfer targetOccurrence);
    #endregion
    }
}
