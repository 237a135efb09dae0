using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.Organization
{
	/// <summary>
	/// Parameter
	/// </summary>
	public class CreateOccurrenceFromLibraryParameter
	{
		/// <summary>Gets the identifier.</summary>
		/// <value>The identifier.</value>
		public string ID { get; set; }

		/// <summary>Gets the import file path.</summary>
		/// <value>The import file path.</value>
		public string ImportFilePath { get; set; }

		/// <summary>Gets the version.</summary>
		/// <value>The version.</value>
		public int Version { get; set; }

		/// <summary>Gets the organization.</summary>
		/// <value>The organization.</value>
		public FlexBaseOrganizer Organizer { get; set; }

		/// <summary>
		/// Indicates if the basis item shold be displayed
		/// </summary>
		public bool ShowLinkedParts { get; set; }

		/// <summary>
		/// Indicoates if a basis item should be imported
		/// </summary>
		public LinkType AutoImport { get; set; }

		/// <summary>
		/// Encapsulated occurrence or not.
		/// </summary>
		public bool Encapsulated { get; set; }

		/// <summary>
		/// Length of the encapsulated occurrence.
		/// </summary>
		public ValueHolder EncapsulatedLength { get; set; }

		/// <summary>
		/// Is the occurrence flat (2 dimensional) or not.
		/// </summary>
		public bool PlaceAsGraphicObject { get; set; }
	}
}
