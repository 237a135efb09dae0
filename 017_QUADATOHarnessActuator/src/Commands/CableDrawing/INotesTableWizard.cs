/*
 * Declares a cloneable wizard that exposes a list of cable drawing notes.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
     public interface INotesTableWizard
    {
        List<Note> Notes { get; }
        Object Clone();
    }

}
