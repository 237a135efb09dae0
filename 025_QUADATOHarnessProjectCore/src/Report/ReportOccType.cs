/*
 * Classifies report occurrences as seal, connector or wire terminal. Seal is zero, so it is what
 * an uninitialised field holds.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;

using QUADATO.Harness.Graphics.Renderables.Nailboard;

using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Report
{
	public enum ReportOccType
	{
		Seal,
		Connector,
		WireTerminal
	}
}
