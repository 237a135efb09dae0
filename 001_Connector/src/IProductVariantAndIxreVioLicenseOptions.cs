namespace Connector
{
  /// <summary>
  /// Interface for the object providing License Options for Schematic Generator and ProPanel Generator, but considering the Product Variant
  /// </summary>
  public interface IProductVariantAndIxreVioLicenseOptions : ILicenseOptions
  {
    /// <summary>
    /// Schematic permission as allowed by the product variant.
    /// </summary>
    bool HasProductVariantSchematic { get; }
    /// <summary>
    /// ProPanel permission as allowed by the product variant.
    /// </summary>
    bool HasProductVariantProPanel { get; }
  }
}
