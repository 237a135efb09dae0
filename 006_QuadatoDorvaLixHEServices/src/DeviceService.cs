using System;
using System.Runtime.ExceptionServices;

using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.EObjects;


#pragma warning disable 1573

namespace Quadato.DorvaLix.HEServices
{
  /// <summary>
  /// The service gives the ability to work with the project device list.
  /// The purpose of the device list is to compile information of parts(devices)
  /// used in the project. For each device you can edit all its properties.
  /// </summary>
  public partial class DeviceService : IDisposable
  {
    /// <summary>
    /// Creates a device service with no state.
    /// </summary>
    public DeviceService()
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
      // Dispose(bool) is empty; this keeps the standard pattern.
      Dispose(true);
      // Prevents a second cleanup through finalization.
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The possible formats in which the data may be imported
    /// or exported (see: <see cref="Execute">ExportDevices method</see>).
    /// </summary>
    public enum Format
    {
      /// <summary>
      /// XML file in schema defining quantity elements,plant-hierarchy and bill of material.
      /// </summary>
      XML = 0,
      /// <summary>
      /// CSV format also known as Comma Seperated Values file  in level scheme defining 
      /// quantity elements,plant-hierarchy and bill of material.
      /// </summary>
      CSV_COMMA_SEP = 3,
      /// <summary>
      /// CSV format  also known as Comma Seperated Values file in flat scheme defining 
      /// only the quantity elements,plant-hierarchy.
      /// </summary>
      CSV = 1,
      /// <summary>
      /// Text file.
      /// </summary>
      TXT = 2
    }

    /// <summary>
    /// Possible import modes (see: <see cref="Execute">Execute Method</see>).
    /// </summary>
    [Flags]
    public enum ImportMode : int      // Import mode (import new data?, update existing data? delete missing data?);
    {
      /// <summary>
      /// Create import mode.
      /// </summary>
      Create = 1,
      /// <summary>
      /// Change import mode.
      /// </summary>
      Change = 2,
      /// <summary>
      /// Delete import mode.
      /// </summary>
      Delete = 4
    }

    /// <summary>
    /// The different sort methods for 
    /// <see cref="Quadato.DorvaLix.DataModel.EObjects.Terminal.SortId">Terminal.SortId</see> property,
    /// that are used by the <see cref="SortTerminalStrips">SortTerminalStrips Method</see>
    /// </summary>
    /// <remarks>
    /// The different sort methods are:
    /// <list type="bullet">
    /// <item>
    ///   <description><c>Default</c>: Default sort method.</description>
    /// </item>
    /// <item>
    ///   <description><c>Numeric</c>: Numeric Sort method..</description>
    /// </item>
    /// <item>
    ///   <description><c>AlphaNumeric</c>: AlphaNumeric Sort method.</description>
    /// </item>
    /// <item>
    ///   <description><c>Position</c>: Position Sort method.</description>
    /// </item>
    /// <item>
    ///   <description><c>ExtCable</c>: ExtCable Sort method.</description>
    /// </item>
    /// <item>
    ///   <description><c>Bridges</c>: Bridges Sort method.</description>
    /// </item>
    /// <item>
    ///   <description><c>WriteSortIdToAll</c>: Apply this SortMethod to all Terminal Strips in the Terminal Strip.</description>
    /// </item>
    /// </list>
    /// </remarks>
    public enum TerminalStripSortMethods : int
    {
      /// <summary>
      /// Default sort method.
      /// </summary>
      Default,
      /// <summary>
      /// Numeric Sort method.
      /// </summary>
      Numeric,
      /// <summary>
      /// AlphaNumeric Sort method.
      /// </summary>
      AlphaNumeric,
      /// <summary>
      /// Position Sort method.
      /// </summary>
      Position,
      /// <summary>
      /// ExtCable Sort method.
      /// </summary>
      ExtCable,
      /// <summary>
      /// Bridges Sort method.
      /// </summary>
      Bridges,
      /// <summary>
      /// Apply this SortMethod to all Terminal Strips in the Terminal Strip.
      /// </summary>
      WriteSortIdToAll
    }
    }
}

#pragma warning restore 1573
#pragma warning restore 1591
