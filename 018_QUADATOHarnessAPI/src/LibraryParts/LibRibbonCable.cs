using QUADATO.Harness.API.ApiProperties;
using System.Collections.Generic;
using Props = QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using System.Linq;

namespace QUADATO.Harness.API.LibraryParts
{
	/// <summary>
	/// This class exposes properties from the <see cref="FlatCable"/> library entity.
	/// </summary>
	public class LibRibbonCable : BaseLibCable
	{
		/// <summary>
		/// Filled only by the entity constructor and stays null when the view is built from a
		/// generic part.
		/// </summary>
		private readonly List<LengthProperty> _fixedLengths;

		/// <summary>
		/// Gets the width.
		/// </summary>
		public LengthProperty Width { get; private set; }

		/// <summary>
		/// Gets the height.
		/// </summary>
		public LengthProperty Height { get; private set; }

		/// <summary>
		/// Gets the color
		/// </summary>
		public ColorProperty Color { get; private set; }

		internal LibRibbonCable(GenericPart part) : base(part)
		{
			Width = new LengthProperty(part.Properties[Props.FLEX_PROPERTY.WIDTH]);
			// The height is read from a wire key, while the width uses the flat-cable key.
			Height = new LengthProperty(part.Properties[Core.Props.FLEX_PROPERTY.HEIGHT]);
			Color = new ColorProperty(part.Properties[Props.FLEX_PROPERTY.COLOR].ValueHolder.Color);
		}

		internal LibRibbonCable(FlatCable ribbonCable) : base(ribbonCable)
		{
			Width = new LengthProperty(ribbonCable.Width);
			Height = new LengthProperty(ribbonCable.Height);
			Color = new ColorProperty(ribbonCable.Color.ValueHolder.Color);
			// Captures the fixed lengths up front, so the getter can return them without loading
			// the entity again.
			_fixedLengths = ribbonCable.Lengths.Select(l => new LengthProperty(l)).ToList();
		}

		/// <summary>
		/// Gets the fixed length only.
		/// </summary>
		public BooleanProperty FixedLengthOnly => new BooleanProperty(FixedLengths.Any());

		/// <summary>
		/// Gets the fixed lengths.
		/// </summary>
		public IEnumerable<LengthProperty> FixedLengths
		{
			get
			{
				// When the entity was not loaded, the lengths are fetched from a freshly created
				// entity on each read and projected lazily.
				if (_libEntityLoaded)
				{
					return _fixedLengths;
				}

				return CreateLibEntity().Lengths.Select(l => new LengthProperty(l));
			}
		}
	}
}
