namespace Quadato.DorvaLix.Remoting
{
    /// <summary>
    /// Outcome of a remote request.
    /// </summary>
    public enum kResponse
    {
        kResponse_Successfull = 0,
        kResponse_InvalidAction = 1,
        kResponse_ActionNotSuccessfull = 2
    }
}
