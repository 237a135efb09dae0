/*
 * Delegate types for library import: one handles a row as a list of strings, one asks whether to
 * cancel, and one receives five import switches.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Logic;

namespace QUADATO.Harness.Core.Library.Events
{
    public delegate bool ProcessRowDelegate(List<string> rowdata);
    public delegate bool ShouldCancelDelegate();
    public delegate void SetUpImportDelegate(bool DelNotInlist, bool update, bool checkversion, bool useRapidPrototypes, bool caseSensitiveNames);
}
