/*
 * Abstract base for 2D API occurrences. Each read opens the underlying project occurrence with
 * HpdAccessBegin and closes it with HpdAccessEnd. Name can be read, but setting it always fails
 * with a resolved PropertyIsNotEnabledException. Supplier and manufacturer are read from the
 * underlying occurrence and wrapped in LibraryPartNumber. Subclasses pass their own factory to the
 * constructor and supply the 2D translate command.
 */
using System;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences {
  /// <summary>
  /// Base abstract class for all Occurrences.
  /// </summary>
  public abstract class Base2DOccurrence : BaseOccurrence {

    #region Public Properties

    /// <summary>
    /// Gets or sets name of the occurrence.
    /// </summary>
    public override ApiProperties.TextProperty Name {
      get => base.Name;
      set {
        try {
          // The setter throws on purpose and catches its own exception, so the error goes through
          // ExceptionResolver like every other error here, with the exception type passed along.
          throw new PropertyIsNotEnabledException();
        }
        catch (Exception exception) {
          throw ExceptionResolver.ResolveAllExceptions(exception,
            typeof(PropertyIsNotEnabledException));
        }
      }
    }

    public string OriginalOccId {
      get {
        String result = null;
        // Uses the Common request. The result stays null unless the underlying occurrence is an
        // IDerivedDrawingOccurrence, and HpdAccessEnd runs on both paths.
        var baseOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
        if (baseOcc is IDerivedDrawingOccurrence derivedIdwOcc) {
          result = derivedIdwOcc.IDW;
        }
        HpdAccessEnd(baseOcc);
        return result;
      }
    }

    #endregion

    #region Internals

    internal Base2DOccurrence(string id, Base2DOccsFactory occFactory)
      : base(id) {
      // Subclasses use the stored factory to map project occurrences back to API wrappers, as
      // ParentCableUnit and ParentWireHarness do.
      _occFactory = occFactory;
    }

    /// <summary>
    /// BaseCdOccurrence and BaseNbOccurrence implement this. propertyName is the property on the
    /// project occurrence that may be set by reflection.
    /// </summary>
    internal abstract void Invoke2DTranslateCommand(
      QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOcc,
      QUADATO.Harness.Core.Props.Collections.ValueHolderList valueHolderList,
      string propertyName);

    internal LibraryPartNumber GetSupplier() {
      try {
        var currentOcc = HpdAccessBegin(ApiDataReaderRequest.Full);
        // Rapid prototypes have no library part, so this returns null. That early return also
        // calls HpdAccessEnd.
        if (currentOcc.RapidPrototype) {
          HpdAccessEnd(currentOcc);
          return null;
        }
        // Unlike OriginalOccId, this uses the Full request before reading the current supplier.
        var libNumber = new LibraryPartNumber(
            currentOcc.GetCurrentSupplier());
        HpdAccessEnd(currentOcc);
        return libNumber;
      }
      catch (Exception exception) {
        throw ExceptionResolver.ResolveAllExceptions(exception);
      }
    }

    internal LibraryPartNumber GetManufacturer() {
      try {
        var currentOcc = HpdAccessBegin(ApiDataReaderRequest.Full);
        // Rapid prototypes give null here too, after HpdAccessEnd is called.
        if (currentOcc.RapidPrototype) {
          HpdAccessEnd(currentOcc);
          return null;
        }
        var libNumber = new LibraryPartNumber(
            currentOcc.GetCurrentManufacturer());
        HpdAccessEnd(currentOcc);
        return libNumber;
      }
      catch (Exception exception) {
        throw ExceptionResolver.ResolveAllExceptions(exception);
      }
    }

    #endregion

  }
}
