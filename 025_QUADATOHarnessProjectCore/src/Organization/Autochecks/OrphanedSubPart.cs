/*
 * Finds sub-part occurrences of a FlexBaseOrganizer that cannot be traced up to a part. Check asks
 * HasTopPart about each OccSubPart. HasTopPart climbs the master chain recursively and stores
 * every answer in one dictionary for the run, so each sub-part is resolved once. Entries that end
 * up false become OrphanedSubParts and make Check fail with a message that lists them.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Autocheck;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Organization.Autochecks
{
    internal class OrphanedSubPart : IAutocheck
    {
        public static void RegisterAutocheck()
        {
            // Registers an instance that runs on Trigger.OnStart rather than on the constructor's
            // default, OnLoad.
            IAutocheckExtension.Register(new OrphanedSubPart(Trigger.OnStart));
        }

        public OrphanedSubPart(Trigger checkTrigger = Trigger.OnLoad)
        {
            CheckTrigger = checkTrigger;
        }

        public Trigger CheckTrigger { get; }

        public string LastMessage { get; private set; }
        public OccSubPart[] OrphanedSubParts { get; private set; }

        public bool Check(IAutocheckContext context)
        {
            // Other contexts pass the check, and OrphanedSubParts then keeps its value from any
            // earlier call.
            if (!(context is FlexBaseOrganizer organizer))
            {
                LastMessage = "Organizer not found, skiping autocheck 'OrphanedSubPart'";
                return true;
            }

            var occs = organizer.GetOrganizerOccurrences().OfType<OccSubPart>();
            var hasTopPartDict = new Dictionary<OccSubPart, bool>();
            occs.ForEach(subpart => HasTopPart(organizer, subpart, hasTopPartDict));

            OrphanedSubParts = hasTopPartDict.WhereNot(kvp => kvp.Value).Select(kvp => kvp.Key).ToArray();

            if (OrphanedSubParts.IsNullOrEmpty())
            {
                LastMessage = "No orphaned OccSubParts found";
                return true;
            }

            LastMessage = "Found {1} orphaned Sub Parts scheduled for removal:\n{0}".FormatMe( OrphanedSubParts.Select(cp => cp.NameWithParent).Aggregate(", "), OrphanedSubParts.Length );
            return false;

        }

        private bool HasTopPart(FlexBaseOrganizer organizer, OccSubPart subpart, Dictionary<OccSubPart, bool> hasTopPartDictionary)
        {

            if (hasTopPartDictionary.TryGetValue(subpart, out var hasTopPart)) return hasTopPart;

            var masters = organizer.GetMasterOccsIs<OccPartBase>(subpart).ToArray();
            RedPillMod.Assert(masters.Length < 2, "dev.owner", "SubPart '{0}' has too many parent parts".FormatMe(subpart.Name));

            // Example: sub-part C's only master is sub-part B, and B's master is part P. C finds
            // no OccPart, so it recurses into B, which finds P; B and then C are stored true. A
            // sub-part without masters gets false from Any over nothing.
            if (masters.OfType<OccPart>().FirstOrDefault() != null)
                hasTopPart = true;
            else
                hasTopPart = masters.OfType<OccSubPart>().Any(mp => HasTopPart(organizer, mp, hasTopPartDictionary));

            hasTopPartDictionary[subpart] = hasTopPart;
            return hasTopPart;
        }
    }
}
