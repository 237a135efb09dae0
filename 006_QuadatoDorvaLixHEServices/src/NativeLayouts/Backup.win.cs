using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using Quadato.DorvaLix;
using Quadato.DorvaLix.MasterData;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.Internal;
using Quadato.DorvaLix.HEServices.Exceptions;
using schnittstelle_cpp_impl;

/// <summary>
/// A 40-byte native file name object, the same size as EString. Copy and release it only through
/// native calls.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[CLSCompliant(false)]
internal unsafe struct EFileName
{
    private Int64 __pInternal;
      #region hiding compiler generated members
      #pragma warning disable CA1801 // Unused parameters
      #pragma warning disable IDE0060 // Unused parameters

              /// <summary>
              /// Uses the native copy constructor so the opaque contents are duplicated correctly.
              /// </summary>
              [SpecialName]
              static public void CopyFrom(EFileName* lhs, EFileName* rhs) { NativeMethods.external_r_schnittstelle_cpp_EFileName_cctor_EFileName_0(lhs, rhs); }
      
              /// <summary>
              /// Frees native storage. Call it once for each live instance.
              /// </summary>
              [SpecialName]
              static public void Release(EFileName* ptr) { NativeMethods.external_r_schnittstelle_cpp_EFileName_dtor(ptr); }
      

      #pragma warning restore CA1801 // Unused parameters
      #pragma warning restore IDE0060 // Unused parameters

  #endregion
};

namespace NativeLayouts
{
  /// <summary>
  /// No explicit size or Release is declared. Only copying through native code is available, so
  /// instances must not be copied by assignment.
  /// </summary>
  [NativeCppClass]
  unsafe internal struct NativeIterator
  {
        #region hiding compiler generated members
        #pragma warning disable CA1801 // Unused parameters
        #pragma warning disable IDE0060 // Unused parameters

                /// <summary>
                /// Copies a native pair of a file name and a wide string through its native copy
                /// constructor.
                /// </summary>
                [SpecialName]
                static public void CopyFrom(NativeIterator* lhs, NativeIterator* rhs) { NativeMethods.external_r_schnittstelle_cpp_std____pairT_EFileName_std__wstring_t__cctor_std____pairT_EFileName_std__wstring_t__0(lhs, rhs); }
        
        
        #pragma warning restore CA1801 // Unused parameters
        #pragma warning restore IDE0060 // Unused parameters

    #endregion
  };
}

namespace Quadato.DorvaLix.HEServices
{
  public partial class ChangeInfoService
  {
    /// <summary>
    /// Holds no state, so constructing an instance is cheap.
    /// </summary>
    public ChangeInfoService()
    {
    }

    /// <summary>
    /// Restores the operation mode held by the given helper.
    /// </summary>
    /// <param name="pHelper">The helper whose operation mode is restored.</param>
    public void RestoreOperationMode(ChangeInfoService.ChangeInfoServiceHelper pHelper)
    {
      // A null helper throws NullReferenceException here.
      pHelper.RestoreOperationMode();
    }

    public partial class ChangeInfoServiceHelper
    {
      /// <summary>
      /// A raw native pointer. This class does not free it.
      /// </summary>
      private unsafe DMChangeInfoHelper* m_pHelper;

      /// <summary>
      /// Returns the raw pointer. It is only valid while the native helper is alive.
      /// </summary>
      unsafe internal DMChangeInfoHelper* getDMChangeInfoHelper()
      {
            return m_pHelper;
      }
    }
  };

  public partial class Check : IDisposable
  {
    /// <summary>
    /// Creates a check service with no state.
    /// </summary>
    public Check()
    {
    }

    /// <summary>
    /// Verifies properties of a project given by its link file name.
    /// </summary>
    /// <param name="strFullLinkFileName">The full link file name of the project.</param>
    public void VerifyProject(string strFullLinkFileName)
    {
      // An empty string is passed as the scheme, which leaves the scheme choice to the full
      // overload.
      VerifyProject(strFullLinkFileName, "");
    }

    /// <summary>
    /// Verifies properties of a project.
    /// 
    /// <code>
    /// 
    ///   Check check = new Check();
    ///   check.VerifyProject(project);
    ///
    /// </code>
    /// </summary>
    /// <param name="oProject">The project that is checked.</param>
    public void VerifyProject(Project oProject)
    {
      // Delegates with an empty scheme string, as the link file name overload does.
      VerifyProject(oProject, "");
    }

    /// <summary>
    /// Verifies properties of pages.
    /// </summary>
    /// <code>
    /// Check check = new Check();
    /// Project project = new DorvaLix.DataModel.Project(strFullProjectFileName);
    /// DorvaLix.PageCollection pages = project.Pages;
    /// 
    /// bool bRecursive = true;
    /// string verScheme = Check.GetVerificationSchemePath();
    /// check.VerifyPages(pages);
    /// </code>
    /// <param name="colPages">Collection of pages.</param>
    public void VerifyPages(ArrayList colPages)
    {
      // The pages are passed on unchanged; the collection is not checked for type here.
      VerifyPages(colPages, "");
    }

    /// <summary>
    /// Verifies asembly space(ex:  placement surface,  enclosure,  rail ...).
    /// </summary>
    /// <param name="colInstallationSpaces">The installation spaces that are checked.</param>
    public void VerifyInstallationSpace(System.Collections.Generic.IEnumerable<Quadato.DorvaLix.DataModel.E3D.InstallationSpace> colInstallationSpaces)
    {
      // Delegates with an empty scheme string.
      VerifyInstallationSpace(colInstallationSpaces, "");
    }

    /// <summary>
    /// Verifies a project's devices master data.
    /// </summary>
    /// <code>
    /// Check check = new Check();
    /// check.VerifyMDPartsDatabaseItems(prj, items, "CheckScheme.xml");
    /// </code>
    /// <exception cref="Exceptions.InvalidScheme">
    /// Thrown when the verification scheme file is invalid. 
    /// Scheme file path can be obtained by calling Quadato.DorvaLix.VerifyResultManagement.DefaultScheme.
    /// </exception>
    /// <exception cref="System.Exception">
    /// All the exceptions <c>System.Exception</c>.
    /// </exception>
    /// <exception cref="System.Exception">Thrown when exception occures in QUADATO pro PROJECT.
    /// </exception>
    /// <param name="oProject">The project that is checked.</param>
    /// <param name="oItems">The collection of MD-PDB items that will be checked.</param>
    /// <param name="strVerificationScheme">The Path of the verification method scheme.</param>
    public void VerifyMDPartsDatabaseItems(Project oProject, System.Collections.Generic.IEnumerable<MasterData.MDPartsDatabaseItem> oItems, string strVerificationScheme)
    {
      // Passes false as the last argument. The overload without a scheme passes the same value.
      internalVerifyMDPartsDatabaseItems(oProject, oItems, strVerificationScheme, false);
    }

    /// <summary>
    /// Verifies a project's devices master data.
    /// </summary>
    /// <code>
    /// Check check = new Check();
    /// check.VerifyMDPartsDatabaseItems(prj, items);
    /// </code>
    /// <exception cref="System.Exception">
    /// All the exceptions <c>System.Exception</c>.
    /// </exception>
    /// <exception cref="System.Exception">Thrown when exception occures in QUADATO pro PROJECT.
    /// </exception>
    /// <param name="oProject">The project that is checked.</param>
    /// <param name="oItems">The collection of MD-PDB items that will be checked.</param>
    public void VerifyMDPartsDatabaseItems(Project oProject, System.Collections.Generic.IEnumerable<MasterData.MDPartsDatabaseItem> oItems)
    {
      // An empty scheme is passed, unlike the overload that takes an explicit scheme path.
      internalVerifyMDPartsDatabaseItems(oProject, oItems, "", false);
    }

    /// <summary>
    /// Verifies a project's devices master data.
    /// <code>
    /// 
    ///   Check check = new Check();
    ///   check.VerifyMDPartsDatabaseItems(prj, true);
    /// 
    /// </code>
    /// </summary>
    /// <param name="oProject">The project that is checked.</param>
    /// <param name="bVerifyCompletedMessagesOnly">Only finalize and/or summarize the existing messages if true.</param>
    public void VerifyMDPartsDatabaseItems(Project oProject, bool bVerifyCompletedMessagesOnly)
    {
      // Sends an empty scheme string along with the messages-only flag.
      VerifyMDPartsDatabaseItems(oProject, "", bVerifyCompletedMessagesOnly);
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
      // Dispose(bool) is empty, so explicit disposal only keeps the pattern in place.
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }
  }

  public partial class ConnectionService : IDisposable
  {
    /// <summary>
    /// Creates a connection service with no state.
    /// </summary>
    public ConnectionService()
    {
    }

    /// <summary>    
    /// This method creates a connection between the given lists of terminals.
    /// The sequence of the objects determines the connection the lists are processed parallel.
    /// <note type="note">Consider also using ConnectArticles(source, target) instead.
    /// The Connect method requires to receive all objects in certain order, which can be complicated 
    /// as you would need to match the graphical equipment in both symbols including its type 
    /// and its insertion sequence in order to have parallel connections created in certain order.
    /// This complicates the code while not offering any advantages.
    /// </note>
    /// <para>
    /// - The connection is created with the project's standard cable 
    /// - If neither the source nor the target has a designation the function generates one automatically.
    /// 
    /// <code>
    /// // get the terminals
    /// Terminal[] arrSrcTerminals = source.Terminals;
    /// Terminal[] arrTrgTerminals = target.Terminals;
    /// // connect the devices
    /// Connection[] connections = connectionService.InterconnectDevices(arrSrcTerminals, arrTrgTerminals);
    /// </code>
    /// </para>
    /// </summary>
    /// <returns>A list of the created connections.</returns>
    /// <exception cref="VariantExceptions.DeviceSetToAbstract">Thrown when Terminal does not have a valid device.
    /// Exception has a failing object <code>Terminal</code></exception>
    /// <exception cref="VariantExceptions.FunctionSetToAbstract">Thrown when Terminal does not have a valid function.
    /// Exception has a failing object <code>Terminal</code></exception>
    /// <exception cref="DataModelExceptions.InvalidArgumentException">Thrown when source or target Terminal object is null.
    /// Exception has a failing object <code>Terminal</code></exception>
    /// <exception cref="DataModelExceptions.InvalidArgumentException">Thrown when source or target Terminal has no designation.
    /// Exception has a failing object <code>Terminal</code></exception>
    /// <exception cref="DataModelExceptions.InvalidArgumentException">Thrown when number of source and target Terminals differ.
    /// Exception has no failing object</exception>
    /// <exception cref="Exceptions.ConnectWizardCanceledByUser">Thrown if the operation was procedural canceled by the user.
    /// Exception has no failing object</exception>
    /// <param name="arrPinsSource">Array list of source Terminal objects</param>
    /// <param name="arrPinsTarget">Array list of source Terminal objects</param>
    public Connection[] InterconnectDevices(ArrayList arrPinsSource, ArrayList arrPinsTarget)
    {
      // The cast to Function picks the overload and passes no function.
      return InterconnectDevices(arrPinsSource, arrPinsTarget, (Function)null);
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
      // There is no native state to free; this keeps the dispose pattern for subclasses.
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Alignment of connection designations.
    /// </summary>
    public enum Align : int
    {
      /// <summary>
      /// All connections.
      /// </summary>
      All = 0,
      /// <summary>
      /// Only connections for wire numbering.
      /// </summary>
      OnlyForWirnum = 1,
      /// <summary>
      /// Connections that can have a designation.
      /// </summary>
      CanHaveDesignation = 2
    }

    /// <summary>
    /// Range in which identical designations are avoided.
    /// </summary>
    public enum AvoidIdenticalDesignations : int
    {
      /// <summary>
      /// Identical designations are not avoided.
      /// </summary>
      None = 0,
      /// <summary>
      /// In the selection.
      /// </summary>
      InSelection = 1,
      /// <summary>
      /// In the whole project.
      /// </summary>
      InWholeProject = 2,
      /// <summary>
      /// In each reset range.
      /// </summary>
      InEachResetRange = 3
    }

    /// <summary>
    /// What is deleted.
    /// </summary>
    public enum Deletion : int
    {
      /// <summary>
      /// Designations.
      /// </summary>
      Designations = 0,
      /// <summary>
      /// Connection definition points.
      /// </summary>
      ConnectionDefinitionPoints = 1,
      /// <summary>
      /// Designations and connection definition points.
      /// </summary>
      DesignationsAndCDPs = 2
    }

    /// <summary>
    /// Which existing designations are overwritten.
    /// </summary>
    public enum DesignateOverwrition : int
    {
      /// <summary>
      /// All designations.
      /// </summary>
      All = 0,
      /// <summary>
      /// All except manually entered designations.
      /// </summary>
      ExceptManuals = 1,
      /// <summary>
      /// No designations.
      /// </summary>
      None = 2
    }

    /// <summary>
    /// Machine types for wire production.
    /// </summary>
    public enum PWMachineType : int
    {
      /// <summary>
      /// Metzner.
      /// </summary>
      Metzner = 0,
      /// <summary>
      /// Cadcabel.
      /// </summary>
      Cadcabel = 1,
      /// <summary>
      /// Komax.
      /// </summary>
      Komax = 2,
      /// <summary>
      /// Pwa.
      /// </summary>
      Pwa = 3,
      /// <summary>
      /// Wustec.
      /// </summary>
      [ObsoleteAttribute("This enum value is deprecated and will be removed in future versions.")]
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      Wustec = 4,
      /// <summary>
      /// Schleuniger.
      /// </summary>
      Schleuniger = 5,
      /// <summary>
      /// List of wires.
      /// </summary>
      ListOfWires = 6
    }

    /// <summary>
    /// Visibility of connection designations.
    /// </summary>
    public enum Visibility : int
    {
      /// <summary>
      /// The visibility is not changed.
      /// </summary>
      DoNotChange = 0,
      /// <summary>
      /// All designations are visible.
      /// </summary>
      All = 1,
      /// <summary>
      /// Once per page and extent.
      /// </summary>
      OncePerPageAndExtent = 2
    }
  }

  public partial class DeviceService
  {
    /// <summary>
    /// Creates new item place in project device list
    /// </summary>
    /// <code>
    /// // Project project = A project;
    /// 
    /// string strPartNumber  = "111222333";
    /// string  strDevice     = "SIE";
    /// 
    /// DeviceService deviceSV = new DeviceService();
    /// DeviceListEntry newCopyArticle = deviceSV.CreateDeviceListItem(project, strPartNumber, "30\10");
    /// DeviceTag tag = new DeviceTag(newCopyArticle.DeviceTag);
    /// tag.Designation = strDevice;
    /// newCopyArticle.DeviceTag = tag.ConvertToString();
    /// </code>
    /// <exception cref="Exceptions.UnknownProjectTemplate">Thrown if prj template is not valid.</exception>
    public DeviceListEntry CreateDeviceListItem(Project oProject, string strPartNumber)
    {
      // Delegates with an empty third argument.
      return CreateDeviceListItem(oProject, strPartNumber, "");
    }

    /// <summary>
    /// This method has been deprecated. 
    /// Please use methods from Quadato.DorvaLix.HEServices.ProjectManagement class.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [ObsoleteAttribute("This method has been deprecated. Please use methods from Quadato.DorvaLix.HEServices.ProjectManagement class.")]
    public void CorrectTerminalStrips(Quadato.DorvaLix.DataModel.EObjects.Terminal[] arrTerminals,
                                      bool bAllowMultiDesignations,
                                      bool bAddMissingStripDefs,
                                      bool bSwapNumberOftargets)
    {
      // Adds false as the extra trailing flag.
      CorrectTerminalStrips(arrTerminals, bAllowMultiDesignations, bAddMissingStripDefs, bSwapNumberOftargets, false);
    }

    /// <summary>
    /// This method has been deprecated. Please use methods from Quadato.DorvaLix.HEServices.ProjectManagement class.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [ObsoleteAttribute("This method has been deprecated. Please use methods from Quadato.DorvaLix.HEServices.ProjectManagement class.")]
    public void CorrectTerminalStrips(Project oProject,
                                        bool bAllowMultiDesignations,
                                        bool bAddMissingStripDefs,
                                        bool bSwapNumberOftargets)
    {
      // Adds false as the extra trailing flag, as the overload that takes terminals does.
      CorrectTerminalStrips(oProject, bAllowMultiDesignations, bAddMissingStripDefs, bSwapNumberOftargets, false);
    }

    /// <summary> 
    /// Wrapper class to ensure mdtemplate class wont violate generics type safety in the middle of processing.
    /// Buckets output returned from native method
    /// </summary>
    public class TemplatesInfo
    {
      /// <summary>
      /// Set only by the internal constructor; this value does not change afterwards.
      /// </summary>
      private string m_strPartNr;
      /// <summary>
      /// The array reference is stored as given, so changes made by its owner are visible here.
      /// </summary>
      private StorableObject[] m_arrTmplts;

      /// <summary>Part Number's name.</summary>      
      public string PartNumber
      {
        // May be null if the constructor received null.
        get { return m_strPartNr; }
      }


      /// <summary>Array of template objects.</summary>      
      public StorableObject[] Templates
      {
        // Returns the stored array itself, not a copy.
        get { return m_arrTmplts; }
      }


      /// <summary>
      /// Internal, so only code in this assembly can create instances.
      /// </summary>
      internal TemplatesInfo (string strPartNr, StorableObject[] arrTmplts)
      {
        m_strPartNr = strPartNr;
        m_arrTmplts = arrTmplts;
      }
    }
  }
}
