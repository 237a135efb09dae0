/*
 * Exposes a nailboard shield occurrence through the API by holding only its ID string and looking
 * up the core object (OccNCableForkShield) anew on each property access. Each getter and setter
 * starts with HpdAccessBegin, which checks the API state and resolves the ID to a live, registered
 * object, and ends with HpdAccessEnd, which copies the object's current ID back. Getters wrap core
 * values in API property objects. Setters write the new value by reflection and then pass the old
 * and new values to InvokePropertyStorageCommand. Exceptions caught in these accessors are
 * rethrown through ExceptionResolver.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using ExpectedOccType=QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNCableForkShield;
using System.Linq;
using HPD=QUADATO.Harness.ProjectCore;
using HDOcc=QUADATO.Harness.ProjectCore.Occurrences;
using HDProp=QUADATO.Harness.Core.Props;
using HMKProp=QUADATO.Harness.Core.Props.Collections;
using HDCol=QUADATO.Harness.Core.Collections;
using System.ComponentModel;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.API.Internal;


using QUADATO.Harness.API.ApiProperties;

using System.Linq.Expressions;
using QUADATO.Harness.Common;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
  public partial class OccNbShield
  {
    /// <inheritdoc />
    public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
    {
      get
      {
        // The empty list is only a placeholder: any failure below rethrows, so the caller only
        // ever receives the rebuilt list.
        BindingList<ApiProperties.UserDefinedProperty> collection = new BindingList<ApiProperties.UserDefinedProperty>();
        try
        {
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Builds a new snapshot in which each core property becomes a UserDefinedProperty,
          // pairing its name with an API property made by ApiObjectFactory; changing this list
          // does not touch the core object directly.
          collection = new BindingList<ApiProperties.UserDefinedProperty>(hpObject.Properties.Select(p =>
              new ApiProperties.UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());

          collection.RaiseListChangedEvents = true;
          // The handler is attached to each new list a get returns, so edits made to that list
          // raise ListChanged and reach ChangeUserDefinedProperties.
          collection.ListChanged += ChangeUserDefinedProperties;

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return collection;
      }

      set
      {
        try
        {
          // An entry is a duplicate when another entry has the same Name and the same runtime type
          // of Property. For example, two "Weight" entries that are both of one property type
          // throw, while "Weight" as text plus "Weight" as length pass. The check compares every
          // entry with every other entry.
          if(value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
          {
            throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
          }

          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          // The core property list is replaced as a whole, not merged, so properties missing from
          // value are dropped from the object.
          var newProperties =
              new HDProp.Collections.PropertyList();
          newProperties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
          hpObject.Properties = newProperties;

          // Raises the property grid update for the parent organizer with the name "Properties"
          // after the new list is in place; hpObject cannot be null here because HpdAccessBegin
          // throws instead of returning null.
          Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpObject?.ParentOrganizer,  "Properties");

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <inheritdoc />
    public ApiProperties.BooleanProperty Selectable
    {
      get
      {
        ApiProperties.BooleanProperty returnValue;

        try
        {
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          returnValue = new ApiProperties.BooleanProperty(hpObject.Selectable);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return returnValue;
      }

      set
      {
        try
        {
          // Null is rejected before the core object is looked up, so a null value changes nothing.
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          // The old value is read before the reflection write so that the storage command receives
          // both states.
          var oldValue = hpObject.Selectable;
          var newValue = (bool)value.Value;

          // The core property is found by its name string; if that name stops matching,
          // GetProperty returns null and the next line throws NullReferenceException, which is
          // then resolved like any other error.
          var oldPropInfo = hpObject.GetType().GetProperty("Selectable");
          oldPropInfo.SetValue(hpObject, newValue);
          // The editor name is the property name only when the core property carries an
          // EditorAttribute (inherited attributes included); otherwise an empty string is passed.
          var propertyAttributes = oldPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          string editorName = oldPropInfo.Name;
          if(propertyAttributes == null || propertyAttributes.Length == 0)
          {
            editorName = string.Empty;
          }
          // The storage command runs after the value has already been set on the object, and it
          // receives the name together with the old and new values.
          InvokePropertyStorageCommand(hpObject, oldPropInfo.Name, oldValue, newValue, editorName);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <inheritdoc />
    public ApiProperties.LengthProperty LineThickness
    {
      get
      {
        ApiProperties.LengthProperty returnValue;

        try
        {
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          // LineThickness is backed by the core Width_VH value holder.
          returnValue = new ApiProperties.LengthProperty(hpObject.Width_VH);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return returnValue;
      }

      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldValue = hpObject.Width_VH;
          // The API length is turned into a core value holder, and that holder is stored as
          // Width_VH.
          var newValue = value.GetValueHolder();

          var oldPropInfo = hpObject.GetType().GetProperty("Width_VH");
          oldPropInfo.SetValue(hpObject, newValue);
          var propertyAttributes = oldPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          string editorName = oldPropInfo.Name;
          if(propertyAttributes == null || propertyAttributes.Length == 0)
          {
            editorName = string.Empty;
          }
          InvokePropertyStorageCommand(hpObject, oldPropInfo.Name, oldValue, newValue, editorName);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <inheritdoc />
    public ApiProperties.ColorProperty Color
    {
      get
      {
        ApiProperties.ColorProperty returnValue;

        try
        {
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          returnValue = new ApiProperties.ColorProperty(hpObject.Color);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return returnValue;
      }

      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldValue = hpObject.Color;
          // The API value is cast to System.Drawing.Color and wrapped in a FlexColor; a Value of
          // any other type makes the cast throw.
          var newValue = new FlexColor((System.Drawing.Color)value.Value);

          var oldPropInfo = hpObject.GetType().GetProperty("Color");
          oldPropInfo.SetValue(hpObject, newValue);
          var propertyAttributes = oldPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          string editorName = oldPropInfo.Name;
          if(propertyAttributes == null || propertyAttributes.Length == 0)
          {
            editorName = string.Empty;
          }
          InvokePropertyStorageCommand(hpObject, oldPropInfo.Name, oldValue, newValue, editorName);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <inheritdoc />
    public ApiProperties.BooleanProperty AvoidDisplayConfiguration
    {
      get
      {
        ApiProperties.BooleanProperty returnValue;

        try
        {
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          // The API name AvoidDisplayConfiguration maps to the core AvoidApplyDisplayConfiguration
          // flag.
          returnValue = new ApiProperties.BooleanProperty(hpObject.AvoidApplyDisplayConfiguration);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return returnValue;
      }

      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldValue = hpObject.AvoidApplyDisplayConfiguration;
          var newValue = (bool)value.Value;

          var oldPropInfo = hpObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
          oldPropInfo.SetValue(hpObject, newValue);
          var propertyAttributes = oldPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          string editorName = oldPropInfo.Name;
          if(propertyAttributes == null || propertyAttributes.Length == 0)
          {
            editorName = string.Empty;
          }
          InvokePropertyStorageCommand(hpObject, oldPropInfo.Name, oldValue, newValue, editorName);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <inheritdoc />
    public QUADATO.Harness.API.ApiProperties.LengthProperty Length
    {
      // Length, OutsideDiameter, CrossSection and MaterialCode have getters only; they just wrap
      // the current core values.
      get
      {
        QUADATO.Harness.API.ApiProperties.LengthProperty returnValue;

        try
        {
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          returnValue = new QUADATO.Harness.API.ApiProperties.LengthProperty(hpObject.Length_VH);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return returnValue;
      }
    }

    /// <inheritdoc />
    public QUADATO.Harness.API.ApiProperties.LengthProperty OutsideDiameter
    {
      get
      {
        QUADATO.Harness.API.ApiProperties.LengthProperty returnValue;

        try
        {
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          returnValue = new QUADATO.Harness.API.ApiProperties.LengthProperty(hpObject.OutsideDiameter_VH);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return returnValue;
      }
    }

    /// <inheritdoc />
    public QUADATO.Harness.API.ApiProperties.AreaProperty CrossSection
    {
      get
      {
        QUADATO.Harness.API.ApiProperties.AreaProperty returnValue;

        try
        {
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          // CrossSection is read from the core CoreSize_VH value holder.
          returnValue = new QUADATO.Harness.API.ApiProperties.AreaProperty(hpObject.CoreSize_VH);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return returnValue;
      }
    }

    /// <inheritdoc />
    public QUADATO.Harness.API.ApiProperties.TextProperty MaterialCode
    {
      get
      {
        QUADATO.Harness.API.ApiProperties.TextProperty returnValue;

        try
        {
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          returnValue = new QUADATO.Harness.API.ApiProperties.TextProperty(hpObject.MaterialCode);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return returnValue;
      }
    }
  }
  partial class OccNbShield: BaseNbDrawableOccurrence, I2DStyleableOccurrence, INbControlPath, IOcc2DControlPath
  {
    /// <summary>
    /// The constructor stores the ID and does no lookup, so an unknown or deleted ID only shows up
    /// on the first property access.
    /// </summary>
    internal OccNbShield(string id)
      : base(id)
    {
    }

    #region Handling

    #region HPD Object access methods

    /// <summary>
    /// Begin handling
    /// </summary>
    internal ExpectedOccType HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {

      // Every access fails with HpdApiNotInitializedException until the API instance reports the
      // Initialized state.
      if(HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
      {
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      }

      // The lookup goes by ID; the 'as' cast yields null when the found instance is not a shield,
      // and this is reported the same way as a missing ID.
      var hpObject = ExpectedOccType.FindInstance(_ID) as ExpectedOccType;

      if(hpObject == null)
      {
        throw new ObjectInvalidException(string.Format("Occurrence with this ID ({0}) does not exist.", _ID));
      }

      // An object that its parent organizer no longer registers is treated as deleted, except for
      // OccBaseNailStatic instances, which are exempt from this check.
      if(hpObject != null && !hpObject.ParentOrganizer.IsOccRegistered(hpObject) && !(hpObject is HPD.Occurrences.Nailboard.OccBaseNailStatic))
      {
        throw new OccurrenceDeletedException(string.Format("Occurrence ({0}) is deleted from this document. It is no more valid.", _ID));
      }

      return hpObject;
    }

    /// <summary>
    /// End handling
    /// </summary>
    internal void HpdAccessEnd(ExpectedOccType hpdObject)
    {
      if(hpdObject != null)
      {
        // After each access the wrapper takes over the object's current ID, so later lookups use
        // whatever ID the core object now holds.
        _ID = hpdObject.ID;
      }
    }

    #endregion
    #endregion

    #region public properties

    /// <summary>
    /// Line Pattern
    /// 
    /// </summary>
    public ApiLinePattern LinePattern
    {
      get
      {
        ApiLinePattern returnValue;

        try
        {
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Converts the core LPattern to ApiLinePattern by a numeric enum cast, so the members of
          // the two enums must share values.
          returnValue = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpObject.LinePattern;

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          // Unlike the other accessors, this one passes HpdApiNotInitializedException and
          // ObjectInvalidException to the resolver as extra arguments.
          throw ExceptionResolver.ResolveAllExceptions(e, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
        }
        return returnValue;
      }
      set
      {
        try
        {
          // No null check is needed here because ApiLinePattern is an enum and cannot be null.
          var hpObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldValue = hpObject.LinePattern;
          LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;

          var oldPropInfo = hpObject.GetType().GetProperty("LinePattern");
          oldPropInfo.SetValue(hpObject, newValue);
          // Unlike the other setters, this call passes no editor name.
          InvokePropertyStorageCommand(hpObject, oldPropInfo.Name, oldValue, newValue);

          HpdAccessEnd(hpObject);
        }
        catch(Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
        }
      }
    }

    /// <summary>
    /// Gets Control Points from the 2D Path of the instance and returns a read only collection in the form of BaseNbControlPoint
    /// </summary>
    /// <returns>a read only collection of BaseNbControlPoints</returns>
    public IReadOnlyList<BaseNbControlPoint> GetControlPoints()
    {
      // Delegates to GetControlPointsNb, which reads the control points of this instance's 2D
      // path.
      return this.GetControlPointsNb();
    }

    #endregion
  }
}
