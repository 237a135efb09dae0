/*
 * Exposes a workdesk connectable occurrence through the public API by reading and writing an
 * underlying designer connector object that is looked up again, by the stored ID, on every access.
 * Many properties delegate to Get/Set helper methods called on this instance. The others follow a
 * fixed sequence: HpdAccessBegin resolves and checks the connector, the value is read or written,
 * and HpdAccessEnd copies the connector's ID back. Any exception on the way is passed to
 * ExceptionResolver.ResolveAllExceptions and its result is thrown. Inline setters write through
 * reflection and then report the old and new value through InvokePropertyStorageCommand.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
  /// <summary>
  /// Abstract base for workdesk occurrences that behave as connectable objects; it stores only an
  /// ID, and subclasses supply that ID through the internal constructor.
  /// </summary>
  public abstract class BaseWdConnectableObject : BaseWdOccurrence, IConnectableObjectBase
  {
    /// <inheritdoc />
    public IPinBase GroupedPin { get { return this.GetGroupedPin(); } }

    /// <inheritdoc />
    public IEnumerable<IPinBase> Pins { get { return this.GetPins(); } }

    /// <inheritdoc />
    /// <exception cref="OccurrenceDeletedException">If the occurrence is deleted from document.</exception>
    public override IList<UserDefinedProperty> UserDefinedProperties { get { return this.GetUserDefinedProperties(); } set { this.SetUserDefinedProperties(value); } }

    /// <inheritdoc />
    /// <exception cref="OccurrenceDeletedException">If the occurrence is deleted from document.</exception>
    public IOccWireHarness WireHarness { get { return this.GetWireHarness(); } set { this.SetWireHarness(value); } }

    /// <inheritdoc />
    public IList<ElectricalOption> ElectricalOptions
    {
      get { return this.GetElectricalOptions(); }

      set
      {
        // The null check runs before the delegated setter, so a null list is rejected before
        // SetElectricalOptions is reached.
        Validations.ValidateNonNullArguments(() => new object[] { value });

        this.SetElectricalOptions(value);
      }
    }

    /// <inheritdoc />
    /// <exception cref="OccurrenceDeletedException">If the occurrence is deleted from document.</exception>
    public BooleanProperty InBom
    {
      get
      {
        // Exceptions from HpdAccessBegin, such as the not-initialized, invalid-object and
        // deleted-occurrence cases, land here too and are rethrown as whatever the resolver
        // returns.
        try
        {
          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          // The flag is wrapped in a new BooleanProperty before HpdAccessEnd, so the returned
          // object does not depend on the connector after the access ends.
          var retVal = new BooleanProperty(hpdObject.InBom);
          // Reached only when the read succeeds; if reading throws, control goes straight to the
          // catch and the ID is not copied back.
          HpdAccessEnd(hpdObject);
          return retVal;
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }

      set
      {
        try
        {
          // Validation sits inside the try, so a null argument also goes through the exception
          // resolver.
          Validations.ValidateNonNullArguments(() => new object[] { value });

          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          // The old value is captured before the reflective write so that the storage command can
          // receive both states.
          var oldValue = hpdObject.InBom;
          // The cast unboxes value.Value, so the wrapped value must be a bool; any other type
          // throws an InvalidCastException, which the catch passes to the resolver.
          var newValue = (bool)value.Value;

          // The property is looked up by its exact name on the connector's runtime type, so this
          // string must match the connector's property name.
          var propertyInfo = hpdObject.GetType().GetProperty("InBom");
          propertyInfo.SetValue(hpdObject, newValue);

          // With inherit set to true, an EditorAttribute declared on an overridden base property
          // also counts.
          var editorAttribute = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          var postDeserializeName = propertyInfo.Name;
          // The property name is passed on only when an EditorAttribute is present; for example,
          // if InBom carries none, the call receives "InBom", the old and new flags, and an empty
          // string.
          if ((editorAttribute == null) || (editorAttribute.Length == 0))
          {
            postDeserializeName = string.Empty;
          }

          // Runs after the new value is already set on the connector, with the name, old value,
          // new value and the post-deserialize name chosen above.
          InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, postDeserializeName);

          HpdAccessEnd(hpdObject);
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <inheritdoc />
    /// <exception cref="OccurrenceDeletedException">If the occurrence is deleted from document.</exception>
    public BooleanProperty Selectable
    {
      get
      {
        try
        {
          // Same read pattern as InBom: resolve the connector, copy the flag, then refresh the ID.
          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          var retVal = new BooleanProperty(hpdObject.Selectable);
          HpdAccessEnd(hpdObject);
          return retVal;
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }

      set
      {
        try
        {
          // Same write pattern as InBom, targeting the connector's Selectable property.
          Validations.ValidateNonNullArguments(() => new object[] { value });

          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          var oldValue = hpdObject.Selectable;
          var newValue = (bool)value.Value;

          var propertyInfo = hpdObject.GetType().GetProperty("Selectable");
          propertyInfo.SetValue(hpdObject, newValue);

          var editorAttribute = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          var postDeserializeName = propertyInfo.Name;
          if ((editorAttribute == null) || (editorAttribute.Length == 0))
          {
            postDeserializeName = string.Empty;
          }

          InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, postDeserializeName);

          HpdAccessEnd(hpdObject);
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <inheritdoc />
    public BooleanProperty Anchored { get { return this.GetAnchored(); } set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetAnchored(value); } }
    /// <inheritdoc />
    public TransformProperty<LengthProperty> Position { get { return this.GetPosition(); } set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetPosition(value); } }
    /// <inheritdoc />
    public TransformProperty<AngleProperty> Rotation { get { return this.GetRotation(); } set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetRotation(value); } }
    /// <inheritdoc />
    public BooleanProperty Exportable3D { get { return this.GetExportable3D(); } set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetExportable3D(value); } }

    /// <inheritdoc />
    public TextProperty RefDes
    {
      get
      {
        try
        {
          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          // The connector's RefDes string is wrapped as it stands, with no trimming or checks.
          var retVal = new TextProperty(hpdObject.RefDes);
          HpdAccessEnd(hpdObject);
          return retVal;
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }

      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });

          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          var oldValue = hpdObject.RefDes;
          // A string cast on value.Value lets a null reference through, so a TextProperty holding
          // null writes null into RefDes.
          var newValue = (string)value.Value;

          // Reflection must find the connector's RefDes property, and its EditorAttribute decides
          // whether the name is passed to the storage command.
          var propertyInfo = hpdObject.GetType().GetProperty("RefDes");
          propertyInfo.SetValue(hpdObject, newValue);

          var editorAttribute = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          var postDeserializeName = propertyInfo.Name;
          if ((editorAttribute == null) || (editorAttribute.Length == 0))
          {
            postDeserializeName = string.Empty;
          }

          InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, postDeserializeName);

          HpdAccessEnd(hpdObject);
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <inheritdoc />
    public LengthProperty StrippingLength
    {
      // Read-only: the value comes from the connector's StripLength and there is no setter.
      get
      {
        try
        {
          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          // StripLength is wrapped in a new LengthProperty, so changing the returned object does
          // not write back.
          var retVal = new LengthProperty(hpdObject.StripLength);
          HpdAccessEnd(hpdObject);
          return retVal;
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <inheritdoc />
    public LengthProperty FixedExtraLength
    {
      get
      {
        try
        {
          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          // The value comes from the connector's AddOnLength; like StrippingLength this property
          // has no setter.
          var retVal = new LengthProperty(hpdObject.AddOnLength);
          HpdAccessEnd(hpdObject);
          return retVal;
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <inheritdoc />
    public BooleanProperty CavityPlugRequired
    {
      get
      {
        try
        {
          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          // The public name CavityPlugRequired maps onto the connector's PlugRequired field.
          var retVal = new BooleanProperty(hpdObject.PlugRequired);
          HpdAccessEnd(hpdObject);
          return retVal;
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }

      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });

          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          var oldValue = hpdObject.PlugRequired;
          var newValue = (bool)value.Value;

          // The reflection lookup uses the connector's name PlugRequired, not the API name
          // CavityPlugRequired.
          var propertyInfo = hpdObject.GetType().GetProperty("PlugRequired");
          propertyInfo.SetValue(hpdObject, newValue);

          var editorAttribute = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          var postDeserializeName = propertyInfo.Name;
          if ((editorAttribute == null) || (editorAttribute.Length == 0))
          {
            postDeserializeName = string.Empty;
          }

          InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, postDeserializeName);

          HpdAccessEnd(hpdObject);
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <inheritdoc />
    public BooleanProperty WireTerminalRequired { get { return this.GetWireTerminalRequired(); } set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetWireTerminalRequired(value); }}
    /// <inheritdoc />
    public BooleanProperty WireTerminalOnPinRequired { get { return this.GetWireTerminalOnPinRequired(); } set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetWireTerminalOnPinRequired(value); }}
    /// <inheritdoc />
    public BooleanProperty CavitySealRequired { get { return this.GetCavitySealRequired(); } set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetCavitySealRequired(value); }}
    /// <inheritdoc />
    public BooleanProperty MultipleSealRequired { get { return this.GetMultipleSealRequired(); } set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetMultipleSealRequired(value); }}

    /// <inheritdoc />
    /// <exception cref="OccurrenceDeletedException">If the occurrence is deleted from document.</exception>
    public TextProperty Gender
    {
      get
      {
        try
        {
          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          // GenderType is turned into text with ToString, so the caller gets its name as text;
          // there is no setter.
          var retVal = new TextProperty(hpdObject.GenderType.ToString());
          HpdAccessEnd(hpdObject);
          return retVal;
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <inheritdoc />
    /// <exception cref="OccurrenceDeletedException">If the occurrence is deleted from document.</exception>
    public BooleanProperty WireHarnessSeparator
    {
      get
      {
        try
        {
          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          // WireHarnessSeparator is backed by the connector's HarnessIDSeparation flag.
          var retVal = new BooleanProperty(hpdObject.HarnessIDSeparation);
          HpdAccessEnd(hpdObject);
          return retVal;
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }

      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });

          var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
          var oldValue = hpdObject.HarnessIDSeparation;
          var newValue = (bool)value.Value;

          // The reflective write and the name passed to the storage command both use
          // HarnessIDSeparation, not the API property name.
          var propertyInfo = hpdObject.GetType().GetProperty("HarnessIDSeparation");
          propertyInfo.SetValue(hpdObject, newValue);

          var editorAttribute = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          var postDeserializeName = propertyInfo.Name;
          if ((editorAttribute == null) || (editorAttribute.Length == 0))
          {
            postDeserializeName = string.Empty;
          }

          InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, postDeserializeName);

          HpdAccessEnd(hpdObject);
        }
        catch (System.Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// The ID is handed to the base class; HpdAccessBegin later uses _ID to find the connector.
    /// </summary>
    internal BaseWdConnectableObject(string id) : base(id)
    {

    }

    /// <summary>
    /// Resolves the live connector for _ID and runs three checks in order, each with its own
    /// exception: the API must be initialized, the ID must resolve to an OccConnector, and that
    /// connector must still be registered with its parent organizer.
    /// </summary>
    internal QUADATO.Harness.ProjectCore.Occurrences.Designer.OccConnector HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
    {
      // This check comes first, so no occurrence lookup is tried while the API is not initialized.
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
      {
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      }

      // The 'as' cast makes an ID that belongs to a different occurrence type give null, so that
      // case gets the same ObjectInvalidException as an unknown ID.
      var hpdOccurrence = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Designer.OccConnector;

      if (hpdOccurrence == null)
      {
        throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
      }

      // An occurrence can still be found by ID after it has been removed from the document; this
      // registration check separates that deleted case from an ID that never existed.
      if (!hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence))
      {
        throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
      }

      return hpdOccurrence;
    }

    /// <summary>
    /// Ends an access by copying the connector's current ID into _ID, so later lookups use whatever
    /// ID the connector now holds; a null connector leaves _ID unchanged.
    /// </summary>
    internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccConnector hpdObject)
    {
      if (hpdObject != null)
      {
        _ID = hpdObject.ID;
      }
    }
  }
}
