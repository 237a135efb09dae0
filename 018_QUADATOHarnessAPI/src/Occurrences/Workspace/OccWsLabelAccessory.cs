/*
 * Exposes a label occurrence in the workspace through an API object that holds only an occurrence
 * ID. HpdAccessBegin resolves and checks the core label before each access, and HpdAccessEnd
 * refreshes _ID afterwards. The Customized flag controls editing: the Text setter refuses to write
 * unless Customized is true. Both setters record the change through InvokePropertyStorageCommand
 * with the old and new values. Color is read-only.
 */
using System.Collections.Generic;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.ApiProperties;

using HpdOccurrence = QUADATO.Harness.ProjectCore.Occurrences;
using HPD = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Represents a Label EC in Workspace
    /// </summary>
    public class OccWsLabelAccessory : BaseWsAccessoryOccurrence, Interfaces.IOccLabelAccessory
    {
        internal OccWsLabelAccessory(string id)
            : base(id)
        {
        }

        #region User defined properties
        /// <see cref="QUADATO.Harness.API.Occurrences.IUserDefinedProperties.UserDefinedProperties"/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
        #endregion //User defined properties

        /// <summary>
        /// Checks the API state, resolves the ID to an OccLabelEC and requires the label to still
        /// be registered with its organizer. The exceptions thrown differ per failure.
        /// </summary>
        internal HPD.OccLabelEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized )
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The "as" cast makes an unknown ID and an ID of another occurrence type look the
            // same. Both lead to ObjectInvalidException.
            HPD.OccLabelEC returnValue = SelfControler<HpdOccurrence.BaseOccurrence>.FindInstance(this._ID) as HPD.OccLabelEC;

            if (returnValue == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");


            if (!(returnValue.ParentOrganizer.IsOccRegistered(returnValue)))
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");

            return returnValue;

        }

        internal void HpdAccessEnd(HPD.OccLabelEC hpdObject)
        {
            // this method updates the ID of the occurrence object
            // ID may change as a result of various commands.

            if (hpdObject == null) return;
            this._ID = hpdObject.ID;
        }

        #region Properties
        /// <summary>
        /// Indicates whether the label text has been customized by the user.
        /// </summary>
        public BooleanProperty Customized
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    HPD.OccLabelEC hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name Customized maps to the core property CustomizedText.
                    returnValue = new BooleanProperty(hpdObject.CustomizedText);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
            set
            {

                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HPD.OccLabelEC hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldVal = hpdObject.CustomizedText;
                    // The cast throws if value.Value is null or not a bool. This happens before
                    // anything is written, and the catch below passes it on.
                    bool newVal = (bool)value.Value;

                    // The property is found by its name string, so this name has to match the core
                    // property read two lines above.
                    var pi = hpdObject.GetType().GetProperty("CustomizedText");
                    pi.SetValue(hpdObject, newVal);

                    var attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string attributeName = pi.Name;
                    // Unlike the cable unit setters, a missing EditorAttribute here does not give
                    // an empty string. The fixed name "LabelTextPG" is passed to the storage
                    // command instead.
                    if (attributes == null || attributes.Length == 0)
                    {
                        attributeName = "LabelTextPG";//bool attribute missing issue
                    }

                    //property storage support to register the properetries                    
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldVal, newVal, attributeName);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion Properties

        /// <summary>
        /// Gets or sets the text of the label.
        /// </summary>
        public TextProperty Text
        {
            get
            {
                TextProperty returnValue;
                try
                {
                    HPD.OccLabelEC hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new TextProperty(hpdObject.LabelText);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    // This getter alone gives ResolveAllExceptions an extra exception type
                    // argument. Any change to how errors are reported here should take that call
                    // into account.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException));
                }
                return returnValue;
            }
            set
            {

                try
                {
                    // Reading Customized goes through its own getter, so this performs a separate
                    // core lookup and ID refresh before the write. When Customized is false,
                    // PropertyIsNotEnabledException is thrown and the text is left unchanged.
                    if (!(bool)Customized.Value)
                    {
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }

                    // The lookup comes after the Customized check. Because that check already
                    // refreshed _ID, this resolves the same occurrence.
                    HPD.OccLabelEC hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    string oldVal = hpdObject.LabelText;
                    // The argument itself is not checked for null, so a null value throws when
                    // Value is read. The catch below passes that exception on.
                    string newVal = (string)value.Value;

                    // The attribute name argument is null for the text change, whereas the
                    // Customized setter passes a name.
                    var pi = hpdObject.GetType().GetProperty("LabelText");
                    pi.SetValue(hpdObject, newVal);

                    //property storage support to register the properetries                    
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldVal, newVal, null);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the color of the Label.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty returnValue;
                try
                {
                    HPD.OccLabelEC hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads the core Color into a new ColorProperty. No setter exists, so the
                    // label color cannot be changed through this class.
                    returnValue = new ColorProperty(hpdObject.Color);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
        }
    }
}
