// Stand-in for the licence client QUADATO.Harness.ELamparna (not part of this repository and served by no
// registry). The real client talks to a licence server that is not here; this stand-in always refuses:
// Zapal (start a licence session) fails, no option, licence type or text is granted.
using System;

namespace QUADATO.Harness.ELamparna
{
    /// <summary>
    /// Callback the client raises on a licence error; the answer is the button the user chose.
    /// </summary>
    public delegate int LampErrorHandler(int nError, string pszErrorText, int nButtons);

    /// <summary>
    /// Licence client stand-in: every request is refused.
    /// </summary>
    public sealed class JALTEVIA_LamparnaC
    {
        private static readonly JALTEVIA_LamparnaC _instance = new JALTEVIA_LamparnaC();

        private JALTEVIA_LamparnaC()
        {
        }

        /// <summary>Raised on licence errors. The stand-in starts no session, so it never raises it.</summary>
        public event LampErrorHandler OnLampError;

        public static JALTEVIA_LamparnaC GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Whether the last Zapal started a session: never, here.
        /// </summary>
        public bool IsStarted
        {
            get { return false; }
        }

        /// <summary>
        /// Starts a licence session for the product id with the client files in the folder. No licence
        /// server is reachable: always false.
        /// </summary>
        public bool Zapal(int lid, string dir)
        {
            return false;
        }

        /// <summary>
        /// Numeric licence query (option locked, licence type, used system, ...): 0, nothing is granted.
        /// </summary>
        public int GetLampInt(int cmd, int nparam)
        {
            return 0;
        }

        /// <summary>
        /// Text licence query (customer, serial number, option text, ...): empty, nothing is granted.
        /// </summary>
        public string GetLampStr(int cmd, int nParam)
        {
            return string.Empty;
        }

        /// <summary>
        /// Ends the session and gives back the licences held (none here).
        /// </summary>
        public void Release()
        {
        }
    }
}
