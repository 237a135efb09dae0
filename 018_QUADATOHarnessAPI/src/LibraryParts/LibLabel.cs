/*
 * Exposes a library label's text, width and color as API properties. Width and color come from
 * fields filled by the label constructor or, when no entity is loaded, from the part fetched from
 * the active library provider.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.LibraryParts
{
  /// <summary>
  /// Library Label entity.
  /// </summary>
  public class LibLabel : CountableLibraryPart
  {
    /// <summary>
    /// Gets the text property.
    /// </summary>
    public TextProperty Text { get; private set; }

    private readonly LengthProperty _width;
    /// <summary>
    /// Unloaded reads refetch and reload the part each time; nothing is cached.
    /// </summary>
    public LengthProperty Width => _libEntityLoaded ? _width : new LengthProperty(CreateLibEntity().Width);

    private readonly ColorProperty _color;
    public ColorProperty Color => _libEntityLoaded ? _color : new ColorProperty(CreateLibEntity().Color.ValueHolder.Color);



    internal LibLabel(Label label) : base(label)
    {
      Text = new TextProperty(label.LabelText.ValueHolder.StrVal);

      _width = new LengthProperty(label.Width);
      _color = new ColorProperty(label.Color.ValueHolder.Color);
    }


    private Label CreateLibEntity()
    {
      var libEntity = GetActiveLibraryProvider().GetPart(new GUIDVer(GuidVer.GUID, GuidVer.Version)).ToLibEntity();
        libEntity.Load(true);
      return (Label)libEntity;
    }

    /// <summary>
    /// Only the text comes from the generic part's label property; width and color fields stay
    /// unset here.
    /// </summary>
    internal LibLabel(GenericPart part) : base(part)
    {
      Text = new TextProperty(part.Properties[FLEX_PROPERTY.LABEL].ValueHolder.StrVal);
    }
  }
}
