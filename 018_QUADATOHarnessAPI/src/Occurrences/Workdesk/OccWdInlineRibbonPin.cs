/*
 * Exposes an inline ribbon pin occurrence to API callers through its ID and resolves the live
 * OccPin on each pin-specific property access. HpdAccessBegin checks the API state, the ID lookup
 * and registration. HpdAccessEnd copies the occurrence's ID back into _ID. The pin reports itself
 * as flat, with no library part and no connected wires. Selectable is the only property here
 * written by reflection through the property storage command. RefDes and FixedExtraLength are
 * read-only views of ParentRefDes and AddOnLength, and electrical options are written through the
 * first connectable parent.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using IGraphicalOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IGraphicalOccurrence;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
  public class OccWdInlineRibbonPin : BaseWdPin, IOccInlineRibbonPin, IRibbonPin, IGraphicalOccurrence, I3DOccurrence, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>, IRibbonControlPoint, IControlPoint, IElectricalOptionsMember, IPinBase
  {
    public IList<ElectricalOption> ElectricalOptions
    {
      get
      {
        return this.GetElectricalOptions();
      }
      set
      {
        // Electrical options are applied through the first parent that implements
        // IConnectableObjectBase. First throws InvalidOperationException when no such parent
        // exists, and this setter has no try block to translate that exception.
        IConnectableObjectBase connectableObjectBase = (IConnectableObjectBase) ((OccWdInlineRibbonPin) this).Parents.OfType<IConnectableObjectBase>().First<IConnectableObjectBase>();
        this.SetElectricalOptionsOfOcc(connectableObjectBase, value);
      }
    }

    public override bool IsFlat
    {
      get
      {
        // Always true for this pin type.
        return true;
      }
    }

    public override BaseLibraryPart LibraryPart
    {
      get
      {
        // No library part backs an inline ribbon pin, so callers always get null.
        return (BaseLibraryPart) null;
      }
    }

    public override IEnumerable<IReconnectable> GetConnectedWires()
    {
      // Returns an empty sequence, never null, so callers can enumerate the result without a
      // check.
      return Enumerable.Empty<IReconnectable>();
    }

    public override IList<UserDefinedProperty> UserDefinedProperties
    {
      get
      {
        return this.GetUserDefinedProperties();
      }
      set
      {
        this.SetUserDefinedProperties(value);
      }
    }

    /// <summary>
    /// Reads and writes the flag on the ProjectCore base occurrence, with the same reflection and
    /// storage-command steps used for writes elsewhere in this API.
    /// </summary>
    public BooleanProperty Selectable
    {
      get
      {
        OccPin hpdObject;
        BooleanProperty booleanProperty;
        try
        {
          hpdObject = ((OccWdInlineRibbonPin) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          booleanProperty = new BooleanProperty(((BaseOccurrence) hpdObject).Selectable);
          ((OccWdInlineRibbonPin) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return booleanProperty;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[1]
          {
            (object) value
          });
          OccPin hpdObject = ((OccWdInlineRibbonPin) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          bool oldValue = ((BaseOccurrence) hpdObject).Selectable;
          // Unboxing cast: a value.Value that is not a bool raises InvalidCastException, which the
          // catch below translates.
          bool selectable = (bool) value.Value;
          PropertyInfo property = ((object) hpdObject).GetType().GetProperty("Selectable");
          property.SetValue((object) hpdObject, (object) selectable);
          // Without an EditorAttribute on Selectable, the last argument to
          // InvokePropertyStorageCommand is an empty string. The name argument before the old
          // value is always the real property name.
          object[] customAttributes = property.GetCustomAttributes(typeof (EditorAttribute), true);
          string propertyName = property.Name;
          if (customAttributes == null || Enumerable.Count<object>((IEnumerable<object>) customAttributes) == 0)
            propertyName = string.Empty;
          ((OccWdInlineRibbonPin) this).InvokePropertyStorageCommand(hpdObject, property.Name, (object) oldValue, (object) selectable, propertyName);
          ((OccWdInlineRibbonPin) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    public BooleanProperty Anchored
    {
      get
      {
        return this.GetAnchored();
      }
      set
      {
        // Null is rejected before SetAnchored is reached, and the exception is raised outside any
        // exception translation.
        Validations.ValidateNonNullArguments(() => new object[1]
        {
          (object) value
        });
        this.SetAnchored(value);
      }
    }

    public TextProperty RefDes
    {
      get
      {
        OccPin hpdObject;
        TextProperty textProperty;
        try
        {
          hpdObject = ((OccWdInlineRibbonPin) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          // The reference designator is taken from the pin's parent through ParentRefDes. The
          // property has no setter.
          textProperty = new TextProperty(hpdObject.ParentRefDes);
          ((OccWdInlineRibbonPin) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return textProperty;
      }
    }

    public LengthProperty FixedExtraLength
    {
      get
      {
        OccPin hpdObject;
        LengthProperty lengthProperty;
        try
        {
          hpdObject = ((OccWdInlineRibbonPin) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          // Read from AddOnLength on the pin and exposed read-only.
          lengthProperty = new LengthProperty(hpdObject.AddOnLength);
          ((OccWdInlineRibbonPin) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return lengthProperty;
      }
    }

    /// <summary>
    /// Only code in this assembly can create the wrapper. The ID is kept by the base class as _ID.
    /// </summary>
    internal OccWdInlineRibbonPin(string id)
      : base(id)
    {
    }

    internal OccPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      // Because of the as cast, an ID found under a type other than OccPin is reported as not
      // existing.
      OccPin occurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccPin;
      if (occurrence == null)
        throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
      if (!((BaseOccurrence) occurrence).ParentOrganizer.IsOccRegistered((BaseOccurrence) occurrence))
        throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
      return occurrence;
    }

    internal void HpdAccessEnd(OccPin hpdObject)
    {
      // A null pin leaves _ID unchanged. Otherwise the next lookup uses the ID the pin now
      // reports.
      if (hpdObject == null)
        return;
      this._ID = ((SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>) hpdObject).ID;
    }
  }
}
