/*
 * Lists the kinds of constraint: a simple one and a point-on-face one. Numbering starts at one, so
 * a default or zero-initialised field holds no named kind and reads as 0.
 */
using
System;
using
System.Collections.Generic;
using
System.Collections.ObjectModel;
using
System.Text;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;

namespace QUADATO.Harness.ProjectCore.Occurrences.Constraints
{
    public enum ConstraintType
    {
        Simple = 1,
        /// <summary>
        /// Implicitly 2, following Simple.
        /// </summary>
        PointOnFace
    }
}
