/*
 * Exposes the project's general computation settings. PGeneral hands out one GeneralPComputation,
 * built on first use, and that object reads and writes the wire rounding setting on the
 * HpdSettings of the shared ProjectSettings, calling AfterChangeSettings after each write.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Settings.Common;
using System;

namespace QUADATO.Harness.API.Settings
{
    public class PGeneral
    {
        readonly ProjectSettings _mainClass;
        GeneralPComputation _Computation;
        internal PGeneral(ProjectSettings mainClass) { _mainClass = mainClass; }

        public GeneralPComputation Computation
        {
            get
            {
                // The first read builds the group; later reads return the same instance.
                if(_Computation == null)
                {
                    _Computation = new GeneralPComputation(_mainClass);
                }
                return _Computation;
            }
        }
    }
    public class GeneralPComputation
    {
        readonly ProjectSettings _mainClass;
        internal GeneralPComputation(ProjectSettings mainClass) { _mainClass = mainClass; }

        public ApiWireRounding NextRoundWireLength
        {
            // The API and core enums are converted by numeric value both ways, so their members
            // must match by number; an unnamed value passes through unchecked.
            get { return (QUADATO.Harness.API.Common.Enums.ApiWireRounding)_mainClass.HpdSettings.NextRoundWireLength; }
            set
            {
                try
                {
                    _mainClass.HpdSettings.NextRoundWireLength = (QUADATO.Harness.Core.WireRounding)value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
}
