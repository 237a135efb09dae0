/*
 * Checks that every separation member slaved to a bundle has the same separation code as the
 * bundle's first slaved wire. IsActual runs the static Test against the current organizer and, if
 * the check fails, puts the failing bundle's name into Message. Test passes anything that is not
 * exactly an OccBundle, and any bundle with no slaved wire.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
	class TaskSeparationCodeCheck : OccTaskInfo
	{
		public TaskSeparationCodeCheck(BaseOccurrence occ, string bundlename) : base(occ, Singleton<LRS>.Instance["Project", "task_SeparationCodeCheck", "task_SeparationCodeCheck"] + " [" + bundlename + ']')
		{
			Type = TASK_TYPE.EL_SEPARATION;
		}

		public override bool IsActual()
		{
			if (!IsOccRegistered()) return false;

			Entity = Occurrence.Name;
			string in_bundlename;
			// The task stays open only when Test fails, so its result is inverted here.
			bool result = !Test(Occurrence, GetOrganizer(), out in_bundlename);
			if (result) Message = Singleton<LRS>.Instance["Project", "task_SeparationCodeCheck", "task_SeparationCodeCheck"] + " [" + in_bundlename + ']';

			return result;
		}

		public static bool Test(BaseOccurrence occ, FlexBaseOrganizer org, out string failbundlename)
		{
			failbundlename = "";
			var bundle = occ as OccBundle;
			if (bundle == null) return true;
			// Subclasses of OccBundle pass without being checked.
			if (bundle.GetType() != typeof(OccBundle)) return true;

			var wire = org.GetSlavedOccsFirstIs<OccWire>(bundle) as OccWire;
			if (wire == null) return true;

			// The first slaved wire's code is the reference that all others must match.
			var topSeparatinCode = ((IElectricalSeparMember)wire).SeparationCode;
			if (!RecurseTest(bundle, topSeparatinCode, org))
			{
				failbundlename = bundle.Name;
				return false;
			}
			return true;
		}

		static bool RecurseTest(BaseOccurrence bundle, string topSeparatinCode, FlexBaseOrganizer org)
		{
			// Returns false at the first mismatch; with no slaved members, the bundle passes.
			foreach (var sep in org.GetSlavedOccsIs<IElectricalSeparMember, IElectricalSeparMember>(bundle))
			{
				if (sep.SeparationCode != topSeparatinCode) return false;
			}
			return true;
		}
	}
}
