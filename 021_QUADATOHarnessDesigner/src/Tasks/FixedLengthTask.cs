/*
 * Checks wires, cables and bundles that carry a required fixed length against their actual routed
 * length, within a tolerance. Test dispatches on the occurrence's interface. Every branch ends in
 * the same control-path check, so an occurrence that is not an OccControlPath passes. The message
 * shows the actual and required lengths together with the absolute and relative tolerances from
 * FixedLengthsHelper.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics;

namespace QUADATO.Harness.Designer.Tasks
{
    /// <summary>
    ///    For wires and cables - shows where is a problem with the required fixed length
    /// </summary>
    class FixedLengthTask : FixedLengthTaskBase
    {
        public FixedLengthTask(BaseOccurrence occ) : base(occ)
        {
        }

        /// <summary>
        /// Returns true, meaning the length is acceptable, for any other occurrence type.
        /// </summary>
        public override bool Test()
        {
            if (Occurrence is IOccCable occCable)
            {
                return TestCable(occCable);
            }

            if (Occurrence is IOccWire occWire)
            {
                return TestWire(occWire);
            }

            if (Occurrence is IOccBundle occBundle)
            {
                return TestBundle(occBundle);
            }

            return true;
        }

        /// <summary>
        /// Passes without comparing when there is no path, no fixed-length requirement, or an empty
        /// required value.
        /// </summary>
        private bool TestControlPath(OccControlPath occPath)
        {
            if (occPath is null)
            {
                return true;
            }

            if (!occPath.HasFixedLength)
            {
                return true;
            }

            if (occPath.RequiredFixedLength.IsValueEmpty())
            {
                return true;
            }

            double relTol;
            double actLen;
            double expectedLen;
            relTol = FixedLengthsHelper.GetRelativeTolerance(occPath);
            actLen = occPath.Length_VH.NumVal;
            expectedLen = occPath.RequiredFixedLength.NumVal;
            // The tolerance given to EqualsWithEps is the relative tolerance times the expected
            // length, but never below 5e-05. Example: an expected length of 2000 with a relative
            // tolerance of 0.01 gives 20. With a relative tolerance of zero, the floor alone
            // applies.
            return expectedLen.EqualsWithEps(actLen, Math.Max(expectedLen*relTol, 5e-05));
        }

        private bool TestWire(IOccWire occWire)
        {
            return TestControlPath(occWire as OccControlPath);
        }

        private bool TestCable(IOccCable occCable)
        {
            return TestControlPath(occCable as OccControlPath);
        }

        private bool TestBundle(IOccBundle occBundle)
        {
            return TestControlPath(occBundle as OccControlPath);
        }

        public override string ComposeMessage()
        {
            if (Occurrence is OccControlPath path)
            {
                string lengthStr;
                string expectedStr;
                string tolRelStr;
                string tolAbsStr;
                lengthStr = path.Length_VH.ToValueString(UNIT_CLASS.LENGTH);
                expectedStr = path.RequiredFixedLength.ConvertToStrVal(UNIT_CLASS.LENGTH);
                // The relative tolerance is scaled by 100 for display as a percentage, so 0.01 is
                // shown as 1.
                tolRelStr = new ValueHolder(100*FixedLengthsHelper.GetRelativeTolerance(path)).ToValueString(UNIT_CLASS.NUMBER);
                // The absolute tolerance is shown in the unit of the required length.
                tolAbsStr = new ValueHolder(FixedLengthsHelper.GetAbsoluteTolerance(path), path.RequiredFixedLength.UNIT).ToValueString(UNIT_CLASS.LENGTH);
                // Format arguments: {0} actual length, {1} required length, {2} absolute
                // tolerance, {3} relative tolerance.
                return string.Format(Singleton<LRS>.Instance["Project", "task_FixedLength", "task_FixedLength"], lengthStr, expectedStr, tolAbsStr, tolRelStr);
            }

            // Occurrences that are not control paths get an empty message.
            return "";
        }
    }
}
