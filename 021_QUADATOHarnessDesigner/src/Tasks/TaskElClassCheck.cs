using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Designer.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
    /// <summary>
    /// Represents a task that obtains and stores information regarding single <see cref="OccBundle"/> (within Designer doc) due to electrical class
    /// not equal to all slaves of this <see cref="OccBundle"/> (slaves included due to cascade).
    /// </summary>
    internal class TaskElClassCheck : OccTaskInfo
    {
        /// <summary>
        /// Constructs task on given occurrence.
        /// </summary>
        /// <param name="occ">The bundle to be checked for invalid electrical class.</param>
        public TaskElClassCheck(BaseOccurrence occ) : base(occ, Common.Singleton<Common.LrsSystem.LRS>.Instance["Project", "task_TaskElClassCheck", "task_TaskElClassCheck"])
        {
            Type = TASK_TYPE.EL_CLASS;
        }

        /// <summary>
        /// checks if entry is actual from the document point of view
        /// If task is not needed anymore returns false
        /// </summary>
        /// <returns></returns>
        public override bool IsActual()
        {
            if (!IsOccRegistered())
                return false;
            Entity = Occurrence.Name;
            // Test returns true when the classes agree, so the task stays actual only while a
            // mismatch exists.
            return !(Test(Occurrence, GetOrganizer()));
        }

        #region helper methods

        /// <summary>	Tester. </summary>
        ///
        /// <param name="occ">		The occ. </param>
        /// <param name="org">		The organizer. </param>
        ///
        /// <returns>	True if it succeeds, false if it fails. </returns>
        public static bool Test(BaseOccurrence occ, FlexBaseOrganizer org)
        {
            OccBundle ocb = occ as OccBundle;
            if (ocb == null)
                return true;

            // Only an exact OccBundle is checked; subclasses of OccBundle pass without inspection,
            // so they never produce this task.
            if (ocb.GetType() != typeof(OccBundle))
                return true;

            // Every slave, at any depth, is compared against the class of this top bundle, not
            // against its direct parent's class.
            string ec = ocb.ElClass;

            if (!RecurseTest(ocb, ec, org))
                return false;
            return true;

        }

        /// <summary>	Recurse test. </summary>
        ///
        /// <param name="bundle">	The bundle. </param>
        /// <param name="topClass">	The top class. </param>
        /// <param name="org">		The organizer. </param>
        ///
        /// <returns>	True if it succeeds, false if it fails. </returns>
        private static bool RecurseTest(OccBundle bundle, string topClass, FlexBaseOrganizer org)
        {
            foreach (IElectricalClassMember occ in org.GetSlavedOccsIs<IElectricalClassMember, IElectricalClassMember>(bundle))
            {
                // The comparison ignores case, so "A" and "a" count as the same class. A null
                // ElClass on either side would throw here.
                if (occ.ElClass.ToLower() != topClass.ToLower())
                    return false;
                // Only slaved bundles are descended into; other class members are compared but not
                // expanded. Nothing guards against cycles, so the slave graph is assumed acyclic.
                OccBundle ocb = occ as OccBundle;
                if (ocb == null) continue;
                if (!RecurseTest(ocb, topClass, org))
                    return false;
            }

            // A bundle with no slaves counts as consistent.
            return true;
        }
        #endregion helper methods
    }
}
