using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
	/// <summary>
	/// Represents a handle occurrence.
	/// </summary>
	public interface IOccHandle : IExportable3D, IGraphicalOccurrence
	{
    /// <summary>
    /// Gets a value indicating whether occurrence is the main handle.
    /// </summary>
    /// 
    /// <value>
    /// True if the occurrence is the main handle, false if not.
    /// </value>

    BooleanProperty IsMainHandle { get; }

    /// <summary>
    /// Gets or sets a value indicating whether the instance of occurrence is selectable.
    /// </summary>
    /// 
    /// <value>
    /// True if the instance of occurrence is selectable, false if not.
    /// </value>

    BooleanProperty Selectable { get; set; }

    /// <summary>
    /// Gets position of an occurrence.
    /// </summary>
    /// 
    /// <value>
    /// Position of an occurrence.
    /// </value>
    /// 
    /// <seealso cref="Base2DOccurrence"/>

    TransformProperty<LengthProperty> Position { get; }

    /// <summary>
    /// Gets rotation of an occurrence.
    /// </summary>
    /// 
    /// <value>
    /// Rotation of an occurrence.
    /// </value>
    /// 
    /// <seealso cref="Base2DOccurrence"/>

    TransformProperty<AngleProperty> Rotation { get; }
  }
}
