/*
 * Marker instruction with no fields of its own; it carries only the row attribute it inherits from
 * InstructionType.
 */
using System;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class CompleteProjectInstructionType : InstructionType
    { }
}
