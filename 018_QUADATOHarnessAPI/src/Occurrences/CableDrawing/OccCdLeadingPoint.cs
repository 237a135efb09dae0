/*
 * Wraps a cable-drawing leading point that lives on the hpd side. The wrapper keeps only `_ID`.
 * Each property access runs the same sequence: `HpdAccessBegin` resolves and checks the hpd
 * object, the value is read or written, and `HpdAccessEnd` copies the object's ID back. The
 * `AvoidDisplayConfiguration` and `Size` setters write through reflection and then hand the old
 * and new values to `InvokePropertyStorageCommand`. Every failure in the `UserDefinedProperties`,
 * `AvoidDisplayConfiguration` and `Size` accessors is rethrown as whatever
 * `ExceptionResolver.ResolveAllExceptions` returns.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing;

using System;
using System.ComponentModel;
using Common;
using Common.Enums;
using Exceptions;
using Internal;
using ApiProperties;
using ProjectCore;
using Occurrences.Interfaces;
using System.Linq;
using Core;
using Core.Events;
using Core.Props;
using Core.Props.Collections;
using QUADATO.Harness.Common;
using QUADATO.Harness.API.Internal;

/// <summary>
/// Class representing a leading point in cable drawing. A leading point is the 'actual' point after it, there can come further leading points.
/// </summary>
public class OccCdLeadingPoint : BaseCdDrawableOccurrence, ICdControlPoint
{

    #region Constructors

    internal OccCdLeadingPoint(string id) : base(id) { }

    #endregion
    //Doc Type independent code
    #region ICdControlPoint Members

    public ApiLinePattern LinePattern
    {
        get { return this.GetLinePattern(); }
        set { this.SetLinePattern(value); }
    }

    public LengthProperty LineThickness
    {
        get { return this.GetLineThickness(); }
        set
        {
            // A null value is rejected by the validator before `SetLineThickness` is reached.
            Validations.ValidateNonNullArgument(() => new LengthProperty[1] { value });
            this.SetLineThickness(value);
        }
    }

    public ColorProperty Color
    {
        get { return this.GetColor(); }
        set
        {
            Validations.ValidateNonNullArgument(() => new ColorProperty[1] { value });
            this.SetColor(value);
        }
    }

    /// <summary>
    /// Read-only here; there is no setter on this member.
    /// </summary>
    public Transform2DProperty<LengthProperty> Position
    {
        get { return this.GetPosition(); }
    }

    #endregion


    #region Other Members

    /// <summary>
    /// Gets or sets user defined properties.
    /// </summary>
    /// <exception cref="ApiOccurrenceDeletedException">Thrown if the occurrence does not exist.</exception>
    /// <exception cref="ApiUserDefinedPropertyAccessException">Thrown if an underlying Hpd userDefinedProperty cannot be accessed.</exception>
    /// <exception cref="ApiUserDefinedPropertyDuplicateException">Thrown if a user defined property is duplicated.</exception>
    public override System.Collections.Generic.IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
    {
        get
        {
            // This empty list is only returned if nothing is assigned; on success it is replaced
            // by a new list built from the hpd properties on every get.
            System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty> udpList = new();
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                udpList = new(hpdObject.Properties.Select(p => new ApiProperties.UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());

                // Hooking `ListChanged` means edits made to the returned list raise
                // `ChangeUserDefinedProperties` on this occurrence. Each list obtained from an
                // earlier get stays hooked as well.
                udpList.RaiseListChangedEvents = true;
                udpList.ListChanged += this.ChangeUserDefinedProperties;
                this.HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
                throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }

            return udpList;
        }
        set
        {
            try
            {
                // Two entries count as duplicates only if both the `Name` and the runtime type of
                // `Property` match. Two "Color" entries holding the same property type throw.
                // "Color" as a string and "Color" as a boolean pass. This check runs before the
                // hpd object is touched.
                if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    throw new API.Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                var props = new PropertyList();
                props.AddRange((value.ToList()).Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                // The whole hpd property list is replaced, not merged, so entries missing from
                // `value` are dropped.
                hpdObject.Properties = props;

                // The property grid update is raised only after the new list is assigned, with the
                // parent organizer and the member name "Properties".
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, "Properties");
                HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
                throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }

    /// <summary>
    /// Gets whether the leading point should be avoided when applying the display config.
    /// </summary>
    /// <exception cref="ApiOccurrenceDeletedException">Thrown if the occurrence does not exist.</exception>
    public BooleanProperty AvoidDisplayConfiguration
    {
        get
        {
            try
            {
                var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                var result = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                this.HpdAccessEnd(hpdObject);

                return result;
            }
            catch (System.Exception ex)
            {
                throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        set
        {
            try
            {
                // The null check runs before the hpd object is looked up, so a null value never
                // reaches `HpdAccessBegin`.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                // The old value is captured before the reflective set, because it is passed to the
                // storage command afterwards.
                var oldValue = hpdObject.AvoidApplyDisplayConfiguration;
                // This cast throws if `Value` does not hold a bool, and that exception also goes
                // through the resolver.
                var newValue = (bool)value.Value;

                // The property is set through its `PropertyInfo` so that the same `PropertyInfo`
                // also supplies the name and the `EditorAttribute` lookup for the storage command.
                var prop = hpdObject.GetType().GetProperty(nameof(hpdObject.AvoidApplyDisplayConfiguration));
                prop.SetValue(hpdObject, newValue);

                var editorAttributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                // The editor type becomes the property name when an `EditorAttribute` is present,
                // and an empty string otherwise. For example, `AvoidApplyDisplayConfiguration`
                // with no such attribute yields "".
                var editorType = prop.Name;
                if ((editorAttributes == null) || (editorAttributes.Length == 0))
                    editorType = string.Empty;

                this.InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, editorType);

                this.HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
                throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }

    /// <summary>
    /// Gets the size of the leading point.
    /// </summary>
    /// <exception cref="ApiOccurrenceDeletedException">Thrown if the occurrence does not exist.</exception>
    public LengthProperty Size
    {
        get
        {
            try
            {
                var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                // `Size_VH` is read through the `OccCPoint` type and wrapped in a new
                // `LengthProperty` on each get.
                var result = new LengthProperty((Core.Props.ValueHolder)(hpdObject as QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base.OccCPoint).Size_VH);
                this.HpdAccessEnd(hpdObject);

                return result;
            }
            catch (System.Exception ex)
            {
                throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        set
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                // As with the boolean setter, the old value holder is kept so the storage command
                // receives both before and after states.
                var oldValue = hpdObject.Size_VH;
                var newValue = value.GetValueHolder();

                var prop = hpdObject.GetType().GetProperty(nameof(hpdObject.Size_VH));
                prop.SetValue(hpdObject, newValue);

                var editorAttributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                var editorType = prop.Name;
                if ((editorAttributes == null) || (editorAttributes.Length == 0))
                    editorType = string.Empty;

                this.InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, editorType);
                this.HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
                throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }

    #endregion Other Members

    //Doc Type independent code
    #region API_DOCTYPE_DEPENDENT_INTERNAL_FUNCTIONS

    /// <summary>
    /// Begins access to hpd-side object.
    /// </summary>
    ///<param name="dataRequest">Define the data request type.</param> 
    internal QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCLeadingPartEndNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
        // The API state is checked first, so an uninitialised API reports that condition rather
        // than a lookup failure.
        if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

        // Because of the `as` cast, an ID that maps to an occurrence of another type yields null.
        // That case is reported the same way as a missing ID.
        QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCLeadingPartEndNode hpdObject =
            SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID)
                as QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCLeadingPartEndNode;

        if (hpdObject is null)
            throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

        // An object that is found but no longer registered with its parent organizer is treated as
        // deleted, unless it is an `OccBaseNailStatic`.
        if (hpdObject is not null)
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

        return hpdObject;
    }

    /// <summary>
    /// Ends access to hpd-side object.
    /// </summary>
    ///<param name="hpdObject">The Hpd's OccCLeadingPartEndNode object.</param> 
    internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCLeadingPartEndNode hpdObject)
    {
        // Copies the hpd object's ID back into `_ID`, so the wrapper follows whatever ID the
        // object carries after the access.
        if (hpdObject is not null)
            _ID = hpdObject.ID;
    }

    #endregion
}
