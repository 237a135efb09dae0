using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// Specification of a latent wire in the workspace.
	/// 
	/// Brief class description:
	/// OccWsRapidLatentWire (OccRapidLatentWire) is a wire which is placed in the workspace  representing a cable with unassembled wires. As result of activating latent cable should be created an assembled cable.
	/// 
	/// This class provides the following functionality:
	/// ActivateWire
	/// 
	/// 
	/// This class extends the following class(es):  
	/// BaseWsOccurrence, IEquatable<IOccurrence>, IOccRapidLatentWire, ILatentWire, IWireCommon, I3DOccurrence, IOccurrence, IApiObject, IUserDefinedProperties
	/// </summary>
	public class OccWsRapidLatentWire : BaseWsOccurrence, IOccRapidLatentWire
	{
		#region Constructors and Initializers

		/// <summary>
		/// Holds only the occurrence ID. Every property call looks the project object up again
		/// through HpdAccessBegin, so an instance can outlive the occurrence and fail on each later
		/// use.
		/// </summary>
		internal OccWsRapidLatentWire(string id)
			: base(id) { }

		#endregion Constructors and Initializers

		#region API Methods

		/// <inheritdoc />
		public ICableWire ActivateWire(DataStructures.Connection connection)
		{
			// The "as" cast yields null, not an exception, when the activated result is not an
			// IOccRapidCableWire.
			return OccWireExtension.ActivateLatentWire(this, connection) as IOccRapidCableWire;
		}

		#endregion API Methods

		#region Methods and Properties

		#region User Defined Properties
		/// <summary>
		/// The user defined properties of an occurrence.
		/// </summary>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
			set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
		}
		#endregion User Defined Properties

		#region Imprint

		/// <inheritdoc />
		public QUADATO.Harness.API.ApiProperties.TextProperty Imprint
		{
			get
			{
				TextProperty retVal;

				try
				{
					// Fails before reading anything if the API is not initialized, the ID is
					// unknown, or the occurrence was removed from its organizer.
					var QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Transform HPD object value to API value
					retVal = new TextProperty(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.Imprint);

					// Re-reads the ID from the project object so this wrapper follows the
					// occurrence if the ID changed.
					HpdAccessEnd(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj);
				}
				catch (Exception ex)
				{
					// Every failure, including the lookup errors from HpdAccessBegin, is converted
					// by ExceptionResolver before it reaches the caller.
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return retVal;
			}
			set
			{
				try
				{
					// Validations of "set" parameters (like "ID" and others)
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Transform API value to HPD value
					var ValueOld = QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.Imprint;

					// The cast throws if value.Value is not a string. Null passes the cast and is
					// stored as-is.
					var ValueNew = (string)value.Value;

					// Create a value without an undo item. This will be added manually in the	InvokePropertyStorageCommand method.
					var Property = QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.GetType().GetProperty("Imprint");
					// Writing through reflection stores the value without an undo item. Undo is
					// recorded only by the InvokePropertyStorageCommand call below. Removing that
					// call leaves the change impossible to undo.
					Property.SetValue(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj, ValueNew);

					// Inherited attributes count too, because the second argument is true.
					var attributes = Property.GetCustomAttributes(typeof(EditorAttribute), true);
					string editor = Property.Name;

					// The editor name is passed on only when the property carries an
					// EditorAttribute. Otherwise it is passed as empty.
					if (attributes == null || attributes.Length == 0)
						editor = string.Empty;

					// ValueOld must be captured before the SetValue above, because the command
					// needs both states.
					InvokePropertyStorageCommand(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj, Property.Name, ValueOld, ValueNew, editor);

					// This line is skipped when an exception is thrown, so the ID is refreshed
					// only after a successful write.
					HpdAccessEnd(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj);
				}
				catch (Exception ex)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		#endregion

		#region Strands

		/// <inheritdoc />
		public QUADATO.Harness.API.ApiProperties.TextProperty Strands
		{
			get
			{
				TextProperty retVal;

				try
				{
					// Strands is read-only here, so no undo handling is needed.
					var QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Transform HPD object value to API value
					retVal = new TextProperty(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.Strands);

					HpdAccessEnd(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj);
				}
				catch (Exception ex)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return retVal;
			}
		}
		#endregion

		#region Insulation

		/// <inheritdoc />
		public QUADATO.Harness.API.ApiProperties.BooleanProperty Insulation
		{
			get
			{
				BooleanProperty retVal;

				try
				{
					var QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Transform HPD object value to API value
					retVal = new BooleanProperty(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.Insulation);

					HpdAccessEnd(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj);
				}
				catch (Exception ex)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return retVal;
			}
		}
		#endregion

		#region MaterialCode

		/// <inheritdoc />
		public QUADATO.Harness.API.ApiProperties.TextProperty MaterialCode
		{
			get
			{
				TextProperty retVal;

				try
				{
					var QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Transform HPD object value to API value
					retVal = new TextProperty(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.MaterialCode);

					HpdAccessEnd(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj);
				}
				catch (Exception ex)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return retVal;
			}
		}
		#endregion

		#region CrossSection

		/// <inheritdoc />
		public QUADATO.Harness.API.ApiProperties.AreaProperty CrossSection
		{
			get
			{
				AreaProperty retVal;

				try
				{
					var QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Transform HPD object value to API value
					retVal = new AreaProperty(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.CoreDiameter_RP);

					HpdAccessEnd(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj);
				}
				catch (Exception ex)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return retVal;
			}
			set
			{
				try
				{
					// Validations of "set" parameters (like "ID" and others)
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Transform API value to HPD value
					var ValueOld = QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.CoreDiameter_RP;
					// The holder from the API property is stored directly, and the same object is
					// also handed to the undo command.
					var ValueNew = value.GetValueHolder();

					// Create a value without an undo item. This will be added manually in the	InvokePropertyStorageCommand method.
					var Property = QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.GetType().GetProperty("CoreDiameter_RP");
					Property.SetValue(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj, ValueNew);

					var attributes = Property.GetCustomAttributes(typeof(EditorAttribute), true);
					string editor = Property.Name;

					if (attributes == null || attributes.Length == 0)
						editor = string.Empty;

					InvokePropertyStorageCommand(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj, Property.Name, ValueOld, ValueNew, editor);

					HpdAccessEnd(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj);
				}
				catch (Exception ex)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		#endregion

		#region OutsideDiameter

		/// <inheritdoc />
		public QUADATO.Harness.API.ApiProperties.LengthProperty OutsideDiameter
		{
			get
			{
				LengthProperty retVal;

				try
				{
					var QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Transform HPD object value to API value
					retVal = new LengthProperty(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.OutsideDiameter_RP);

					HpdAccessEnd(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj);
				}
				catch (Exception ex)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return retVal;
			}
			set
			{
				try
				{
					// Validations of "set" parameters (like "ID" and others)
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Transform API value to HPD value
					var ValueOld = QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.OutsideDiameter_RP;
					// The same pattern as CrossSection applies: ValueOld is read before the write,
					// and undo is recorded manually afterwards.
					var ValueNew = value.GetValueHolder();

					// Create a value without an undo item. This will be added manually in the	InvokePropertyStorageCommand method.
					var Property = QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.GetType().GetProperty("OutsideDiameter_RP");
					Property.SetValue(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj, ValueNew);

					var attributes = Property.GetCustomAttributes(typeof(EditorAttribute), true);
					string editor = Property.Name;

					if (attributes == null || attributes.Length == 0)
						editor = string.Empty;

					InvokePropertyStorageCommand(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj, Property.Name, ValueOld, ValueNew, editor);

					HpdAccessEnd(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj);
				}
				catch (Exception ex)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		#endregion

		#region Color

		/// <inheritdoc />
		public QUADATO.Harness.API.ApiProperties.ColorProperty Color
		{
			get
			{
				ColorProperty retVal;

				try
				{
					var QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Transform HPD object value to API value
					retVal = new ColorProperty(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.Color_RP);

					HpdAccessEnd(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj);
				}
				catch (Exception ex)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return retVal;
			}
			set
			{
				try
				{
					// Validations of "set" parameters (like "ID" and others)
					Validations.ValidateNonNullArguments(() => new object[] { value });

					var QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj = HpdAccessBegin(ApiDataReaderRequest.Common);

					// Transform API value to HPD value
					var ValueOld = QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.Color_RP;
					// The cast throws if value.Value is not a System.Drawing.Color. The colour is
					// wrapped in a FlexColor because Color_RP holds that type.
					var ValueNew = new QUADATO.Harness.MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);

					// Create a value without an undo item. This will be added manually in the	InvokePropertyStorageCommand method.
					var Property = QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj.GetType().GetProperty("Color_RP");
					Property.SetValue(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj, ValueNew);

					var attributes = Property.GetCustomAttributes(typeof(EditorAttribute), true);
					string editor = Property.Name;

					if (attributes == null || attributes.Length == 0)
						editor = string.Empty;

					InvokePropertyStorageCommand(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj, Property.Name, ValueOld, ValueNew, editor);

					HpdAccessEnd(QUADATO_Harness_Project_Core_Occurrences_Designer_OccLatentWire_obj);
				}
				catch (Exception ex)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		#endregion

		#region Methods

		internal QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLatentWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// This is checked on every access, so no cached state is used while the API is shut
			// down or not yet started.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

			// Find the corresponding instance in the project for this object.
			var project_instance = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLatentWire;
			// The null result covers two cases: the ID is not found, or the ID belongs to an
			// occurrence that is not an OccLatentWire.
			if (project_instance == null)
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

			// Check if this object is deleted from the project.
			if (!project_instance.ParentOrganizer.IsOccRegistered(project_instance))
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

			// Callers must pass the returned object to HpdAccessEnd once their access succeeds.
			return project_instance;
		}

		internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLatentWire hpdObject)
		{
			// Null is ignored, so the stored ID stays unchanged.
			if (hpdObject != null)
				_ID = hpdObject.ID;
		}

		#endregion Methods
		#endregion // Methods and Properties
	}
}
