/*
 * Exposes a cable-drawing symbol occurrence through the API as a thin wrapper that keeps only an
 * ID and looks up the internal OccNSymbol whenever a property is read or written. Layer,
 * UserDefinedProperties, Selectable, Rotation and Scale open with HpdAccessBegin, which checks the
 * API state, resolves the ID and rejects deleted occurrences. They then read or change the symbol
 * and close with HpdAccessEnd, which copies the symbol's ID back. The Layer, Selectable, Rotation
 * and Scale setters assign the new value first and then hand old and new values to
 * InvokePropertyStorageCommand. The user-defined property setter instead replaces the whole list
 * and raises a property-grid update event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.CableDrawing {
  /// <summary>
  /// A 2D drawing occurrence with no library part; its only per-instance state used here is the
  /// inherited _ID, so every read re-fetches current data from the document.
  /// </summary>
  public class OccCdDrawing : BaseCdDrawableOccurrence, I2DDrawing {
    /// <remarks>DataAccess : could return <see cref="Exceptions.ObjectInvalidException"/>, <see cref="Exceptions.OccurrenceDeletedException"/>, <see cref="Exceptions.HpdApiNotInitializedException"/>; Undo operation supported: Yes.</remarks>
    public override TextProperty Name {
      get { return base.Name; }
      set {
        // A null name is rejected before SetName is reached.
        Validations.ValidateNonNullArguments(() => new[] { value });
        this.SetName(value);
      }
    }


    /// <remarks>DataAccess : could return <see cref="Exceptions.ObjectInvalidException"/>, <see cref="Exceptions.OccurrenceDeletedException"/>, <see cref="Exceptions.HpdApiNotInitializedException"/>; Undo operation supported: Yes.</remarks>
    public override LayerInfo Layer {
      get {
        LayerInfo ret;
        try {
          var nailSymbol = HpdAccessBegin(ApiDataReaderRequest.Common);
          // The layer is found by matching the symbol's LayerId against the layer manager's list;
          // when no layer has that ID the getter returns null instead of throwing.
          var layer = nailSymbol.Layer_UI.GetLayerManager().Layers.FirstOrDefault(l => l.ID == nailSymbol.LayerId);
          ret = layer == null ? null : new LayerInfo(layer);
          HpdAccessEnd(nailSymbol);
        } catch (Exception e) {
          // Any failure, including the API-state and deleted checks from HpdAccessBegin, is
          // converted by ExceptionResolver before leaving the property.
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return ret;
      }

      set {
        try {
          Validations.ValidateNonNullArgument(() => new[] { value });

          var nailSymbol = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldValue = nailSymbol.Layer_UI;

          // Only the layer ID is carried over from the given LayerInfo; the storage is built with
          // a null constructor argument and no other fields set.
          var newValue = new LayerDataStorage(null) {LayerId = value.Id};
          // The old storage object is captured before this assignment so the command below
          // receives both the previous and the new value.
          nailSymbol.Layer_UI = newValue;
          // Since Layer is an attribute ignored from serialization .. we needa manual intervention ..
          InvokePropertyStorageCommand(nailSymbol, "Layer_UI", oldValue, newValue, null);

          HpdAccessEnd(nailSymbol);
        } catch (Exception e) {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <remarks>DataAccess : could return <see cref="Exceptions.ObjectInvalidException"/>, <see cref="Exceptions.OccurrenceDeletedException"/>, <see cref="Exceptions.HpdApiNotInitializedException"/>; Undo operation supported: Yes.</remarks>
    public Transform2DProperty<LengthProperty> Position {
      get { return this.GetPosition(); }
      set {
        Validations.ValidateNonNullArguments(() => new[] { value });
        this.SetPosition(value);
      }
    }


    /// <remarks>DataAccess : No actual data access; Undo operation supported: No.</remarks>
    public override BaseLibraryPart LibraryPart {
      // Always null and touches no document data, so none of the listed exceptions can occur here.
      get { return null; }
    }

    /// <remarks>DataAccess : could return <see cref="Exceptions.ObjectInvalidException"/>, <see cref="Exceptions.OccurrenceDeletedException"/>, <see cref="Exceptions.HpdApiNotInitializedException"/>; Undo operation supported: Yes.</remarks>
    public override IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties {
      get {
        BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();

        try {
          var nailSymbol = HpdAccessBegin(ApiDataReaderRequest.Common);

          // Get all user-defined properties
          userDefinedProperties = new BindingList<UserDefinedProperty>(nailSymbol.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

          // Enable list change notification.
          userDefinedProperties.RaiseListChangedEvents = true;

          // Registering list change occurrences handler to react accordingly.
          userDefinedProperties.ListChanged += ChangeUserDefinedProperties;

          HpdAccessEnd(nailSymbol);
        } catch (Exception e) {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }

        return userDefinedProperties;
      }

      set {
        try {
          // An entry counts as a duplicate only when another entry has the same Name and the same
          // runtime type of Property. Two "Len" entries holding a LengthProperty and a
          // TextProperty pass, while two "Len" LengthProperty entries throw. The check runs before
          // the symbol is looked up, so a rejected list changes nothing.
          if (value.ToList().Exists(p => value.Count(r => (r.Name == p.Name && r.Property.GetType() == p.Property.GetType())) > 1))
            throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

          var nailSymbol = HpdAccessBegin(ApiDataReaderRequest.Common);
          var hpdUserDefinedPropertyList = new PropertyList();

          // Update user-defined properties list
          hpdUserDefinedPropertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
          // The stored list is replaced as a whole, not merged, so properties missing from value
          // are dropped and an empty value clears them all.
          nailSymbol.Properties = hpdUserDefinedPropertyList;

          // The property grid is told to refresh "Properties" for the symbol's parent organizer;
          // this setter does not go through InvokePropertyStorageCommand.
          Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[]
                                                    {
                                                    nailSymbol?.ParentOrganizer,
                                                    "Properties",
                                                    });
          HpdAccessEnd(nailSymbol);
        } catch (Exception e) {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <summary>
    /// Gets or sets the selectable property.
    /// </summary>
    /// <value>The selectable property.</value>
    /// <remarks>Exceptions : <see cref="ObjectInvalidException"/>, <see cref="OccurrenceDeletedException"/>, <see cref="HpdApiNotInitializedException"/></remarks>
    /// <remarks>DataAccess : could return <see cref="Exceptions.ObjectInvalidException"/>, <see cref="Exceptions.OccurrenceDeletedException"/>, <see cref="Exceptions.HpdApiNotInitializedException"/>; Undo operation supported: Yes.</remarks>
    public BooleanProperty Selectable {
      get {
        BooleanProperty ret;
        try {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          // The symbol's bool is wrapped in a new BooleanProperty on each read.
          ret = new BooleanProperty(hpdObject.Selectable);
          HpdAccessEnd(hpdObject);
        } catch (Exception e) {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return ret;
      }

      set {
        try {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldValue = hpdObject.Selectable;

          // The wrapped value is cast to bool before assignment, so a value whose Value is not a
          // bool fails here before the symbol is changed.
          var newValue = (bool) value.Value;

          // The property is set through reflection so its PropertyInfo also supplies the name and
          // attributes used for the command description.
          var propInfo = hpdObject.GetType().GetProperty("Selectable");
          propInfo.SetValue(hpdObject, newValue);

          var description = propInfo.Name;
          var attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          // The description stays the property name only when the property carries an
          // EditorAttribute, searched with inheritance; otherwise an empty string is passed.
          if (attributes == null || attributes.Length == 0) description = string.Empty;
          InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, description);

          HpdAccessEnd(hpdObject);
        } catch (Exception e) {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    ///<summary>
    ///Gets or sets the rotation property.
    ///</summary>
    /// <remarks>Exceptions : <see cref="ObjectInvalidException"/>, <see cref="OccurrenceDeletedException"/>, <see cref="HpdApiNotInitializedException"/></remarks>
    /// <remarks>DataAccess : could return <see cref="Exceptions.ObjectInvalidException"/>, <see cref="Exceptions.OccurrenceDeletedException"/>, <see cref="Exceptions.HpdApiNotInitializedException"/>; Undo operation supported: Yes.</remarks>
    public AngleProperty Rotation {
      get {
        AngleProperty ret;
        try {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          // The getter wraps the symbol's Rotation_VH value holder in a new AngleProperty.
          ret = new AngleProperty(hpdObject.Rotation_VH);
          HpdAccessEnd(hpdObject);
        } catch (Exception e) {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return ret;
      }

      set {
        try {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldValue = hpdObject.Rotation_VH;
          // The API property's value holder is stored directly as the new Rotation_VH.
          var newValue = value.GetValueHolder();
          var propInfo = hpdObject.GetType().GetProperty("Rotation_VH");
          propInfo.SetValue(hpdObject, newValue);

          var description = propInfo.Name;
          var attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          // Same rule as Selectable: without an EditorAttribute on Rotation_VH the description is
          // empty.
          if (attributes == null || attributes.Length == 0) description = string.Empty;
          InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, description);

          HpdAccessEnd(hpdObject);
        } catch (Exception e) {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }
    
    ///<summary>
    ///Gets or sets the Scale property.
    ///</summary>
    /// <remarks>Exceptions : <see cref="ObjectInvalidException"/>, <see cref="OccurrenceDeletedException"/>, <see cref="HpdApiNotInitializedException"/></remarks>
    /// <remarks>DataAccess : could return <see cref="Exceptions.ObjectInvalidException"/>, <see cref="Exceptions.OccurrenceDeletedException"/>, <see cref="Exceptions.HpdApiNotInitializedException"/>; Undo operation supported: Yes.</remarks>
    public DecimalProperty Scale {
      get {
        DecimalProperty ret;
        try {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          // The getter wraps the symbol's Scale_VH value holder in a new DecimalProperty.
          ret = new DecimalProperty(hpdObject.Scale_VH);
          HpdAccessEnd(hpdObject);
        } catch (Exception e) {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return ret;
      }

      set {
        try {
          Validations.ValidateNonNullArguments(() => new object[] { value });
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

          var oldValue = hpdObject.Scale_VH;
          // The API property's value holder is stored directly as the new Scale_VH.
          var newValue = value.GetValueHolder();
          var propInfo = hpdObject.GetType().GetProperty("Scale_VH");
          propInfo.SetValue(hpdObject, newValue);

          var description = propInfo.Name;
          var attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
          // Same rule as Selectable: without an EditorAttribute on Scale_VH the description is
          // empty.
          if (attributes == null || attributes.Length == 0) description = string.Empty;
          InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, description);

          HpdAccessEnd(hpdObject);
        } catch (Exception e) {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }

    /// <summary>
    /// Construction stores only the ID and does no lookup, so validity is first checked on the
    /// first property access.
    /// </summary>
    internal OccCdDrawing(string id) : base(id) {
    }

    internal OccNSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest) {
      // The checks run in a fixed order: API state, then ID lookup and type, then registration in
      // the document.
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized) throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      var entity = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID);
      // An entity with this ID that is not an OccNSymbol yields null here and is reported the same
      // way as a missing ID.
      OccNSymbol hpdObject = entity as OccNSymbol;

      if (hpdObject == null) throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
      var occurrence = hpdObject;
      if (null != hpdObject) {
        // An occurrence no longer registered with its parent organizer counts as deleted, except
        // OccBaseNailStatic instances, which stay valid without registration.
        if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence) && !(occurrence is OccBaseNailStatic)) throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
      }
      return hpdObject;
    }

    internal void HpdAccessEnd(OccNSymbol hpdObject) {
      // Copies the symbol's ID into _ID; a null argument leaves _ID unchanged.
      if (hpdObject != null) _ID = hpdObject.ID;
    }
  }
}
