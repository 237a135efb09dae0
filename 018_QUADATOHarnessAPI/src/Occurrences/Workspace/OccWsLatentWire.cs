/*
 * Wraps a latent wire occurrence that is held only by its string ID and exposes its data as typed
 * API property objects. Each property read or write first resolves the live OccLatentWire through
 * HpdAccessBegin. That call requires an initialized API, an ID that still maps to an
 * OccLatentWire, and a wire still registered with its organizer. HpdAccessEnd then copies the
 * object's ID back into _ID. Reads copy one field into a new property wrapper, while the Imprint
 * setter changes the field by reflection and records the change through
 * InvokePropertyStorageCommand.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Reflection;
    using ApiProperties;
    using Common;
    using Common.Enums;
    using DataStructures;
    using Exceptions;
    using Interfaces;
    using Internal.Factories;
    using ProjectCore;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Designer;
    using static Common.Validations;

    public class OccWsLatentWire : BaseWsOccurrence, IOccLatentWire
    {
        #region Constructors, Destructor

        /// <summary>
        /// Object instantiation is only allowed from inside of the API.
        /// </summary>
        internal OccWsLatentWire(string id) : base(id)
        {
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Both accessors hand this wrapper, not a resolved occurrence, to
        /// UserDefinedPropertiesExtension; no HpdAccessBegin call appears in these accessors
        /// themselves.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get => UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            set => UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
        }

        public TextProperty Imprint
        {
            get
            {
                try
                {
                    // Every read resolves the occurrence again, so the value comes from the wire
                    // as it is now; the TextProperty built below wraps the current Imprint string.
                    OccLatentWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    TextProperty imprint = new TextProperty(occVirtualWire.Imprint);

                    // HpdAccessEnd runs only when every step above succeeded; if any step throws,
                    // control jumps to the catch and _ID is left as it was.
                    HpdAccessEnd(occVirtualWire);

                    return imprint;
                }
                catch (Exception e)
                {
                    // Any failure is passed to ExceptionResolver.ResolveAllExceptions, including
                    // an uninitialized API, an unknown ID, a deleted occurrence or an error
                    // reading the field. The exception it returns is what the caller receives.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    // The argument check comes before the lookup, so no occurrence is resolved or
                    // changed until value has been checked.
                    ValidateNonNullArguments(() => new object[] { value });

                    OccLatentWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value must be read before SetValue below; read afterwards it would
                    // equal the new value, and the storage command would get the same string
                    // twice.
                    string oldValue = occVirtualWire.Imprint;
                    // The cast accepts a string or null in value.Value; any other type throws
                    // InvalidCastException, which the catch passes to ExceptionResolver.
                    string newValue = (string)value.Value;

                    // nameof only supplies the text "Imprint"; the property is looked up by that
                    // name on the runtime type of the resolved occurrence.
                    PropertyInfo modifiedProperty = occVirtualWire.GetType().GetProperty(nameof(OccVirtualWire.Imprint));
                    modifiedProperty.SetValue(occVirtualWire, newValue);

                    // controlName keeps the property name only when the property carries an
                    // EditorAttribute; otherwise it is emptied. For example, Imprint with [Editor]
                    // yields "Imprint", and without it yields "".
                    object[] attrs = modifiedProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    string controlName = modifiedProperty.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        controlName = string.Empty;
                    }

                    // The command is invoked after the field has already been changed, with the
                    // property name, both values and the control name; if it throws, the new value
                    // stays set and HpdAccessEnd is skipped.
                    InvokePropertyStorageCommand(occVirtualWire, modifiedProperty.Name, oldValue, newValue, controlName);

                    HpdAccessEnd(occVirtualWire);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Returns the number of strands multiplied by stranded conductor material (in case of ribbon cable all is multiplied
        /// by ribbon cable number of strands as well) <para/>
        /// In case there is an imprint material <see cref="Imprint"/>the format is: ExactNumStrands, Conductor Material x Insulated Material <para/>
        /// In case there is a material code <see cref="MaterialCode"/>Format is: ExactNumStrands,Material Code 1, Material Code 2
        /// </summary>
        public TextProperty Strands
        {
            get
            {
                try
                {
                    // The text is wrapped exactly as the occurrence supplies it; the format in the
                    // summary is not built here.
                    OccLatentWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    TextProperty strands = new TextProperty(occVirtualWire.Strands);

                    HpdAccessEnd(occVirtualWire);

                    return strands;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public BooleanProperty Insulation
        {
            get
            {
                try
                {
                    OccLatentWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty insulation = new BooleanProperty(occVirtualWire.Insulation);

                    HpdAccessEnd(occVirtualWire);

                    return insulation;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public TextProperty MaterialCode
        {
            get
            {
                try
                {
                    OccLatentWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    TextProperty materialCode = new TextProperty(occVirtualWire.MaterialCode);

                    HpdAccessEnd(occVirtualWire);

                    return materialCode;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// The cross section from graphics display (previously was known as "CoreDiameter_RP").
        /// </summary>
        public AreaProperty CrossSection
        {
            get
            {
                try
                {
                    // The area value is taken from CoreDiameter_RP; the ribbon cable wire wrapper
                    // reads CoreDiameter for the same property.
                    OccLatentWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    AreaProperty crossSection = new AreaProperty(occVirtualWire.CoreDiameter_RP);

                    HpdAccessEnd(occVirtualWire);

                    return crossSection;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    OccLatentWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty outsideDiameter = new LengthProperty(occVirtualWire.OutsideDiameter_RP);

                    HpdAccessEnd(occVirtualWire);

                    return outsideDiameter;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public ColorProperty Color
        {
            get
            {
                try
                {
                    OccLatentWire occVirtualWire = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Color comes from Color_RP; the ribbon cable wire wrapper reads Color_PG for
                    // its Color instead.
                    ColorProperty color = new ColorProperty(occVirtualWire.Color_RP);

                    HpdAccessEnd(occVirtualWire);

                    return color;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public ICableWire ActivateWire(Connection connection)
        {
            // The 'as' cast yields null rather than throwing when ActivateLatentWire returns
            // something that is not an IOccCableWire. There is no try/catch here, so exceptions
            // reach the caller without passing through ExceptionResolver.
            return this.ActivateLatentWire(connection) as IOccCableWire;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Checks run in a fixed order, and each failure throws its own exception type. The API
        /// state is tested first, then the ID lookup, and registration is checked only once a
        /// matching object has been found.
        /// </summary>
        internal OccLatentWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The type pattern fails both when no instance has this ID and when the instance is
            // another occurrence type; both cases give ObjectInvalidException.
            if (!(SelfControler<BaseOccurrence>.FindInstance(_ID) is OccLatentWire occVirtualWire))
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            // Finding the object by ID is not enough: it must also still be registered with its
            // parent organizer, otherwise the wrapper reports it as deleted.
            if (!(occVirtualWire.ParentOrganizer.IsOccRegistered(occVirtualWire)))
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return occVirtualWire;
        }

        /// <summary>
        /// Writes the resolved object's ID back into _ID so the wrapper keeps following that
        /// object; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccLatentWire hpdObject)
        {
            if (!(hpdObject is null))
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
