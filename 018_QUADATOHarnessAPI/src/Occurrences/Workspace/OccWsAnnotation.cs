/*
 * Exposes a workspace annotation to API callers by wrapping the live annotation design object in
 * API property types such as BooleanProperty, TextProperty and ColorProperty. Each accessor works
 * on fresh state: HpdAccessBegin resolves the design object from the stored _ID, the accessor
 * reads or writes one member, and HpdAccessEnd copies the object's ID back into _ID. The
 * Selectable, Text and color setters assign the member by reflection and then pass the old and new
 * values to InvokePropertyStorageCommand; the Font setter assigns it directly before the same
 * call. Where an accessor wraps its work in try, any exception is passed through
 * ExceptionResolver.ResolveAllExceptions and rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.MathLib.Styling;
using HpOccAnnotation = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccAnnotation;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
  /// <summary>
  /// Annotation object in the Workspace.
  /// </summary>
  public class OccWsAnnotation : BaseWsOccurrence, IOccAnnotation
  {
    // Explicit properties
    /// <summary>
    /// Always throws <see cref="PropertyDoesNotExistException"/> for this type of occurrence,
    /// instead use <see cref="Interfaces.IUserDefinedProperties.UserDefinedProperties"/> object.
    /// </summary>
    public override IList<UserDefinedProperty> UserDefinedProperties
    {
      get
      {
        throw ExceptionResolver.ResolveAllExceptions(
            new PropertyDoesNotExistException("Property does not exist for this occurrence."),
            typeof(PropertyDoesNotExistException));
      }
      set
      {
        throw ExceptionResolver.ResolveAllExceptions(
            new PropertyDoesNotExistException("Property does not exist for this occurrence."),
            typeof(PropertyDoesNotExistException));
      }
    }
    /// <summary>
    /// The setter is internal, so outside callers change the font only by editing the ApiFont that
    /// the getter returns.
    /// </summary>
    public ApiFont Font
    {
      get
      {
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          var returnValue = new ApiFont(hpdObject.Font.GetFont());
          // Each read builds a new ApiFont and hooks its PropertyChanged to the internal setter,
          // so any change made on the returned object is written straight back to the design
          // object.
          returnValue.PropertyChanged += ((sender, e) => Font = sender as ApiFont);
          // Runs only when every earlier step succeeds; after an exception _ID is left as it was.
          HpdAccessEnd(hpdObject);
          return returnValue;
        }
        catch (Exception exception)
        {
          throw ExceptionResolver.ResolveAllExceptions(exception);
        }
      }

      internal set
      {
        try
        {
          // Unlike the other setters, this one has no non-null check on value before value.ToHpd()
          // runs.
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          var oldHpdValue = hpdObject.Font;
          var newHpdValue = value.ToHpd();
          hpdObject.Font = newHpdValue;
          // Passes null as the command name, where the other setters pass either the property name
          // or an empty string.
          InvokePropertyStorageCommand(hpdObject, "Font", oldHpdValue, newHpdValue, dataStorageCommandName: null);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception exception)
        {
          throw ExceptionResolver.ResolveAllExceptions(exception);
        }
      }
    }

    public BooleanProperty Selectable
    {
      get
      {
        BooleanProperty returnValue;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          returnValue = new BooleanProperty(hpdObject.Selectable);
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
          // The null check sits inside the try, so its exception also goes through the resolver.
          Validations.ValidateNonNullArguments(() => value);

          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldHpdValue = hpdObject.Selectable;
          // Unboxing cast: if value.Value does not hold a bool, this throws InvalidCastException,
          // which is then resolved like any other failure.
          var newHpdValue = (bool)value.Value;

          // The member is found by name on the runtime type of the design object, so the string
          // must match a public property on that type.
          var propertyInfo = hpdObject.GetType().GetProperty("Selectable");
          propertyInfo.SetValue(hpdObject, newHpdValue);

          // The command name stays the property name only when the property carries an
          // EditorAttribute, inherited ones included; for example, Selectable without one gets
          // String.Empty.
          var dataStorageCommandNameAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          var dataStorageCommandName = propertyInfo.Name;
          if (dataStorageCommandNameAttributes == null || dataStorageCommandNameAttributes.Length == 0)
            dataStorageCommandName = String.Empty;

          // The property name, the old and new values, and the chosen command name all go to the
          // storage command after the value has already been assigned.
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
    /// Reading and writing are left to TranslatableExtensions, and unlike the other accessors
    /// neither direction is wrapped in try here.
    /// </summary>
    public TransformProperty<LengthProperty> Position
    {
      get
      {
        return TranslatableExtensions.GetPosition(this);
      }
      set
      {
        // Because this check is outside any try, a null value is not passed through
        // ExceptionResolver in this class.
        Validations.ValidateNonNullArguments(() => value);

        TranslatableExtensions.SetPosition(this, value);
      }
    }
    public TextProperty Text
    {
      get
      {
        TextProperty returnValue;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          returnValue = new TextProperty(hpdObject.Text);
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

          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldHpdValue = hpdObject.Text;
          // A null string inside value.Value passes the cast and is stored as null; only a null
          // TextProperty is rejected above.
          var newHpdValue = (string)value.Value;

          var propertyInfo = hpdObject.GetType().GetProperty("Text");
          propertyInfo.SetValue(hpdObject, newHpdValue);

          var dataStorageCommandNameAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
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
    public ColorProperty TextColor
    {
      get
      {
        ColorProperty returnValue;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          returnValue = new ColorProperty(hpdObject.TextColor);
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

          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldHpdValue = hpdObject.TextColor;
          // The design object holds a FlexColor, so the System.Drawing.Color unboxed from
          // value.Value is wrapped before it is stored and handed to the storage command.
          var newHpdValue = new FlexColor((Color)value.Value);

          var propertyInfo = hpdObject.GetType().GetProperty("TextColor");
          propertyInfo.SetValue(hpdObject, newHpdValue);

          var dataStorageCommandNameAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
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
    /// Follows the same read, reflect, store and record sequence as TextColor, using the
    /// BackgroundColor member.
    /// </summary>
    public ColorProperty BackgroundColor
    {
      get
      {
        ColorProperty returnValue;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          returnValue = new ColorProperty(hpdObject.BackgroundColor);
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

          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldHpdValue = hpdObject.BackgroundColor;
          var newHpdValue = new FlexColor((Color)value.Value);

          var propertyInfo = hpdObject.GetType().GetProperty("BackgroundColor");
          propertyInfo.SetValue(hpdObject, newHpdValue);

          var dataStorageCommandNameAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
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
    /// Follows the same sequence as TextColor, using the LineColor member.
    /// </summary>
    public ColorProperty LineColor
    {
      get
      {
        ColorProperty returnValue;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          returnValue = new ColorProperty(hpdObject.LineColor);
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

          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldHpdValue = hpdObject.LineColor;
          var newHpdValue = new FlexColor((Color)value.Value);

          var propertyInfo = hpdObject.GetType().GetProperty("LineColor");
          propertyInfo.SetValue(hpdObject, newHpdValue);

          var dataStorageCommandNameAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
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

    // Constructors
    internal OccWsAnnotation(string id)
      : base(id)
    {
    }

    // Internal methods
    internal HpOccAnnotation HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      // Three checks run in a fixed order (the API is initialized, the ID resolves to an
      // annotation, and the annotation is still registered), and each check throws its own
      // exception type.
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
      {
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      }

      // With as, an ID that resolves to an occurrence of another type gives null and is reported
      // just like an ID that does not exist.
      var returnValue = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID)
          as ProjectCore.Occurrences.Designer.OccAnnotation;
      if (returnValue == null)
      {
        throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
      }
      // An object can still be found by ID after it has been removed from its organizer, so
      // registration is checked separately to detect deletion.
      if (!returnValue.ParentOrganizer.IsOccRegistered(returnValue))
      {
        throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
      }

      return returnValue;
    }
    internal void HpdAccessEnd(HpOccAnnotation hpdObject)
    {
      if (hpdObject != null)
      {
        // Refreshes _ID from the design object after each successful access; a null argument
        // leaves _ID unchanged.
        _ID = hpdObject.ID;
      }
    }
  }
}
