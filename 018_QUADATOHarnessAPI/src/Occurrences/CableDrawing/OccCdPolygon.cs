/*
 * Exposes one polygon occurrence through API property wrappers, keyed only by the string ID held
 * in _ID. Most accessors follow the same order: HpdAccessBegin looks up and validates the
 * underlying OccNPolygon, one value is read or written, and HpdAccessEnd copies the occurrence's
 * ID back into _ID. Setters write the raw property through reflection, then pass the property name
 * with the old and new values to InvokePropertyStorageCommand. Failures inside try blocks are
 * rethrown through ExceptionResolver. LinePattern, Position, PointsPositions and Filling instead
 * hand the work to GetX/SetX helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Internal;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
  /// <summary>
  /// Occurrence of a 2D polygon in Cable Drawing area.
  /// </summary>
  public class OccCdPolygon : BaseCdGeometricObject, IOccPolygon
  {

    ///<inheritdoc cref ="IUserDefinedProperties.UserDefinedProperties"/>
    public override IList<UserDefinedProperty> UserDefinedProperties
    {
      get
      {
        // Replaced on success; every exception path rethrows from the catch, so this empty list is
        // never returned as is.
        BindingList<UserDefinedProperty> returnValue = new();
        try
        {
          OccNPolygon target = HpdAccessBegin(ApiDataReaderRequest.Common);
          // Each stored property becomes a new UserDefinedProperty carrying its name and a wrapper
          // built by ApiObjectFactory, so the returned list holds fresh objects rather than the
          // stored ones.
          returnValue = new BindingList<UserDefinedProperty>(target.Properties.Select(p =>
          {
            return new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p));
          }).ToList().ToList());
          // The handler is attached only after the list has been filled, so building it raises no
          // ListChanged calls; later adds, removes and item changes do.
          returnValue.RaiseListChangedEvents = true;
          returnValue.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
          HpdAccessEnd(target);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }

        return returnValue;
      }

      set
      {
        try
        {
          // For each entry, counts the entries with the same Name and the same runtime Property
          // type; any count above one rejects the whole value. Example: two "Length" entries that
          // are both LengthProperty give a count of 2 and throw, while "Length" as LengthProperty
          // plus "Length" as BooleanProperty passes.
          if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() ==
            p.Property.GetType()) > 1))
          {
            // Thrown before the occurrence is looked up, so a rejected value leaves the stored
            // properties unchanged.
            throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
          }

          OccNPolygon target = HpdAccessBegin(ApiDataReaderRequest.Common);
          // The stored list is replaced outright, not merged: properties missing from value are
          // dropped from the occurrence.
          QUADATO.Harness.Core.Props.Collections.PropertyList list = new QUADATO.Harness.Core.Props.Collections.PropertyList();
          list.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
          target.Properties = list;
          // Raises PropGrid_Update with the parent organizer and the name "Properties" after the
          // assignment, so listeners see the new list.
          QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, new object[] { target?.ParentOrganizer, "Properties" });
          HpdAccessEnd(target);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Si le polygone est sélectionnable directement par un clic de souris.
    /// </summary>
    public BooleanProperty Selectable
    {
      get
      {
        BooleanProperty returnValue;
        try
        {
          OccNPolygon target = HpdAccessBegin(ApiDataReaderRequest.Common);
          returnValue = new BooleanProperty(target.Selectable);
          HpdAccessEnd(target);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }

        return returnValue;
      }
      set
      {
        try
        {
          // A null value is rejected before the occurrence is looked up or changed.
          Validations.ValidateNonNullArguments(() => new object[] { value });
          OccNPolygon target = HpdAccessBegin(ApiDataReaderRequest.Common);
          // Captured before the write so the storage command receives both the previous and the
          // new state.
          bool oldVal = target.Selectable;
          // value.Value is unboxed to bool; a Value of another type throws InvalidCastException,
          // which the catch below resolves.
          bool newVal = (bool)value.Value;
          // The write goes through reflection by name, so the string must match a public property
          // on the runtime type of target.
          var prop = target.GetType().GetProperty("Selectable");
          prop.SetValue(target, newVal);
          // globalActionName stays the property name only when the property carries
          // EditorAttribute, inherited ones included; otherwise an empty string is passed on.
          var attrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
          string globalActionName = prop.Name;
          if (attrs == null || attrs.Length == 0)
          {
            globalActionName = string.Empty;
          }

          // Runs after the value is already written, handing over the old and new values with the
          // property name.
          InvokePropertyStorageCommand(target, prop.Name, oldVal, newVal, globalActionName);
          HpdAccessEnd(target);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Épaisseur des traits du polygone.
    /// </summary>
    public LengthProperty LineThickness
    {
      get
      {
        LengthProperty returnValue;
        try
        {
          OccNPolygon target = HpdAccessBegin(ApiDataReaderRequest.Common);
          // Line thickness is read from the Width_VH value holder, not from a plain number.
          returnValue = new LengthProperty(target.Width_VH);
          HpdAccessEnd(target);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }

        return returnValue;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          OccNPolygon target = HpdAccessBegin(ApiDataReaderRequest.Common);
          QUADATO.Harness.Core.Props.ValueHolder oldVal = target.Width_VH;
          // The LengthProperty supplies its own value holder, which replaces Width_VH as a whole.
          QUADATO.Harness.Core.Props.ValueHolder newVal = value.GetValueHolder();
          var prop = target.GetType().GetProperty("Width_VH");
          prop.SetValue(target, newVal);
          var attrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
          string globalActionName = prop.Name;
          if (attrs == null || attrs.Length == 0)
          {
            globalActionName = string.Empty;
          }

          InvokePropertyStorageCommand(target, prop.Name, oldVal, newVal, globalActionName);
          HpdAccessEnd(target);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Motif de ligne du polygone.
    /// </summary>
    public ApiLinePattern LinePattern
    {
      get
      {
        // Both accessors defer to the line-pattern helpers; unlike the other setters, no null
        // check or try/catch is done here.
        return this.GetLinePattern();
      }

      set
      {
        this.SetLinePattern(value);
      }
    }

    /// <summary>
    /// Couleur du polygone.
    /// </summary>
    public ColorProperty Color
    {
      get
      {
        ColorProperty returnValue;
        try
        {
          OccNPolygon target = HpdAccessBegin(ApiDataReaderRequest.Common);
          returnValue = new ColorProperty(target.Color);
          HpdAccessEnd(target);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }

        return returnValue;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          OccNPolygon target = HpdAccessBegin(ApiDataReaderRequest.Common);
          QUADATO.Harness.MathLib.Styling.FlexColor oldVal = target.Color;
          // The API colour's Value is cast to System.Drawing.Color and wrapped in a new FlexColor;
          // a Value of another type fails the cast.
          QUADATO.Harness.MathLib.Styling.FlexColor newVal = new QUADATO.Harness.MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);
          var prop = target.GetType().GetProperty("Color");
          prop.SetValue(target, newVal);
          var attrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
          string globalActionName = prop.Name;
          if (attrs == null || attrs.Length == 0)
          {
            globalActionName = string.Empty;
          }

          InvokePropertyStorageCommand(target, prop.Name, oldVal, newVal, globalActionName);
          HpdAccessEnd(target);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    ///<inheritdoc cref ="I2DTranslatable.Position"/>
    public Transform2DProperty<LengthProperty> Position
    {
      get
      {
        return this.GetPosition();
      }
      set
      {
        // This null check sits outside any try block, so its exception reaches the caller without
        // passing through ExceptionResolver.
        Validations.ValidateNonNullArguments(() => new object[] { value });
        this.SetPosition(value);
      }
    }

    ///<inheritdoc cref ="I2DRotateable.Rotation"/>
    public AngleProperty Rotation
    {
      get
      {
        AngleProperty returnValue;
        try
        {
          OccNPolygon target = HpdAccessBegin(ApiDataReaderRequest.Common);
          // The rotation is wrapped from the Rotation_VH value holder.
          returnValue = new AngleProperty(target.Rotation_VH);
          HpdAccessEnd(target);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }

        return returnValue;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          OccNPolygon target = HpdAccessBegin(ApiDataReaderRequest.Common);
          QUADATO.Harness.Core.Props.ValueHolder oldVal = target.Rotation_VH;
          QUADATO.Harness.Core.Props.ValueHolder newVal = value.GetValueHolder();
          var prop = target.GetType().GetProperty("Rotation_VH");
          prop.SetValue(target, newVal);
          var attrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
          string globalActionName = prop.Name;
          if (attrs == null || attrs.Length == 0)
          {
            globalActionName = string.Empty;
          }

          InvokePropertyStorageCommand(target, prop.Name, oldVal, newVal, globalActionName);
          HpdAccessEnd(target);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }

    }

    ///<inheritdoc cref ="I2DTransformable.Scale"/>
    public DecimalProperty Scale
    {
      get
      {
        DecimalProperty returnValue;
        try
        {
          OccNPolygon target = HpdAccessBegin(ApiDataReaderRequest.Common);
          // The scale is wrapped as a DecimalProperty from the Scale_VH value holder.
          returnValue = new DecimalProperty(target.Scale_VH);
          HpdAccessEnd(target);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }

        return returnValue;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          OccNPolygon target = HpdAccessBegin(ApiDataReaderRequest.Common);
          QUADATO.Harness.Core.Props.ValueHolder oldVal = target.Scale_VH;
          QUADATO.Harness.Core.Props.ValueHolder newVal = value.GetValueHolder();
          var prop = target.GetType().GetProperty("Scale_VH");
          prop.SetValue(target, newVal);
          var attrs = prop.GetCustomAttributes(typeof(EditorAttribute), true);
          string globalActionName = prop.Name;
          if (attrs == null || attrs.Length == 0)
          {
            globalActionName = string.Empty;
          }

          InvokePropertyStorageCommand(target, prop.Name, oldVal, newVal, globalActionName);
          HpdAccessEnd(target);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Positions of the polygon's points; a null list is rejected before SetPointsPositions runs,
    /// outside any try block.
    /// </summary>
    public List<Transform2DProperty<LengthProperty>> PointsPositions
    {
      get
      {
        return this.GetPointsPositions();
      }
      set
      {
        Validations.ValidateNonNullArguments(() => new object[] { value });
        this.SetPointsPositions(value);
      }
    }

    /// <summary>
    /// Filling of the polygon; a null value is rejected before SetFilling runs.
    /// </summary>
    public ApiFilling Filling
    {
      get
      {
        return this.GetFilling();
      }
      set
      {
        Validations.ValidateNonNullArguments(() => new object[] { value });
        this.SetFilling(value);
      }
    }

    /// <summary>
    /// Creates a new instance representing occurrence with the ID.
    /// </summary>
    /// <param name="id">The ID of the occurrence.</param>
    internal OccCdPolygon(string id) : base(id)
    {

    }

    /// <summary>
    /// Runs three checks in order, each throwing on failure: the API is initialized, the ID
    /// resolves to an OccNPolygon, and the occurrence is still registered in its parent organizer.
    /// Every accessor that reads or writes the occurrence directly calls this first.
    /// </summary>
    internal OccNPolygon HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
      {
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      }

      // The as cast turns an occurrence of another type into null, so a wrong type is reported the
      // same way as a missing ID.
      OccNPolygon target = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNPolygon;
      if (target == null)
      {
        throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
      }

      // OccBaseNailStatic occurrences skip the registration check and are accepted even when their
      // organizer does not list them.
      if (target != null && !target.ParentOrganizer.IsOccRegistered(target) && !(target is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
      {
        throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
      }

      return target;
    }

    /// <summary>
    /// Copies the occurrence's current ID back into _ID, so later lookups use whatever ID the
    /// occurrence holds after the access; a null argument leaves _ID as it is.
    /// </summary>
    internal void HpdAccessEnd(OccNPolygon hpdObject)
    {
      if (hpdObject != null)
      {
        _ID = hpdObject.ID;
      }
    }
  }
}
