/*
 * Marker instruction carrying only the inherited row; its page structure is not written to XML.
 */
using System;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class UpdateReportsInstructionType : InstructionWithPageStructureType
    { }
}
