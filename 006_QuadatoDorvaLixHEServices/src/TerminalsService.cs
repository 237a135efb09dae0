/*
 * Defines a disposable terminals service and a nested settings object for optimizing distributed
 * terminals. The settings class starts with every flag true, every part number empty and a
 * function definition group of 10. Its properties read and write their fields directly, without
 * checks. The service itself holds no state, and its disposal hook does nothing.
 */
using System;

namespace Quadato.DorvaLix.HEServices
{
    public class TerminalsService : IDisposable
    {
        public class OptimizeDistributedTerminalsConfig
        {
            private bool _bKeepDesignations;
            private bool _bKeepConnPointDesignations;
            private bool _bUniteConnected;
            private bool _bUniteConnectedPE;
            private string _sPartNumberTerminal;
            private string _sPartNumberTerminalPE;
            private string _sPartNumberTerminalN;
            private string _sPartNumberTerminalSH;
            private int _nFctDefGroup;

            /// <summary>
            /// Each instance gets these defaults, so a caller changes only the settings it needs;
            /// the string fields start as empty strings rather than null.
            /// </summary>
            public OptimizeDistributedTerminalsConfig()
            {
                _bKeepDesignations = true;
                _bKeepConnPointDesignations = true;
                _bUniteConnected = true;
                _bUniteConnectedPE = true;
                _sPartNumberTerminal = "";
                _sPartNumberTerminalPE = "";
                _sPartNumberTerminalN = "";
                _sPartNumberTerminalSH = "";
                _nFctDefGroup = 10;
            }

            public bool KeepDesignations { get => _bKeepDesignations; set => _bKeepDesignations = value; }

            public bool KeepConnPointDesignations { get => _bKeepConnPointDesignations; set => _bKeepConnPointDesignations = value; }

            public bool UniteConnected { get => _bUniteConnected; set => _bUniteConnected = value; }

            public bool UniteConnectedPE { get => _bUniteConnectedPE; set => _bUniteConnectedPE = value; }

            /// <summary>
            /// The setters accept any value, including null, so the empty part numbers set by the
            /// constructor can be replaced with null.
            /// </summary>
            public string PartNumberTerminal { get => _sPartNumberTerminal; set => _sPartNumberTerminal = value; }

            public string PartNumberTerminalPE { get => _sPartNumberTerminalPE; set => _sPartNumberTerminalPE = value; }

            public string PartNumberTerminalN { get => _sPartNumberTerminalN; set => _sPartNumberTerminalN = value; }

            public string PartNumberTerminalSH { get => _sPartNumberTerminalSH; set => _sPartNumberTerminalSH = value; }

            public int FunctionDefinitionGroup { get => _nFctDefGroup; set => _nFctDefGroup = value; }
        }

        public TerminalsService()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nothing to release here; a derived class overrides this to add cleanup.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
