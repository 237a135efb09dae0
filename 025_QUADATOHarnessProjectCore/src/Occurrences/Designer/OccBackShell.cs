/*
 * Sets up a serializable backshell part occurrence: both constructors give it the default disabled
 * actions, clear _independent and _inBom, and set its type to wBACKSHELL.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props.Collections;


namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [SerializedClass("o3_bshell")]
    public class OccBackShell : OccPart, IUVPDOccBackShell
    {
        public OccBackShell()
            : base()
        {
            _disabledActions = GetDefaultDisabledActions();
            _independent = false;
            _inBom = false;
            _type = OCC_TYPE.wBACKSHELL;
        }

        /// <summary>
        /// Repeats the parameterless constructor's setup after the base binds the workspace, so any
        /// change to the initial state belongs in both constructors.
        /// </summary>
        public OccBackShell(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            _disabledActions = GetDefaultDisabledActions();
            _independent = false;
            _inBom = false;
            _type = OCC_TYPE.wBACKSHELL;
        }
    }
}
