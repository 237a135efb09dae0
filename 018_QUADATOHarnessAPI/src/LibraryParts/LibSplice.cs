using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using Props = QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
	/// <summary>
	/// This class exposes properties from the <see cref="Splice"/> library entity.
	/// </summary>
	public class LibSplice : BaseLibSpecialComponent
	{
		/// <summary>
		/// Gets the embedded length.
		/// </summary>
		public LengthProperty EmbeddedLength { get; private set; }

		/// <summary>
		/// Gets the type of splice.
		/// </summary>
		public ApiSpliceType SpliceType { get; private set; }

		internal LibSplice(GenericPart part) : base(part)
		{
			EmbeddedLength = new LengthProperty(part.Properties[Props.FLEX_PROPERTY.EMBEDDED_LENGTH]);
			// The stored number is truncated to an int and cast to the API enum, so its values
			// must match the enum's numbering; a fraction is dropped, for example 2.7 becomes 2.
			SpliceType = (ApiSpliceType)(int)part.Properties[Props.FLEX_PROPERTY.SPLICE_TYPE].ValueHolder.NumVal;
		}

		internal LibSplice(Splice splice) : base(splice)
		{
			EmbeddedLength = new LengthProperty(splice.EmbededLength);
			// Same conversion as in the generic-part constructor, so both sources map to the enum
			// in the same way.
			SpliceType = (ApiSpliceType)(int)splice.SpliceType.ValueHolder.NumVal;
		}
	}
}
