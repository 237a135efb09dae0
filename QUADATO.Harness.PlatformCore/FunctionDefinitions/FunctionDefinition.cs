// The platform's function definition (category, group, id), as 017 writes it into
// the exchange file (ConverterBase.FillFunctionDefinition) and compares it, with the connection points
// the definition gives its function.
using System;
using System.Linq;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.FunctionDefinitions.Generated;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.PlatformCore.FunctionDefinitions
{
    [SerializedClass("p8fundef")]
    public sealed class FunctionDefinition : IEquatable<FunctionDefinition>
    {
        [Serialized("category")]
        public int Category { get; private set; }

        [Serialized("group")]
        public int Group { get; private set; }

        [Serialized("id")]
        public int Id { get; private set; }

        public FunctionDefinition(int category, int group, int id, string name = null, bool isVariable = true, params Pin[] connectionPoints)
        {
            Category = category;
            Group = group;
            Id = id;
            Name = name ?? $"{(FuncDefCategory)category} {group}/{id}";
            IsVariable = isVariable;
            ConnectionPoints = connectionPoints ?? new Pin[0];
        }

        [Serialized("name")]
        public string Name { get; private set; }

        /// <summary>
        /// A variable definition takes any number of connection points; a fixed one has exactly its
        /// ConnectionPoints.
        /// </summary>
        [Serialized("isVariable")]
        public bool IsVariable { get; private set; }

        [Serialized("connectionPoints")]
        public Pin[] ConnectionPoints { get; private set; }

        /// <summary>
        /// How the pins of a function of this definition are named on this side.
        /// </summary>
        public PinType GetPinTypeForNamingFromCategory() => GetPinTypeForNamingFromCategory(Category);

        /// <summary>How the pins of a function of that category are named (025 asks it of a pin's category number).</summary>
        public static PinType GetPinTypeForNamingFromCategory(int category)
        {
            switch ((FuncDefCategory)category)
            {
                case FuncDefCategory.Connector:
                    return PinType.ConnectorPin;
                case FuncDefCategory.Terminal:
                    return PinType.TerminalPin;
                case FuncDefCategory.Splice:
                    return PinType.SplicePin;
                case FuncDefCategory.RelayContactor:
                    return PinType.ContactCoilPin;
                case FuncDefCategory.Undefined:
                    return PinType.Undefined;
                default:
                    return PinType.ConnectableObjectPin;
            }
        }

        public bool Equals(FunctionDefinition other) => !(other is null) && other.Category == Category && other.Group == Group && other.Id == Id;

        public override bool Equals(object obj) => Equals(obj as FunctionDefinition);

        public override int GetHashCode() => (Category * 31 + Group) * 31 + Id;

        public override string ToString() => $"{Category}/{Group}/{Id}";
    }
}

namespace QUADATO.Harness.PlatformCore.FunctionDefinitions.Generated
{
    /// <summary>
    /// A connection point of a function definition.
    /// </summary>
    [SerializedClass("p8fdpin")]
    public class Pin
    {
        public enum ConnPointType
        {
            /// <summary>A point a wire is connected to.</summary>
            Connector,
            /// <summary>A point inside the function (coil, bridge) that no wire reaches.</summary>
            Internal
        }

        public Pin(ConnPointType type, string designation = null)
        {
            Type = type;
            Designation = designation;
        }

        [Serialized("type")]
        public ConnPointType Type { get; private set; }

        [Serialized("designation")]
        public string Designation { get; private set; }
    }
}
