/*
 * Defines the grommet occurrence for cable drawings. Both constructors funnel into Initialize, so
 * the occurrence type tag is cGROMMET whether the object was built with a drawing organizer or
 * with no arguments. Every other member comes from OccCGrommetBase, since this class declares
 * nothing else.
 */
using QUADATO.Harness.Graphics.Renderables.CableDrawing.ControlPathPoints;
using System;
using System.Drawing.Design;

using QUADATO.Harness.ProjectCore.CableUnitGraph;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

using QUADATO.Harness.Graphics.Renderables.Common;

using QUADATO.Harness.Graphics.Operators;

using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using E = QUADATO.Harness.Common;
using EN = QUADATO.Harness.Core.Settings;

using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;

using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.Core.Settings;

using QUADATO.Harness.ProjectCore.Organization;

using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.Commands;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// This class represents grommet occurrence.
    /// </summary>
    [Serializable]
    [SerializedClass("occgrommet")]
    public class OccCGrommet : OccCGrommetBase, IDecorableOccurrence
    {
        #region Cstor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OccCGrommet()
            : base()
        {
            Initialize();
        }
        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="organizer"></param>
        public OccCGrommet(FlexCableDrawing organizer)
            : base(organizer)
        {
            Initialize();
        }

        /// <summary>
        /// Shared by both constructors so each construction path sets the same type tag. It runs
        /// after the base constructor has finished, so any type value set by the base is
        /// overwritten here.
        /// </summary>
        private void Initialize()
        {
            _type = OCC_TYPE.cGROMMET;
        }      

        #endregion

    }
}
