/*
 * Exposes one spline occurrence of the core project model through the public API, keyed only by
 * the stored _ID rather than by a held reference. Each accessor calls HpdAccessBegin to resolve
 * that ID to the live OccNSpline, reads or writes one core value, then calls HpdAccessEnd to copy
 * the object's current ID back into _ID; every access must be wrapped by this pair. Setters
 * capture the old value, write the new one by reflection, and pass both to
 * InvokePropertyStorageCommand. Any exception on the way, including the lookup failures, goes
 * through ExceptionResolver.ResolveAllExceptions before being rethrown.
 */
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
   /// <summary>
   /// Holds no spline data of its own. Position, LinePattern and PointsPositions are delegated to
   /// shared extension helpers that receive this object, while the remaining properties read and
   /// write the core object directly.
   /// </summary>
   public class OccCdSpline : BaseCdGeometricObject, QUADATO.Harness.API.Occurrences.Interfaces.IOccSpline, QUADATO.Harness.API.Occurrences.Interfaces.I2DGeometricObjectWithLine, QUADATO.Harness.API.Occurrences.Interfaces.I2DGeometricObjectBase, QUADATO.Harness.API.Occurrences.Interfaces.I2DTranslatable, QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, QUADATO.Harness.API.Occurrences.Interfaces.IUserDefinedProperties, System.IEquatable<QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence>, QUADATO.Harness.API.Occurrences.Interfaces.I2DTransformable, QUADATO.Harness.API.Occurrences.Interfaces.I2DRotateable
   {
      /// <summary>
      /// Gives the core occurrence's property list as API objects. The getter returns a new
      /// snapshot, and the setter replaces the whole core list.
      /// </summary>
      public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
      {
         get
         {
            // A new list is built on every get, so callers receive a snapshot rather than the core
            // collection itself.
            System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> properties = new System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>();
            try
            {
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
               // Each core property becomes a UserDefinedProperty named by its PropertyName, with
               // the value wrapped by ApiObjectFactory.CreateApiProperty. An occurrence with no
               // properties yields an empty list.
               properties = new System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>(
                  occurrence.Properties
                     .Select(p => new QUADATO.Harness.API.ApiProperties.UserDefinedProperty(p.PropertyName, QUADATO.Harness.API.Internal.ApiObjectFactory.CreateApiProperty(p)))
                     .ToList());
               properties.RaiseListChangedEvents = true;
               // Edits to the returned list reach ChangeUserDefinedProperties only through this
               // subscription. Without it, changing the snapshot would only alter the list itself.
               properties.ListChanged += ChangeUserDefinedProperties;
               // Reached only when nothing above threw, so a failed read leaves _ID unchanged.
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               // Every failure, including the lookup exceptions from HpdAccessBegin, is converted
               // by ExceptionResolver and thrown in place of the original.
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
            return properties;
         }
         set
         {
            try
            {
               // A duplicate is two entries with the same Name and the same runtime type of
               // Property. For example, two "Length" entries that both hold a LengthProperty are
               // rejected, while "Length" as a LengthProperty beside "Length" as a DecimalProperty
               // is accepted. A null value fails here in ToList with ArgumentNullException, which
               // the catch below converts.
               bool hasDuplicates = value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1);
               if (hasDuplicates)
               {
                  // Thrown before HpdAccessBegin, so a rejected list leaves the core properties
                  // untouched.
                  throw new QUADATO.Harness.API.Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.", null);
               }
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               // The core list is replaced, not merged: properties missing from value are dropped,
               // and an empty value clears them all.
               QUADATO.Harness.Core.Props.Collections.PropertyList propertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
               propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
               QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
               occurrence.Properties = propertyList;
               // Raised only after the assignment, through the EventProvider singleton, carrying
               // the parent organizer and the name "Properties".
               QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, new object[] { occurrence?.ParentOrganizer, "Properties" });
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
         }
      }

      /// <summary>
      /// Wraps the core occurrence's Selectable flag in a BooleanProperty. The setter records the
      /// change through the storage command.
      /// </summary>
      public QUADATO.Harness.API.ApiProperties.BooleanProperty Selectable
      {
         get
         {
            QUADATO.Harness.API.ApiProperties.BooleanProperty result;
            try
            {
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
               result = new QUADATO.Harness.API.ApiProperties.BooleanProperty(occurrence.Selectable);
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
            return result;
         }
         set
         {
            try
            {
               // Null is rejected before the core object is looked up, so a null argument never
               // touches the model.
               QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
               // Captured before SetValue, because after the write the previous value could no
               // longer be read for the storage command.
               bool oldValue = occurrence.Selectable;
               // The cast throws InvalidCastException when Value does not hold a bool, and the
               // catch below converts that exception.
               bool newValue = (bool)value.Value;
               // The property is reached by its string name so that the same PropertyInfo supplies
               // both the name passed to the storage command and the attribute lookup. The string
               // must match the core property's name.
               System.Reflection.PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Selectable");
               propertyInfo.SetValue(hpdObject, newValue);
               object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
               // editorName is the property's own name only when it carries an EditorAttribute,
               // including an inherited one. Otherwise it is an empty string.
               string editorName = (editorAttributes == null || editorAttributes.Length == 0) ? string.Empty : propertyInfo.Name;
               // Receives the object, the property name, and the values before and after the
               // write, which has already been applied at this point.
               InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, editorName);
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
         }
      }

      /// <summary>
      /// Maps onto the core Width_VH value holder. Reading wraps it in a LengthProperty, and
      /// writing follows the same reflection and storage-command steps as Selectable.
      /// </summary>
      public QUADATO.Harness.API.ApiProperties.LengthProperty LineThickness
      {
         get
         {
            QUADATO.Harness.API.ApiProperties.LengthProperty result;
            try
            {
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailboard nailboardObject = hpdObject;
               result = new QUADATO.Harness.API.ApiProperties.LengthProperty(nailboardObject.Width_VH);
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
            return result;
         }
         set
         {
            try
            {
               QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailboard nailboardObject = hpdObject;
               QUADATO.Harness.Core.Props.ValueHolder oldValue = nailboardObject.Width_VH;
               // The API property converts itself into the core ValueHolder that is stored as-is.
               QUADATO.Harness.Core.Props.ValueHolder newValue = value.GetValueHolder();
               System.Reflection.PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Width_VH");
               propertyInfo.SetValue(hpdObject, newValue);
               object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
               string editorName = (editorAttributes == null || editorAttributes.Length == 0) ? string.Empty : propertyInfo.Name;
               InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, editorName);
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
         }
      }

      /// <summary>
      /// Delegated to the shared geometric helper. It needs no null check because the value is an
      /// enum.
      /// </summary>
      public QUADATO.Harness.API.Common.Enums.ApiLinePattern LinePattern
      {
         get { return QUADATO.Harness.API.Common.OccGeometricObjectsExtension.GetLinePattern(this); }
         set { QUADATO.Harness.API.Common.OccGeometricObjectsExtension.SetLinePattern(this, value); }
      }

      /// <summary>
      /// Maps onto the core FlexColor. Reading wraps it in a ColorProperty, and writing converts a
      /// System.Drawing.Color back into a FlexColor.
      /// </summary>
      public QUADATO.Harness.API.ApiProperties.ColorProperty Color
      {
         get
         {
            QUADATO.Harness.API.ApiProperties.ColorProperty result;
            try
            {
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailboard nailboardObject = hpdObject;
               result = new QUADATO.Harness.API.ApiProperties.ColorProperty(nailboardObject.Color);
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
            return result;
         }
         set
         {
            try
            {
               QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailboard nailboardObject = hpdObject;
               QUADATO.Harness.MathLib.Styling.FlexColor oldValue = nailboardObject.Color;
               // The cast throws InvalidCastException when Value is not a System.Drawing.Color,
               // and that exception is converted in the catch below.
               QUADATO.Harness.MathLib.Styling.FlexColor newValue = new QUADATO.Harness.MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);
               System.Reflection.PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Color");
               propertyInfo.SetValue(hpdObject, newValue);
               object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
               string editorName = (editorAttributes == null || editorAttributes.Length == 0) ? string.Empty : propertyInfo.Name;
               InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, editorName);
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
         }
      }

      /// <summary>
      /// Delegated to TranslatableExtensions. The setter rejects null before handing the value
      /// over.
      /// </summary>
      public QUADATO.Harness.API.ApiProperties.Transform2DProperty<QUADATO.Harness.API.ApiProperties.LengthProperty> Position
      {
         get { return QUADATO.Harness.API.Common.TranslatableExtensions.GetPosition(this); }
         set
         {
            QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });
            QUADATO.Harness.API.Common.TranslatableExtensions.SetPosition(this, value);
         }
      }

      /// <summary>
      /// Maps onto the core Rotation_VH value holder, with the same read-wrap and reflective-write
      /// steps as LineThickness.
      /// </summary>
      public QUADATO.Harness.API.ApiProperties.AngleProperty Rotation
      {
         get
         {
            QUADATO.Harness.API.ApiProperties.AngleProperty result;
            try
            {
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailboard nailboardObject = hpdObject;
               result = new QUADATO.Harness.API.ApiProperties.AngleProperty(nailboardObject.Rotation_VH);
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
            return result;
         }
         set
         {
            try
            {
               QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailboard nailboardObject = hpdObject;
               QUADATO.Harness.Core.Props.ValueHolder oldValue = nailboardObject.Rotation_VH;
               QUADATO.Harness.Core.Props.ValueHolder newValue = value.GetValueHolder();
               System.Reflection.PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Rotation_VH");
               propertyInfo.SetValue(hpdObject, newValue);
               object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
               string editorName = (editorAttributes == null || editorAttributes.Length == 0) ? string.Empty : propertyInfo.Name;
               InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, editorName);
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
         }
      }

      /// <summary>
      /// Maps onto the core Scale_VH value holder, wrapped as a DecimalProperty. The setter follows
      /// the same storage-command steps as the other value-holder properties.
      /// </summary>
      public QUADATO.Harness.API.ApiProperties.DecimalProperty Scale
      {
         get
         {
            QUADATO.Harness.API.ApiProperties.DecimalProperty result;
            try
            {
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailboard nailboardObject = hpdObject;
               result = new QUADATO.Harness.API.ApiProperties.DecimalProperty(nailboardObject.Scale_VH);
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
            return result;
         }
         set
         {
            try
            {
               QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
               QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailboard nailboardObject = hpdObject;
               QUADATO.Harness.Core.Props.ValueHolder oldValue = nailboardObject.Scale_VH;
               QUADATO.Harness.Core.Props.ValueHolder newValue = value.GetValueHolder();
               System.Reflection.PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Scale_VH");
               propertyInfo.SetValue(hpdObject, newValue);
               object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
               string editorName = (editorAttributes == null || editorAttributes.Length == 0) ? string.Empty : propertyInfo.Name;
               InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, editorName);
               HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
               throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
            }
         }
      }

      /// <summary>
      /// Delegated to the shared geometric helper. The setter rejects null before handing the list
      /// over.
      /// </summary>
      public System.Collections.Generic.List<QUADATO.Harness.API.ApiProperties.Transform2DProperty<QUADATO.Harness.API.ApiProperties.LengthProperty>> PointsPositions
      {
         get { return QUADATO.Harness.API.Common.OccGeometricObjectsExtension.GetPointsPositions(this); }
         set
         {
            QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });
            QUADATO.Harness.API.Common.OccGeometricObjectsExtension.SetPointsPositions(this, value);
         }
      }

      /// <summary>
      /// Only the ID is stored here; no lookup happens, so an unknown ID first shows up as an
      /// exception on the first property access.
      /// </summary>
      internal OccCdSpline(string id)
          : base(id)
      {
      }

      /// <summary>
      /// Resolves _ID to the live core spline, or throws when the API is not initialized, the ID is
      /// unknown, or the occurrence has been removed from its document.
      /// </summary>
      internal QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest dataRequest)
      {
         if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
         {
            throw new QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
         }
         // The "as" cast gives null both for a missing ID and for an occurrence of another type,
         // so both cases raise ObjectInvalidException.
         QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline;
         if (hpdObject == null)
         {
            throw new QUADATO.Harness.API.Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
         }
         QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
         // An occurrence no longer registered with its parent organizer counts as deleted.
         // OccBaseNailStatic occurrences are exempt from this check.
         if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence) && !(occurrence is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
         {
            throw new QUADATO.Harness.API.Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
         }
         return hpdObject;
      }

      internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpline hpdObject)
      {
         if (hpdObject != null)
         {
            // Keeps _ID in step with the core object's ID after each successful access.
            _ID = hpdObject.ID;
         }
      }
   }
}
