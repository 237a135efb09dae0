using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an individual pin's occurrence instance.
  /// </summary>
  /// 
  /// <seealso cref="IOccurrence"/>
  public interface IOccPin : IPinBase, IElectricalOptionsMember
  {
    /// <summary>
    /// Gets or sets a value indicating whether a pin is anchored.
    /// </summary>
    /// 
    /// <value>
    /// True if a pin is anchored, false if not.
    /// </value>

    BooleanProperty Anchored { get; set; }

    /// <summary>
    /// Gets or sets the connection point designations.
    /// </summary>
    /// 
    /// <value>
    /// The connection point designations.
    /// </value>

    TextProperty ConnectionPointDesignations { get; set; }

    /// <summary>
    /// Gets the fixed extra length.
    /// </summary>
    /// 
    /// <value>
    /// The fixed extra length.
    /// </value>

    LengthProperty FixedExtraLength { get; }

    /// <summary>
    /// Gets the full name of the pin. This is a concatenation of the associated pin's EndPointExternalDesignation.Name and InternalDesignation.Name.
    /// </summary>
    /// 
    /// <value>
    /// The full name of the pin.
    /// </value>

    TextProperty FullPinName { get; }

    /// <summary>
    /// Gets or sets a value indicating whether the instance of occurrence is selectable.
    /// </summary>
    /// 
    /// <value>
    /// True if the instance of occurrence is selectable, false if not.
    /// </value>

    BooleanProperty Selectable { get; set; }
  }
}
