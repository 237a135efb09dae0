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
using mt = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
  /// <summary>
  /// Is the representation of occurrence for a part or a connection point.
  /// </summary>
  public class OccNbConnectableObjectSymbol : BaseNbPartSymbol
  {
    /// <summary>
    /// Associated with part
    /// </summary>
    /// <value>
    /// The part occurrence.
    /// </value>
    public override BaseNbOccurrence Part
    {
      get
      {
        // The part is the first parent that is a connectable object; null when there is none.
        return this.Parents.OfType<BaseNbConnectableObject>().FirstOrDefault();
      }
    }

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
          // The returned list is a snapshot; edits reach the connector symbol only through the
          // ListChanged handler attached below.
          mt.OccNConnectorSymbol hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          properties = new BindingList<UserDefinedProperty>(hpObj.Properties
            .Select(p =>
            {
              return new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p));
            }).ToList().ToList());
          // The handler is attached after filling so building the snapshot does not trigger writes
          // back.
          properties.RaiseListChangedEvents = true;
          properties.ListChanged += this.ChangeUserDefinedProperties;
          this.HpdAccessEnd(hpObj);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return properties;
      }
      set
      {
        try
        {
          // A duplicate means the same name and the same property type; it is rejected before the
          // symbol is accessed, so nothing is changed on failure.
          if (value.ToList().Exists(p => value.Count(r => ((r.Name == p.Name) && (r.Property.GetType() == p.Property.GetType()))) > 1))
          {
            throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
          }
          mt.OccNConnectorSymbol hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          PropertyList list = new PropertyList();
          // The stored list is replaced as a whole; omitted properties are dropped and an empty
          // value clears them.
          list.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
          mt.OccNConnectorSymbol hpObj2 = hpObj;
          hpObj2.Properties = list;
          // The change event follows the assignment so the organizer's listeners see the updated
          // properties.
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
    /// Gets or sets the 2d visibility of pins.
    /// Since V_9.0.6
    /// </summary>
    /// <value>
    /// The status of visibility of the 2D pins.
    /// </value>
    /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
    /// <exception cref="OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
    /// <exception cref="ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
    public BooleanProperty Pins2DVisible
    {
      get
      {
        BooleanProperty retVal;
        try
        {
          mt.OccNConnectorSymbol hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          retVal = new BooleanProperty(hpObj.Pins2DVisible);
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
          // Null is rejected before any lookup or change.
          Validations.ValidateNonNullArguments(() => new object[] { value });
          mt.OccNConnectorSymbol hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          bool oldValue = hpObj.Pins2DVisible;
          bool valueToSet = (bool)value.Value;
          System.Reflection.PropertyInfo prop = hpObj.GetType().GetProperty("Pins2DVisible");
          // Setting via reflection keeps the property name and attribute lookup tied to the same
          // member used by the change command.
          prop.SetValue(hpObj, valueToSet);
          var infoAttrs = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
          string propCategory = prop.Name;
          // Without an EditorAttribute the category passed to change tracking is empty.
          if (infoAttrs == null || infoAttrs.Length == 0)
          {
            propCategory = string.Empty;
          }
          // Old and new values go to the storage command so the change can be tracked and undone.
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
    /// Gets or sets the wire symbols in the core group.
    /// </summary>
    /// <value>
    /// The wire symbol.
    /// </value>
    /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
    /// <exception cref="OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
    /// <exception cref="ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
    public BooleanProperty WireSymbol
    {
      get
      {
        BooleanProperty retVal;
        try
        {
          mt.OccNConnectorSymbol hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          retVal = new BooleanProperty(hpObj.WireSymbolsVisible);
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
          mt.OccNConnectorSymbol hpObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          bool oldValue = hpObj.WireSymbolsVisible;
          bool valueToSet = (bool)value.Value;
          // The public name WireSymbol maps to the internal WireSymbolsVisible member; the
          // reflection lookup must keep that internal name.
          System.Reflection.PropertyInfo prop = hpObj.GetType().GetProperty("WireSymbolsVisible");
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
    /// Initializes a new instance of the<see cref="OccNbConnectableObjectSymbol" /> class.
    /// </summary>
    /// <param name="id">The identifier.</param>
    internal OccNbConnectableObjectSymbol(string id)
      : base(id)
    {
    }

    /// <summary>
    /// Gets the old HPD object to access.
    /// </summary>
    /// <param name="dataRequest">The data request.</param>
    /// <returns>To get the HpD object of <see cref="OccNConnectorSymbol" />.</returns>
    internal mt.OccNConnectorSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
      {
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      }

      mt.OccNConnectorSymbol hpdObj = null;

      // Looked up by identifier on every access; an identifier that resolves to another occurrence
      // type yields null and is reported as not existing.
      hpdObj = ProjectCore.SelfControler<BaseOccurrence>.FindInstance(this._ID) as mt.OccNConnectorSymbol;
      mt.OccNConnectorSymbol retVal = null;
      if (hpdObj == null)
      {
        throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
      }

      // Unregistered symbols are treated as deleted unless they are static nails.
      if (hpdObj is mt.OccNConnectorSymbol occurrence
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
    internal void HpdAccessEnd(mt.OccNConnectorSymbol hpdObject)
    {
      if (hpdObject != null)
      {
        // Refreshing the identifier keeps this wrapper bound to the internal object's current
        // identifier.
        this._ID = hpdObject.ID;
      }
    }
  }
}
