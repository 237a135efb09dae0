/*
 * Exposes one cable-drawing line occurrence through the public API by looking up the core OccNLine
 * object by its stored ID on every access. Each property getter calls HpdAccessBegin, wraps the
 * core value in an API property type and then calls HpdAccessEnd. Each setter checks its argument,
 * writes the core property by reflection and passes the old and new values to
 * InvokePropertyStorageCommand. Any exception on these paths is rethrown through
 * ExceptionResolver. Line pattern and the three position properties are handed to helper methods
 * instead of being read here.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
  #region Using Directives

  using QUADATO.Harness.API.ApiProperties;
  using QUADATO.Harness.API.Common;
  using QUADATO.Harness.API.Common.Enums;
  using QUADATO.Harness.API.Exceptions;
  using QUADATO.Harness.API.Internal;
  using QUADATO.Harness.API.Occurrences.Interfaces;
  using QUADATO.Harness.Core.Events;
  using QUADATO.Harness.Core.Props;
  using QUADATO.Harness.Core.Props.Collections;
  using QUADATO.Harness.Common;
  using QUADATO.Harness.ProjectCore;
  using QUADATO.Harness.ProjectCore.Occurrences;
  using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Reflection;
  using System.Linq.Expressions;
  using QUADATO.Harness.MathLib.Styling;

  #endregion

  /// <summary>
  /// Line in a cable drawing.
  /// </summary>
  public class OccCdLine : BaseCdGeometricObject, IOccLine
  {
    #region Public Properties

    /// <summary>
    /// User Defined properties.
    /// </summary>
    /// <value>The list holding the user defined properties.</value>
    /// <exception cref="ApiException"></exception>
    public override IList<UserDefinedProperty> UserDefinedProperties
    {
      get
      {
        // This list is replaced on success, and any failure rethrows instead of returning it, so
        // an empty result means the core occurrence has no properties.
        var retVal = new BindingList<UserDefinedProperty>();
        try
        {
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          // Each core property is wrapped as a UserDefinedProperty named after its PropertyName,
          // with the API value type chosen by ApiObjectFactory; every read builds a fresh
          // snapshot.
          retVal = new BindingList<UserDefinedProperty>(hpdOcc.Properties
            .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
            .ToList().ToList());
          retVal.RaiseListChangedEvents = true;
          // Edits to the returned list reach ChangeUserDefinedProperties through ListChanged; each
          // read attaches the handler to a new list, not to an earlier snapshot.
          retVal.ListChanged += this.ChangeUserDefinedProperties;
          // Skipped when an earlier step throws; it only refreshes the stored ID from the core
          // object.
          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return retVal;
      }
      set
      {
        try
        {
          // Rejects any two entries that share both name and runtime property type. For example,
          // two "Length" entries that are both LengthProperty give a count of 2 and throw, while
          // "Length" as LengthProperty plus "Length" as DecimalProperty passes. A null list makes
          // ToList throw ArgumentNullException, which is resolved in the catch below.
          if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
          {
            throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
          }

          // The duplicate check runs before the core object is fetched, so a rejected list leaves
          // the occurrence unchanged.
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

          var pl = new PropertyList();

          // The whole core property list is replaced, not merged, so properties left out of the
          // value are dropped from the occurrence.
          pl.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());

          hpdOcc.Properties = pl;

          // Raises PropGrid_Update with the parent organizer and the "Properties" name, after the
          // core list has already been replaced.
          Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { hpdOcc?.ParentOrganizer, "Properties" });

          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <summary>
    /// Gets or sets selectable.
    /// </summary>
    /// <value>A <see cref="BooleanProperty"/> containing the boolean value.</value>
    /// <exception cref="ApiException">Thrown when an exception error condition occurs.</exception>
    public BooleanProperty Selectable
    {
      get
      {
        var retVal = default(BooleanProperty);
        try
        {
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          // The returned object is built from a copied bool, so the occurrence only changes
          // through the setter below.
          retVal = new BooleanProperty(hpdOcc.Selectable);
          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return retVal;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          // The old value is read before the reflection write so the storage command receives both
          // values.
          var oldvalue = hpdOcc.Selectable;
          // The cast throws if Value does not hold a bool, and that exception is rethrown through
          // ExceptionResolver.
          var newvalue = (bool)value.Value;
          Type type = hpdOcc.GetType();
          // The property is found by its name string, so if the core type has no "Selectable"
          // property, propInfo is null and SetValue throws.
          PropertyInfo propInfo = type.GetProperty("Selectable");
          propInfo.SetValue(hpdOcc, newvalue);
          object[] atts = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          string busverbName = propInfo.Name;
          // Only properties marked with an EditorAttribute, inherited ones included, keep their
          // name as busverbName; otherwise an empty name goes to the storage command.
          if (atts == null || atts.Length == 0)
          {
            busverbName = string.Empty;
          }
          // Runs after the new value is already on the core object, passing the captured old value
          // and the new one.
          this.InvokePropertyStorageCommand(hpdOcc, propInfo.Name, oldvalue, newvalue, busverbName);
          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <summary>
    /// Gets or sets line thickness.
    /// </summary>
    /// <value>A <see cref="LengthProperty"/> containing the length value.</value>
    /// <exception cref="ApiException">Thrown when an exception error condition occurs.</exception>
    public LengthProperty LineThickness
    {
      get
      {
        var retVal = default(LengthProperty);
        try
        {
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);          
          // Thickness is read from Width_VH, the same core property that the setter writes.
          retVal = new LengthProperty(hpdOcc.Width_VH);
          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return retVal;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          var oldvalue = hpdOcc.Width_VH;
          // GetValueHolder supplies the form stored in Width_VH; the same reflection, attribute
          // and storage-command steps as in Selectable follow.
          var newvalue = value.GetValueHolder();
          Type type = hpdOcc.GetType();
          PropertyInfo propInfo = type.GetProperty("Width_VH");
          propInfo.SetValue(hpdOcc, newvalue);
          object[] atts = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          string busverbName = propInfo.Name;
          if (atts == null || atts.Length == 0)
          {
            busverbName = string.Empty;
          }
          this.InvokePropertyStorageCommand(hpdOcc, propInfo.Name, oldvalue, newvalue, busverbName);
          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <summary>
    /// Gets or sets line pattern.
    /// </summary>
    /// <value>A <see cref="ApiLinePattern"/> containing the line pattern value.</value>
    /// <exception cref="ApiException">Thrown when an exception error condition occurs.</exception>
    public ApiLinePattern LinePattern
    {
      get
      {
        // Reading and writing are handed to GetLinePattern and SetLinePattern; this property adds
        // no null check and no exception resolution of its own.
        return this.GetLinePattern();
      }
      set
      {
        this.SetLinePattern(value);
      }
    }

    /// <summary>
    /// Gets or sets color.
    /// </summary>
    /// <value>A <see cref="ColorProperty"/> containing the color value.</value>
    /// <exception cref="ApiException">Thrown when an exception error condition occurs.</exception>
    public ColorProperty Color
    {
      get
      {
        var retVal = default(ColorProperty);
        try
        {
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);          
          retVal = new ColorProperty(hpdOcc.Color);
          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return retVal;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          var oldvalue = hpdOcc.Color;
          // The API colour's Value is cast to System.Drawing.Color and wrapped in a FlexColor, the
          // type stored in the core Color property.
          var newvalue = new FlexColor((System.Drawing.Color)value.Value);
          Type type = hpdOcc.GetType();
          PropertyInfo propInfo = type.GetProperty("Color");
          propInfo.SetValue(hpdOcc, newvalue);
          object[] atts = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          string busverbName = propInfo.Name;
          if (atts == null || atts.Length == 0)
          {
            busverbName = string.Empty;
          }
          this.InvokePropertyStorageCommand(hpdOcc, propInfo.Name, oldvalue, newvalue, busverbName);
          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <summary>
    /// Gets or sets the position.
    /// </summary>
    /// <value>A <see cref="Transform2DProperty{LengthProperty}"/> containing the 
    /// position values in width and height dimensions.</value>
    public Transform2DProperty<LengthProperty> Position
    {
      get
      {
        return this.GetPosition();
      }
      set
      {
        // Null is rejected here, outside any try block, so this validation exception is not passed
        // through ExceptionResolver in this accessor.
        Validations.ValidateNonNullArguments(() => new object[] { value });
        this.SetPosition(value);
      }
    }

    /// <summary>
    /// Gets or sets the rotation.
    /// </summary>
    /// <value>An <see cref="AngleProperty"/> containing the angle value.</value>
    /// <exception cref="ApiException">Thrown when an exception error condition occurs.</exception>
    public AngleProperty Rotation
    {
      get
      {
        var retVal = default(AngleProperty);
        try
        {
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          // Rotation_VH is wrapped as an AngleProperty; the setter below stores GetValueHolder
          // output in the same core property.
          retVal = new AngleProperty(hpdOcc.Rotation_VH);
          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return retVal;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          var oldvalue = hpdOcc.Rotation_VH;
          var newvalue = value.GetValueHolder();
          Type type = hpdOcc.GetType();
          PropertyInfo propInfo = type.GetProperty("Rotation_VH");
          propInfo.SetValue(hpdOcc, newvalue);
          object[] atts = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          string busverbName = propInfo.Name;
          if (atts == null || atts.Length == 0)
          {
            busverbName = string.Empty;
          }
          this.InvokePropertyStorageCommand(hpdOcc, propInfo.Name, oldvalue, newvalue, busverbName);
          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <summary>
    /// Gets or sets the scale.
    /// </summary>
    /// <value>A <see cref="DecimalProperty"/> containing the decimal value.</value>
    /// <exception cref="ApiException">Thrown when an exception error condition occurs.</exception>
    public DecimalProperty Scale
    {
      get
      {
        var retVal = default(DecimalProperty);
        try
        {
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          // Scale_VH is wrapped as a DecimalProperty; the setter writes back through the same
          // reflection and storage-command path.
          retVal = new DecimalProperty(hpdOcc.Scale_VH);
          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return retVal;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          var oldvalue = hpdOcc.Scale_VH;
          var newvalue = value.GetValueHolder();
          Type type = hpdOcc.GetType();
          PropertyInfo propInfo = type.GetProperty("Scale_VH");
          propInfo.SetValue(hpdOcc, newvalue);
          object[] atts = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          string busverbName = propInfo.Name;
          if (atts == null || atts.Length == 0)
          {
            busverbName = string.Empty;
          }
          this.InvokePropertyStorageCommand(hpdOcc, propInfo.Name, oldvalue, newvalue, busverbName);
          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <summary>
    /// Gets or sets the starting point of 2D line.
    /// </summary>
    /// <value>
    /// A <see cref="Transform2DProperty{LengthProperty}"/> containing the 2D position values.
    /// </value>
    public Transform2DProperty<LengthProperty> StartingPointPosition
    {
      get
      {
        return this.GetStartingPointPosition();
      }
      set
      {
        // Start and end points are read and written by helper methods; these accessors only add
        // the null check.
        Validations.ValidateNonNullArguments(() => new object[] { value });
        this.SetStartingPointPosition(value);
      }
    }

    /// <summary>
    /// Gets or sets the end point of 2D line.
    /// </summary>
    /// <value>
    /// A <see cref="Transform2DProperty{LengthProperty}"/> containing the 2D position values.
    /// </value>
    public Transform2DProperty<LengthProperty> EndPointPosition
    {
      get
      {
        return this.GetEndPointPosition();
      }
      set
      {
        Validations.ValidateNonNullArguments(() => new object[] { value });
        this.SetEndPointPosition(value);
      }
    }

    #endregion

    #region Internal Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="OccCdLine"/> class.
    /// </summary>
    /// <param name="id">The occurrence's identifier (ID).</param>
    internal OccCdLine(string id) : base(id)
    { }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Resolves this wrapper's ID to the live core line, and every accessor above starts here. It
    /// throws in this order: when the API is not initialized; when no OccNLine has this ID, since a
    /// missing ID and an object of another type both yield null from the as-cast; and when the
    /// occurrence is no longer registered with its parent organizer.
    /// </summary>
    internal OccNLine HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
      {
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      }

      var retVal = SelfControler<BaseOccurrence>.FindInstance(this._ID) as OccNLine;

      if (retVal == null)
      {
        throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
      }

      var baseOcc = (BaseOccurrence)retVal;

      // Static nail occurrences are exempt from the registration check, so an unregistered
      // OccBaseNailStatic is still returned.
      if ((baseOcc != null) && !baseOcc.ParentOrganizer.IsOccRegistered(baseOcc) && !(baseOcc is OccBaseNailStatic))
      {
        throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
      }
      return retVal;
    }

    /// <summary>
    /// Copies the core object's ID back into _ID so later lookups use its current value; a null
    /// argument leaves _ID unchanged.
    /// </summary>
    internal void HpdAccessEnd(OccNLine hpdObject)
    {
      if (hpdObject != null)
      {
        this._ID = hpdObject.ID;
      }
    }

    #endregion
  }
}
