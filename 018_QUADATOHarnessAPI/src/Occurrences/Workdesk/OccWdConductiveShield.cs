using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using HpdShield = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCablesShieldGraphCond;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
   /// <summary>
   /// Represents a concrete conductive shield occurrence in the wiring harness system.
   /// </summary>
   [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
      Justification = "Avoiding complex classes.")]
   public class OccWdConductiveShield : BaseWdShield, IOccConductiveShield
   {
      #region Public API

      /// <summary>
      /// Indicates whether the shield is connected.
      /// </summary>
      /// <value>
      /// <see cref="BooleanProperty"/>
      /// </value>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      public BooleanProperty IsConnected
      {
         get { return this.GetIsConnected(); }
      }

      /// <summary>
      /// Gets the shield wire.
      /// </summary>
      /// <value>
      /// <see cref="IOccShieldWire"/>
      /// </value>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      public IOccShieldWire ShieldWire
      {
         get { return this.GetShieldWire(); }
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
      /// Length of the control path.
      /// </summary>
      /// <value>
      /// <see cref="LengthProperty"/>
      /// </value>
      /// <remarks>
      /// In case the length of the control path could not be calculated during the design process
      /// (e.g., missing free layer), the method returns a length property with value null. This can be verified
      /// by using the <see cref="ConditionalProperty.IsNull"/> method.
      /// </remarks>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      public override LengthProperty Length
      {
         get
         {
            try
            {
               // HpdAccessBegin throws before anything is read when the API is not initialized,
               // the ID is unknown or the occurrence is no longer registered, so the returned
               // value never comes from a stale object.
               HpdShield hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
               LengthProperty returnValue = new LengthProperty(hpdObject.Length_VH);
               // HpdAccessEnd is skipped when the read throws; the catch below then converts the
               // raw exception into one of the documented API exceptions.
               this.HpdAccessEnd(hpdObject);

               return returnValue;
            }
            catch (Exception exception)
            {
               // Every exception, including the access checks above, is passed through the
               // resolver and rethrown, so callers see its result rather than the original type.
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }
      }

      /// <summary>
      /// Outer diameter of the control path.
      /// </summary>
      /// <value>
      /// <see cref="LengthProperty"/>
      /// </value>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      public override LengthProperty OutsideDiameter
      {
         get
         {
            try
            {
               HpdShield hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
               LengthProperty returnValue = new LengthProperty(hpdObject.OutsideDiameter);
               this.HpdAccessEnd(hpdObject);

               return returnValue;
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }
      }

      /// <summary>
      /// Shield color.
      /// </summary>
      /// <value>
      /// <see cref="ColorProperty"/>
      /// </value>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      public override ColorProperty Color
      {
         get
         {
            try
            {
               HpdShield hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
               ColorProperty returnValue = new ColorProperty(hpdObject.PG_Color);
               this.HpdAccessEnd(hpdObject);

               return returnValue;
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }
      }

      /// <summary>
      /// Material code of the shield.
      /// </summary>
      /// <value>
      /// <see cref="TextProperty"/>
      /// </value>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      public override TextProperty MaterialCode
      {
         get
         {
            try
            {
               HpdShield hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
               TextProperty returnValue = new TextProperty(hpdObject.MaterialCode);
               this.HpdAccessEnd(hpdObject);

               return returnValue;
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }
      }

      /// <summary>
      /// Shield type designation.
      /// </summary>
      /// <value>
      /// <see cref="TextProperty"/>
      /// </value>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      public override TextProperty Imprint
      {
         get
         {
            try
            {
               HpdShield hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
               TextProperty returnValue = new TextProperty(hpdObject.Imprint);
               this.HpdAccessEnd(hpdObject);

               return returnValue;
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }

         set
         {
            try
            {
               // A null value is rejected before the object is locked, so value.Value below cannot
               // dereference null.
               Validations.ValidateNonNullArguments(() => new[] { value });

               HpdShield hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
               // The old value is captured before the write because the storage command needs both
               // the old and the new value.
               string oldValue = hpdObject.Imprint;
               // The cast assumes the property's payload is a string or null; any other type fails
               // here and surfaces through the resolver.
               string newValue = (string) value.Value;

               // The property is set through reflection so that the same PropertyInfo also
               // provides the name and attributes passed to the storage command.
               System.Reflection.PropertyInfo property = hpdObject.GetType().GetProperty("Imprint");
               property.SetValue(hpdObject, newValue);

               object[] attribute = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
               string editorNameOfThereIsAny = property.Name;
               // The property name is passed as the editor name only when the property carries an
               // EditorAttribute; otherwise an empty string is passed.
               if(attribute == null || attribute.Length == 0)
               {
                  editorNameOfThereIsAny = string.Empty;
               }

               // This runs after the value is already written, so the storage command receives a
               // change that has already been applied.
               this.InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, editorNameOfThereIsAny);

               // On success the stored ID is refreshed from the object after the change.
               this.HpdAccessEnd(hpdObject);
            }
            catch(Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }
      }

      /// <summary>
      /// Cross section area of this shield.
      /// </summary>
      /// <value>
      /// <see cref="AreaProperty"/>
      /// </value>
      /// <exception cref="OccurrenceDeletedException">Object was deleted from the corresponding document.</exception>
      /// <exception cref="ObjectInvalidException">Object is no more valid.</exception>
      /// <exception cref="HpdApiNotInitializedException">HPD API is not initialized.</exception>
      /// <remarks>
      /// In case the cross-section could not be calculated during the design process
      /// (e.g., missing free layer), the method returns a cross-section property with value null. This can be verified
      /// by using the <see cref="ConditionalProperty.IsNull"/> method.
      /// </remarks>
      public override AreaProperty CrossSection
      {
         get
         {
            try
            {
               HpdShield hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
               // The area property is built from the core diameter value as read from the object;
               // no conversion from diameter to area happens here.
               AreaProperty returnValue = new AreaProperty(hpdObject.CoreDiameter);
               this.HpdAccessEnd(hpdObject);

               return returnValue;
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }
      }

      #endregion Public API

      #region Methods

      #region Constructor

      /// <summary>
      /// Standard constructor.
      /// </summary>
      /// <param name="id">The identifier of the occurrence object.</param>
      internal OccWdConductiveShield(string id) : base(id)
      {
      }

      #endregion Constructor

      /// <summary>
      /// Locks and returns the corresponding instance of the HPD object only for reading information.
      /// </summary>
      /// <param name="dataRequest">
      /// Specifies the purpose of data reading so that the corresponding object will be lazy loaded.
      /// </param>
      /// <returns>
      /// The corresponding HPD wiring shield object.
      /// </returns>
      internal HpdShield HpdAccessBegin(ApiDataReaderRequest dataRequest)
      {
         // This check comes first so that no occurrence lookup runs while the API is not
         // initialized.
         if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
         {
            throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
         }

         // The lookup searches all occurrences by ID; the "as" cast yields null when the ID
         // belongs to an occurrence of another type, which is reported the same way as a missing
         // ID.
         HpdShield hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID)
             as HpdShield;

         if(hpdObject == null)
         {
            throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
         }

         // An object can still be found by ID after removal from its document, so registration
         // with its organizer is checked separately and reported as deleted.
         if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
         {
            throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
         }   

         return hpdObject;
      }

      /// <summary>
      /// Refreshes the stored ID from the object, so later lookups use the object's current ID; a
      /// null object leaves the ID unchanged.
      /// </summary>
      internal void HpdAccessEnd(HpdShield hpdObject)
      {
         if (hpdObject != null)
         {
            this._ID = hpdObject.ID;
         }
      }

      #endregion Methods
   }
}
