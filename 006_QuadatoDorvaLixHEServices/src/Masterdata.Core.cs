// The worker of the master data service: the host imports custom drilling patterns from files of a
// format no file describes, which the native-core stand-in does not hold: it refuses.
using System;
using System.Collections.Specialized;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
  public partial class Masterdata
  {
    /// <summary>Imports the drilling patterns of the files into the output directory: the stand-in has no such import and refuses.</summary>
    public int GenerateCustomDrillingPatternsRittalAutomation(Project oProject, StringCollection oFileNames, string strOutputDirectory, ref int nCountoursImported)
    {
      throw new NotSupportedException("The host's import of drilling patterns is not available.");
    }
  }
}
