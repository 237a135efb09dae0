using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
   /// <summary>
   /// Represents a multiple-pin wire placed in nailboard.
   /// </summary>
   public class OccNbRibbonCableWire : BaseNbOccurrence, IReadOnlyElectricalOptionsMember
   {
      /// <summary>
      /// Gets or sets the collection of <see cref="UserDefinedProperty"/>, which specify the metadata (information)
      /// for the given instance of <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public override IList<UserDefinedProperty> UserDefinedProperties
      {
         get
         {
            BindingList<UserDefinedProperty> userDefinedPropertyList = new BindingList<UserDefinedProperty>();

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               // The returned list is a fresh copy built on each read; edits reach the wire only
               // through the ListChanged handler attached below.
               userDefinedPropertyList = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p =>
                  new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

               userDefinedPropertyList.RaiseListChangedEvents = true;
               // Each read attaches the handler to a new list, so changes made to an earlier copy
               // still go through that copy's own handler.
               userDefinedPropertyList.ListChanged += ChangeUserDefinedProperties;

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               // All failures, including the state and deletion checks in HpdAccessBegin, are
               // translated here before reaching the caller.
               throw ExceptionResolver.ResolveAllExceptions(e);
            }
            return userDefinedPropertyList;
         }
         set
         {
            try
            {
               // Duplicates are matched on both name and property type, so two entries with the
               // same name but different property types are allowed. The check runs before the
               // wire is fetched, so a rejected list leaves the stored properties untouched.
               if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                  throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               PropertyList propertyList = new PropertyList();
               propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

               // The whole stored list is replaced, so any property missing from the given value
               // is removed from the wire.
               hpdObject.Properties = propertyList;

               // The PropGrid_Update event is raised on the parent organizer after the assignment, so
               // listeners see the new list when they react.
               Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer,
                  nameof(hpdObject.Properties));

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }
         }
      }
      /// <summary>
      /// Gets the supplier part number of the given instance of <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public LibraryPartNumber Supplier => GetSupplier();

      /// <summary>
      /// Gets the manufacturer part number of the given instance of <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public LibraryPartNumber Manufacturer => GetManufacturer();

      /// <summary>
      /// Gets or sets the flag to determine whether the given instance of <see cref="OccNbRibbonCableWire"/>
      /// can be selected or not.
      /// </summary>
      public BooleanProperty Selectable
      {
         get
         {
            BooleanProperty selectable;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               selectable = new BooleanProperty(hpdObject.Selectable);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }

            return selectable;
         }
         set
         {
            try
            {
               // A null value is rejected before the wire is fetched, so nothing is changed when
               // the argument is missing.
               Validations.ValidateNonNullArguments(() => value);

               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               // The old value is captured before the reflection write below, because the storage
               // command needs both values.
               bool oldValue = hpdObject.Selectable;
               bool newValue = (bool)value.Value;

               Type type = hpdObject.GetType();
               PropertyInfo propertyInfo = type.GetProperty(nameof(hpdObject.Selectable));
               // The value is written through reflection using the same PropertyInfo whose name
               // and attributes are passed on to the storage command.
               propertyInfo.SetValue(hpdObject, newValue);
               object[] propertyAttribute = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
               string propertyCategory = propertyInfo.Name;
               // The category is the property name only when the property carries an
               // EditorAttribute; otherwise an empty category is passed.
               if (propertyAttribute == null || propertyAttribute.Length == 0)
               {
                  propertyCategory = string.Empty;
               }
               // The storage command is issued after the value has already been set on the object.
               InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyCategory);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }
         }
      }
      /// <summary>
      /// Gets or sets the diameter of the line with wider appearance, which represents the representation of the given instance of
      /// <see cref="OccNbRibbonCableWire"/>. This represents the width of the wire in the plane of the nailboard which represents
      /// the cross section of the wire.
      /// </summary>      
      public LengthProperty LineThickness
      {
         get
         {
            LengthProperty lineThickness;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               lineThickness = new LengthProperty(hpdObject.Width_VH);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }
            return lineThickness;
         }
         set
         {
            try
            {
               Validations.ValidateNonNullArguments(() => value);

               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               // The old ValueHolder is kept as is, and the new one comes from the given
               // LengthProperty, so both the value and its unit go to the storage command.
               ValueHolder oldValue = hpdObject.Width_VH;
               ValueHolder newValue = value.GetValueHolder();

               Type type = hpdObject.GetType();
               PropertyInfo propertyInfo = type.GetProperty(nameof(hpdObject.Width_VH));
               // Width_VH is set the same way as Selectable, so the storage command receives the
               // same kind of name and category.
               propertyInfo.SetValue(hpdObject, newValue);
               object[] propertyAttribute = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
               string propertyCategory = propertyInfo.Name;
               // An empty category is passed when Width_VH has no EditorAttribute.
               if (propertyAttribute == null || propertyAttribute.Length == 0)
               {
                  propertyCategory = string.Empty;
               }
               InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyCategory);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }
         }
      }
      /// <summary>
      /// Gets the collection of <see cref="ElectricalOption"/>, which specify the electrical option chosen for the given instance of
      /// <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();

      /// <summary>
      /// Gets the length of a <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public LengthProperty Length
      {
         get
         {
            LengthProperty length;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               length = new LengthProperty(hpdObject.Length_VH);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }
            return length;
         }
      }

      /// <summary>
      /// Gets the outside diameter of a <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public LengthProperty OutsideDiameter
      {
         get
         {
            LengthProperty outsideDiameter;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               outsideDiameter = new LengthProperty(hpdObject.OutsideDiameter_VH);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }
            return outsideDiameter;
         }
      }

      /// <summary>
      /// Gets the color of a <see cref="OccNbRibbonCableWire"/>. This property only represents the color defined in the Library.
      /// To get the color assigned in the Nailboard use the <see cref="BaseNbOccurrence.Color"/> property.
      /// </summary>
      public ColorProperty LibraryColor
      {
         get
         {
            ColorProperty libraryColor;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               // This reads the insulation colour from the library data, not the colour assigned
               // in the nailboard.
               libraryColor = new ColorProperty(hpdObject.WireInsulationColor);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }

            return libraryColor;
         }
      }

      /// <summary>
      /// Gets the library strip color of the given instance of <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public ColorProperty LibraryStripeColor
      {
         get
         {
            ColorProperty libraryStripeColor;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               libraryStripeColor = new ColorProperty(hpdObject.WireInsulationStripeColor);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }

            return libraryStripeColor;
         }
      }

      /// <summary>
      /// Gets the cross-section area of a <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public AreaProperty CrossSection
      {
         get
         {
            AreaProperty crossSection;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               // The cross-section comes from the core size value.
               crossSection = new AreaProperty(hpdObject.CoreSize_VH);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }

            return crossSection;
         }
      }

      /// <summary>
      /// Gets the connection points of a <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public TextProperty ConnectedPins
      {
         get
         {
            TextProperty connectedPins;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               // The UI form of the connected pins is returned as text.
               connectedPins = new TextProperty(hpdObject.ConnectedPinsUI);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }

            return connectedPins;
         }
      }

      /// <summary>
      /// Gets the imprint of a <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public TextProperty Imprint
      {
         get
         {
            TextProperty imprint;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               imprint = new TextProperty(hpdObject.ImprintUI);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }

            return imprint;
         }
      }

      /// <summary>
      /// Gets the resistivity of a <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public ResistivityProperty Resistivity
      {
         get
         {
            ResistivityProperty resistivity;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               resistivity = new ResistivityProperty(hpdObject.Resistivity);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }

            return resistivity;
         }
      }

      /// <summary>
      /// Gets the maximal voltage of a <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public VoltageProperty MaximalVoltage
      {
         get
         {
            VoltageProperty maximalVoltage;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               maximalVoltage = new VoltageProperty(hpdObject.MaxVoltage);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }

            return maximalVoltage;
         }
      }

      /// <summary>
      /// Gets the maximal current of a <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public CurrentProperty MaximalCurrent
      {
         get
         {
            CurrentProperty maximalCurrent;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               maximalCurrent = new CurrentProperty(hpdObject.MaxCurrent);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }

            return maximalCurrent;
         }
      }

      /// <summary>
      /// Gets the minimal bending radius factor of a <see cref="OccNbRibbonCableWire"/>.
      /// </summary>
      public DecimalProperty MinimalBendingRadiusFactor
      {
         get
         {
            DecimalProperty minimalBendingRadiusFactor;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               // This value is a factor, not a length, which is why it is wrapped as a
               // DecimalProperty.
               minimalBendingRadiusFactor = new DecimalProperty(hpdObject.MinBendRadius);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }

            return minimalBendingRadiusFactor;
         }
      }

      /// <summary>
      /// Gets a <see cref="OccNbRibbonCableWire"/> specific multiple strand configuration of the flat cable.
      /// </summary>
      public TextProperty Strands
      {
         get
         {
            TextProperty strands;

            try
            {
               OccNFlatWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

               strands = new TextProperty(hpdObject.Strands);

               HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
               throw ExceptionResolver.ResolveAllExceptions(e);
            }

            return strands;
         }
      }

      /// <summary>
      /// Only the ID is stored; the wire itself is looked up again on every access, so this object
      /// can outlive it.
      /// </summary>
      internal OccNbRibbonCableWire(string id) : base(id)
      {
      }

      internal OccNFlatWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
      {
         // Every property goes through this check first, so any access before the host API reaches
         // the initialized state throws instead of reading stale or missing data.
         if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
         {
            throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
         }

         // The ID is resolved on every access rather than caching the object, so a wire replaced
         // or removed in the document is detected at the next call.
         OccNFlatWire nFlatWire = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNFlatWire;
         if (nFlatWire == null)
         {
            throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
         }

         // The occurrence can still be found by ID after being removed from its organizer, so
         // registration is checked separately; static nails are exempt from this check.
         if (nFlatWire?.ParentOrganizer.IsOccRegistered(nFlatWire) == false && !(nFlatWire is OccBaseNailStatic))
         {
            throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
         }

         return nFlatWire;
      }

      internal void HpdAccessEnd(OccNFlatWire hpdObject)
      {
         if (hpdObject != null)
         {
            // The ID is refreshed from the object after each access so later lookups follow the
            // object if its ID has changed.
            _ID = hpdObject.ID;
         }
      }
   }
}
