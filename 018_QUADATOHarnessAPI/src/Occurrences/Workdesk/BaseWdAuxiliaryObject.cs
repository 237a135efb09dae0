using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Plugins.Core;
using ProjectCore = QUADATO.Harness.ProjectCore;
using System;
using System.Collections.Generic;
using HpdApiValidations = QUADATO.Harness.API.Common.OccurrencePropertyExtension;
using OccInnerType = QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseGraphOccWsp;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// Contains all general properties of an <see cref="Occurrence"/> thats considered being an
	/// <see cref="IAuxiliaryObjectBase"/> in the workdesk.
	/// </summary>
	[Tested]
	public abstract class BaseWdAuxiliaryObject : BaseWdOccurrence, IAuxiliaryObjectBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseWdAuxiliaryObject"/> class.
		/// This constructor is only used by the wrapper framework internally.
		/// </summary>
		/// <param name="id">Internal ID of the Occurrence.</param>
		internal BaseWdAuxiliaryObject(string id) : base(id)
		{
		}

		/// <summary>
		/// Safely retrieves the wrapped HPD data object and ensures its validity.
		/// Call this method before accessing properties of the HPD object.
		/// </summary>
		/// <param name="dataRequest">Define - common or centralized - if the object is opened in common or centralized mode.
		/// </param>
		/// <returns>The wrapped HPD object.</returns>
		internal new OccInnerType HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// This hides the base HpdAccessBegin so that the properties below get the
			// BaseGraphOccWsp type. The check order is the same: API state, then existence, then
			// registration.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

            // An occurrence that exists but is not a BaseGraphOccWsp fails the cast and is
            // reported as missing.
            OccInnerType hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccInnerType;
			if (hpdObject == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			// An object that was found but is no longer registered in its organizer counts as
			// deleted.
			if (hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) == false)
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}

			return hpdObject;
		}

		/// <summary>
		/// Safely ends access to a wrapped HPD data object.
		/// </summary>
		/// <param name="hpdObject">HpdObject, which has been returned by a method HpdAccessBegin.</param>
		internal new void HpdAccessEnd(OccInnerType hpdObject)
		{
			if (hpdObject != null)
			{
				// The wrapper's ID is refreshed from the object after access, and a null argument
				// leaves it unchanged.
				this._ID = hpdObject.ID;
			}
		}

		#region Occurrence implementation

		/// <inheritdoc />
		/// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">Thrown if the API is not initialized.</exception>
		/// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if the backing occurrence could not be found. Report this issue if that happens.</exception>
		/// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown if the backing occurrence has been deleted from the API.</exception>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			// Unlike ActiveDimensionStyle, auxiliary objects support user-defined properties
			// through the shared extension helpers.
			get { return this.GetUserDefinedProperties(); }
			set { this.SetUserDefinedProperties(value); }
		}

		#endregion Occurrence implementation

		#region BaseOccurrece Properties

		/// <summary>
		/// Indicates whether the occurrence can be selected by user.
		/// </summary>
		[Documentation(DocumentationTag.Property, ApiChangeState.New, "1.13.0.0", EnumName = nameof(BaseWdAuxiliaryObject.Selectable))]
		public BooleanProperty Selectable
		{
			get
			{
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					var result = new BooleanProperty(hpdObject.Selectable);
					HpdAccessEnd(hpdObject);
					return result;
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}

			set
			{
				try
				{
					// A null argument is rejected before the occurrence is opened.
					Validations.ValidateNonNullArguments(() => value);

					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

					var oldValue = hpdObject.Selectable;
					var newValue = value.Value;
					System.Reflection.PropertyInfo prop = hpdObject.GetType().GetProperty("Selectable");
					prop.SetValue(hpdObject, newValue);
					// The storage path is the property name only if the property has an
					// EditorAttribute. Otherwise it is the empty string.
					var descriptionArray = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					var path = prop.Name;

					if (descriptionArray == null || descriptionArray.Length == 0)
					{
						path = string.Empty;
					}

					// The value is assigned before the command is recorded, and the command holds
					// both the old and new values for undo.
					InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, path);

					HpdAccessEnd(hpdObject);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		#endregion BaseOccurrece Properties

		#region I3DOccurrence API

		[Documentation(DocumentationTag.Method, ApiChangeState.New, "1.13.0.0", EnumName = nameof(BaseWdAuxiliaryObject.Exportable3D))]
		public BooleanProperty Exportable3D
		{
			get
			{
				return HpdApiValidations.GetExportable3D(this);
			}

			set
			{
				// This validation runs outside any try block, so its exception reaches the caller
				// without passing through ExceptionResolver.
				Validations.ValidateNonNullArguments(() => value);

				HpdApiValidations.SetExportable3D(this, value);
			}
		}

		#endregion I3DOccurrence API

	}
}
