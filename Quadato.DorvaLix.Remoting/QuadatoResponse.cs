using System;

namespace Quadato.DorvaLix.Remoting
{
    /// <summary>
    /// Outcome of a remote request and its message, sent back to the client by value.
    /// </summary>
    [Serializable]
    public class QuadatoResponse
    {
        public kResponse m_kResponse;
        public string m_strMessage;
    }
}
