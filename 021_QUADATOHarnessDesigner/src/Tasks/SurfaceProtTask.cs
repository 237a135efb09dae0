/*
 * Checks that the bundles under a surface protection form a run with exactly two open ends. For
 * each bundle among the protection's master occurrences, it counts how often each real end point
 * occurs, and a point seen once is a free end. The task is actual while the number of free ends
 * differs from two.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics;

namespace QUADATO.Harness.Designer.Tasks
{
    class SurfaceProtTask : OccTaskInfo
    {
        public SurfaceProtTask(OccSurfaceProtectionBase sfp) : base(sfp, Singleton<LRS>.Instance["Project", "task_surfaceprot", "task_surfaceprot"])
        {
            Type = Core.Tasks.TASK_TYPE.SURFACE_PROT;
        }

        /// <summary>
        /// Example: bundles A–B and B–C give counts A 1, B 2, C 1, so there are two free ends and
        /// the result is true. Adding B–D gives three free ends, and two separate bundles A–B and
        /// C–D give four. A closed loop, or no bundles at all, gives none. Each of these later
        /// cases returns false.
        /// </summary>
        public static bool TestSurfaceProt(OccSurfaceProtectionBase sfp)
        {
            Dictionary<OccOrientedControlPoint, byte> cpCount = new Dictionary<OccOrientedControlPoint, byte>();
            OccOrientedControlPoint cp1 = null, cp2 = null;
            foreach (OccBundle occ in sfp.ParentOrganizer.GetMasterOccsIs<OccBundle>(sfp))
            {
            occ.GetRealEndPoints(out cp1, out cp2);
            if (cpCount.ContainsKey(cp1))
            {
                cpCount[cp1]++;
            }
            else
            {
                cpCount[cp1] = 1;
            }
            if (cpCount.ContainsKey(cp2))
            {
                cpCount[cp2]++;
            }
            else
            {
                cpCount[cp2] = 1;
            }
            }

            int freeEnds = 0;
            foreach (byte cpc in cpCount.Values)
            {
            
            if (cpc == 1)
            {
            freeEnds++;
            }
            }

            return freeEnds == 2;
        }

        public override bool IsActual()
        {
            if (!IsOccRegistered())
            {
                return false;
            }
            // Occurrences of any other type are never reported.
            if (!(Occurrence is OccSurfaceProtectionBase sfp))
            {
                return false;
            }

            Entity = sfp.Name;
            return !TestSurfaceProt(sfp);
        }
    }
}
