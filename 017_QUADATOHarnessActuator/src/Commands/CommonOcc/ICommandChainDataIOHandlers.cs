namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    /// <summary>
    /// This is a special interface for commands which run another commands and do not share runtime data models.
    /// </summary>
    public interface ICommandChainDataInput
    {
        /// <summary>
        /// Write-only; the chained command receives its input as an untyped object.
        /// </summary>
        object InputObject { set; }
    }

    /// <summary>
    /// This is a special interface for commands which run another commands and do not share runtime data models.
    /// </summary>
    public interface ICommandChainDataOutput
    {
        /// <summary>
        /// Read-only result handed to the next command in a chain.
        /// </summary>
        object OutputObject { get; }
    }

}
