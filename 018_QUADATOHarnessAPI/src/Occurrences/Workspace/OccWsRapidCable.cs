/*
 * Exposes a rapid cable occurrence through the API, mostly as a thin layer that hands each
 * property and action to shared extension helpers together with this occurrence. Setters first
 * reject a null property object through Validations and only then call the matching setter helper.
 * HpdAccessBegin resolves the stored ID to the live OccCableForked project object, checking the
 * API state, that an object of that type exists under the ID, and that it is still registered with
 * its organizer.
 */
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
  public class OccWsRapidCable : BaseWsCable, IOccRapidCable
  {
    /// <summary>
    /// This setter validates through the generic ValidateNonNullArgument over a DecimalProperty
    /// array, while the other setters use ValidateNonNullArguments over an object array; each gets
    /// the value in a one-element array built by a lambda.
    /// </summary>
    public DecimalProperty MinBendingRadiusFactor
    {
      get => OccControlPathExtension.GetMinBendingRadiusFactor(this);
      set
      {
        Validations.ValidateNonNullArgument<DecimalProperty[]>(() => new DecimalProperty[1]
        {
          value
        });
        OccControlPathExtension.SetMinBendingRadiusFactor(this, value);
      }
    }

    /// <summary>
    /// Adds a wire to this rapid cable through RapidPartExtension and returns it as IWireCommon.
    /// </summary>
    public IWireCommon RapidPartAddWire() => RapidPartExtension.AddWire(this);

    /// <summary>
    /// User-defined properties are read and replaced through UserDefinedPropertiesExtension; the
    /// setter makes no null check of its own.
    /// </summary>
    public override IList<UserDefinedProperty> UserDefinedProperties
    {
      get => UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
      set => UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
    }

    /// <summary>
    /// ProductColor, LeadTime, Temperature, QuantityPerPack, CostPerUnit and WeightPerUnit share
    /// one pattern: getter and setter call the OccurrencePropertyExtension helper of the same name,
    /// the setter only after a null check.
    /// </summary>
    public TextProperty ProductColor
    {
      get => OccurrencePropertyExtension.GetProductColor(this);
      set
      {
        Validations.ValidateNonNullArguments(() => new object[1]
        {
          (object) value
        });
        OccurrencePropertyExtension.SetProductColor(this, value);
      }
    }

    public TimeProperty LeadTime
    {
      get => OccurrencePropertyExtension.GetLeadTime(this);
      set
      {
        Validations.ValidateNonNullArguments(() => new object[1]
        {
          (object) value
        });
        OccurrencePropertyExtension.SetLeadTime(this, value);
      }
    }

    public TemperatureProperty Temperature
    {
      get => OccurrencePropertyExtension.GetTemperature(this);
      set
      {
        Validations.ValidateNonNullArguments(() => new object[1]
        {
          (object) value
        });
        OccurrencePropertyExtension.SetTemperature(this, value);
      }
    }

    public DecimalProperty QuantityPerPack
    {
      get => OccurrencePropertyExtension.GetQuantityPerPack(this);
      set
      {
        Validations.ValidateNonNullArguments(() => new object[1]
        {
          (object) value
        });
        OccurrencePropertyExtension.SetQuantityPerPack(this, value);
      }
    }

    public CurrencyProperty CostPerUnit
    {
      get => OccurrencePropertyExtension.GetCostPerUnit(this);
      set
      {
        Validations.ValidateNonNullArguments(() => new object[1]
        {
          (object) value
        });
        OccurrencePropertyExtension.SetCostPerUnit(this, value);
      }
    }

    public LengthDensityProperty WeightPerUnit
    {
      get => OccurrencePropertyExtension.GetWeightPerUnit(this);
      set
      {
        Validations.ValidateNonNullArguments(() => new object[1]
        {
          (object) value
        });
        OccurrencePropertyExtension.SetWeightPerUnit(this, value);
      }
    }

    /// <summary>
    /// Only keeps the ID; HpdAccessBegin resolves it to the project object when needed.
    /// </summary>
    internal OccWsRapidCable(string id)
      : base(id)
    {
    }

    /// <summary>
    /// Throws HpdApiNotInitializedException first if the API is not initialized, before any lookup
    /// by ID is made.
    /// </summary>
    internal OccCableForked HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      // An object with this ID but of another type makes the as cast yield null and is reported as
      // not existing.
      OccCableForked instance = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccCableForked;
      if (instance == null)
        throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
      // An instance found by ID but no longer registered with its ParentOrganizer is reported as
      // deleted rather than returned.
      if (!((BaseOccurrence) instance).ParentOrganizer.IsOccRegistered((BaseOccurrence) instance))
        throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
      return instance;
    }
  }
}
