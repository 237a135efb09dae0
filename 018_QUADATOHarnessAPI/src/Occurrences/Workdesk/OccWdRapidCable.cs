using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using HpdObj = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCableForked;
using System;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
   /// <summary>
   /// Represents a concrete rapid cable occurrence in the wiring harness system.
   /// </summary>
   public class OccWdRapidCable
      : BaseWdCable
      , IOccRapidCable
   {
      #region Rapid Part AddWire

      /// <summary>
      /// Adds a wire to the rapid cable.
      /// </summary>
      public IWireCommon RapidPartAddWire()
      {
         // The extension performs the addition for this cable and returns the wire it creates.
         return RapidPartExtension.AddWire( this );
      }

      #endregion Rapid Part AddWire

      #region Methods

      #region Constructors

      /// <summary>
      /// Standard constructor.
      /// </summary>
      /// <param name="id">The identifier of the occurrence object.</param>
      internal OccWdRapidCable(string id) : base(id)
      {
      }

      #endregion Constructors

      /// <summary>
      /// Locks and returns the corresponding instance of the HPD object only for reading information.
      /// </summary>
      /// <param name="dataRequest">
      /// Specifies the purpose of data reading so that the corresponding object will be lazy loaded.
      /// </param>
      /// <returns>
      /// The corresponding HPD wiring cable object.
      /// </returns>
      internal HpdObj HpdAccessBegin(ApiDataReaderRequest dataRequest)
      {
         // This check comes first so that no occurrence lookup runs while the API is not
         // initialized.
         if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
         {
            throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
         }

         // The "as" cast yields null when the ID belongs to an occurrence that is not a forked
         // cable, which is reported the same way as a missing ID.
         HpdObj hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID)
             as HpdObj;
         if (hpdObject == null)
         {
            throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
         }

         // A found object may already be removed from its document, so registration with its
         // organizer is checked separately and reported as deleted.
         if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
         {
            throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
         }

         // Unlike the shield class, this class has no HpdAccessEnd, so the stored ID is never
         // refreshed here.
         return hpdObject;
      }

      #endregion Methods

      #region Public API

      /// <summary>
      /// Get/Set the property of minimum bending radius factor.
      /// </summary>
      /// <value>
      /// <see cref="DecimalProperty"/>
      /// </value>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      public DecimalProperty MinBendingRadiusFactor
      {
         get { return this.GetMinBendingRadiusFactor(); }
         set
         {
            // This setter uses ValidateNonNullArgument, while the other setters in this class use
            // ValidateNonNullArguments.
            Validations.ValidateNonNullArgument(() => new[] { value });

            this.SetMinBendingRadiusFactor(value);
         }
      }

      /// <summary>
      /// List of user defined properties.
      /// </summary>
      /// <value>
      /// A list of <see cref="UserDefinedProperty"/>.
      /// </value>
      public override IList<UserDefinedProperty> UserDefinedProperties
      {
         get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
         set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
      }

      /// <summary>
      /// Get/Set the product color property.
      /// </summary>
      /// <value>
      /// <see cref="TextProperty"/>
      /// </value>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      public TextProperty ProductColor
      {
         get { return this.GetProductColor(); }
         set
         {
            // A null value is rejected before the setter extension runs, so the extension is never
            // called with null.
            Validations.ValidateNonNullArguments(() => new[] {value});

            this.SetProductColor(value);
         }
      }

      /// <summary>
      /// Get/Set the lead time property.
      /// </summary>
      /// <value>
      /// <see cref="TimeProperty"/>
      /// </value>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      public TimeProperty LeadTime
      {
         get { return this.GetLeadTime(); }
         set
         {
            // A null value is rejected before the setter extension runs, so the extension is never
            // called with null.
            Validations.ValidateNonNullArguments(() => new[] {value});

            this.SetLeadTime(value);
         }
      }

      /// <summary>
      /// Get/Set the temperature property.
      /// </summary>
      /// <value>
      /// <see cref="TemperatureProperty"/>
      /// </value>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      public TemperatureProperty Temperature
      {
         get { return this.GetTemperature(); }
         set
         {
            // A null value is rejected before the setter extension runs, so the extension is never
            // called with null.
            Validations.ValidateNonNullArguments(() => new[] { value });

            this.SetTemperature(value);
         }
      }

      /// <summary>
      /// Get/Set the quantity per pack property.
      /// </summary>
      /// <value>
      /// <see cref="DecimalProperty"/>
      /// </value>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      public DecimalProperty QuantityPerPack
      {
         get { return this.GetQuantityPerPack(); }
         set
         {
            // A null value is rejected before the setter extension runs, so the extension is never
            // called with null.
            Validations.ValidateNonNullArguments(() => new[] { value });

            this.SetQuantityPerPack(value);
         }
      }

      /// <summary>
      /// Get/Set the cost per unit property.
      /// </summary>
      /// <value>
      /// <see cref="CurrencyProperty"/>
      /// </value>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      public CurrencyProperty CostPerUnit
      {
         get { return this.GetCostPerUnit(); }
         set
         {
            // A null value is rejected before the setter extension runs, so the extension is never
            // called with null.
            Validations.ValidateNonNullArguments(() => new[] { value });

            this.SetCostPerUnit(value);
         }
      }

      /// <summary>
      /// Get/Set the weight per unit property.
      /// </summary>
      /// <value>
      /// <see cref="LengthDensityProperty"/>
      /// </value>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      public LengthDensityProperty WeightPerUnit
      {
         get { return this.GetWeightPerUnit(); }
         set
         {
            // A null value is rejected before the setter extension runs, so the extension is never
            // called with null.
            Validations.ValidateNonNullArguments(() => new[] { value });

            this.SetWeightPerUnit(value);
         }
      }
      #endregion Public API
   }
}
