// New file (issue 16): the platform's function definition (category, group, id), as 017 writes it into
// the exchange file (ConverterBase.FillFunctionDefinition) and compares it.
using System;

namespace QUADATO.Harness.PlatformCore.FunctionDefinitions
{
    [Serializable]
    public sealed class FunctionDefinition : IEquatable<FunctionDefinition>
    {
        public int Category { get; }

        public int Group { get; }

        public int Id { get; }

        public FunctionDefinition(int category, int group, int id)
        {
            Category = category;
            Group = group;
            Id = id;
        }

        public bool Equals(FunctionDefinition other) => !(other is null) && other.Category == Category && other.Group == Group && other.Id == Id;

        public override bool Equals(object obj) => Equals(obj as FunctionDefinition);

        public override int GetHashCode() => (Category * 31 + Group) * 31 + Id;

        public override string ToString() => $"{Category}/{Group}/{Id}";
    }
}
