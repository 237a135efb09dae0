/*
 * Wraps a latent wire from the core project model for API callers. Each getter brackets a single
 * read of the core OccLatentWire between HpdAccessBegin and HpdAccessEnd, and wraps the value in
 * the matching API property type. HpdAccessBegin checks API state, existence and registration for
 * the stored ID, and HpdAccessEnd copies the core ID back. Imprint is the only writable property:
 * its setter writes by reflection and records the change through InvokePropertyStorageCommand.
 * ActivateWire hands a connection to ActivateLatentWire and returns the result as a cable wire,
 * and exceptions from Imprint and the read-only getters leave through
 * ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdLatentWire : BaseWdOccurrence, IOccLatentWire
    {
        /// <summary>
        /// The result of ActivateLatentWire is cast with as, so a result that is not an
        /// IOccCableWire comes back as null rather than throwing. There is no try/catch here, so
        /// exceptions from ActivateLatentWire are not passed through ExceptionResolver in this
        /// method.
        /// </summary>
        public ICableWire ActivateWire(API.DataStructures.Connection connection)
        {
            return this.ActivateLatentWire(connection) as IOccCableWire;
        }

        /// <summary>
        /// Both directions go to the shared user-defined-property helpers, with no try/catch of
        /// their own in this class.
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

        public TextProperty Imprint
        {
            get
            {
                TextProperty retVal;
                try
                {
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new TextProperty(hpdobject.Imprint);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return retVal;
            }

            set
            {
                try
                {
                    // Null is rejected before the core object is fetched, so a null value never
                    // reaches the reflection write.
                    Validations.ValidateNonNullArguments(() => new object[]{value});
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    //Prepare current property values
                    var oldBasicValue = hpdobject.Imprint;
                    var newBasicValue = (String)value.Value;
                    //Set new property value
                    var prop = hpdobject.GetType().GetProperty("Imprint");
                    prop.SetValue(hpdobject, newBasicValue);
                    // If the Imprint property has an EditorAttribute, directly or inherited, the
                    // editor name passed on is the property name; without one, an empty string is
                    // passed.
                    object[] propAttributes = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string editor = prop.Name;
                    if (propAttributes == null || propAttributes.Length == 0)
                    {
                        editor = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdobject, prop.Name, oldBasicValue, newBasicValue, editor);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Strands, Insulation, MaterialCode, CrossSection, OutsideDiameter and Color are read-only
        /// here; each getter follows the same begin, read, end pattern as the Imprint getter.
        /// </summary>
        public TextProperty Strands
        {
            get
            {
                TextProperty retVal;
                try
                {
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new TextProperty(hpdobject.Strands);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return retVal;
            }
        }

        public BooleanProperty Insulation
        {
            get
            {
                BooleanProperty retVal;
                try
                {
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new BooleanProperty(hpdobject.Insulation);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return retVal;
            }
        }

        public TextProperty MaterialCode
        {
            get
            {
                TextProperty retVal;
                try
                {
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new TextProperty(hpdobject.MaterialCode);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return retVal;
            }
        }

        /// <summary>
        /// The area value is taken from the core field CoreDiameter_RP as it stands and wrapped in
        /// an AreaProperty; no conversion is done in this class.
        /// </summary>
        public AreaProperty CrossSection
        {
            get
            {
                AreaProperty retVal;
                try
                {
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new AreaProperty(hpdobject.CoreDiameter_RP);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return retVal;
            }
        }

        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new LengthProperty(hpdobject.OutsideDiameter_RP);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return retVal;
            }
        }

        public ColorProperty Color
        {
            get
            {
                ColorProperty retVal;
                try
                {
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new ColorProperty(hpdobject.Color_RP);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return retVal;
            }
        }

        

        internal OccWdLatentWire(string id)
            : base(id)
        {
        }



        /// <summary>
        /// The tests run in a fixed order: API state first, then lookup by _ID, then registration
        /// with the parent organizer. The as cast turns both a missing ID and an object of another
        /// type into null, which is reported as ObjectInvalidException; this check has to come
        /// before the ParentOrganizer access. An object that is found but not registered raises
        /// OccurrenceDeletedException.
        /// </summary>
        internal OccLatentWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Designer.OccLatentWire;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Refreshes _ID from the core object so that later lookups use its current ID; with a null
        /// argument, _ID is kept.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Designer.OccLatentWire hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
