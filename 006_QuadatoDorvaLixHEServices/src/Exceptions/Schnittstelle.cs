/*
 * Defines fixed-size sequential structs that mirror native C++ objects in memory, then the
 * HEServices exception types, whose default messages come from L.S lookups. Each struct has a
 * CopyFrom and Release helper that hands raw pointers to NativeMethods entry points for copying
 * and destroying that object. The structs share one shape: a private 64-bit field plus padding set
 * by StructLayout Size. Managed code only moves their bytes and leaves all work on their contents
 * to native code. The file ends with an empty internal Utilities class and a disposable
 * ThrowingManagedException that uses the usual Dispose pattern.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

using schnittstelle_cpp_impl;

#pragma warning disable CA1707 // no need for underscore in extern methods
#pragma warning disable CA1401 // need to access unsafe elements as {filename + classname}_{functionname} with cdecl
#pragma warning disable IDE1006 // need to access unsafe elements as {filename + classname}_{functionname} with cdecl

/// <summary>
/// This class describes an ASCII or UNICODE string C like in the way NULL-terminated charArray. 
/// The class conceals the complexity of the differences between ASCII and Unicode. 
/// It provides a simple wrapper to member functions and operators of EString.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[CLSCompliant(false)]
[NativeCppClass]
public unsafe struct EString
{
    /// <summary>
    /// StructLayout Size = 40 pads the struct to 40 bytes, so this single 8-byte field covers only
    /// the start of the native object and the rest is reserved but unnamed.
    /// </summary>
    private Int64 __pInternal;
      #region hiding compiler generated members
      #pragma warning disable CA1801 // Unused parameters
      #pragma warning disable IDE0060 // Unused parameters

              /// <summary>
              /// Passes both pointers unchanged to the native EString copy entry point; nothing
              /// here checks them for null, so each must address valid EString storage.
              /// </summary>
              [SpecialName]
              static public void CopyFrom(EString* lhs, EString* rhs) { NativeMethods.external_r_schnittstelle_cpp_EString_cctor_EString_0(lhs, rhs); }
      
              /// <summary>
              /// Hands the pointer to the native destroy entry point for EString, the only release
              /// path the struct offers.
              /// </summary>
              [SpecialName]
              static public void Release(EString* ptr) { NativeMethods.external_r_schnittstelle_cpp_EString_dtor(ptr); }
      
      
      #pragma warning restore CA1801 // Unused parameters
      #pragma warning restore IDE0060 // Unused parameters

  #endregion
};

/// <summary>
/// Same pattern as EString but padded to 24 bytes; DbPtFilterPredicate, ProjectHandle, PageHandle,
/// DMPlaObjectHandle, DMFunctionHandle and DMFunction3DHandle all share this size and the
/// CopyFrom/Release pair.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[CLSCompliant(false)]
public unsafe struct DbPtFilterPredicate
{
    private Int64 __pInternal;
      #region hiding compiler generated members
      #pragma warning disable CA1801 // Unused parameters
      #pragma warning disable IDE0060 // Unused parameters

              [SpecialName]
              static public void CopyFrom(DbPtFilterPredicate* lhs, DbPtFilterPredicate* rhs) { NativeMethods.external_r_schnittstelle_cpp_DbPtFilterPredicate_cctor_DbPtFilterPredicate_0(lhs, rhs); }

              [SpecialName]
              static public void Release(DbPtFilterPredicate* ptr) { NativeMethods.external_r_schnittstelle_cpp_DbPtFilterPredicate_dtor(ptr); }

      #pragma warning restore CA1801 // Unused parameters
      #pragma warning restore IDE0060 // Unused parameters

  #endregion
};

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[CLSCompliant(false)]
public unsafe struct ProjectHandle
{
    private Int64 __pInternal;
      #region hiding compiler generated members
      #pragma warning disable CA1801 // Unused parameters
      #pragma warning disable IDE0060 // Unused parameters

              [SpecialName]
              static public void CopyFrom(ProjectHandle* lhs, ProjectHandle* rhs) { NativeMethods.external_r_schnittstelle_cpp_ProjectHandle_cctor_ProjectHandle_0(lhs, rhs); }

              [SpecialName]
              static public void Release(ProjectHandle* ptr) { NativeMethods.external_r_schnittstelle_cpp_ProjectHandle_dtor(ptr); }

      #pragma warning restore CA1801 // Unused parameters
      #pragma warning restore IDE0060 // Unused parameters

  #endregion
};

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[CLSCompliant(false)]
public unsafe struct PageHandle
{
    private Int64 __pInternal;
      #region hiding compiler generated members
      #pragma warning disable CA1801 // Unused parameters
      #pragma warning disable IDE0060 // Unused parameters

              [SpecialName]
              static public void CopyFrom(PageHandle* lhs, PageHandle* rhs) { NativeMethods.external_r_schnittstelle_cpp_PageHandle_cctor_PageHandle_0(lhs, rhs); }

              [SpecialName]
              static public void Release(PageHandle* ptr) { NativeMethods.external_r_schnittstelle_cpp_PageHandle_dtor(ptr); }

      #pragma warning restore CA1801 // Unused parameters
      #pragma warning restore IDE0060 // Unused parameters

  #endregion
};

[StructLayout(LayoutKind.Sequential, Size = 24)]
[CLSCompliant(false)]
[NativeCppClass]
public unsafe struct DMPlaObjectHandle
{
    private Int64 __pInternal;
      #region hiding compiler generated members
      #pragma warning disable CA1801 // Unused parameters
      #pragma warning disable IDE0060 // Unused parameters

              [SpecialName]
              static public void CopyFrom(DMPlaObjectHandle* lhs, DMPlaObjectHandle* rhs) { NativeMethods.external_r_schnittstelle_cpp_DMPlaObjectHandle_cctor_DMPlaObjectHandle_0(lhs, rhs); }

              [SpecialName]
              static public void Release(DMPlaObjectHandle* ptr) { NativeMethods.external_r_schnittstelle_cpp_DMPlaObjectHandle_dtor(ptr); }

      #pragma warning restore CA1801 // Unused parameters
      #pragma warning restore IDE0060 // Unused parameters

  #endregion
};

[StructLayout(LayoutKind.Sequential, Size = 24)]
[CLSCompliant(false)]
[NativeCppClass]
public unsafe struct DMFunctionHandle
{
    private Int64 __pInternal;
      #region hiding compiler generated members
      #pragma warning disable CA1801 // Unused parameters
      #pragma warning disable IDE0060 // Unused parameters

              [SpecialName]
              static public void CopyFrom(DMFunctionHandle* lhs, DMFunctionHandle* rhs) { NativeMethods.external_r_schnittstelle_cpp_DMFunctionHandle_cctor_DMFunctionHandle_0(lhs, rhs); }

              [SpecialName]
              static public void Release(DMFunctionHandle* ptr) { NativeMethods.external_r_schnittstelle_cpp_DMFunctionHandle_dtor(ptr); }

      #pragma warning restore CA1801 // Unused parameters
      #pragma warning restore IDE0060 // Unused parameters

  #endregion
};

[StructLayout(LayoutKind.Sequential, Size = 24)]
[CLSCompliant(false)]
[NativeCppClass]
public unsafe struct DMFunction3DHandle
{
    private Int64 __pInternal;
      #region hiding compiler generated members
      #pragma warning disable CA1801 // Unused parameters
      #pragma warning disable IDE0060 // Unused parameters

              [SpecialName]
              static public void CopyFrom(DMFunction3DHandle* lhs, DMFunction3DHandle* rhs) { NativeMethods.external_r_schnittstelle_cpp_DMFunction3DHandle_cctor_DMFunction3DHandle_0(lhs, rhs); }

              [SpecialName]
              static public void Release(DMFunction3DHandle* ptr) { NativeMethods.external_r_schnittstelle_cpp_DMFunction3DHandle_dtor(ptr); }

      #pragma warning restore CA1801 // Unused parameters
      #pragma warning restore IDE0060 // Unused parameters

  #endregion
};

namespace Quadato.DorvaLix.HEServices.Exceptions
{
  using schnittstelle_cpp_impl;
  /// <summary>
  /// Base class of all HEServices exceptions.
  /// </summary>
  public class HEServicesBase : Quadato.DorvaLix.DataModel.DataModelException
  {
    /// <summary>
    /// Forwards the message to DataModelException; catching HEServicesBase covers UnknownPrinter,
    /// PrinterMissing and NOPLCCPU, but not InvalidConverter, InvalidScheme or InvalidVariant,
    /// which derive from InvalidArgumentException.
    /// </summary>
    public HEServicesBase(string message): base(message) {}
    /// <summary>
    /// Leaves the message to DataModelException's parameterless constructor.
    /// </summary>
    public HEServicesBase() {}
    };

    /// <summary>
    /// Base class of all exceptions related to HEServices converters.
    /// </summary>
    public class InvalidConverter : DorvaLix.DataModel.InvalidArgumentException
    {
    /// <summary>
    /// Creates exception with given description.
    /// </summary>
    /// <param name="convName">Converter name</param>
    public InvalidConverter(string convName) : base(string.Format(L.S(262), convName)) { }
    /// <summary>
    /// Creates exception without a description.
    /// </summary>
    public InvalidConverter() : base(L.S(238)) { }
    }

    /// <summary>
    /// Exception thrown when an invelid scheme file name is provided.
    /// </summary>
    public class InvalidScheme : DorvaLix.DataModel.InvalidArgumentException
    {
    /// <summary>
    /// Backs SchemesNames, which returns this array reference itself, so element changes made by
    /// one caller show in every later read.
    /// </summary>
    string[] cm_validSchemesNames;

    ///<summary>
    /// Converts table of strings into one string delimited by comas.
    /// </summary>
    /// <param name="validSchemesNames">Valid shemes names.</param>
    public static string convertTable(string[] validSchemesNames)
    {
      // Starts null, so an empty input array yields null rather than an empty string.
      string buf = null;
      // Reading Length first means a null array throws NullReferenceException before any joining.
      int i, n = validSchemesNames.Length;
      if (n > 0)
      {
        buf = validSchemesNames[0];
      }
      // Starts at 1 because element 0 is already in buf; for example {A, B, C} builds A, then A,
      // B, then A, B, C.
      for (i = 1; i < n; i++ )
      {
        buf += ", ";
        buf += validSchemesNames[i];
      }
      // A single-element array comes back as that element with no separator.
      return buf;
    }

    /// <summary>
    /// List of valid scheme file names the was expected.
    /// </summary>
    public string[] SchemesNames
    {
      get { return cm_validSchemesNames; }
    }
    }

    /// <summary>
    /// Exception thrown when the application cannot connect to specified printer or plotter.
    /// </summary>
    public class UnknownPrinter : HEServicesBase
    {
    /// <summary>
    /// Passes a caller-given message up through HEServicesBase.
    /// </summary>
    public UnknownPrinter(string message) : base(message) { }
    /// <summary>
    /// Without a message the text comes from L.S(215).
    /// </summary>
    public UnknownPrinter() : base(L.S(215)) { }
    };

    /// <summary>
    /// This exception is used for a printer name equal to empty string.
    /// </summary>
    public class PrinterMissing : UnknownPrinter
    {
    /// <summary>
    /// Derives from UnknownPrinter, so handlers for UnknownPrinter also catch this case.
    /// </summary>
    public PrinterMissing(string message) : base(message) { }
    public PrinterMissing() : base(L.S(214)) { }
    };


    /// <summary>
    /// Exception used when a variant name does not exist.
    /// </summary>
    public class InvalidVariant : DorvaLix.DataModel.InvalidArgumentException
    {
    /// <summary>
    /// Inserts the variant name into the L.S(246) text with string.Format.
    /// </summary>
    public InvalidVariant(string variant) : base(string.Format(L.S(246), variant)) { }
    /// <summary>
    /// Uses the same L.S(246) text but unformatted, so no variant name is placed into it.
    /// </summary>
    public InvalidVariant() : base(L.S(246)) { }
  }

    /// <summary>
    /// Thrown by the QUADATO.DorvaLix&lt;serverName&gt;.EServices.InformationAccess.Import method
    /// </summary>
    public class NOPLCCPU : HEServicesBase
    {
    /// <summary>
    /// The only constructor, so the message always comes from L.S(118).
    /// </summary>
    public NOPLCCPU() : base(L.S(118)) {}
    };
}

namespace Quadato.DorvaLix.Internal
{
  using schnittstelle_cpp_impl;

  /// <summary>
  /// Declares no members.
  /// </summary>
  internal class Utilities {}
}

/// <summary>
/// Follows the usual Dispose pattern but holds no fields, so disposing releases nothing here.
/// </summary>
internal unsafe class ThrowingManagedException : IDisposable
{
  public ThrowingManagedException() {;}

  /// <summary>
  /// Virtual so a derived class can release its own resources; within this class disposing is true
  /// only on the call from Dispose().
  /// </summary>
  protected virtual void Dispose(bool disposing)
  {
  }

  public void Dispose()
  {
    // Runs cleanup before SuppressFinalize, so if Dispose(true) throws, the suppression is
    // skipped.
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }
}
#pragma warning restore IDE1006 // allow extern functions to have underscore
#pragma warning restore CA1401 // allow public DllImport methods
#pragma warning restore CA1707 // allow extern methods to have underscore
