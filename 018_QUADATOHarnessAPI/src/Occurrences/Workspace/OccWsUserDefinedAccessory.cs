/*
 * Exposes a workspace user-defined accessory to API callers, built on a custom attached part
 * design object. Most properties hand this to shared extension helpers (user-defined properties,
 * wire harness, supplier, manufacturer, electrical options, cable unit). InBom and QuadatoExport
 * follow the same sequence as the annotation wrapper: HpdAccessBegin resolves and checks the
 * design object from _ID, the member is read or set by reflection and recorded through
 * InvokePropertyStorageCommand, and HpdAccessEnd refreshes _ID. Exceptions inside those try blocks
 * are passed through ExceptionResolver.ResolveAllExceptions and rethrown.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using HpOccCustomAtPart = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCustomAttachedPart;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
  /// <summary>
  /// User Defined Accessory object in the Workspace.
  /// </summary>
  public class OccWsUserDefinedAccessory : BaseWsOccurrence, IOccUserDefinedAccessory
  {
    // Explicit properties
    public override IList<UserDefinedProperty> UserDefinedProperties
    {
      get
      {
        // Unlike the annotation, this occurrence supports user-defined properties and delegates
        // both directions to UserDefinedPropertiesExtension.
        return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
      }
      set
      {
        UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
      }
    }
    public IOccWireHarness WireHarness
    {
      get
      {
        return WireHarnessAddableExtensions.GetWireHarness(this);
      }
      set
      {
        WireHarnessAddableExtensions.SetWireHarness(this, value);
      }
    }
    public LibraryPartNumber Supplier
    {
      get
      {
        return OccurrencePropertyExtension.GetSupplier(this);
      }
      set
      {
        // A null part number is rejected before delegation; the check is not inside a try, so its
        // exception is not resolved here.
        Validations.ValidateNonNullArguments(() => value);
        OccurrencePropertyExtension.SetSupplier(this, value);
      }
    }
    public LibraryPartNumber Manufacturer
    {
      get
      {
        return OccurrencePropertyExtension.GetManufacturer(this);
      }
      set
      {
        Validations.ValidateNonNullArguments(() => value);

        OccurrencePropertyExtension.SetManufacturer(this, value);
      }
    }
    public IList<ElectricalOption> ElectricalOptions
    {
      get
      {
        return ElectricalOptionsMemberExtensions.GetElectricalOptions(this);
      }
      set
      {
        // Only the list reference is checked here; its elements go to the helper unchecked.
        Validations.ValidateNonNullArguments(() => value);
        ElectricalOptionsMemberExtensions.SetElectricalOptions(this, value);
      }
    }
    public BooleanProperty InBom
    {
      get
      {
        BooleanProperty returnValue;
        try
        {
          HpOccCustomAtPart hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          returnValue = new BooleanProperty(hpdObject.InBom);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception exception)
        {
          throw ExceptionResolver.ResolveAllExceptions(exception);
        }

        return returnValue;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => value);

          HpOccCustomAtPart hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldHpdValue = hpdObject.InBom;
          // Unboxing cast, so a BooleanProperty whose Value is not a bool throws
          // InvalidCastException, which is then resolved.
          var newHpdValue = (bool)value.Value;

          System.Reflection.PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("InBom");
          propertyInfo.SetValue(hpdObject, newHpdValue);

          // The command name is "InBom" only when the reflected property carries an
          // EditorAttribute; otherwise String.Empty is passed.
          var dataStorageCommandNameAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          var dataStorageCommandName = propertyInfo.Name;
          if (dataStorageCommandNameAttributes == null || dataStorageCommandNameAttributes.Length == 0)
            dataStorageCommandName = String.Empty;

          InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldHpdValue, newHpdValue, dataStorageCommandName);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception exception)
        {
          throw ExceptionResolver.ResolveAllExceptions(exception);
        }
      }
    }
    /// <summary>
    /// Read-only here, with no setter; the cable unit comes from CableUnitAddableExtensions.
    /// </summary>
    public IOccCableUnit CableUnit
    {
      get
      {
        return CableUnitAddableExtensions.GetCableUnit(this);
      }
    }
    public BooleanProperty QuadatoExport
    {
      get
      {
        BooleanProperty returnValue;
        try
        {
          HpOccCustomAtPart hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          // The public name QuadatoExport maps to the design object's P8Exportable member, for
          // both reads and writes.
          returnValue = new BooleanProperty(hpdObject.P8Exportable);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception exception)
        {
          throw ExceptionResolver.ResolveAllExceptions(exception);
        }

        return returnValue;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => value);

          HpOccCustomAtPart hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldHpdValue = hpdObject.P8Exportable;
          var newHpdValue = (bool)value.Value;

          // Reflection uses the design-side name, so the storage command records this change under
          // "P8Exportable" rather than "QuadatoExport".
          System.Reflection.PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("P8Exportable");
          propertyInfo.SetValue(hpdObject, newHpdValue);

          var dataStorageCommandNameAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          var dataStorageCommandName = propertyInfo.Name;
          if (dataStorageCommandNameAttributes == null || dataStorageCommandNameAttributes.Length == 0)
            dataStorageCommandName = String.Empty;

          // The old value read before the reflective assignment lets the storage command hold both
          // states of the flag.
          InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldHpdValue, newHpdValue, dataStorageCommandName);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception exception)
        {
          throw ExceptionResolver.ResolveAllExceptions(exception);
        }
      }
    }

    // Constructors
    internal OccWsUserDefinedAccessory(string id)
      : base(id)
    {
    }

    // Internal methods
    internal HpOccCustomAtPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
      {
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      }

      // An occurrence of another type under this ID gives null through as and is reported as not
      // existing.
      HpOccCustomAtPart returnValue = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID)
          as HpOccCustomAtPart;
      if (returnValue == null)
      {
        throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
      }
      // Catches occurrences that can still be found by ID but have been removed from their
      // organizer.
      if (!returnValue.ParentOrganizer.IsOccRegistered(returnValue))
      {
        throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
      }

      return returnValue;
    }
    internal void HpdAccessEnd(HpOccCustomAtPart hpdObject)
    {
      if (hpdObject != null)
      {
        // Keeps _ID in step with the design object's ID after each successful access.
        _ID = hpdObject.ID;
      }
    }
  }
}
