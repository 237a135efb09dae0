/*
 * Names dialogs and controls by identifier. No member has an explicit value, so each takes its
 * declaration position from zero, and reordering changes those values.
 */
using System.Reflection;

namespace QUADATO.Harness.Core.UIFactory
{
    [Obfuscation]
    public enum UIObject
	{
        frm_Lib2D_InsertTable,
        frm_Studio_SelectOccurrence,
        frm_Library_SelectRenderable,
        frm_Designer_TerminalSelector,
        frm_Designer_ConnectCableWires,
        ctrl_Designer_ForkedPathPlace,
        ctrl_Designer_FlatPathPlace,
        /// <summary>The dialog that replaces an assembly occurrence.</summary>
        frm_Designer_AssemblyReplace
	}
}
