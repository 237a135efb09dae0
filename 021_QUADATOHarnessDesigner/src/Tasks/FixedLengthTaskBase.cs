/*
 * Shared base for the length checks. Derived classes supply Test, which returns true when the
 * length is acceptable, and ComposeMessage. The task is actual when Test fails for a registered
 * occurrence, and Entity and Message are refreshed on each check.
 */
using System;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Designer.Tasks
{
    abstract class FixedLengthTaskBase : OccTaskInfo
    {
        /// <summary>
        /// Every subclass gets the FIXED_LENGTH_CHECK type. The abstract ComposeMessage is called
        /// here, before the derived constructor body runs.
        /// </summary>
        protected FixedLengthTaskBase(BaseOccurrence occ) : base(occ.ID, occ.Name, occ.Type, occ.ParentOrganizer, "", Core.Tasks.TASK_TYPE.FIXED_LENGTH_CHECK, false)
        {
            Message = ComposeMessage();
        }

        public override bool IsActual()
        {
            if (IsOccRegistered())
            {
                Entity = Occurrence.Name;
                Message = ComposeMessage();
            }
            else
            {
                return false;
            }
            return !Test();
        }

        public override string GetHashString()
        {
            // Including the runtime type gives a FixedLengthTask and a CableMaxLengthTask on the
            // same occurrence different hashes.
            return GetType().ToString() + Type.ToString() + _occurrenceID;
        }

        public abstract bool Test();
        public abstract string ComposeMessage();   
    }
}
