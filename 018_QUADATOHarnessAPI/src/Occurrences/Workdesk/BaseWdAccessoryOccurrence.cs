using System;
using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences;
using HpdSelfControler = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
  /// <summary>
  /// This class defines what an accessory occurrence is in the project as
  /// defined by the HARNESS Project Designer API.
  /// Use this class to read/modify attributes of the accessory instance.
  /// </summary>
  public abstract class BaseWdAccessoryOccurrence : BaseWdOccurrence,
                                                    IAccessoryBase
  {
    #region Properties

    /// <summary>
    /// Gets the master occurrence of this slave/accessory occurrence
    /// </summary>
    public I3DOccurrence MasterOccurrence
    {
      // The master occurrence is resolved through the IAccessoryBase helper on each read.
      get { return this.GetMasterOccurrence(); }
    }

    /// <summary>
    /// Gets or sets user defined properties like .tec data.
    /// </summary>
    /// <exception cref="HpdApiNotInitializedException">Thrown when API is not initialized.</exception>
    /// <exception cref="ArgumentNullException">Thrown when argument set is null.</exception>
    /// <exception cref="ArgumentUnsetException">Thrown when null property is set for an argument.</exception>
    /// <exception cref="ObjectDoesNotExistException">Thrown when the object doesn't exist.</exception>
    /// <exception cref="OccurrenceDeletedException">Thrown when the occurrence is deleted.</exception>
    /// <exception cref="OperationNotAllowedOnObjectException">Thrown when the property is accessed above accepted level.</exception>
    /// <exception cref="ObjectInvokationFailedException">Thrown when HPD processing is failed.</exception>
    /// <exception cref="ArgumentInvalidException">Thrown when argument is invalid.</exception>
    public override IList<UserDefinedProperty> UserDefinedProperties
    {
      // Unlike annotations, accessories support user defined properties. Both directions are
      // delegated to the IUserDefinedProperties helpers.
      get { return (this as IUserDefinedProperties).GetUserDefinedProperties(); }
      set { (this as IUserDefinedProperties).SetUserDefinedProperties(value); }
    }

    /// <summary>
    /// Gets or sets the referenced wire harness.
    /// If the accessory is not related with a wire harness, null is returned.
    /// </summary>
    public IOccWireHarness WireHarness
    {
      get { return this.GetWireHarness(); }
      // The wire harness setter does no null check here, unlike Supplier and Manufacturer.
      set { this.SetWireHarness(value); }
    }

    /// <summary>
    /// Gets or sets the supplier of an occurrence
    /// null string is returned in case the supplier is not set.
    /// </summary>
    public LibraryPartNumber Supplier
    {
      get { return this.GetSupplier(); }
      set
      {
        // A null supplier is rejected before SetSupplier is called. Reading can still return an
        // unset value.
        Validations.ValidateNonNullArguments(() => new Object[] {value});
        this.SetSupplier(value);
      }
    }

    /// <summary>
    /// Gets or sets the manufacturer of an occurrence
    /// null string is returned in case the manufacturer is not set.
    /// </summary>
    public LibraryPartNumber Manufacturer
    {
      get { return this.GetManufacturer(); }
      set
      {
        // A null manufacturer is rejected here, before the helper is reached.
        Validations.ValidateNonNullArguments(() => new Object[] {value});
        this.SetManufacturer(value);
      }
    }

    /// <summary>
    /// Gets or sets the electrical options that this instance belongs to.
    /// There can be multiple electrical options to an instance.
    /// </summary>
    public IList<ElectricalOption> ElectricalOptions
    {
      get { return this.GetElectricalOptions(); }
      set
      {
        // The list itself must not be null. Its entries are not checked here.
        Validations.ValidateNonNullArguments(() => new Object[] {value});
        this.SetElectricalOptions(value);
      }
    }

    /// <summary>
    /// Gets or sets whether the occurrence is part of Bills of material or not
    /// </summary>
    public BooleanProperty InBom
    {
      get
      {
        try
        {
          // Open project for read occurrence
          BaseNonGraphOcc hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform conversion
          BooleanProperty retVal = new BooleanProperty(hpdObj.InBom);

          // Close project to revert to readonly state
          HpdAccessEnd(hpdObj);
          // A new wrapper is returned on each read. Changing it does not change the occurrence.
          return retVal;
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
      set
      {
        try
        {
          // Null arguments are not allowed
          Validations.ValidateNonNullArguments(() => new Object[] {value});

          // Open project for changing
          BaseNonGraphOcc hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform update
          bool oldVal = hpdObj.InBom;
          // value.Value must hold a bool. The cast throws before anything changes.
          bool newVal = (bool) value.Value;

          // Get to the internal setter (HPD make-done internal nature of the InBom property, so using reflection)
          var type = hpdObj.GetType();
          // InBom is looked up on the runtime type by name. A null result here breaks every later
          // step of the setter.
          var property = type.GetProperty("InBom");
          // The value is written first. The undo command below records the old and new values of
          // the change that has already been applied.
          property.SetValue(hpdObj, newVal);

          // If we have indicated that this needs to be saved in an undo/redo command, then we do so.
          object[] attributes = property.GetCustomAttributes(typeof (EditorAttribute), true);
          string dialogTypeName = property.Name;
          if ((attributes == null) || (attributes.Length == 0))
          {
            // Without an EditorAttribute, the command is recorded with an empty dialog type name.
            dialogTypeName = String.Empty;
          }

          // Create command to execute (need to record operation for undo/redo)
          InvokePropertyStorageCommand(hpdObj, property.Name, oldVal, newVal,
                                       dialogTypeName);

          // Close project to revert to readonly state
          HpdAccessEnd(hpdObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Gets the referenced cable unit.
    /// If the occurrence is not related with a cable unit, null is returned.
    /// </summary>
    public IOccCableUnit CableUnit
    {
      // Read-only. The cable unit comes from the IAccessoryBase helper.
      get { return this.GetCableUnit(); }
    }

    /// <summary>
    /// Gets or sets whether the occurrence data is exported to .eps file or not
    /// </summary>
    public BooleanProperty QuadatoExport
    {
      // The public name QuadatoExport maps to the core property P8Exportable.
      get
      {
        try
        {
          // Open project for read occurrence
          BaseNonGraphOcc hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform conversion
          BooleanProperty retVal = new BooleanProperty(hpdObj.P8Exportable);

          // Close project to revert to readonly state
          HpdAccessEnd(hpdObj);
          return retVal;
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
      set
      {
        try
        {
          // Null arguments are not allowed
          Validations.ValidateNonNullArguments(() => new Object[] {value});

          // Open project for changing
          BaseNonGraphOcc hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform update
          bool oldVal = hpdObj.P8Exportable;
          // value.Value must be a bool.
          bool newVal = (bool) value.Value;

          // Get to the internal setter (HPD make-done internal nature of the P8Exportable property, so using reflection)
          var type = hpdObj.GetType();
          // Reflection uses the core property name P8Exportable, not the public name. The undo
          // command is recorded under P8Exportable as well.
          var property = type.GetProperty("P8Exportable");
          property.SetValue(hpdObj, newVal);

          // If we have indicated that this needs to be saved in an undo/redo command, then we do so.
          object[] attributes = property.GetCustomAttributes(typeof (EditorAttribute), true);
          string dialogTypeName = property.Name;
          if ((attributes == null) || (attributes.Length == 0))
          {
            // An empty dialog type name means no editor is associated with this property.
            dialogTypeName = String.Empty;
          }

          // Create command to execute (need to record operation for undo/redo)
          InvokePropertyStorageCommand(hpdObj, property.Name, oldVal, newVal,
                                       dialogTypeName);

          // Close project to revert to readonly state
          HpdAccessEnd(hpdObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }
    #endregion

    #region Constructors

    // This is the "internal" constructor
    // There will be no more public constructors for this class, because objects should be exposed through the Project class
    internal BaseWdAccessoryOccurrence(string id)
      : base(id)
    {
    }

    #endregion

    #region HPD Access

    /// <summary>
    /// Begins HPD access, checks the state of API objects, performs validations and returns the HPD object.
    /// This method resolves HPD object by searching in the instance list in HPD.
    /// This method is going to be called at the beginning of every other getter/setter method.
    /// </summary>
    /// <param name="dataRequest">Request from data readers like HpdApiDataReader.</param>
    /// <returns>Underlying Hpd Accessory occurrence.</returns>
    /// <exception cref="HpdApiNotInitializedException">Thrown when API is not initialized.</exception>
    /// <exception cref="ObjectInvalidException">Thrown when ID is not existing in HPD.</exception>
    /// <exception cref="OccurrenceDeletedException">Thrown when the occurrence is deleted.</exception>
    internal BaseNonGraphOcc HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      // API must be initialized
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

      // Get Hpd wrapping object
      BaseNonGraphOcc hpdObj = HpdSelfControler.FindInstance(_ID) as BaseNonGraphOcc;
      // The cast with "as" yields null both for an unknown ID and for an object that is not a
      // BaseNonGraphOcc. Both cases raise ObjectInvalidException.
      if (hpdObj == null)
      {
        // Report object error
        throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
      }

      // Occurrence should not be deleted
      if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
      {
        // An object no longer registered with its parent organizer is treated as deleted.
        throw new OccurrenceDeletedException("Occurrence (" + _ID +
                                             ") is deleted from this document. It is no more valid.");
      }

      // The caller receives an occurrence that exists and is still registered.
      return hpdObj;
    }

    /// <summary>
    /// Ends HPD access and takes over the ID of the HPD object.
    /// This method checks for null result.
    /// This method can be called at the end of every other getter/setter method.
    /// </summary>
    /// <param name="hpdObject">The hpd Accessory.</param>
    internal void HpdAccessEnd(BaseNonGraphOcc hpdObject)
    {
      // In any case if we are returning the known hpd object, then, parse ID and return that.
      if (hpdObject != null)
      {
        // Performing static cast (just to safeguard HPD inconsistencies)
        _ID = ((HpdSelfControler)hpdObject).ID;
      }
    }
    #endregion
  }
}
