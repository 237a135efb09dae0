/*
 * Sets up a serializable housing part occurrence: both constructors apply the default disabled
 * actions, clear _inBom and set the type to wHOUSING.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [SerializedClass("o3_housing")]
    public class OccHousing : OccPart, IUVPDOccHousing
    {
        public OccHousing()
            : base()
        {
            _disabledActions = GetDefaultDisabledActions();
            _inBom = false;
            _type = OCC_TYPE.wHOUSING;
        }

        /// <summary>
        /// Mirrors the parameterless constructor after binding the workspace; unlike the backshell,
        /// _independent keeps whatever value the base constructor gives it.
        /// </summary>
        public OccHousing(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            _disabledActions = GetDefaultDisabledActions();
            _inBom = false;
            _type = OCC_TYPE.wHOUSING;
        }
    }
}
