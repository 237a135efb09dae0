// The native functions of the project sections (whether the project works in sections, temporarily or for good)
// and of the navigator refresh, forwarding to the native-core stand-in; the licence check goes to its licence
// manager, which grants nothing.
using System.Collections.Generic;

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>The database id of the project the handle belongs to.</summary>
        internal static ushort rro(DMHandleBase* handle) => Module1.GetProjectId((BaseHandle*)handle);

        private static Dictionary<string, object> sectionState(ushort dbID)
        {
            ProjectState project = NativeDataModel.Project(dbID);
            return project == null ? new Dictionary<string, object>() : project.Root.Attributes;
        }

        private static bool sectionFlag(ushort dbID, string strName)
        {
            object value;
            return sectionState(dbID).TryGetValue(strName, out value) && (bool)value;
        }

        /// <summary>Loads the section state of the project (a project starts working in sections).</summary>
        internal static void vvr(ushort dbID)
        {
            Dictionary<string, object> state = sectionState(dbID);
            if (!state.ContainsKey("SectionsWorking"))
            {
                state["SectionsWorking"] = true;
            }
        }

        /// <summary>Whether the project works in sections only temporarily.</summary>
        internal static bool vvl(ushort dbID) => sectionFlag(dbID, "SectionsTemporary");

        /// <summary>Whether the project works in sections.</summary>
        internal static bool vvm(ushort dbID) => sectionFlag(dbID, "SectionsWorking");

        internal static void SetSectionsWorking(ushort dbID, bool bWork) => sectionState(dbID)["SectionsWorking"] = bWork;

        internal static void SetSectionsTemporary(ushort dbID, bool bTemporarily) => sectionState(dbID)["SectionsTemporary"] = bTemporarily;

        /// <summary>The licence manager.</summary>
        internal static void* uxg() => global::Module1.inl();

        /// <summary>The licence handle of the manager.</summary>
        internal static void* uxh(void* pManager) => global::Module1.imx(pManager);

        /// <summary>Locks the licence module's feature; 0 when refused.</summary>
        internal static int vvk(void* pLicence, void* pReserved1, int nFlags, long nModule, void* pReserved2, void* pReserved3) => global::Module1.imw(pLicence, 0L, nFlags, nModule, 0L, 0L);

        /// <summary>Tells the host's navigators of the project that the sections changed (no host here: nothing to tell).</summary>
        internal static void vvq(ushort dbID)
        {
        }

        internal static void* vvo() => null;

        internal static void* vul(void* pNavigators) => pNavigators;

        internal static void vvp(void* pNavigators)
        {
        }

        internal static void vvn(ushort dbID)
        {
        }
    }

    public partial class ProjectSections
    {
        private void SetWorkingSections(bool bWork) => Module1.SetSectionsWorking(this.m_dbID, bWork);

        private void SetTemporarilyWork(bool bTemporarily) => Module1.SetSectionsTemporary(this.m_dbID, bTemporarily);
    }
}
