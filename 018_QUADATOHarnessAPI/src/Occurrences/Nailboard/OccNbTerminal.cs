/*
 * Exposes a nailboard terminal occurrence's terminal-level designations as a TerminalDesignation
 * object, read between the usual access begin and end calls.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using static QUADATO.Harness.API.Exceptions.ExceptionResolver;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implements OccNbTerminal class.
    /// </summary>
    public class OccNbTerminal : BaseNbConnectableObject
    {
        internal OccNbTerminal(string id) : base(id)
        {
        }

        public TerminalDesignation TerminalDesignation
        {
            get
            {
                TerminalDesignation retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // No cast is applied here: TerminalLevelDesignations is read straight from the
                    // object HpdAccessBegin returns, and a new TerminalDesignation is built from
                    // it on every read.
                    retVal = new TerminalDesignation((hpdObject).TerminalLevelDesignations);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ResolveAllExceptions(e, typeof(Exceptions.HpdApiNotInitializedException), typeof(Exceptions.ObjectInvalidException));
                }
                return retVal;
            }
        }
    }
}
