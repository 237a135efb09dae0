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
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using HpdSelfControler = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
  /// <summary>
  /// Object representing an instance of Annotation in a project.
  /// Use this object to read/modify attributes of the instance.
  /// </summary>
  public class OccWdAnnotation : BaseWdOccurrence,
                                 IOccAnnotation
  {
    #region Properties

    /// <summary>
    /// Gets or sets user defined properties to the occurrence.
    /// </summary>
    /// <exception cref="HpdApiNotInitializedException">Thrown when API is not initialized.</exception>
    /// <exception cref="ArgumentNullException">Thrown when argument set is null.</exception>
    /// <exception cref="ArgumentUnsetException">Thrown when null property is set for an argument.</exception>
    /// <exception cref="OccurrenceDeletedException">Thrown when the occurrence is deleted.</exception>
    /// <exception cref="PropertyDoesNotExistException">Thrown when property does not exist for the occurrence.</exception>
    /// <exception cref="ObjectInvokationFailedException">Thrown when HPD processing is failed.</exception>
    /// <exception cref="ArgumentInvalidException">Thrown when argument is invalid.</exception>
    public override IList<UserDefinedProperty> UserDefinedProperties
    {
      get
      {
        // Annotations carry no user defined properties, so reading always fails. The exception
        // goes through the resolver with PropertyDoesNotExistException listed, so callers receive
        // that type.
        throw ExceptionResolver.ResolveAllExceptions(
          new PropertyDoesNotExistException("Property does not exist for this occurrence."),
          new[] { typeof(PropertyDoesNotExistException) });
      }
      set
      {
        // Writing fails the same way as reading, whatever value is passed, including null.
        throw ExceptionResolver.ResolveAllExceptions(
          new PropertyDoesNotExistException("Property does not exist for this occurrence."),
          new[] { typeof(PropertyDoesNotExistException) });
      }
    }

    /// <summary>
    /// Gets the font that is used for the occurrence
    /// </summary>
    public ApiFont Font
    {
      get
      {
        try
        {
          // Create data accessor and make required data read
          OccAnnotation hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform the conversion
          ApiFont apiObj = new ApiFont(hpdObj.Font.GetFont());
          // Each returned ApiFont writes itself back through the internal setter whenever one of
          // its properties changes. Editing the returned object therefore changes the annotation
          // and records an undo step for every change. Objects from earlier reads stay subscribed
          // and still write back.
          apiObj.PropertyChanged += (sender, e) => { Font = sender as ApiFont; };

          // The ID is refreshed only on success. If anything above throws, control goes straight
          // to the catch block and this call is skipped.
          HpdAccessEnd(hpdObj);
          return apiObj;
        }
        catch (Exception ex)
        {
          // Every failure, including the state checks in HpdAccessBegin, leaves through the
          // resolver as an API exception.
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
      internal set
      {
        try
        {
          // Open project for changing
          OccAnnotation hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform update
          FlexFont oldVal = hpdObj.Font;
          // The font is converted before anything is assigned, so a failed conversion leaves the
          // occurrence unchanged and records no undo step.
          FlexFont newVal = value.ToHpd();

          // The old font is read before this assignment so the undo command can restore it. The
          // font is assigned directly rather than through reflection, and no EditorAttribute
          // lookup is done, so the dialog type is passed as null.
          hpdObj.Font = newVal;
          // Create command to execute (need to record operation for undo/redo)
          InvokePropertyStorageCommand(hpdObj, "Font", oldVal, newVal, null);

          // Close project to revert to readonly state
          HpdAccessEnd(hpdObj);
        }
        catch (Exception ex)
        {
          // A failure after the assignment above leaves the new font in place without an undo
          // command.
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the occurrence can be selected or not
    /// </summary>
    public BooleanProperty Selectable
    {
      get
      {
        try
        {
          // Open project for read occurrence
          OccAnnotation hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform conversion
          BooleanProperty retVal = new BooleanProperty(hpdObj.Selectable);

          // Close project to revert to readonly state
          HpdAccessEnd(hpdObj);
          // The getter returns a new wrapper on each read, so changing it does not touch the
          // occurrence. Use the setter to apply a change.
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
          Validations.ValidateNonNullArguments(() => new Object[] { value });

          // Open project for changing
          OccAnnotation hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform update
          bool oldVal = hpdObj.Selectable;
          // The cast requires value.Value to hold a bool. Any other content fails here, before the
          // occurrence is changed.
          bool newVal = (bool)value.Value;

          // Get to the internal setter (HPD make-done internal nature of the Selectable property, so using reflection)
          var type = hpdObj.GetType();
          // The property is looked up by name at run time. Renaming it on the core object makes
          // this lookup return null, and every later step depends on it.
          var property = type.GetProperty("Selectable");
          // SetValue reaches a setter that is not public and bypasses normal compile-time access.
          // The change takes effect before the undo command is created.
          property.SetValue(hpdObj, newVal);

          // If we have indicated that this needs to be saved in an undo/redo command, then we do so.
          object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
          // The dialog type name equals the property name only when the property carries an
          // EditorAttribute, including one that is inherited. Otherwise it is the empty string.
          string dialogTypeName = property.Name;
          if ((attributes == null) || (attributes.Length == 0))
          {
            // An empty dialog type name tells the storage command there is no editor dialog for
            // this property.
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
    /// Gets or sets the translation from the origin as identified by the JX% property in total millimeters.
    /// </summary>
    public TransformProperty<LengthProperty> Position
    {
      // Position is read and written through the ITranslatable helpers rather than through
      // HpdAccessBegin in this class.
      get { return this.GetPosition(); }
      set
      {
        // The null check runs before SetPosition, so a null value never reaches the helper.
        Validations.ValidateNonNullArguments(() => new Object[] { value });
        this.SetPosition(value);
      }
    }

    /// <summary>
    /// Gets or sets the text that is displayed in the occurrence
    /// </summary>
    public TextProperty Text
    {
      get
      {
        try
        {
          // Open project for read occurrence
          OccAnnotation hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform conversion
          TextProperty retVal = new TextProperty(hpdObj.Text);

          // Close project to revert to readonly state
          HpdAccessEnd(hpdObj);
          // The text is copied into a new TextProperty, so the result is a snapshot of the text at
          // the time of reading.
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
          Validations.ValidateNonNullArguments(() => new Object[] { value });

          // Open project for changing
          OccAnnotation hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform update
          string oldVal = hpdObj.Text;
          // The cast requires value.Value to be a string or null. Any other type fails before the
          // occurrence is changed.
          string newVal = (string)value.Value;

          // Get to the internal setter (HPD make-done internal nature of the Text property, so using reflection)
          var type = hpdObj.GetType();
          // The lookup uses the runtime type of the core object, so a property of the same name on
          // a derived type is found first.
          var property = type.GetProperty("Text");
          // The new text is written before the undo command is recorded. The command receives both
          // the old and the new value.
          property.SetValue(hpdObj, newVal);

          // If we have indicated that this needs to be saved in an undo/redo command, then we do so.
          object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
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
    /// Gets or sets the color of Annotation text.
    /// </summary>
    public ColorProperty TextColor
    {
      get
      {
        try
        {
          // Open project for read occurrence
          OccAnnotation hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform conversion
          ColorProperty retVal = new ColorProperty(hpdObj.TextColor);

          // Close project to revert to readonly state
          HpdAccessEnd(hpdObj);
          // The colour is wrapped in a new ColorProperty on every read.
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
          Validations.ValidateNonNullArguments(() => new Object[] { value });

          // Open project for changing
          OccAnnotation hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform update
          FlexColor oldVal = hpdObj.TextColor;
          // value.Value must unbox to System.Drawing.Color. The FlexColor is built from it before
          // the occurrence is touched.
          FlexColor newVal = new FlexColor((Color)value.Value);

          // Get to the internal setter (HPD make-done internal nature of the TextColor property, so using reflection)
          var type = hpdObj.GetType();
          var property = type.GetProperty("TextColor");
          // The colour is set through reflection, following the same order as Text: write first,
          // then record the undo step.
          property.SetValue(hpdObj, newVal);

          // If we have indicated that this needs to be saved in an undo/redo command, then we do so.
          object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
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

    /// <summary>
    /// Gets or sets the color of background of Annotation.
    /// </summary>
    public ColorProperty BackgroundColor
    {
      get
      {
        try
        {
          // Open project for read occurrence
          OccAnnotation hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform conversion
          ColorProperty retVal = new ColorProperty(hpdObj.BackgroundColor);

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
          Validations.ValidateNonNullArguments(() => new Object[] { value });

          // Open project for changing
          OccAnnotation hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform update
          FlexColor oldVal = hpdObj.BackgroundColor;
          // The unbox to Color happens before the write, so a wrong type leaves the background
          // unchanged.
          FlexColor newVal = new FlexColor((Color)value.Value);

          // Get to the internal setter (HPD make-done internal nature of the BackgroundColor property, so using reflection)
          var type = hpdObj.GetType();
          var property = type.GetProperty("BackgroundColor");
          // The property name must match the core property exactly. It is used both for this write
          // and as the name recorded in the undo command.
          property.SetValue(hpdObj, newVal);

          // If we have indicated that this needs to be saved in an undo/redo command, then we do so.
          object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
          string dialogTypeName = property.Name;
          if ((attributes == null) || (attributes.Length == 0))
          {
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
    /// Gets or sets the color of line of Annotation.
    /// </summary>
    public ColorProperty LineColor
    {
      get
      {
        try
        {
          // Open project for read occurrence
          OccAnnotation hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform conversion
          ColorProperty retVal = new ColorProperty(hpdObj.LineColor);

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
          Validations.ValidateNonNullArguments(() => new Object[] { value });

          // Open project for changing
          OccAnnotation hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Perform update
          FlexColor oldVal = hpdObj.LineColor;
          // value.Value must hold a Color, or the cast throws before any change is made.
          FlexColor newVal = new FlexColor((Color)value.Value);

          // Get to the internal setter (HPD make-done internal nature of the LineColor property, so using reflection)
          var type = hpdObj.GetType();
          var property = type.GetProperty("LineColor");
          // Like the other colour setters, the write happens before the undo command is created.
          property.SetValue(hpdObj, newVal);

          // If we have indicated that this needs to be saved in an undo/redo command, then we do so.
          object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
          string dialogTypeName = property.Name;
          if ((attributes == null) || (attributes.Length == 0))
          {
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
    #endregion //Properties

    #region Constructors

    // This is the "internal" constructor
    // There will be no more public constructors for this class, because objects should be exposed through the Project class
    internal OccWdAnnotation(string id)
      : base(id)
    {
    }

    #endregion //Constructors

    #region HPD Access

    /// <summary>
    /// Begins HPD access, checks the state of API objects, performs validations and returns the HPD object.
    /// This method resolves HPD object by searching in the instance list in HPD.
    /// This method is going to be called at the beginning of every other getter/setter method.
    /// </summary>
    /// <param name="dataRequest">Request from data readers like HpdApiDataReader.</param>
    /// <returns>Underlying Hpd Annotation.</returns>
    /// <exception cref="HpdApiNotInitializedException">Thrown when API is not initialized.</exception>
    /// <exception cref="ObjectInvalidException">Thrown when ID is not existing in HPD.</exception>
    /// <exception cref="OccurrenceDeletedException">Thrown when the occurrence is deleted.</exception>
    internal OccAnnotation HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      // API must be initialized
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

      // Get Hpd wrapping object
      var hpdObj = HpdSelfControler.FindInstance(_ID) as OccAnnotation;
      // Either the ID is unknown, or the instance found is not an OccAnnotation. Both cases fail
      // the same way.
      if (hpdObj == null)
      {
        // Report object error
        throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
      }

      // Occurrence should not be deleted
      if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
      {
        // An object that still exists but is no longer registered with its parent organizer counts
        // as deleted, and all further access is refused.
        throw new OccurrenceDeletedException("Occurrence (" + _ID +
                                             ") is deleted from this document. It is no more valid.");
      }

      // At this point the API is initialized and the annotation exists and is registered.
      return hpdObj;
    }

    /// <summary>
    /// Ends HPD access and takes over the ID of the HPD object.
    /// This method checks for null result.
    /// This method can be called at the end of every other getter/setter method.
    /// </summary>
    /// <param name="hpdObject">The hpd Annotation.</param>
    internal void HpdAccessEnd(OccAnnotation hpdObject)
    {
      // In any case if we are returning the known hpd object, then, parse ID and return that.
      if (hpdObject != null)
      {
        // Performing static cast (just to safeguard HPD inconsistencies)
        _ID = ((HpdSelfControler)hpdObject).ID;
      }
    }

    #endregion //HPD Access
  }
}
