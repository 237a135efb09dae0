using System;
using System.Collections.Generic;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a Splice component in Workdesk.
    /// </summary>
    public class OccWdSpliceAccessory : BaseWdAccessoryOccurrence, IOccSpliceAccessory
    {
        #region constructor

        internal OccWdSpliceAccessory(string id)
            : base(id)
        {
        }

        #endregion

        #region methods

        /// <summary>
        /// Resolves this wrapper's ID to the live splice in the document and checks that it can be
        /// used. It throws if the API is not initialized, if no occurrence has this ID, or if the
        /// occurrence is no longer registered with its organizer. The dataRequest argument is not
        /// read here.
        /// </summary>
        internal OccSpliceEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            HpdApi api = HpdApi.GetInstance();
            if (api.Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // FindInstance may return an object of another type; the "as" cast turns a wrong type
            // into null, so it is reported the same way as a missing ID.
            OccSpliceEC hpdSplice = OccSpliceEC.FindInstance(this._ID) as OccSpliceEC;
            if (hpdSplice == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An occurrence can still be found by ID after it has been removed from its organizer.
            // This check keeps callers from reading or writing a deleted object.
            if (hpdSplice.ParentOrganizer.IsOccRegistered(hpdSplice) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdSplice;
        }
        /// <summary>
        /// Closes an access begun by HpdAccessBegin. It copies the splice's ID back into this
        /// wrapper so later calls resolve the same object if the ID has changed. A null argument
        /// leaves the stored ID as it is.
        /// </summary>
        internal void HpdAccessEnd(OccSpliceEC hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

        #endregion

        #region Public Interface

        #region Managed Properties

        public override IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return QUADATO.Harness.API.Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                QUADATO.Harness.API.Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the reference designator for this occurrence of the harness accessory in the current workdesk.
        /// This value returns/sets the value of the "RefDes" attribute of component (ns:special) in the EA XML file.
        /// </summary>
        public TextProperty RefDes
        {
            get
            {
                try
                {
                    // Each getter resolves the splice again instead of caching it, so a deleted or
                    // replaced occurrence is caught on every access.
                    OccSpliceEC hpdSplice = HpdAccessBegin(ApiDataReaderRequest.Common);

                    TextProperty ret = new TextProperty(hpdSplice.RefDes);

                    HpdAccessEnd(hpdSplice);

                    return ret;
                }
                catch (Exception ex)
                {
                    // Every failure, including the checks in HpdAccessBegin, passes through
                    // ExceptionResolver, so callers see the API's exception types.
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
            set
            {
                try
                {
                    // Rejects a null TextProperty before the occurrence is touched, so nothing
                    // changes when the argument is invalid.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccSpliceEC hpdSplice = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the write so the storage command receives
                    // both values.
                    string oldValue = hpdSplice.RefDes;
                    string newValue = (string)value.Value;

                    // The property is set by reflection so the same PropertyInfo can be inspected
                    // for its EditorAttribute afterwards.
                    PropertyInfo propInfo = hpdSplice.GetType().GetProperty("RefDes");
                    propInfo.SetValue(hpdSplice, newValue);

                    // When RefDes has no EditorAttribute, an empty name is passed as the last
                    // argument; propInfo.Name is still passed as the property name.
                    object[] attributeList = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propName = propInfo.Name;
                    if (attributeList == null || attributeList.Length == 0)
                    {
                        propName = string.Empty;
                    }

                    // The value has already been assigned through reflection before this command
                    // runs; the command receives the old and new values alongside it.
                    InvokePropertyStorageCommand(hpdSplice, propInfo.Name, oldValue, newValue, propName);

                    HpdAccessEnd(hpdSplice);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }
        /// <summary>
        /// Gets the overall length (VH size) for this occurrence of the harness accessory in the current workdesk.
        /// This value returns the value of the "VhLength" attribute of component (ns:special) in the EA XML file.
        /// </summary>
        public LengthProperty Size
        {
            get
            {
                try
                {
                    OccSpliceEC hpdSplice = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Reads Size_VH, the overall VH size, which the summary maps to the VhLength
                    // attribute.
                    LengthProperty ret = new LengthProperty(hpdSplice.Size_VH);

                    HpdAccessEnd(hpdSplice);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }
        /// <summary>
        /// Gets the fixed extra length for this occurrence of the harness accessory in the current workdesk.
        /// This value returns the value of the "PtFExtraLength" attribute of component (ns:special) in the EA XML file.
        /// </summary>
        public LengthProperty FixedExtraLength
        {
            get
            {
                try
                {
                    OccSpliceEC hpdSplice = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Reads AddOnLength, which the summary maps to the PtFExtraLength attribute.
                    LengthProperty ret = new LengthProperty(hpdSplice.AddOnLength);

                    HpdAccessEnd(hpdSplice);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }
        /// <summary>
        /// Gets the preferred coating for this occurrence of the harness accessory in the current workdesk.
        /// This value returns the value of the "PreferedPlating" attribute of component (ns:special) in the EA XML file.
        /// </summary>
        public TextProperty PreferredCoating
        {
            get
            {
                try
                {
                    OccSpliceEC hpdSplice = HpdAccessBegin(ApiDataReaderRequest.Common);
                    TextProperty ret = new TextProperty(hpdSplice.PreferedPlating);
                    HpdAccessEnd(hpdSplice);
                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets the stripping length for this occurrence of the harness accessory in the current workdesk.
        /// This value returns the value of the "StripLength" attribute of component (ns:special) in the EA XML file.
        /// </summary>
        public LengthProperty StrippingLength
        {
            get
            {
                try
                {
                    OccSpliceEC hpdSplice = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty ret = new LengthProperty(hpdSplice.StripLength);

                    HpdAccessEnd(hpdSplice);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }

        /// <summary>
        /// Gets the cavity size of the part represented by this occurrence in the current workdesk.
        /// This value returns the value of the "CavitySize" attribute of component (ns:special) in the EA XML file.
        /// </summary>
        public LengthProperty CavitySize
        {
            get
            {
                try
                {
                    OccSpliceEC hpdSplice = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty ret = new LengthProperty(hpdSplice.CavitySize);

                    HpdAccessEnd(hpdSplice);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }

        /// <summary>
        /// Gets the embedded length value of the special part represented by this occurrence in the current workdesk.
        /// This value returns the value of the "EmbeddedLength" attribute of component (ns:special) in the EA XML file.
        /// </summary>
        public LengthProperty EmbeddedLength
        {
            get
            {
                try
                {
                    OccSpliceEC hpdSplice = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty ret = new LengthProperty(hpdSplice.EmbededLength);

                    HpdAccessEnd(hpdSplice);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }
        #endregion

        #endregion
    }
}
