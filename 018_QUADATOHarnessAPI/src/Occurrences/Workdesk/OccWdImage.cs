/*
 * Exposes a workdesk image occurrence to API callers. The wrapper holds only an ID and resolves
 * the live OccImage on every property access. Each image property brackets its work with
 * HpdAccessBegin and HpdAccessEnd. HpdAccessBegin checks the API state, finds the occurrence by ID
 * and rejects one that has been deleted. HpdAccessEnd writes the occurrence's ID back into _ID.
 * Setters read the old value, write the new one by reflection and pass both values to
 * InvokePropertyStorageCommand. Position, Rotation, user-defined properties and electrical options
 * are handed to helper methods instead of this bracket.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using IGraphicalOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IGraphicalOccurrence;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
  /// <summary>
  /// Holds no property values of its own beyond the inherited _ID. Every value is read from, or
  /// written to, the OccImage found for that ID at the time of the call.
  /// </summary>
  public class OccWdImage : BaseWdOccurrence, IOccImage, IGraphicalOccurrence, I3DOccurrence, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>, ITransformable, ITranslatable, IRotateable, IElectricalOptionsMember, IComplexEntityAddable
  {
    /// <summary>
    /// Overrides the base member and forwards both directions to GetUserDefinedProperties and
    /// SetUserDefinedProperties, with no ID lookup or exception translation here.
    /// </summary>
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

    public IList<ElectricalOption> ElectricalOptions
    {
      get
      {
        return this.GetElectricalOptions();
      }
      set
      {
        // This check runs outside any try block, so a null list raises whatever
        // ValidateNonNullArguments throws, without passing through ExceptionResolver.
        Validations.ValidateNonNullArguments(() => new object[1]
        {
          (object) value
        });
        this.SetElectricalOptions(value);
      }
    }

    public BooleanProperty Selectable
    {
      get
      {
        OccImage hpdObject;
        BooleanProperty booleanProperty;
        try
        {
          // The cast to the ProjectCore BaseOccurrence makes Selectable resolve to that base
          // type's member.
          hpdObject = ((OccWdImage) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          booleanProperty = new BooleanProperty(((BaseOccurrence) hpdObject).Selectable);
          ((OccWdImage) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          // Every exception thrown in the block, including the state, ID and registration checks
          // in HpdAccessBegin, is rethrown as whatever ExceptionResolver.ResolveAllExceptions
          // returns.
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
          OccImage hpdObject = ((OccWdImage) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          // The old value is captured before the write so the storage command receives both
          // values, for example true before and false after.
          bool oldValue = ((BaseOccurrence) hpdObject).Selectable;
          // This is an unboxing cast: if value.Value holds anything but a bool, an
          // InvalidCastException is raised and routed through the catch below.
          bool selectable = (bool) value.Value;
          // The property is looked up on the occurrence's runtime type. That gives the
          // PropertyInfo needed for the attribute check below and for the name passed to the
          // storage command.
          PropertyInfo property = ((object) hpdObject).GetType().GetProperty("Selectable");
          property.SetValue((object) hpdObject, (object) selectable);
          // The attribute search includes inherited attributes. When the property carries no
          // EditorAttribute, the last argument to the storage command becomes an empty string,
          // while the second argument still carries the real name.
          object[] customAttributes = property.GetCustomAttributes(typeof (EditorAttribute), true);
          string propertyName = property.Name;
          if (customAttributes == null || ((IEnumerable<object>) customAttributes).Count<object>() == 0)
            propertyName = string.Empty;
          ((OccWdImage) this).InvokePropertyStorageCommand(hpdObject, property.Name, (object) oldValue, (object) selectable, propertyName);
          ((OccWdImage) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    public TransformProperty<LengthProperty> Position
    {
      get
      {
        // Position and rotation go through OccPartExtension rather than HpdAccessBegin, so lookup
        // and error handling follow that helper.
        return QUADATO.Harness.API.Common.OccPartExtension.GetPosition(this);
      }
      set
      {
        Validations.ValidateNonNullArguments(() => new object[1]
        {
          (object) value
        });
        QUADATO.Harness.API.Common.OccPartExtension.SetPosition(this, value);
      }
    }

    public TransformProperty<AngleProperty> Rotation
    {
      get
      {
        return QUADATO.Harness.API.Common.OccPartExtension.GetRotation(this);
      }
      set
      {
        Validations.ValidateNonNullArguments(() => new object[1]
        {
          (object) value
        });
        QUADATO.Harness.API.Common.OccPartExtension.SetRotation(this, value);
      }
    }

    public LengthProperty Width
    {
      get
      {
        OccImage hpdObject;
        LengthProperty lengthProperty;
        try
        {
          hpdObject = ((OccWdImage) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          // Width_VH is a ValueHolder, and the LengthProperty is built directly from it.
          lengthProperty = new LengthProperty(hpdObject.Width_VH);
          ((OccWdImage) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return lengthProperty;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[1]
          {
            (object) value
          });
          OccImage hpdObject = ((OccWdImage) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          // The old holder is read first. If Width_VH holds 10 and the new LengthProperty yields
          // 25, the property is set to 25 and the command receives 10 and 25.
          ValueHolder oldValue = hpdObject.Width_VH;
          ValueHolder newValue = value.GetValueHolder();
          PropertyInfo property = ((object) hpdObject).GetType().GetProperty("Width_VH");
          property.SetValue((object) hpdObject, (object) newValue);
          object[] customAttributes = property.GetCustomAttributes(typeof (EditorAttribute), true);
          string propertyName = property.Name;
          if (customAttributes == null || ((IEnumerable<object>) customAttributes).Count<object>() == 0)
            propertyName = string.Empty;
          ((OccWdImage) this).InvokePropertyStorageCommand(hpdObject, property.Name, (object) oldValue, (object) newValue, propertyName);
          ((OccWdImage) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    public LengthProperty Height
    {
      get
      {
        OccImage hpdObject;
        LengthProperty lengthProperty;
        try
        {
          hpdObject = ((OccWdImage) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          lengthProperty = new LengthProperty(hpdObject.Height_VH);
          ((OccWdImage) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return lengthProperty;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[1]
          {
            (object) value
          });
          OccImage hpdObject = ((OccWdImage) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          // Same sequence as Width, applied to Height_VH.
          ValueHolder oldValue = hpdObject.Height_VH;
          ValueHolder newValue = value.GetValueHolder();
          PropertyInfo property = ((object) hpdObject).GetType().GetProperty("Height_VH");
          property.SetValue((object) hpdObject, (object) newValue);
          object[] customAttributes = property.GetCustomAttributes(typeof (EditorAttribute), true);
          string propertyName = property.Name;
          if (customAttributes == null || ((IEnumerable<object>) customAttributes).Count<object>() == 0)
            propertyName = string.Empty;
          ((OccWdImage) this).InvokePropertyStorageCommand(hpdObject, property.Name, (object) oldValue, (object) newValue, propertyName);
          ((OccWdImage) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// AspectRatio maps onto the occurrence's KeepAspectRatio flag.
    /// </summary>
    public BooleanProperty AspectRatio
    {
      get
      {
        OccImage hpdObject;
        BooleanProperty booleanProperty;
        try
        {
          hpdObject = ((OccWdImage) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          booleanProperty = new BooleanProperty(hpdObject.KeepAspectRatio);
          ((OccWdImage) this).HpdAccessEnd(hpdObject);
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
          OccImage hpdObject = ((OccWdImage) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          bool oldValue = hpdObject.KeepAspectRatio;
          bool keepAspectRatio = (bool) value.Value;
          PropertyInfo property = ((object) hpdObject).GetType().GetProperty("KeepAspectRatio");
          property.SetValue((object) hpdObject, (object) keepAspectRatio);
          object[] customAttributes = property.GetCustomAttributes(typeof (EditorAttribute), true);
          string propertyName = property.Name;
          if (customAttributes == null || ((IEnumerable<object>) customAttributes).Count<object>() == 0)
            propertyName = string.Empty;
          ((OccWdImage) this).InvokePropertyStorageCommand(hpdObject, property.Name, (object) oldValue, (object) keepAspectRatio, propertyName);
          ((OccWdImage) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Border maps onto the occurrence's UseBorder flag.
    /// </summary>
    public BooleanProperty Border
    {
      get
      {
        OccImage hpdObject;
        BooleanProperty booleanProperty;
        try
        {
          hpdObject = ((OccWdImage) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          booleanProperty = new BooleanProperty(hpdObject.UseBorder);
          ((OccWdImage) this).HpdAccessEnd(hpdObject);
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
          OccImage hpdObject = ((OccWdImage) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          bool oldValue = hpdObject.UseBorder;
          bool useBorder = (bool) value.Value;
          PropertyInfo property = ((object) hpdObject).GetType().GetProperty("UseBorder");
          property.SetValue((object) hpdObject, (object) useBorder);
          object[] customAttributes = property.GetCustomAttributes(typeof (EditorAttribute), true);
          string propertyName = property.Name;
          if (customAttributes == null || ((IEnumerable<object>) customAttributes).Count<object>() == 0)
            propertyName = string.Empty;
          ((OccWdImage) this).InvokePropertyStorageCommand(hpdObject, property.Name, (object) oldValue, (object) useBorder, propertyName);
          ((OccWdImage) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    public ColorProperty BorderColor
    {
      get
      {
        OccImage hpdObject;
        ColorProperty colorProperty;
        try
        {
          hpdObject = ((OccWdImage) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          // The occurrence stores a FlexColor, which is wrapped in a ColorProperty for the caller.
          colorProperty = new ColorProperty(hpdObject.BorderColor);
          ((OccWdImage) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
        return colorProperty;
      }
      set
      {
        try
        {
          Validations.ValidateNonNullArguments(() => new object[1]
          {
            (object) value
          });
          OccImage hpdObject = ((OccWdImage) this).HpdAccessBegin(ApiDataReaderRequest.Common);
          FlexColor oldValue = hpdObject.BorderColor;
          // The Color in value.Value is wrapped in a new FlexColor. A value that is not a Color
          // fails the unboxing cast and goes to the catch.
          FlexColor newValue = new FlexColor((Color) value.Value);
          PropertyInfo property = ((object) hpdObject).GetType().GetProperty("BorderColor");
          property.SetValue((object) hpdObject, (object) newValue);
          object[] customAttributes = property.GetCustomAttributes(typeof (EditorAttribute), true);
          string propertyName = property.Name;
          if (customAttributes == null || ((IEnumerable<object>) customAttributes).Count<object>() == 0)
            propertyName = string.Empty;
          ((OccWdImage) this).InvokePropertyStorageCommand(hpdObject, property.Name, (object) oldValue, (object) newValue, propertyName);
          ((OccWdImage) this).HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Only code in this assembly can create the wrapper. The ID is passed to the base class, and
    /// the accessors read it back as _ID.
    /// </summary>
    internal OccWdImage(string id)
      : base(id)
    {
    }

    /// <summary>
    /// Fails in a fixed order. First, if the API is not initialized. Next, if there is no OccImage
    /// under _ID; because of the as cast, a missing ID and an occurrence of another type both fail
    /// here. Last, if the occurrence is no longer registered with its parent organizer.
    /// </summary>
    internal OccImage HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      OccImage occurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccImage;
      if (occurrence == null)
        throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
      if (!((BaseOccurrence) occurrence).ParentOrganizer.IsOccRegistered((BaseOccurrence) occurrence))
        throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
      return occurrence;
    }

    /// <summary>
    /// A null occurrence leaves _ID untouched. Otherwise _ID takes the occurrence's current ID, so
    /// the next HpdAccessBegin searches with whatever ID the occurrence now reports.
    /// </summary>
    internal void HpdAccessEnd(OccImage hpdObject)
    {
      if (hpdObject == null)
        return;
      this._ID = ((SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>) hpdObject).ID;
    }
  }
}
