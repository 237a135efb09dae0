/*
 * Wraps one nailboard outer dimension of the program's project model behind the public API,
 * keeping only its string ID and looking up the live OccNOuterDimension on every property access.
 * Each getter and setter follows the same sequence: HpdAccessBegin validates the API state and
 * finds the object, the value is read or written, and HpdAccessEnd stores the object's ID back
 * into _ID. Setters capture the previous value before writing and pass both values to
 * InvokePropertyStorageCommand. Any exception raised in an accessor is passed through
 * ExceptionResolver.ResolveAllExceptions and the result is thrown instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
   /// <summary>
   /// Holds no copy of the dimension's data; every value comes from the program object found by _ID
   /// at the moment of access.
   /// </summary>
   public class OccNbOuterDimension : BaseNbDimension, I2DDimensionWithLines
   {
      #region ---- Constructor ----

      /// <summary>
      /// The id goes to the base class, and HpdAccessBegin later uses _ID to find the program
      /// object.
      /// </summary>
      internal OccNbOuterDimension(string id) : base(id) { }

      #endregion

      #region ---- Public Properties ----

      /// <summary>
      /// Gets or sets the orientation of the 2D Nailboard dimension.
      /// </summary>
      public ApiDimensionOrientation Orientation
      {
         get
         {
            try
            {
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               var orientation = hpdObject.Orientation;
               HpdAccessEnd(hpdObject);
               // The cast between the two orientation enums keeps the underlying numeric value, so
               // both enums must use the same numbers for the same orientation.
               return (QUADATO.Harness.API.Common.Enums.ApiDimensionOrientation)orientation;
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
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               var previousValue = hpdObject.Orientation;
               var newValue = value;
               // The new value is assigned first, and the value saved in previousValue is then
               // handed to the storage command together with the new one.
               hpdObject.Orientation = (QUADATO.Harness.MathLib.Utils.Dimensions.DimOrientation)newValue;
               // This setter names the property with nameof and passes no action name, unlike the
               // setters below that look up an EditorAttribute.
               InvokePropertyStorageCommand(hpdObject, nameof(Orientation), previousValue, newValue);
               HpdAccessEnd(hpdObject);
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }
      }

      /// <summary>
      /// Gets the control points of the 2D Nailboard dimension.
      /// </summary>
      public IEnumerable<BaseNbControlPoint> ControlPoints
      {
         get
         {
            // Stays null unless the check below passes, so callers can receive null rather than an
            // empty sequence.
            IEnumerable<BaseNbControlPoint> controlPoint = null;
            try
            {
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               // The control points are the master occurrences that the parent organizer links to
               // this dimension through RelationType.Dimension.
               var masterOccs = hpdObject.ParentOrganizer.GetMasterOccs(hpdObject, RelationType.Dimension);
               // Needs exactly two masters that are both OccNBasePoint; for example one master,
               // three masters, or a second master of another type all leave controlPoint null.
               if (masterOccs.Count == 2 && masterOccs[0] is OccNBasePoint && masterOccs[1] is OccNBasePoint)
               {
                  // Select runs lazily, so the factory is called only when the caller enumerates
                  // the result, which happens after HpdAccessEnd, and it is called again on each
                  // enumeration; an element the factory does not return as a BaseNbControlPoint
                  // becomes null.
                  controlPoint = masterOccs.Select(p =>
                     {
                        return _occFactory.GetApiOccurrence(p) as BaseNbControlPoint;
                     }
                  );
               }
               HpdAccessEnd(hpdObject);
               return controlPoint;
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }
      }

      /// <summary>
      /// Gets the property that defines whether to display all lines that are crossed by the dimension bar.
      /// </summary>
      public new BooleanProperty ShowLines
      {
         get
         {
            // Reading and writing are done by Occ2DDimensionExtension; the new modifier hides the
            // base class member of the same name.
            return Occ2DDimensionExtension.GetShowLines(this);
         }
         set
         {
            // A null value is rejected before the extension is called.
            Validations.ValidateNonNullArgument(() => new[] { value });
            Occ2DDimensionExtension.SetShowLines(this, value);
         }
      }

      /// <inheritdoc/>
      public override IList<UserDefinedProperty> UserDefinedProperties
      {
         get
         {
            var list = new BindingList<UserDefinedProperty>();
            try
            {
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               // Each program property becomes a UserDefinedProperty carrying its PropertyName and
               // an API property built by ApiObjectFactory from it.
               list = new BindingList<UserDefinedProperty>(hpdObject.Properties
                                                                    .Select(p =>
                                                                            {
                                                                               return new UserDefinedProperty(p.PropertyName,
                                                                                  ApiObjectFactory.CreateApiProperty(p));
                                                                            }).ToList().ToList());
               list.RaiseListChangedEvents = true;
               // The list is a fresh copy on every get; edits made to it reach the program only
               // through the ChangeUserDefinedProperties handler on ListChanged.
               list.ListChanged += ChangeUserDefinedProperties;
               HpdAccessEnd(hpdObject);
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
            return list;
         }

         set
         {
            try
            {
               // An entry counts as a duplicate when another entry has the same Name and the same
               // runtime type of Property; for example two entries named Len that both hold a
               // LengthProperty throw, while Len as a LengthProperty and Len as a BooleanProperty
               // are both accepted.
               if (value.ToList().Exists(p => value.Count(r => (r.Name == p.Name && r.Property.GetType() == p.Property.GetType())) > 1))
               {
                  // Thrown inside the try block, so it also goes through ExceptionResolver before
                  // reaching the caller.
                  throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
               }
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               var props = new PropertyList();
               props.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
               // The program's property list is replaced as a whole by the converted entries, not
               // merged with the existing ones.
               hpdObject.Properties = props;

               // Publishes the PropGrid_Update named event with the parent organizer and the name
               // Properties as arguments.
               Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { hpdObject?.ParentOrganizer, "Properties" });
               HpdAccessEnd(hpdObject);
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }
      }

      #endregion

      public override BooleanProperty Selectable
      {
         get
         {
            try
            {
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               // A new BooleanProperty is built on every read from the program object's current
               // Selectable value.
               var returnParameter = new BooleanProperty(hpdObject.Selectable);
               HpdAccessEnd(hpdObject);
               return returnParameter;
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
               Validations.ValidateNonNullArguments(() => new[] { value });
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               var previousValue = hpdObject.Selectable;
               var newValue = (Boolean)value.Value;
               // The property is found by name on the object's runtime type so that the same
               // PropertyInfo can both set the value and be checked for an EditorAttribute.
               var prop = hpdObject.GetType().GetProperty(nameof(Selectable));
               prop.SetValue(hpdObject, newValue, null);
               // The action name is the property name when it carries an EditorAttribute,
               // inherited ones included, and an empty string otherwise; it is then passed to the
               // storage command.
               var customAttributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
               var actionName = prop.Name;
               if (customAttributes == null || customAttributes.Length == 0)
               {
                  actionName = string.Empty;
               }
               InvokePropertyStorageCommand(hpdObject, prop.Name, previousValue, newValue, actionName);
               HpdAccessEnd(hpdObject);
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }

         }
      }
      /// <inheritdoc />
      public override LengthProperty LineThickness
      {
         get
         {
            try
            {
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               // The API LineThickness maps to the program's Width_VH value holder.
               var returnParameter = new LengthProperty(hpdObject.Width_VH);
               HpdAccessEnd(hpdObject);
               return returnParameter;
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
               Validations.ValidateNonNullArguments(() => new[] { value });
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               var previousValue = hpdObject.Width_VH;
               // The LengthProperty is converted with GetValueHolder into the value holder type
               // that Width_VH stores.
               var newValue = value.GetValueHolder();
               // A string name is used because the program property, Width_VH, is named
               // differently from the API property.
               var prop = hpdObject.GetType().GetProperty("Width_VH");
               prop.SetValue(hpdObject, newValue, null);
               var customAttributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
               var actionName = prop.Name;
               if (customAttributes == null || customAttributes.Length == 0)
               {
                  actionName = string.Empty;
               }
               InvokePropertyStorageCommand(hpdObject, prop.Name, previousValue, newValue, actionName);
               HpdAccessEnd(hpdObject);
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }
      }

      /// <inheritdoc />
      public override ColorProperty Color
      {
         get
         {
            try
            {
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               var returnParameter = new ColorProperty(hpdObject.Color);
               HpdAccessEnd(hpdObject);
               return returnParameter;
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
               Validations.ValidateNonNullArguments(() => new[] { value });
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               var previousValue = hpdObject.Color;
               // The API value is cast to System.Drawing.Color and wrapped in a FlexColor, the
               // type the program's Color property stores.
               var newValue = new FlexColor((System.Drawing.Color)value.Value);
               var prop = hpdObject.GetType().GetProperty(nameof(Color));
               prop.SetValue(hpdObject, newValue, null);
               var customAttributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
               var actionName = prop.Name;
               if (customAttributes == null || customAttributes.Length == 0)
               {
                  actionName = string.Empty;
               }
               InvokePropertyStorageCommand(hpdObject, prop.Name, previousValue, newValue, actionName);
               HpdAccessEnd(hpdObject);
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }
      }

      /// <inheritdoc />
      public override BooleanProperty AvoidDisplayConfiguration
      {
         get
         {
            try
            {
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               // The API name AvoidDisplayConfiguration maps to the program property
               // AvoidApplyDisplayConfiguration.
               var returnParameter = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
               HpdAccessEnd(hpdObject);
               return returnParameter;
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
               Validations.ValidateNonNullArguments(() => new[] { value });
               var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
               var previousValue = hpdObject.AvoidApplyDisplayConfiguration;
               var newValue = (Boolean)value.Value;
               // Named by string because the program property name differs from the API property
               // name.
               var prop = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
               prop.SetValue(hpdObject, newValue, null);
               var customAttributes =
                  prop.GetCustomAttributes(typeof(EditorAttribute), true);
               var actionName = prop.Name;
               if (customAttributes == null || customAttributes.Length == 0)
               {
                  actionName = string.Empty;
               }
               InvokePropertyStorageCommand(hpdObject, prop.Name,
                  previousValue, newValue, actionName);
               HpdAccessEnd(hpdObject);
            }
            catch (Exception exception)
            {
               throw ExceptionResolver.ResolveAllExceptions(exception);
            }
         }
      }

      #region ---- Internals ----

      /// <summary>
      /// Hides the base version so the accessors get an OccNOuterDimension; checks in order that
      /// the API is initialized, that an object with _ID exists and is an OccNOuterDimension, and
      /// that its organizer still has it registered.
      /// </summary>
      internal new OccNOuterDimension HpdAccessBegin(ApiDataReaderRequest dataRequest)
      {
         if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
         {
            throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
         }

         // The as cast turns an object of another type into null, so a wrong type is reported the
         // same way as a missing ID.
         var foundObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNOuterDimension;
         if (foundObject == null)
         {
            throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
         }

         var returningHpdObject = foundObject as BaseOccurrence;
         // An object its organizer no longer registers is treated as deleted, except an
         // OccBaseNailStatic, which passes without being registered.
         if (returningHpdObject != null && !returningHpdObject.ParentOrganizer.IsOccRegistered(returningHpdObject) && !(returningHpdObject is OccBaseNailStatic))
         {
            throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
         }

         return foundObject;
      }

      /// <summary>
      /// Copies the object's current ID into _ID, so a later access looks up the ID the object
      /// holds now; a null object leaves _ID unchanged.
      /// </summary>
      internal new void HpdAccessEnd(OccNOuterDimension hpdObject)
      {
         if (hpdObject != null)
         {
            _ID = hpdObject.ID;
         }
      }

      #endregion
   }
}
