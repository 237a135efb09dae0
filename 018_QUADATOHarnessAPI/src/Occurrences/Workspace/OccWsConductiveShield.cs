/*
 * Exposes a conductive shield occurrence of the harness project through the API, reading and
 * writing its values on the project-core object that its stored ID resolves to. Each value getter
 * follows one pattern: HpdAccessBegin checks the API state and resolves the live
 * OccCablesShieldGraphCond, the value is wrapped in an API property type, HpdAccessEnd copies the
 * object's ID back into _ID, and any exception is rethrown as the one ExceptionResolver returns.
 * IsConnected, ShieldWire and the user-defined properties are instead handed to shared extension
 * helpers together with this occurrence.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
  public class OccWsConductiveShield : BaseWsShield, IOccConductiveShield
  {
    /// <summary>
    /// Both connection state and shield wire are read through OccShieldExtension, which is passed
    /// this occurrence.
    /// </summary>
    public BooleanProperty IsConnected => OccShieldExtension.GetIsConnected(this);

    public IOccShieldWire ShieldWire => OccShieldExtension.GetShieldWire(this);

    public override IList<UserDefinedProperty> UserDefinedProperties
    {
      get => UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
      set => UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
    }

    /// <summary>
    /// Length, OutsideDiameter and Color read from the object cast to OccControlPath, while
    /// MaterialCode, Imprint and CrossSection read from it cast to OccCablesShieldGraph.
    /// </summary>
    public override LengthProperty Length
    {
      get
      {
        try
        {
          // HpdAccessBegin throws before any read if the API is not initialized or the ID no
          // longer maps to a registered shield; on such a throw HpdAccessEnd is not reached.
          OccCablesShieldGraphCond occCablesShieldGraphCond = HpdAccessBegin(ApiDataReaderRequest.Common);
          LengthProperty lengthProperty = new LengthProperty(((OccControlPath) occCablesShieldGraphCond).Length_VH);
          HpdAccessEnd(occCablesShieldGraphCond);
          return lengthProperty;
        }
        catch (Exception ex)
        {
          // Every exception raised in the accessor, including those from HpdAccessBegin, is passed
          // to ExceptionResolver and whatever it returns is thrown in its place.
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    public override LengthProperty OutsideDiameter
    {
      get
      {
        try
        {
          OccCablesShieldGraphCond occCablesShieldGraphCond = HpdAccessBegin(ApiDataReaderRequest.Common);
          LengthProperty lengthProperty = new LengthProperty(((OccControlPath) occCablesShieldGraphCond).OutsideDiameter);
          HpdAccessEnd(occCablesShieldGraphCond);
          return lengthProperty;
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    public override ColorProperty Color
    {
      get
      {
        try
        {
          OccCablesShieldGraphCond occCablesShieldGraphCond = HpdAccessBegin(ApiDataReaderRequest.Common);
          ColorProperty colorProperty = new ColorProperty(((OccControlPath) occCablesShieldGraphCond).PG_Color);
          HpdAccessEnd(occCablesShieldGraphCond);
          return colorProperty;
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    public override TextProperty MaterialCode
    {
      get
      {
        try
        {
          OccCablesShieldGraphCond occCablesShieldGraphCond = HpdAccessBegin(ApiDataReaderRequest.Common);
          TextProperty textProperty = new TextProperty(((OccCablesShieldGraph) occCablesShieldGraphCond).MaterialCode);
          HpdAccessEnd(occCablesShieldGraphCond);
          return textProperty;
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    public override TextProperty Imprint
    {
      get
      {
        try
        {
          OccCablesShieldGraphCond occCablesShieldGraphCond = HpdAccessBegin(ApiDataReaderRequest.Common);
          TextProperty textProperty = new TextProperty(((OccCablesShieldGraph) occCablesShieldGraphCond).Imprint);
          HpdAccessEnd(occCablesShieldGraphCond);
          return textProperty;
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
      // Changes the imprint through a storage command: the old text is kept, the new text is
      // written by reflection, and both are handed to InvokePropertyStorageCommand.
      set
      {
        try
        {
          // A null TextProperty is rejected before the occurrence is resolved, so nothing is read
          // or changed for it.
          Validations.ValidateNonNullArguments(() => new object[1]
          {
            (object) value
          });
          OccCablesShieldGraphCond occCablesShieldGraphCond = HpdAccessBegin(ApiDataReaderRequest.Common);
          string imprint = ((OccCablesShieldGraph) occCablesShieldGraphCond).Imprint;
          // value.Value is cast directly to string; a non-string value throws
          // InvalidCastException, which the catch below passes through ExceptionResolver.
          string str = (string) value.Value;
          Type type = ((object) occCablesShieldGraphCond).GetType();
          // One PropertyInfo serves both to write the new value and to inspect the property's
          // attributes.
          System.Reflection.PropertyInfo property = type.GetProperty("Imprint");
          property.SetValue((object) occCablesShieldGraphCond, (object) str);
          object[] customAttributes = property.GetCustomAttributes(typeof (System.ComponentModel.EditorAttribute), true);
          string propertyId = property.Name;
          // The property ID sent with the command is the property name only when Imprint carries
          // an EditorAttribute, inherited ones included; otherwise it is an empty string.
          if (customAttributes == null || customAttributes.Length == 0)
            propertyId = string.Empty;
          // The command receives the object, the name "Imprint", the old and new text and the
          // property ID chosen above.
          this.InvokePropertyStorageCommand(occCablesShieldGraphCond, property.Name, imprint, (object) str, propertyId);
          HpdAccessEnd(occCablesShieldGraphCond);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    public override AreaProperty CrossSection
    {
      get
      {
        try
        {
          OccCablesShieldGraphCond occCablesShieldGraphCond = HpdAccessBegin(ApiDataReaderRequest.Common);
          AreaProperty areaProperty = new AreaProperty(((OccCablesShieldGraph) occCablesShieldGraphCond).CoreDiameter);
          HpdAccessEnd(occCablesShieldGraphCond);
          return areaProperty;
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Only stores the ID; the project-core object is looked up again on every access, so a handle
    /// can outlive its occurrence and then fail in HpdAccessBegin.
    /// </summary>
    internal OccWsConductiveShield(string id)
      : base(id)
    {
    }

    /// <summary>
    /// Resolves _ID to the live shield object, checking in order that the API is initialized, that
    /// an instance with that ID exists and is an OccCablesShieldGraphCond, and that its
    /// ParentOrganizer still has it registered.
    /// </summary>
    internal OccCablesShieldGraphCond HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      // An instance of another type makes the as cast yield null, so it is reported by the same
      // ObjectInvalidException as a missing ID.
      OccCablesShieldGraphCond instance = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccCablesShieldGraphCond;
      if (instance == null)
        throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
      // Being found by ID is not taken as being in the document; an instance its ParentOrganizer
      // no longer registers is reported as deleted.
      if (!((BaseOccurrence) instance).ParentOrganizer.IsOccRegistered((BaseOccurrence) instance))
        throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
      return instance;
    }

    /// <summary>
    /// Ends an access by copying the object's current ID into _ID, so later calls look it up under
    /// that ID; a null object leaves _ID unchanged.
    /// </summary>
    internal void HpdAccessEnd(OccCablesShieldGraphCond hpdObject)
    {
      if (hpdObject == null)
        return;
      this._ID = ((SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>) hpdObject).ID;
    }
  }
}
