using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Marker interface for objects that may react when a connectable object is created/delted.
    /// </summary>
    public interface ICEConditionalOccurrence
    {
        /// <summary>
        /// Return all objects that cause this conditional object to be active.
        /// </summary>
        IEnumerable<Occurrences.BaseOccurrence> GetCEMasters();

        /// <summary>
        /// Get the effect a given master state has on this .
        /// </summary>
        /// <param name="selectionState">Current selection states of all masters.
        /// Only entries for existing items in <see cref="GetCEMasters"/>.</param>
        Occurrences.Designer.SelectionRules.RelationPrescription GetEffect(Dictionary<Occurrences.BaseOccurrence, bool> selectionState);
    }

    /// <summary>
    /// Marker interface for any object that can provide access to pins.
    /// </summary>
    public interface IConnectableOccurrence2D : IAssemblyMemberOccurrence, IOccurrence
    {
        /// <summary>
        /// Get <see cref="ConnectableObject2DType"/> of the object.
        /// </summary>
        ConnectableObject2DType ConnectableObjectType { get; }

        /// <summary>
        /// Get the pins.
        /// </summary>
        IEnumerable<IDrawingPin> GetConnectedPins();

        /// <summary>
        /// Get the count of pins.
        /// </summary>
        int PinCount { get; }

        /// <summary>
        /// The ID of the designer occurrence the object is derived from.
        /// </summary>
        string IDW { get; }

        /// <summary>
        /// The ID of the library preview (2D chunk) of the object.
        /// </summary>
        string LibPrevId { get; }
    }

    /// <summary>
    /// Interface for connectable 3d objects - is not tied to any object hierarchy.
    /// </summary>
	public interface IConnectableOccurrence3D : IOccurrence
	{
        /// <summary>
        /// The <see cref="ConnectableObjectType"/>.
        /// </summary>
        ConnectableObjectType ConnectableObjectType { get; }
	}

    /// <summary>
    /// Interface for parts that allow connections to be established on them.
    /// </summary>
    public interface IConnectablePart : IDesignerOccurrence
    {
        /// <summary>
        /// Obtain the type of pins this part holds.
        /// </summary>
        PinType GetPinType();

        /// <summary>
        /// Obtain the parts name without possible assembly prefixes.
        /// </summary>
        string GetNameWithoutStructure();
        /// <summary>
        /// Exposes the pin list itself, so callers can change the part's pins through it.
        /// </summary>
        List<IOccPin> Pins { get; }
        /// <summary>
        /// Returns a sequence; when no pin matches, the sequence is empty.
        /// </summary>
        IEnumerable<IOccPin> FindMatchingPins(PinID pin);
    }
}
