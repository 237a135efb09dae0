using System;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules
{
    /// <summary>
    /// Flags: the named states are bit combinations. ShouldContain is 3, made of Select and
    /// ShouldContain. Test the bits with HasFlag, not with ==.
    /// </summary>
    [Flags]
    public enum RelationPrescription
    {
        /// <summary>
        /// The user will decide about this relation instance.
        /// </summary>
        UserDecision = 0,

        /// <summary>
        /// It's prescribed that the specified relation instance should
        /// be selected (in case of relation instance missing - report).
        /// </summary>
        UserDecisionSelect = bit_Select,

        /// <summary>
        /// It's prescribed that the specified relation instance should
        /// be selected (in case of relation instance missing - report).
        /// The use cannot change the selection.
        /// </summary>
        ShouldContain = bit_Select | bit_ShouldContain,

        /// <summary>
        /// It's prescribed that the relation instance should not be selected
        /// (in case of relation instance present - report).
        /// </summary>
        ShouldNotContain = bit_ShouldNotContain,

        /* bit masks */

        /// <summary>
        /// Bit mask; "Select"-bit.
        /// </summary>
        bit_Select          = 0x00000001,

        /// <summary>
        /// Bit mask; "Should contain"-bit.
        /// </summary>
        bit_ShouldContain   = 0x00000002,

        /// <summary>
        /// Bit mask; "Should not contain"-bit.
        /// </summary>
        bit_ShouldNotContain = 0x00000004
    }
}
