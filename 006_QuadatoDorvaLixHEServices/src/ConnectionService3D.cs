using System;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.E3D;


#pragma warning disable 1591

namespace Quadato.DorvaLix.HEServices
{
  /// <summary>
  /// This class represents service for three-dimensional connection definitions (3D)(e.g. 3D wire).
  /// </summary>
  public class ConnectionService3D : IDisposable
  {
    /// <summary>
    /// Creates a 3D connection service with no state.
    /// </summary>
    public ConnectionService3D()
    {
    }

    /// <summary>
    /// Releases the allocated ressources.
    /// </summary>
    /// <param name="disposing"><c>true</c> means explicit call; <c>false</c> means called by Finalize().</param>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
    }

    /// <summary>
    /// Releases the allocated ressources.
    /// </summary>
    public void Dispose()
    {
      // Dispose(bool) is empty; this keeps the pattern for derived classes.
      Dispose(true);
      // Skips finalization once disposed.
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Import mode used in  <see cref="ImportWires">Import Method.</see>
    /// </summary>
    /// <remarks>
    /// <para>
    /// Following import modes are available, for combination of two or more option, you may use bit-wise or (|).
    /// </para>
    /// <para>
    /// Used options: (Create | Change)
    /// <list type="bullet">
    /// <item>
    /// <description><c>Create</c>: Create or update the values of the wires in the project according to the input.</description>
    /// </item>
    /// <item>
    /// <description><c>Delete</c>: All wires except the input will be deleted.</description>
    /// </item>
    /// </list>
    /// </para>
    /// </remarks>
    [Flags]
    public enum ImportMode : int
    {
      /// <summary>
      /// Create or update the values of the wires in the project according to the input.
      /// </summary>
      Create = 1,
      /// <summary>
      /// Function will not change the value of the wires.
      /// </summary>
      Change = 2,
      /// <summary>
      /// All wires except the input will be deleted. If no space is selected the entire project is concidered.
      /// </summary>
      Delete = 4
    }

    /// <summary>
    /// Options for the bundles that will be generated.
    /// <seealso cref="GenerateBundles"/> method. 
    /// </summary>
    /// <remarks>
    /// Following options are available, :
    /// <list type="bullet">
    /// <item>
    /// <description><c>OrderByCabinet</c>: results in the cabinet pathway to be included
    /// in the bundle reference designation identification in criteria list.</description>
    /// </item>
    /// </list>
    /// <note type="note">
    /// This parameter MUST NOT be used parallel with any value of the <see cref="BundleCriteria">BundleCriteria Enumeration.</see>
    /// This parameter results in an automatic sequence of the bundle reference designations
    /// per cabinet.
    /// </note>
    /// </remarks>
    public enum BundleOptions : int
    {
      /// <summary>
      /// Results in the cabinet pathway to be included
      /// in the bundle reference designation identification in criteria list.
      /// Automatic sequence of the bundle reference designations.
      /// </summary>
      OrderByCabinet = 1,
    }

    /// <summary>
    /// Different criteria that can be used for generating connection bundles.
    /// <seealso cref="GenerateBundles"/> method. 
    /// </summary>
    /// <remarks>
    /// <para>One or more criteria can be used, for combination of two or more criteria, you may use bit-wise or (|)
    /// or the <c>+</c> operator.</para>
    /// <para>
    /// Following criteria are available:
    /// <list type="bullet">
    /// <item>
    /// <description><c>Group</c>: Wires of the same group will be put into one bundle.</description>
    /// </item>
    /// <item>
    /// <description><c>DTSource</c>: Wires with the same connection designation (source) go into one bundle</description>
    /// </item>
    /// <item>
    /// <description><c>DTDest</c>: Wires with the same connection designation (destination) go into one bundle</description>
    /// </item>
    /// <item>
    /// <description><c>Net</c>: Wires of the same net will be put into one bundle.</description>
    /// </item>
    /// <item>
    /// <description><c>Number</c>: Wires with the same number will be put into one bundle.</description>
    /// </item>
    /// <item>
    /// <description><c>Diameter</c>: Wires with the same number  will be put into one bundle.</description>
    /// </item>
    /// <item>
    /// <description><c>MountingArea</c>: Wires with the same mounting area or position will be put into one bundle</description>
    /// </item>
    /// <item>
    /// <description><c>ConnDesignation</c>: Wires with the same source and destination designation will be put into one bundle.</description>
    /// </item>
    /// <item>
    /// <description><c>ConnDescription</c>: Wires with the same description will be put into one bundle.</description>
    /// </item>
    /// <item>
    /// <description><c>ContactDescription</c>: Wires with the same contact description will be put into one bundle.</description>
    /// </item>
    /// <item>
    /// <description><c>Type</c>: Wires with the same type will be put into one bundle.</description>
    /// </item>
    /// <item>
    /// <description><c>ArticleNo</c>: Wires with the same article number will be put into one bundle.</description>
    /// </item>
    /// </list>
    /// </para>
    /// </remarks>
    [Flags]
    public enum BundleCriteria : int
    {
      /// <summary>
      /// Wires of the same group will be put into one bundle.
      /// </summary>
      Group           = 1 << 0,
      /// <summary>
      /// Wires with the same connection designation (source) go into one bundle.
      /// </summary>
      DTSource        = 1 << 1,
      /// <summary>
      /// Wires with the same connection designation (destination) go into one bundle.
      /// </summary>
      DTDest          = 1 << 2,
      /// <summary>
      /// Wires of the same net will be put into one bundle.
      /// </summary>
      Net             = 1 << 3,
      /// <summary>
      /// Wires with the same number will be put into one bundle.
      /// </summary>
      Number          = 1 << 4,
      /// <summary>
      /// Wires with the same number will be put into one bundle.
      /// </summary>
      Diameter        = 1 << 5,
      /// <summary>
      /// Wires with the same mounting area or position will be put into one bundle.
      /// </summary>
      MountingArea     = 1 << 6,
      /// <summary>
      /// Wires with the same source and destination designation will be put into one bundle.
      /// </summary>
      ConnDesignation = 1 << 7,
      /// <summary>
      /// Wires with the same description will be put into one bundle.
      /// </summary>
      ConnDescription = 1 << 8,
      /// <summary>
      /// Wires with the same contact description will be put into one bundle.
      /// </summary>
      ContactDescription = 1 << 9,
      /// <summary>
      /// Wires with the same type will be put into one bundle.
      /// </summary>
      Type             = 1 << 10,
      /// <summary>
      /// Wires with the same article number will be put into one bundle.
      /// </summary>
      ArticleNo        = 1 << 11,
    }
  }
}
#pragma warning restore 1591
