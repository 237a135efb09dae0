using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
  /// <summary>
  /// This class represents the QUADATO Harness DESIGNER occurrence 'OccWsRibbonCableAccessory'.
  /// A workspace occurrence represents the object in an QUADATO Harness DESIGNER workspace.
  /// </summary>
  /// <remarks>
  /// Instances of this class cannot be created directly by using the constructor.
  /// Instead instances of this class should be created using an instance of the class
  /// <c>Occurrences</c> and its <c>Create</c> methods, or the related methods such as
  /// <c>PlaceOccWsAccessory(...)</c>. OccWsPhysicalPlacements and derived classes
  /// do not allow the implicit persistance of the object state via the API properties.
  /// Refer to the documentation of the class <c>Occurrences</c>.
  /// </remarks>
  public class OccWsRibbonCableAccessory : BaseWsAccessoryOccurrence, IOccRibbonCableAccessory
  {
    /// <summary>
    /// Initializes a new instance of the class <c>OccWsRibbonCableAccessory</c> which represents an occurrence of a ribbon cable accessory in a harness workspace.
    /// </summary>
    internal OccWsRibbonCableAccessory(string id) : base(id) { }

    /// <summary>
    /// Access a common wrapper so the other properties don't have to resolve the data
    /// </summary>
    internal OccFlatCableEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      // Every member goes through this check first, so no property can be read or set while the
      // API is not initialized.
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
      {
        throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
      }
      // Only the ID is kept, so the occurrence is resolved on every access; an object of another
      // type under this ID fails the cast and is reported as not existing.
      var occ = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccFlatCableEC;
      if (occ == null)
      {
        throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
      }
      // A removed occurrence can still be found by ID, so registration in its organizer is checked
      // to reject deleted ones.
      if (!occ.ParentOrganizer.IsOccRegistered(occ))
      {
        throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
      }
      return occ;
    }

    /// <summary>
    /// Access end of the common wrapper
    /// </summary>
    internal void HpdAccessEnd(OccFlatCableEC hpdObject)
    {
      // The ID is refreshed only after a successful access, since exceptions skip the call to this
      // method.
      if (hpdObject != null)
      {
        // In case the ID has changed, make use of the new one
        _ID = hpdObject.ID;
      }
    }

    /// <summary>
    /// Get/set the user defined properties.
    /// </summary>
    /// <value>
    /// The user-defined properties.
    /// </value>
    public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
    {
      get
      {
        return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
      }
      set
      {
        UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
      }
    }

    /// <summary>
    /// Gets the manufactured length.
    /// </summary>
    /// <value>
    /// The manufactured length.
    /// </value>
    public LengthProperty ManufacturedLength
    {
      get
      {
        LengthProperty length;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          length = new LengthProperty(hpdObject.ProducedLength);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return length;
      }
    }

    /// <summary>
    /// Gets or sets the length.
    /// </summary>
    /// <value>
    /// The length.
    /// </value>
    public LengthProperty Length
    {
      get
      {
        LengthProperty length;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          length = new LengthProperty(hpdObject.Length_VH);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return length;
      }
      set
      {
        try
        {
          // Null is rejected before any lookup or change takes place.
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          // Read before the write so the storage command gets both old and new values for undo.
          var oldValue = hpdObject.Length_VH;
          var newValue = value.GetValueHolder();
          System.Reflection.PropertyInfo property = hpdObject.GetType().GetProperty("Length_VH");
          // Setting through reflection lets the same PropertyInfo supply the name and attributes
          // handed to the storage command.
          property.SetValue(hpdObject, newValue);
          object[] attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          string propertyEditor = property.Name;
          // Without an EditorAttribute on the property, an empty editor name is passed instead of
          // the property name.
          if (attributes == null || attributes.Length == 0)
          {
            propertyEditor = string.Empty;
          }
          // Must run after the value is set; it records the already applied change as an undoable
          // command.
          InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyEditor);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Gets the number of wires.
    /// </summary>
    /// <value>
    /// The number of wires.
    /// </value>
    public DecimalProperty NumberOfWires
    {
      get
      {
        DecimalProperty count;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          // The wire count is widened to double because DecimalProperty is built from a double
          // here; for example 10 wires read back as 10.0.
          count = new DecimalProperty((double)hpdObject.WireCount);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return count;
      }
    }

    /// <summary>
    /// Gets the size.
    /// </summary>
    /// <value>
    /// The size.
    /// </value>
    public TextProperty Size
    {
      get
      {
        TextProperty size;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          size = new TextProperty(hpdObject.PG_FCSize);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return size;
      }
    }
  }
}
