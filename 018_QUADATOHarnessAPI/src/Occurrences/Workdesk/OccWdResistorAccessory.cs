/*
 * Exposes a resistor accessory occurrence in the workdesk through the API by looking up the
 * underlying project-core resistor object on each access. Every getter calls HpdAccessBegin, which
 * checks that the API is initialized, resolves the stored ID to an OccResistorEC and confirms it
 * is still registered with its organizer. The getter then wraps one field in an API property
 * object, calls HpdAccessEnd to copy the object's ID back, and returns. The RefDes setter uses the
 * same begin/end bracket, but writes through reflection and hands the old and new values to
 * InvokePropertyStorageCommand. Any exception raised along the way is passed through
 * ExceptionResolver.ResolveAllExceptions, and its result is thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences;
using ProjectCoreDesignerOccurrences = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Represents a resistor occurrence as accessory in the workdesk level.
    /// </summary>
    public class OccWdResistorAccessory : BaseWdAccessoryOccurrence, IOccResistorAccessory
    {   
        /// <summary>
        /// The ID is the only state kept here, and every member resolves it again on each access.
        /// </summary>
        internal OccWdResistorAccessory(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Gets the collection of user-defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Delegates to the inherited GetUserDefinedProperties and does not call HpdAccessBegin
            // itself.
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
        /// Gets designation of the resistor.
        /// </summary>
        public TextProperty RefDes
        {
            get
            {
                try
                {
                    // Throws if the API is not initialized, or if the occurrence is missing, of
                    // another type or deleted; the catch below resolves those exceptions.
                    var hpdOccResistor = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var refDes = new TextProperty(hpdOccResistor.RefDes);

                    // Refreshes the stored ID from the project-core object before returning; if
                    // anything earlier throws, this step does not run.
                    this.HpdAccessEnd(hpdOccResistor);

                    return refDes;
                }

                catch (Exception ex)
                {
                    // Every failure leaves through ResolveAllExceptions, so callers get what it
                    // returns rather than the raw exception.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    // A null TextProperty is rejected before the project-core object is touched.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdOccResistor = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old designation is captured before it is overwritten, because the
                    // storage command below receives both values.
                    string previousValue = hpdOccResistor.RefDes;
                    // value.Value must hold a string; anything else fails the cast and is resolved
                    // in the catch.
                    var newValue = (string)value.Value;

                    // Writing through PropertyInfo both sets the value and gives access to the
                    // property's attributes for the check below.
                    PropertyInfo propertyInfo = hpdOccResistor.GetType().GetProperty("RefDes");

                    propertyInfo.SetValue(hpdOccResistor, newValue);

                    // With inherit set to true, an EditorAttribute declared on an inherited RefDes
                    // also counts.
                    object[] attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string propertyName = propertyInfo.Name;

                    // The name goes into the last argument only when RefDes carries an
                    // EditorAttribute; with none found, the call becomes
                    // InvokePropertyStorageCommand(obj, "RefDes", old, new, "").
                    if (attributes == null || attributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }

                    // Runs after the new value is already on the object and receives both the
                    // previous and the new designation.
                    this.InvokePropertyStorageCommand(hpdOccResistor, propertyInfo.Name, previousValue, newValue, propertyName);

                    this.HpdAccessEnd(hpdOccResistor);
                }

                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the size of the resistance.
        /// </summary>
        public LengthProperty Size
        {
            get
            {
                try
                {
                    var hpdOccResistor = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Size is read from the project-core field Size_VH.
                    var length = new LengthProperty(hpdOccResistor.Size_VH);

                    this.HpdAccessEnd(hpdOccResistor);

                    return length;
                }

                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the length that must be added when cutting the resistance.
        /// </summary>
        public LengthProperty FixedExtraLength
        {
            get
            {
                try
                {
                    var hpdOccResistor = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // FixedExtraLength is read from the AddOnLength field.
                    var length = new LengthProperty(hpdOccResistor.AddOnLength);

                    this.HpdAccessEnd(hpdOccResistor);

                    return length;
                }

                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the preferred plating.
        /// </summary>
        public TextProperty PreferredCoating
        {
            get
            {
                try
                {
                    var hpdOccResistor = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Reads the PreferedPlating field, spelled as it stands there.
                    var coating = new TextProperty(hpdOccResistor.PreferedPlating);

                    this.HpdAccessEnd(hpdOccResistor);

                    return coating;
                }

                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the length at the ends that must be stripped.
        /// </summary>
        public LengthProperty StrippingLength
        {
            get
            {
                try
                {
                    var hpdOccResistor = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var length = new LengthProperty(hpdOccResistor.StripLength);

                    this.HpdAccessEnd(hpdOccResistor);

                    return length;
                }

                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the required cavity size.
        /// </summary>
        public LengthProperty CavitySize
        {
            get
            {
                try
                {
                    var hpdOccResistor = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var length = new LengthProperty(hpdOccResistor.CavitySize);

                    this.HpdAccessEnd(hpdOccResistor);

                    return length;
                }

                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the resistance
        /// </summary>
        public ResistanceProperty Resistance
        {
            get
            {
                try
                {
                    var hpdOccResistor = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var resistance = new ResistanceProperty(hpdOccResistor.Resistance);

                    this.HpdAccessEnd(hpdOccResistor);

                    return resistance;
                }

                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the power dissipation
        /// </summary>
        public PowerProperty PowerDissipation
        {
            get
            {
                try
                {
                    var hpdOccResistor = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var powerDissipation = new PowerProperty(hpdOccResistor.PowerDissipation);

                    this.HpdAccessEnd(hpdOccResistor);

                    return powerDissipation;
                }

                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        
        /// <summary>
        /// Resolves this wrapper's ID to the live project-core resistor and refuses access to stale
        /// objects; every getter except UserDefinedProperties, and the RefDes setter, start here.
        /// </summary>
        internal ProjectCoreDesignerOccurrences.OccResistorEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked first, so no lookup is attempted unless the API is in the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast yields null both when no instance has this ID and when the instance is
            // not an OccResistorEC, so both cases end in ObjectInvalidException.
            var occResistorEC = QUADATO.Harness.ProjectCore.SelfControler<BaseOccurrence>.FindInstance(this._ID) as ProjectCoreDesignerOccurrences.OccResistorEC;

            if (occResistorEC == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // Finding the object by ID is not enough; it must also still be registered with its
            // parent organizer, otherwise the occurrence is reported as deleted.
            if (!occResistorEC.ParentOrganizer.IsOccRegistered(occResistorEC))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return occResistorEC;
        }

        /// <summary>
        /// Copies the object's current ID into _ID so later calls look it up under that ID; a null
        /// argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(ProjectCoreDesignerOccurrences.OccResistorEC hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
