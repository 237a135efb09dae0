using Quadato.DorvaLix.Base;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>This class has been deprecated.</summary>
    [Obsolete("This class has been deprecated.")]
    public class ProjectSection : Location
    {
        /// <summary>This method has been deprecated.</summary>
        [Obsolete("This method has been deprecated.")]
        public static ProjectSection Get(Project prj, Project.Hierarchy hierarchyID, string name)
        {
            // Always returns null, whatever the arguments.
            return (ProjectSection)null;
        }

        /// <summary>This property has been deprecated. It will always returns false.</summary>
        [Obsolete("This property has been deprecated. It will always returns false.")]
        public bool IsEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Always false; the setter ignores its value.
                return false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
            }
        }
    }
}
