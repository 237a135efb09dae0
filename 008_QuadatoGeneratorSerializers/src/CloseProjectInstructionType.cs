/*
 * Empty type that XmlSerializer maps to the root's CloseProject element; unlike
 * CompleteProjectInstructionType, it has no row attribute.
 */
using System;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class CloseProjectInstructionType { }
}
