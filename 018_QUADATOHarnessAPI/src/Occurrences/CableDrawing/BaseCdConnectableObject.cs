/*
 * Wraps a connectable object of a cable drawing, found by its stored ID, and exposes its wire
 * visibility, user-defined properties, reference designator and pin count as API property objects.
 * Each accessor brackets its work with HpdAccessBegin and HpdAccessEnd. HpdAccessBegin checks that
 * the API is initialized and resolves the live OccCConnectableObject. HpdAccessEnd copies that
 * object's ID back into _ID. Any exception raised inside the try blocks, including ones thrown
 * here on purpose, is rethrown through ExceptionResolver.ResolveAllExceptions, and HpdAccessEnd is
 * then skipped.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
   using System;
   using System.Linq.Expressions;
   using System.ComponentModel;
   using System.Collections.Generic;
   using System.Linq;

   using QUADATO.Harness.API.Common;
   using QUADATO.Harness.ProjectCore.Occurrences;
   using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
   using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
   using QUADATO.Harness.API.Internal;
   using QUADATO.Harness.API.Common.Enums;
   using QUADATO.Harness.API.ApiProperties;
   using QUADATO.Harness.API.DataStructures;
   using QUADATO.Harness.API.Exceptions;
   using QUADATO.Harness.API.Occurrences.Interfaces;
   using QUADATO.Harness.Core.Props;
   using QUADATO.Harness.Core.Props.Collections;
   using QUADATO.Harness.Core.Events;
   using QUADATO.Harness.Common;

   /// <summary>
   /// BaseCdConnectableObject class represents generic connectable object in cable drawing.
   /// </summary>
   public abstract class BaseCdConnectableObject : BaseCdOccurrence, IOcc2DConnectableObject
   {
      #region Public Properties - Common
      /// <summary>
      /// Gets or sets a value indicating whether the connected wires in cable drawing are visible to the user.
      /// </summary>
      /// <value>
      ///   <c>true</c> if [show wires]; otherwise, <c>false</c>.
      /// </value>
      public BooleanProperty ShowWires
      {
         get
         {
            BooleanProperty wiresvis;

            try
            {
               OccCConnectableObject hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

               // Only the bool value is passed in, so the returned property does not follow later
               // changes to the object.
               wiresvis = new BooleanProperty(hpdOcc.ShowWires);
               HpdAccessEnd(hpdOcc);
            }
            catch (Exception ex)
            {
               throw ExceptionResolver.ResolveAllExceptions(ex);
            }

            return wiresvis;
         }

         set
         {
            // A null value is rejected here, outside the try block, so this exception is not
            // passed through ExceptionResolver.
            Validations.ValidateNonNullArgument(() => new BooleanProperty[] { value });

            try
            {
               OccCConnectableObject hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

               // The check runs before any state changes, so a refused change leaves ShowWires as
               // it was.
               if (!hpdOcc.CanChangeWiresVisibility)
                  throw new PropertyIsNotEnabledException("Wires visibility on this connectable object cannot be changed.");

               // The previous value is captured before the assignment so that both old and new
               // values can be handed to InvokePropertyStorageCommand after the change.
               bool oldval = hpdOcc.ShowWires;
               bool newval = (bool)value.Value;
               hpdOcc.ShowWires = newval;
               this.InvokePropertyStorageCommand(hpdOcc, nameof(hpdOcc.ShowWires), oldval, newval);

               HpdAccessEnd(hpdOcc);
            }
            catch (Exception ex)
            {
               throw ExceptionResolver.ResolveAllExceptions(ex);
            }
         }
      }

      public override IList<UserDefinedProperty> UserDefinedProperties
      {
         get
         {
            // This empty list is replaced inside the try; if that fails the exception propagates,
            // so callers never receive the empty list.
            BindingList<UserDefinedProperty> udp = new BindingList<UserDefinedProperty>();
            try
            {
               OccCConnectableObject hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

               // A new list is built on every read from the stored Properties, each entry
               // converted by ApiObjectFactory.CreateApiProperty, so two reads return separate
               // lists.
               udp = new BindingList<UserDefinedProperty>(hpdOcc.Properties.Select(p => new
                  UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
               udp.RaiseListChangedEvents = true;
               // Edits made to the returned list raise ListChanged and are forwarded to
               // ChangeUserDefinedProperties.
               udp.ListChanged += this.ChangeUserDefinedProperties;

               HpdAccessEnd(hpdOcc);
            }
            catch (Exception ex)
            {
               throw ExceptionResolver.ResolveAllExceptions(ex);
            }

            return udp;
         }
         set
         {
            try
            {
               // An entry is a duplicate only when both its name and its runtime property type
               // match another entry. For example, "Color" as a TextProperty plus "Color" as an
               // IntegerProperty passes, while two TextProperty entries named "Color" throw.
               if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                  throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

               // Validation runs before the object is fetched, so a rejected list leaves the
               // stored properties untouched.
               OccCConnectableObject hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

               PropertyList props = new PropertyList();

               // Each entry is converted to its stored form by CreateHpDUserDefinedProperty; an
               // empty input leaves the object with no user-defined properties.
               props.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
               // The stored list is replaced outright, and the PropGrid_Update event is raised
               // so listeners can refresh.
               hpdOcc.Properties = props;
               Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { hpdOcc?.ParentOrganizer, "Properties" });

               HpdAccessEnd(hpdOcc);
            }
            catch (Exception ex)
            {
               throw ExceptionResolver.ResolveAllExceptions(ex);
            }
         }
      }

      /// <summary>Supplier data for the number of this component</summary>
      public LibraryPartNumber Supplier => this.GetSupplier();

      /// <summary>Manufacturer data for the number of this component</summary>
      public LibraryPartNumber Manufacturer => this.GetManufacturer();

      /// <summary>Collection of multiple electrical options.</summary>
      public IList<ElectricalOption> ElectricalOptions => ElectricalOptionsMemberExtensions.GetElectricalOptions(this);
      #endregion
      #region Public Properties - PartsBoxComponents
      /// <summary>
      /// RefDes property (RefDes for cable drawing).
      /// </summary>
      /// <value>
      ///   RefDes property
      /// </value>
      public TextProperty RefDes
      {
         get
         {
            TextProperty refdesprop;

            try
            {
               OccCConnectableObject hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

               // There is no setter, so the designator can only be read through this API.
               refdesprop = new TextProperty(hpdOcc.RefDes);
               HpdAccessEnd(hpdOcc);
            }
            catch (Exception ex)
            {
               throw ExceptionResolver.ResolveAllExceptions(ex);
            }

            return refdesprop;
         }
      }
      #endregion
      #region Public Properties - PartBoxComponents
      /// <summary>Number of pins property</summary>
      /// <value>The number of pins property.</value>
      public IntegerProperty NumberOfPins
      {
         get
         {
            IntegerProperty numofpins;

            try
            {
               OccCConnectableObject hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

               // PinCount is wrapped as an IntegerProperty; like RefDes, it is read-only here.
               numofpins = new IntegerProperty(hpdOcc.PinCount);
               this.HpdAccessEnd(hpdOcc);
            }
            catch (Exception ex)
            {
               throw ExceptionResolver.ResolveAllExceptions(ex);
            }

            return numofpins;
         }
      }
      #endregion
      #region Constructors
      internal BaseCdConnectableObject(string id) : base(id)
      { }
      #endregion
      #region Internal Methods
      /// <summary>
      /// Resolves the live object for this wrapper or throws. HpdApiNotInitializedException is
      /// raised when the API is not initialized, ObjectInvalidException when no instance has _ID,
      /// and OccurrenceDeletedException when the instance is no longer registered with its
      /// organizer.
      /// </summary>
      internal OccCConnectableObject HpdAccessBegin(ApiDataReaderRequest dataRequest)
      {
         if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
         {
            throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
         }

         // Because of the as cast, an instance of another type under this ID is treated the same
         // as a missing one.
         OccCConnectableObject hpdOcc = OccCConnectableObject.FindInstance(_ID) as OccCConnectableObject;
         if (hpdOcc == null)
         {
            throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
         }

         var deletedTemporaryOcc = hpdOcc as BaseOccurrence;
         // Static nail occurrences are exempt from the registration check, so they are returned
         // even when their organizer does not list them.
         if (hpdOcc != null && !deletedTemporaryOcc.ParentOrganizer.IsOccRegistered(deletedTemporaryOcc) && !(deletedTemporaryOcc is OccBaseNailStatic))
         {
            throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
         }

         return hpdOcc;
      }

      /// <summary>
      /// Copies the object's current ID into _ID so that later lookups use the ID the object holds
      /// now; a null argument leaves _ID unchanged.
      /// </summary>
      internal void HpdAccessEnd(OccCConnectableObject hpdObject)
      {
         if (hpdObject != null)
         {
            _ID = hpdObject.ID;
         }
      }
      #endregion
   }
}
