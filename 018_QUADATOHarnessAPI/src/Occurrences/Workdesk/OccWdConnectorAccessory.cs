/*
 * Wraps a workdesk connector accessory occurrence. Its user-defined properties go through the
 * shared helper, and its RefDes text goes through the HPD object. Each RefDes access resolves the
 * HPD OccConnectorEC from the stored ID with HpdAccessBegin, reads or writes the field, then calls
 * HpdAccessEnd, which copies the object's current ID back into _ID. Writes are made by reflection
 * and reported to InvokePropertyStorageCommand with the old value, the new value and a category
 * based on the editor attribute. Failures are rethrown through ExceptionResolver.
 */
#region Initialization

using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Workdesk;
using QUADATO.Harness.API.DataStructures;


using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Properties;

using HPD = QUADATO.Harness.ProjectCore;

#endregion

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Connector accessory occurrence in a workdesk.
    /// </summary>
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Workdesk.BaseWdAccessoryOccurrence" />
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Interfaces.IOccConnectorAccessory" />
    public class OccWdConnectorAccessory : BaseWdAccessoryOccurrence, IOccConnectorAccessory
    {
        #region IUserDefinedProperties Members

        /// <inheritdoc />
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Delegates to the helper shared with the other workdesk occurrences; this class
            // stores nothing itself.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        #endregion

        #region IOccConnectorAccessory Members

        /// <summary>
        /// Reference designator text of the HPD accessory. The setter casts value.Value to string
        /// before writing it.
        /// </summary>
        public TextProperty RefDes
        {
            get
            {
                TextProperty result;

                try
                {
                    // Throws before RefDes is read if the API state, the ID lookup or the
                    // registration check fails.
                    HPD.Occurrences.Designer.OccConnectorEC itsHpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    result = new TextProperty(itsHpdObj.RefDes);

                    HpdAccessEnd(itsHpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }

            set
            {
                try
                {
                    // Inside the try, so a null argument is also converted by ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    HPD.Occurrences.Designer.OccConnectorEC itsHpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read before SetValue so the storage command receives the value that was
                    // replaced.
                    var oldValue = itsHpdObj.RefDes;
                    var newValue = (string)value.Value;

                    var prop = itsHpdObj.GetType().GetProperty("RefDes");
                    prop.SetValue(itsHpdObj, newValue);

                    // An EditorAttribute on RefDes, direct or inherited, makes the category
                    // "RefDes"; without one the category is an empty string.
                    var attributes = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var propertyCategory = prop.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propertyCategory = string.Empty;
                    }

                    // Called after the write and before HpdAccessEnd, while the changed HPD object
                    // is still at hand.
                    InvokePropertyStorageCommand(itsHpdObj, prop.Name, oldValue, newValue, propertyCategory);

                    HpdAccessEnd(itsHpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The ID given here is what HpdAccessBegin searches for; HpdAccessEnd may later replace
        /// it.
        /// </summary>
        internal OccWdConnectorAccessory(string id)
            : base(id)
        {

        }

        #endregion

        #region HPD Adapters

        /// <summary>
        /// Provides standard mechanism for restricted access to HPD objects.
        /// </summary>
        /// <param name="dataRequest">The request level information.</param>
        ///<remarks>
        ///This method does not support multithreaded execution.
        ///<para>
        /// <b> Note: Any call to this method must be paired with the call to method <see cref="HpdAccessEnd"/>.
        /// If this does not happen, the new instance of an object is not freed and will cause dirt in the memory.</b>
        /// </para>
        /// </remarks>
        internal HPD.Occurrences.Designer.OccConnectorEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Any API state other than Initialized stops the call before a lookup.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException(
                    string.Format("API is not in the 'initialized' state."));
            }

            // An object of another occurrence type casts to null and is reported the same way as a
            // missing ID.
            HPD.Occurrences.Designer.OccConnectorEC itsHpdObj = HPD.SelfControler<HPD.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.Occurrences.Designer.OccConnectorEC;

            if (null == itsHpdObj)
            {
                throw new ObjectInvalidException(string.Format("Occurrence with this ID ({0}) does not exist.",
                                                               _ID));
            }

            // A found object that is no longer registered with its parent organizer raises
            // OccurrenceDeletedException.
            if (false == itsHpdObj.ParentOrganizer.IsOccRegistered(itsHpdObj))
            {
                throw new OccurrenceDeletedException(string.Format(
                    "Occurrence ({0}) is deleted from this document. It is no more valid.", _ID));
            }

            return itsHpdObj;
        }

        /// <summary>
        /// Ends an access started by HpdAccessBegin; a null argument is ignored.
        /// </summary>
        internal void HpdAccessEnd(HPD.Occurrences.Designer.OccConnectorEC hpdObject)
        {
            if (null != hpdObject)
            {
                // Keeps _ID equal to the HPD object's current ID, so the next HpdAccessBegin looks
                // the object up under that value.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
