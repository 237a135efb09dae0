/*
 * Reports and changes whether project sections are in use for one project database, identified by
 * the id given at construction. The State getter reads two native flags: the first decides
 * Disabled, and the second splits the enabled case into EnabledTemporary or Enabled. The setter
 * returns early when a native check returns 0 or the state would not change. Otherwise it passes
 * through the enabled working-sections setting as needed, applies the target, and refreshes
 * navigators only if the working-sections setting was touched. Mode, GetAll and
 * CompleteProjectEnabled are obsolete, and the setters of Mode and CompleteProjectEnabled do
 * nothing.
 */
using Quadato.DorvaLix.Base;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>Partitioning project management class.</summary>
    public partial class ProjectSections
    {
        /// <summary>
        /// Database id passed to every native call in this class and to updateNavigators.
        /// </summary>
        private ushort m_dbID;

        /// <summary>This property has been deprecated. It will always returns Quadato::DorvaLix::DataModel::Project::Hierarchy::NotSpecified.</summary>
        [Obsolete("This property has been deprecated. It will always returns Quadato::DorvaLix::DataModel::Project::Hierarchy::NotSpecified.")]
        public Project.Hierarchy Mode
        {
            get
            {
                // NotSpecified is returned whatever has been assigned.
                return Project.Hierarchy.NotSpecified;
            }
            set
            {
            }
        }

        /// <summary>This method has been deprecated. It will always returns dummy object.</summary>
        [Obsolete("This method has been deprecated. It will always returns dummy object.")]
        public ProjectSection[] GetAll()
        {
            // The result holds one newly created ProjectSection, not sections read from the
            // project.
            List<ProjectSection> projectSectionList = new List<ProjectSection>();
            projectSectionList.Add(new ProjectSection());
            return projectSectionList.ToArray();
        }

        /// <summary>This method has been deprecated.</summary>
        [Obsolete("This method has been deprecated.")]
        public bool CompleteProjectEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The getter still queries the same native flag that State uses to tell
                // EnabledTemporary from Enabled.
                return Module1.vvl(this.m_dbID);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
            }
        }

        /// <summary>Status partitioning.</summary>
        public unsafe ProjectSections.Enums.State State
        {
            get
            {
                // Example: with the first flag false the result is Disabled whatever the second
                // flag says. With the first true and the second true it is EnabledTemporary, and
                // with the second false it is Enabled.
                if (!Module1.vvm(this.m_dbID))
                    return ProjectSections.Enums.State.Disabled;
                return Module1.vvl(this.m_dbID) ? ProjectSections.Enums.State.EnabledTemporary : ProjectSections.Enums.State.Enabled;
            }
            set
            {
                // Each read of this.State repeats the two native queries, and the state is read
                // again below.
                if (Module1.vvk(Module1.uxh(Module1.uxg()), null, 4104, 605L, null, null) == 0 || this.State == value)
                    return;
                bool flag = false;
                // Leaving Disabled or EnabledTemporary first turns working sections on. Example:
                // EnabledTemporary to Enabled calls SetWorkingSections(true), then
                // SetTemporarilyWork(false), and refreshes navigators. Enabled to EnabledTemporary
                // calls only SetTemporarilyWork(true) and skips the refresh.
                if (this.State != ProjectSections.Enums.State.Enabled)
                {
                    this.SetWorkingSections(true);
                    flag = true;
                }
                // For Disabled, working sections are turned off after any earlier call turned them
                // on, so the final setting is off.
                if (value == ProjectSections.Enums.State.Disabled)
                {
                    this.SetWorkingSections(false);
                    flag = true;
                }
                else if (value == ProjectSections.Enums.State.EnabledTemporary)
                    this.SetTemporarilyWork(true);
                else if (value == ProjectSections.Enums.State.Enabled)
                    this.SetTemporarilyWork(false);
                // Navigators are refreshed only when SetWorkingSections was called.
                if (!flag)
                    return;
                ProjectSections.updateNavigators(this.m_dbID);
            }
        }

        internal ProjectSections(ushort dbID)
        {
            this.m_dbID = dbID;
            // The constructor passes the id to a native routine as soon as it is stored.
            Module1.vvr(dbID);
        }

        internal static unsafe void updateNavigators(ushort dbID)
        {
            // The method is static so Project and other callers can refresh by id without an
            // instance. The three native calls run in this fixed order.
            Module1.vvq(dbID);
            Module1.vvp(Module1.vul(Module1.vvo()));
            Module1.vvn(dbID);
        }

        public class Enums
        {
            /// <summary>The state of distribution project.</summary>
            public enum State
            {
                /// <summary>Developers enabled distribution up stored in the project settings.</summary>
                Enabled,
                /// <summary>Vendor disabled distribution up within a session.</summary>
                Disabled,
                /// <summary>Developers enable the partition ad hoc, present at the current session.</summary>
                EnabledTemporary,
            }
        }
    }
}
