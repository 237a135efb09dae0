using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using hpp = QUADATO.Harness.Primitives;
using mathlib = QUADATO.Harness.MathLib;
using mt = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Styling = QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
  /// <summary>
  /// This is a 2D path occurrence
  /// that is calculated from 3D cable forks twist path.
  /// </summary>
  public class OccNbCablesTwist : BaseNbDrawableOccurrence, I2DStyleableOccurrence, INbControlPath, IOcc2DControlPath
  {
    /// <summary>
    /// Gets or sets the user defined properties.
    /// </summary>
    /// <value>
    /// The user defined properties.
    /// </value>
    /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
    /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
    /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
    public override IList<UserDefinedProperty> UserDefinedProperties
    {
      get
      {
        BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();
        try
        {
          // The returned list is a snapshot built from the stored properties, so editing it does
          // not write through on its own; changes reach the occurrence only through the
          // ListChanged handler attached below.
          mt.OccNCableForkTwist hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          properties = new BindingList<UserDefinedProperty>(hpObj.Properties
            .Select(p =>
            {
              return new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p));
            }).ToList().ToList());
          // Events must be raised and the handler attached only after the list is filled,
          // otherwise building the snapshot would itself fire change notifications back into the
          // occurrence.
          properties.RaiseListChangedEvents = true;
          properties.ListChanged += this.ChangeUserDefinedProperties;
          // Access ends only on success; if reading fails, the exception is resolved before the
          // identifier refresh runs.
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          // Every failure, including the deleted and invalid occurrence cases, is passed through
          // the resolver so callers see API exception types rather than internal ones.
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return properties;
      }
      set
      {
        try
        {
          // A duplicate is an entry sharing both name and property type with another; the same
          // name with different types is allowed. The check is quadratic in the list size and runs
          // before any access, so a rejected list leaves the occurrence untouched.
          if (value.ToList().Exists(p => value.Count(r => ((r.Name == p.Name) && (r.Property.GetType() == p.Property.GetType()))) > 1))
          {
            throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
          }
          mt.OccNCableForkTwist hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          PropertyList list = new PropertyList();
          // The whole stored list is replaced, not merged: properties absent from the value are
          // removed, and an empty value clears them all.
          list.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
          mt.OccNCableForkTwist hpObj2 = hpObj;
          hpObj2.Properties = list;
          // Raised after the assignment so listeners on the parent organizer see the new list
          // under the name "Properties".
          Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, new object[]
          {
            hpObj2?.ParentOrganizer,
            "Properties"
          });
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Gets or sets the selectable.
    /// </summary>
    /// <value>
    /// The selectable.
    /// </value>
    /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
    /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
    /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
    public BooleanProperty Selectable
    {
      get
      {
        BooleanProperty retVal;
        try
        {
          mt.OccNCableForkTwist hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          retVal = new BooleanProperty(hpObj.Selectable);
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return retVal;
      }
      set
      {
        try
        {
          // A null value is rejected here, before the occurrence is looked up or changed.
          Validations.ValidateNonNullArguments(() => new object[] { value });
          mt.OccNCableForkTwist hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          bool oldValue = hpObj.Selectable;
          bool valueToSet = (bool)value.Value;
          // The property is set through reflection so that the same PropertyInfo supplies the name
          // passed to the change command and the attributes checked below.
          System.Reflection.PropertyInfo prop = hpObj.GetType().GetProperty("Selectable");
          prop.SetValue(hpObj, valueToSet);
          var infoAttrs = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          string propCategory = prop.Name;
          // The category is the property name only when it carries an EditorAttribute; otherwise
          // an empty category is passed to the storage command.
          if (infoAttrs == null || infoAttrs.Length == 0)
          {
            propCategory = string.Empty;
          }
          // The old value is captured before the set so the change tracking receives both values
          // and can reverse the change.
          this.InvokePropertyStorageCommand(hpObj, prop.Name, oldValue, valueToSet, propCategory);
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Gets or sets the width of the line.
    /// </summary>
    /// <value>
    /// The width of the line.
    /// </value>
    /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
    /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
    /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
    public LengthProperty LineThickness
    {
      get
      {
        LengthProperty retVal;
        try
        {
          mt.OccNCableForkTwist hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          retVal = new LengthProperty(hpObj.Width_VH);
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return retVal;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          mt.OccNCableForkTwist hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          Core.Props.ValueHolder oldValue = hpObj.Width_VH;
          // The length is stored as a value holder, so the new value is taken from the property's
          // holder instead of a raw number.
          Core.Props.ValueHolder valueToSet = value.GetValueHolder();
          System.Reflection.PropertyInfo prop = hpObj.GetType().GetProperty("Width_VH");
          prop.SetValue(hpObj, valueToSet);
          var infoAttrs = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          string propCategory = prop.Name;
          if (infoAttrs == null || infoAttrs.Length == 0)
          {
            propCategory = string.Empty;
          }
          this.InvokePropertyStorageCommand(hpObj, prop.Name, oldValue, valueToSet, propCategory);
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Gets or sets the color.
    /// </summary>
    /// <value>
    /// The color.
    /// </value>
    /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
    /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
    /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
    public ColorProperty Color
    {
      get
      {
        ColorProperty retVal;
        try
        {
          mt.OccNCableForkTwist hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          retVal = new ColorProperty(hpObj.Color);
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return retVal;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          mt.OccNCableForkTwist hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          mathlib.Styling.FlexColor oldValue = hpObj.Color;
          // The incoming value is cast to a System.Drawing.Color and wrapped; a value of another
          // type fails the cast and is reported through the resolver.
          mathlib.Styling.FlexColor valueToSet = new mathlib.Styling.FlexColor((System.Drawing.Color)value.Value);
          System.Reflection.PropertyInfo prop = hpObj.GetType().GetProperty("Color");
          prop.SetValue(hpObj, valueToSet);
          var infoAttrs = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          string propCategory = prop.Name;
          if (infoAttrs == null || infoAttrs.Length == 0)
          {
            propCategory = string.Empty;
          }
          this.InvokePropertyStorageCommand(hpObj, prop.Name, oldValue, valueToSet, propCategory);
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }
    /// <summary>
    /// Gets or sets the display avoid.
    /// </summary>
    /// <value>
    /// The display avoid.
    /// </value>
    /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
    /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
    /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
    public BooleanProperty AvoidDisplayConfiguration
    {
      get
      {
        BooleanProperty retVal;
        try
        {
          mt.OccNCableForkTwist hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          retVal = new BooleanProperty(hpObj.AvoidApplyDisplayConfiguration);
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return retVal;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          mt.OccNCableForkTwist hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          bool oldValue = hpObj.AvoidApplyDisplayConfiguration;
          bool valueToSet = (bool)value.Value;
          System.Reflection.PropertyInfo prop = hpObj.GetType().GetProperty("AvoidApplyDisplayConfiguration");
          prop.SetValue(hpObj, valueToSet);
          var infoAttrs = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          string propCategory = prop.Name;
          if (infoAttrs == null || infoAttrs.Length == 0)
          {
            propCategory = string.Empty;
          }
          this.InvokePropertyStorageCommand(hpObj, prop.Name, oldValue, valueToSet, propCategory);
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Cable length including length offsets.
    /// </summary>
    /// <value>
    /// The length.
    /// </value>
    /// <exception cref="OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
    /// <exception cref="ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
    /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
    public LengthProperty Length
    {
      // Read only; there is no setter because the value is taken as computed by the occurrence.
      get
      {
        LengthProperty retVal;
        try
        {
          mt.OccNCableForkTwist hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          retVal = new LengthProperty(hpObj.Length_VH);
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return retVal;
      }
    }

    /// <summary>
    /// <para>Is the arithmetic mean of diameters along the path, weighted by length between
    /// coordinate points.</para>
    /// <para>It always includes oversizing, as these only determine packaging of cables in ducts and
    /// are not related to spatial assignment. Note also that this diameter is only approximate
    /// and that a more precise determination requires the actual layout of the cables in the
    /// duct.</para>
    /// </summary>
    /// <value>
    /// The outside diameter.
    /// </value>
    /// <exception cref="OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
    /// <exception cref="ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
    /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
    public LengthProperty OutsideDiameter
    {
      get
      {
        LengthProperty retVal;
        try
        {
          mt.OccNCableForkTwist hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          retVal = new LengthProperty(hpObj.OutsideDiameter_VH);
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return retVal;
      }
    }

    /// <summary>
    /// Initializes a new instance of <see cref="OccNbCablesTwist" /> class.
    /// </summary>
    /// <param name="id">The identifier.</param>
    internal OccNbCablesTwist(string id)
      : base(id)
    {
    }

    /// <summary>
    /// Gets the old HPD object to access.
    /// </summary>
    /// <param name="dataRequest">The data request.</param>
    /// <returns>To get the HpD object of <see cref="mt.OccNCableForkTwist" />.</returns>
    internal mt.OccNCableForkTwist HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      // Every accessor checks the API state first, so no occurrence lookup happens while the API
      // is not initialized.
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
      {
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      }

      mt.OccNCableForkTwist hpdObj = null;

      // The lookup is by identifier on each access, so this wrapper holds no reference and always
      // reads the current internal object; an identifier that resolves to another type also yields
      // null.
      hpdObj = ProjectCore.SelfControler<BaseOccurrence>.FindInstance(this._ID) as mt.OccNCableForkTwist;
      mt.OccNCableForkTwist retVal = null;
      if (hpdObj == null)
      {
        throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
      }

      // An occurrence that exists but is no longer registered with its organizer counts as
      // deleted, except static nails, which are accepted even when unregistered.
      if (hpdObj is mt.OccNCableForkTwist occurrence
          && !occurrence.ParentOrganizer.IsOccRegistered(occurrence)
          && !(occurrence is mt.OccBaseNailStatic))
      {
        throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
      }

      retVal = hpdObj;

      return retVal;
    }

    /// <summary>
    /// Ends the old HPD access.
    /// </summary>
    /// <param name="hpdObject">The hpd object.</param>
    internal void HpdAccessEnd(mt.OccNCableForkTwist hpdObject)
    {
      if (hpdObject != null)
      {
        // The identifier is refreshed from the internal object after each access, keeping this
        // wrapper bound to whatever identifier the object now holds.
        this._ID = hpdObject.ID;
      }
    }

    /// <summary>
    /// Gets or sets the line pattern.
    /// </summary>
    /// <value>
    /// The line pattern.
    /// </value>
    /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
    /// <exception cref="OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
    /// <exception cref="ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
    public ApiLinePattern LinePattern
    {
      get
      {
        try
        {
          mt.OccNCableForkTwist hptObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          ApiLinePattern retVal = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hptObj.LinePattern;
          this.HpdAccessEnd(hptObj);
          return retVal;
        }
        catch (Exception ex)
        {
          // Here the not-initialized and invalid-object exception types are passed to the
          // resolver, unlike the other accessors of this class.
          throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
        }
      }

      set
      {
        try
        {
          mt.OccNCableForkTwist hptObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          Styling.LPattern oldValue = hptObj.LinePattern;
          // No null check precedes this assignment, unlike the setters above.
          Styling.LPattern valueToSet = (QUADATO.Harness.MathLib.Styling.LPattern)value;
          System.Reflection.PropertyInfo prop = hptObj.GetType().GetProperty("LinePattern");
          prop.SetValue(hptObj, valueToSet);
          // This overload takes no category argument, so no EditorAttribute lookup is done for the
          // pattern.
          this.InvokePropertyStorageCommand(hptObj, prop.Name, oldValue, valueToSet);
          this.HpdAccessEnd(hptObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
        }
      }
    }

    #region INbControlPath Members
    /// <summary>
    /// Returns the control points of the occurrence in the nailboard.
    /// </summary>
    /// <returns>Returns a read only list of ControlPointNb.</returns>
    /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
    /// <exception cref="OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
    /// <exception cref="ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
    public IReadOnlyList<BaseNbControlPoint> GetControlPoints()
    {
      // Control points come from the shared nailboard helper; this method only exposes it through
      // the interface.
      return this.GetControlPointsNb();
    }
    #endregion
  }
}
