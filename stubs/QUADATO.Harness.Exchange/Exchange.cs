// Stand-in for the wrapper of the native 3D CAD import/export engine (not rebuilt): the start-up/shut-down entry
// the program calls and the two exceptions its import and export callers catch. No native engine is loaded here.
using System;

namespace QUADATO.Harness.Exchange
{
    /// <summary>Loads and unloads the native exchange engine.</summary>
    public static class ExchangeInit
    {
        /// <summary>Unloads the engine at program end; the stand-in holds no native engine, so there is nothing to free.</summary>
        public static void UnloadExchange()
        {
        }
    }

    /// <summary>Thrown when the engine fails to read or write a file: Code is the engine's status, Description its text.</summary>
    public class ImportExportException : Exception
    {
        public ImportExportException(int code, string description)
            : base(description)
        {
            Code = code;
            Description = description;
        }

        public int Code { get; }

        public string Description { get; }
    }

    /// <summary>Thrown when the user cancels a running import or export.</summary>
    public class CanceledImportException : Exception
    {
        public CanceledImportException()
            : base("Import canceled.")
        {
        }
    }
}
