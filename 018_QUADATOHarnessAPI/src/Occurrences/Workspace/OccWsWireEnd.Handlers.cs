using QUADATO.Harness.API.Exceptions;
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.Internal.Factories;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// Holds the implementation of OccWsWireEnd.
	/// </summary>
	public class OccWsWireEnd : BaseWsOccurrence, Interfaces.IOccWireEnd, Interfaces.IOccNodeEnd, Interfaces.ICoatable, Interfaces.INode, Interfaces.I3DOccurrence, Interfaces.IOccurrence, API.Interfaces.IApiObject, Interfaces.IUserDefinedProperties, IEquatable<Interfaces.IOccurrence>
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="OccWsWireEnd"/> class.
		/// </summary>
		/// <param name="id">The ID.</param>
		internal OccWsWireEnd(string id)
            : base(id)
        {
        }
        #endregion

        #region utility methods
        /// <summary>
        /// This method will initiate the hpd access by fetching the appropriate hpd object.
        /// <br/> Check <see cref="HpdAccessEnd"/> for necessary operation update.
		/// </summary>
        /// <param name="dataRequest">The data request.</param>
        /// <returns></returns>
        internal ProjectCore.Occurrences.Designer.OccNode HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
			// 1) Check initialization state of API plugin
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				// Every accessor goes through this method, so no member reads or writes the
				// document while the plugin is not initialized.
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

            // 2) Check whether the instance of the underlying hpd object exists
            ProjectCore.Occurrences.Designer.OccNode hpdObj =
                ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Designer.OccNode;
			// The "as" cast also yields null when the ID belongs to an occurrence that is not an
			// OccNode. A wrong type is therefore reported the same way as an unknown ID.
			if (hpdObj == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			// 3) Check, if the hpd object was deleted from it's hpd document
			if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
			{
				// The occurrence can still be found by ID after it is removed from its document.
				// Only the organizer's registration tells a live occurrence from a deleted one.
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}

            return hpdObj;
        }

        /// <summary>
        /// This method will update the underlying hpd object with the current details of object.
		/// <br/> Check <see cref="HpdAccessBegin"/> for necessary prelimenary operations.
        /// </summary>
        /// <param name="hpdObject">The HPD object.</param>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Designer.OccNode hpdObject)
        {
            // This takes the ID back from the hpd object, so the wrapper keeps pointing at it if
            // its ID changed during the access. A null object leaves the stored ID as it is.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value determining whether the stripping length of the underlying occurrence is user defined.
        /// </summary>
        /// <value>The <see cref="T:API.ApiProperties.BooleanProperty"/>.</value>
        ///<exception cref="HpdApiNotInitializedException">HPD API is not initialized completely.</exception>
        ///<exception cref="ObjectInvalidException">Shell wire end object reference is invalid.</exception>
        ///<exception cref="OccurrenceDeletedException">Occurrence was deleted from the context document.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions">Exception from stack.</exception>
        public ApiProperties.BooleanProperty UserDefinedStrippingLength
        {
            get
            {
                try
                {
                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    ApiProperties.BooleanProperty result = new ApiProperties.BooleanProperty(hpdObj.CustomizeStripLength);
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception err)
                {
                    // Any failure, including the checks in HpdAccessBegin, leaves as whatever
                    // ResolveAllExceptions returns. HpdAccessEnd is skipped in that case, so the
                    // stored ID is not refreshed.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
            set
            {
                try
                {
                    // Only the property object itself is checked for null. A Value that is not a
                    // bool fails at the unboxing cast below with InvalidCastException.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The old value must be read before SetValue. Otherwise the storage command
                    // would receive the new value twice and undoing it would change nothing.
                    var oldHolder = hpdObj.CustomizeStripLength;
                    var newHolder = (bool)value.Value;

                    System.Reflection.PropertyInfo propInfo = hpdObj.GetType().GetProperty("CustomizeStripLength");
                    propInfo.SetValue(hpdObj, newHolder);

                    // The property name is passed as display name only when the property carries
                    // an EditorAttribute. Without one, an empty string is passed instead.
                    object[] attributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string localizedDisplayName = propInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        localizedDisplayName = string.Empty;
                    }
                    // The command is created after SetValue, so the object already holds the new
                    // value. The old value travels with the command for undo.
                    InvokePropertyStorageCommand(hpdObj, propInfo.Name, oldHolder, newHolder, localizedDisplayName);

                    //End hpd access
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception err)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
        }

        /// <summary>
        /// Gets a value determining whether the underlying occurrence is coatable or not.
        /// </summary>
        /// <value>The <see cref="T:API.ApiProperties.BooleanProperty"/>.</value>
        ///<exception cref="HpdApiNotInitializedException">HPD API is not initialized completely.</exception>
        ///<exception cref="ObjectInvalidException">Shell wire end object reference is invalid.</exception>
        ///<exception cref="OccurrenceDeletedException">Occurrence was deleted from the context document.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions">Exception from stack.</exception>
        public ApiProperties.BooleanProperty Coating
        {
            get
            {
                try
                {
                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    ApiProperties.BooleanProperty result = new ApiProperties.BooleanProperty(hpdObj.Coating);
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception err)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
            set
            {
                try
                {
                    // This is the same null check as in UserDefinedStrippingLength. A non-bool
                    // Value still fails at the cast below.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The old value is captured before the write for the same reason as in
                    // UserDefinedStrippingLength.
                    var oldHolder = hpdObj.Coating;
                    var newHolder = (bool)value.Value;

                    System.Reflection.PropertyInfo propInfo = hpdObj.GetType().GetProperty("Coating");
                    propInfo.SetValue(hpdObj, newHolder);

                    object[] attributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string localizedDisplayName = propInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        localizedDisplayName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propInfo.Name, oldHolder, newHolder, localizedDisplayName);

                    //End hpd access
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception err)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
        }

        /// <summary>
        /// Gets the outside diameter of pin.
        /// </summary>
        /// <value>The <see cref="T:API.ApiProperties.LengthProperty"/>.</value>
        ///<exception cref="HpdApiNotInitializedException">HPD API is not initialized completely.</exception>
        ///<exception cref="ObjectInvalidException">Shell wire end object reference is invalid.</exception>
        ///<exception cref="OccurrenceDeletedException">Occurrence was deleted from the context document.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions">Exception from stack.</exception>
        public ApiProperties.LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    ApiProperties.LengthProperty result = new ApiProperties.LengthProperty(hpdObj.OutsideDiameter);
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception err)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
        }

        /// <summary>
        /// Gets the wire name.
        /// </summary>
        /// <value>The <see cref="T:API.ApiProperties.TextProperty"/>.</value>
        ///<exception cref="HpdApiNotInitializedException">HPD API is not initialized completely.</exception>
        ///<exception cref="ObjectInvalidException">Shell wire end object reference is invalid.</exception>
        ///<exception cref="OccurrenceDeletedException">Occurrence was deleted from the context document.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions">Exception from stack.</exception>
        public ApiProperties.TextProperty WireName
        {
            get
            {
                try
                {
                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    ApiProperties.TextProperty result = new ApiProperties.TextProperty(hpdObj.WireName);
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception err)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
        }

        /// <summary>
        /// Gets the opposite pin i.e., the node.
        /// <c>null</c> incase there is not node at this end.
        /// </summary>
        /// <value>The opposite pin.</value>
        public Interfaces.IPinBase OppositePin
        {
            get
            {
                // The lookup is not wrapped in try/catch here. Its exceptions are not passed
                // through ResolveAllExceptions by this property.
                return Common.OccNodeExtensions.GetOppositePin(this);
            }
        }

        /// <summary>
        /// Gets the connected pin.<br /> <c>null</c> incase there is no pin at this end.
        /// </summary>
        /// <value>The connected pin.</value>
        public Interfaces.IPinBase ConnectedPin
        {
            get
            {
                return Common.OccNodeExtensions.GetConnectedPin(this);
            }
        }

        /// <summary>
        /// Gets the cross section <see cref="ApiProperties.AreaProperty"/>.
        /// </summary>
        ///<exception cref="HpdApiNotInitializedException">HPD API is not initialized completely.</exception>
        ///<exception cref="ObjectInvalidException">Shell wire end object reference is invalid.</exception>
        ///<exception cref="OccurrenceDeletedException">Occurrence was deleted from the context document.</exception>
        public ApiProperties.AreaProperty CrossSection
        {
            get
            {
                try
                {
                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    ApiProperties.AreaProperty result = new ApiProperties.AreaProperty(hpdObj.CoreDiameter);
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception err)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
        }

		/// <summary>
		/// Gets and Sets the user defined properties.
		/// </summary>
		/// <value>List of <see cref="ApiProperties.UserDefinedProperty"/>.</value>
		public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
			}

			set
			{
				Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
			}
		}

        /// <summary>
        /// Gets or sets the stripping length.
        /// </summary>
        /// <value>The <see cref="ApiProperties.LengthProperty"/>.</value>
        ///<exception cref="HpdApiNotInitializedException">HPD API is not initialized completely.</exception>
        ///<exception cref="ObjectInvalidException">Shell wire end object reference is invalid.</exception>
        ///<exception cref="OccurrenceDeletedException">Occurrence was deleted from the context document.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions">Exception from stack.</exception>
        ///<exception cref="PropertyIsNotEnabledException">This property is not enabled yet. Please check the appropriate editor.</exception>
        public ApiProperties.LengthProperty StrippingLength
        {
            get
            {
                try
                {
                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    Core.Props.ValueHolder valHolder;

                    valHolder = hpdObj.StripLength;
                    ApiProperties.LengthProperty result = new ApiProperties.LengthProperty(valHolder);
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception err)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
            set
            {
                try
                {
                    // The flag is read through its public getter, which runs its own access
                    // checks. An invalid or deleted occurrence therefore fails here, before any
                    // value is touched.
                    if (!(Boolean)UserDefinedStrippingLength.Value)
                    {
                        // Stripping length is writable only while UserDefinedStrippingLength is
                        // true, so callers have to set that flag first.
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }

                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldHolder = hpdObj.StripLength;
                    var newHolder = value.GetValueHolder();

                    System.Reflection.PropertyInfo propInfo = hpdObj.GetType().GetProperty("StripLength");
                    propInfo.SetValue(hpdObj, newHolder);

                    // No display name is passed here, unlike the boolean setters, which pass
                    // either the property name or an empty string.
                    InvokePropertyStorageCommand(hpdObj, propInfo.Name, oldHolder, newHolder, null);

                    //End hpd access
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception err)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
        }

        /// <summary>
        /// Gets or sets the length of the coating.
        /// </summary>
        /// <value>The <see cref="ApiProperties.LengthProperty"/>.</value>
        ///<exception cref="HpdApiNotInitializedException">HPD API is not initialized completely.</exception>
        ///<exception cref="ObjectInvalidException">Shell wire end object reference is invalid.</exception>
        ///<exception cref="OccurrenceDeletedException">Occurrence was deleted from the context document.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions">Exception from stack.</exception>
        ///<exception cref="PropertyIsNotEnabledException">This property is not enabled yet. Please check the appropriate editor.</exception>
        public ApiProperties.LengthProperty CoatingLength
        {
            get
            {
                try
                {
                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    ApiProperties.LengthProperty result = new ApiProperties.LengthProperty(hpdObj.CoatingLength);
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception err)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
            set
            {
                try
                {
                    // Coating must be switched on before a coating length can be written, so
                    // callers have to set Coating first.
                    if (!(Boolean)Coating.Value)
                    {
                        throw new PropertyIsNotEnabledException("Coating is not enabled.");
                    }

                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldHolder = hpdObj.CoatingLength;
                    var newHolder = value.GetValueHolder();

                    System.Reflection.PropertyInfo propInfo = hpdObj.GetType().GetProperty("CoatingLength");
                    propInfo.SetValue(hpdObj, newHolder);
                    InvokePropertyStorageCommand(hpdObj, propInfo.Name, oldHolder, newHolder, null);

                    //End hpd access
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception err)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
        }

        /// <summary>
        /// Gets or sets the coating material.
        /// </summary>
        /// <value><see cref="ApiProperties.TextProperty"/>.</value>
        ///<exception cref="HpdApiNotInitializedException">HPD API is not initialized completely.</exception>
        ///<exception cref="ObjectInvalidException">Shell wire end object reference is invalid.</exception>
        ///<exception cref="OccurrenceDeletedException">Occurrence was deleted from the context document.</exception>
        ///<exception cref="QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions">Exception from stack.</exception>
        public ApiProperties.TextProperty CoatingMaterial
        {
            get
            {
                try
                {
                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // ToString gives the enum member name, which the setter parses back. A value
                    // read here can be written back unchanged.
                    ApiProperties.TextProperty result = new ApiProperties.TextProperty(hpdObj.CoatingMaterial.ToString());
                    HpdAccessEnd(hpdObj);
                    return result;
                }
                catch (Exception err)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
            set
            {
                try
                {
                    var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldHolder = hpdObj.CoatingMaterial;
                    // Enum.Parse here is case-sensitive and throws ArgumentException for a name
                    // that is not a member of CoatingMaterial. It also accepts a numeric string
                    // and maps it by value. A null Value throws ArgumentNullException. All of
                    // these leave through ResolveAllExceptions.
                    var newHolder = (Core.LibEntities.Enums.CoatingMaterial)Enum.Parse(typeof(Core.LibEntities.Enums.CoatingMaterial), (string)value.Value);

                    System.Reflection.PropertyInfo propInfo = hpdObj.GetType().GetProperty("CoatingMaterial");
                    propInfo.SetValue(hpdObj, newHolder);
                    InvokePropertyStorageCommand(hpdObj, propInfo.Name, oldHolder, newHolder, null);

                    //End hpd access
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception err)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
                }
            }
        }
        #endregion

        #region Methods

		/// <summary>
		/// Gets the <see cref="Interfaces.IWire"/>.
		/// <br /> <c>null</c> in case of stranded wires.
		/// </summary>
		/// <returns><see cref="Interfaces.IWire"/>.</returns>
		public Interfaces.IWire GetWire()
        {
            try
            {
                WsOccsFactory occFactory = new WsOccsFactory();
                // This asks for Full data, unlike the property accessors, which use Common.
                var hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Full);
                // The "as" cast turns a wire that is not a BaseOccurrence into null. The cast to
                // BaseWsWire lets null through but throws InvalidCastException if the factory
                // returns an object of another type.
                BaseWsWire apiObj = (BaseWsWire)occFactory.GetApiOccurrence(hpdObj.GetWire() as ProjectCore.Occurrences.BaseOccurrence);
                HpdAccessEnd(hpdObj);
                return apiObj;
            }
            catch (Exception err)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(err);
            }
        }
        #endregion

        #region ICableProjectable Member
        /// <summary>
        /// gets the control path associated with this wire end.
        /// </summary>
        /// <returns>The associated control path</returns>
        public Interfaces.IControlPathWithEnds GetParentPath()
        {
            // The parent path is the wire itself, so this returns null wherever GetWire does.
            return GetWire();
        }
        #endregion

	}
}
