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
  /// This class represents the QUADATO Harness DESIGNER occurrence 'OccWsCableAccessory'.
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
  public class OccWsCableAccessory : BaseWsAccessoryOccurrence, IOccCableAccessory
  {
    /// <summary>
    /// Initializes a new instance of the class <c>OccWsCableAccessory</c> which represents an occurrence of a cable accessory in a harness workspace.
    /// </summary>
    internal OccWsCableAccessory(string id) : base(id) { }

    /// <summary>
    /// Access a common wrapper so the other properties don't have to resolve the data
    /// </summary>
    internal OccCableForkedEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      // Every member goes through this check first, so no property can be read or set on this
      // wrapper while the API is not initialized.
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
      {
        throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
      }
      // Only the ID is held, so the live occurrence is looked up on each access; if the ID now
      // names an object of another type, the "as" cast yields null and it is reported as not
      // existing.
      var occ = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCableForkedEC;
      if (occ == null)
      {
        throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
      }
      // An occurrence can still be found by ID after it was removed from its organizer, so
      // registration is checked separately to reject deleted objects.
      if (!occ.ParentOrganizer.IsOccRegistered(occ))
      {
        throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
      }
      return occ;
    }

    /// <summary>
    /// Access end of the common wrapper
    /// </summary>
    internal void HpdAccessEnd(OccCableForkedEC hpdObject)
    {
      // Callers pass the object returned by HpdAccessBegin; on an exception that call is skipped,
      // so the ID is refreshed only after a successful access.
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
    /// Gets the outside diameter.
    /// </summary>
    /// <value>
    /// The outside diameter.
    /// </value>
    public LengthProperty OutsideDiameter
    {
      get
      {
        LengthProperty outsideDiameter;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          outsideDiameter = new LengthProperty(hpdObject.OutsideDiameter);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          // Every exception, including the API's own ones from HpdAccessBegin, is passed through
          // the resolver, so callers see only what the resolver returns.
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return outsideDiameter;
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
    /// Gets the color.
    /// </summary>
    /// <value>
    /// The color.
    /// </value>
    public ColorProperty Color
    {
      get
      {
        ColorProperty color;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          color = new ColorProperty(hpdObject.PG_Color);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return color;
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
          // A null length is rejected before the occurrence is looked up, so nothing is changed on
          // null input.
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          // The old value is taken before the write so the storage command can record both sides
          // for undo.
          var oldValue = hpdObject.Length_VH;
          var newValue = value.GetValueHolder();
          System.Reflection.PropertyInfo property = hpdObject.GetType().GetProperty("Length_VH");
          // The value is written through reflection, not a direct assignment, so the same
          // PropertyInfo supplies the name and attributes passed to the storage command.
          property.SetValue(hpdObject, newValue);
          object[] attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          string propertyEditor = property.Name;
          // The property name is passed as the editor only when the property carries an
          // EditorAttribute; otherwise an empty editor name is passed.
          if (attributes == null || attributes.Length == 0)
          {
            propertyEditor = string.Empty;
          }
          // The value is already set at this point; the command call records the change as
          // undoable and must follow the write.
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
    /// Gets the minimum bending radius factor.
    /// </summary>
    /// <value>
    /// The minimum bending radius factor.
    /// </value>
    public DecimalProperty MinBendingRadiusFactor
    {
      get
      {
        DecimalProperty minBendingRadius;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          minBendingRadius = new DecimalProperty(hpdObject.MinBendRadius_VH);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return minBendingRadius;
      }
    }

    /// <summary>
    /// Gets the maximum voltage.
    /// </summary>
    /// <value>
    /// The maximum voltage.
    /// </value>
    public VoltageProperty MaxVoltage
    {
      get
      {
        VoltageProperty maxVoltage;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          maxVoltage = new VoltageProperty(hpdObject.MaxVoltage);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return maxVoltage;
      }
    }
  }
}
