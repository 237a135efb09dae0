/*
 * Wraps a core support control point as a workdesk auxiliary point, keeping only its ID and
 * resolving the core object through HpdAccessBegin on each access. Position and rotation go to
 * shared translate and rotate extensions after a non-null check. Color is read and written
 * directly on the core object. A color write sets the core property by reflection, then passes the
 * old and new values to InvokePropertyStorageCommand so the change is recorded with an undo title.
 * Errors from any step are rethrown through ExceptionResolver.ResolveAllExceptions.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// Auxiliary <see cref="IOccAuxiliaryPoint">occurrence</see> used only for 3D graphical representation of points in <see cref="OccWdCablingDevice">cabling device</see>.
	/// </summary>
	public class OccWdAuxiliaryPoint : BaseWdAuxiliaryObject, IOccAuxiliaryPoint
	{
		/// <summary>
		/// Implementation of <see cref="IUserDefinedProperties.UserDefinedProperties"/>.
		/// </summary>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
			set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
		}

		/// <summary>
		/// Gets and sets position of the auxiliary point.
		/// </summary>
		public TransformProperty<LengthProperty> Position
		{
			get { return TranslatableExtensions.GetPosition(this); }
			// A null value is rejected before the position extension is called. The rotation
			// setter below follows the same rule.
			set { Validations.ValidateNonNullArguments(() => new object[] { value }); TranslatableExtensions.SetPosition(this, value); }
		}

		/// <summary>
		/// Gets and sets rotation angle set to auxiliary point.
		/// </summary>
		public TransformProperty<AngleProperty> Rotation
		{
			get { return RotatableExtensions.GetRotation(this); }
			set { Validations.ValidateNonNullArguments(() => new object[] { value }); RotatableExtensions.SetRotation(this, value); }
		}

		/// <summary>
		/// Gets and sets a <see cref="UldColor">color</see> of the auxiliary point.
		/// </summary>
		public ColorProperty Color
		{
			get
			{
				ColorProperty result;
				try
				{
					var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new ColorProperty(hpdOcc.Color);
					HpdAccessEnd(hpdOcc);
				}
				catch (System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
			set
			{
				try
				{
					// Validation sits inside the try, so a null value also comes out through
					// ExceptionResolver.
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

					// The old color is captured before the write so the storage command receives
					// both values.
					var hpdOldValue = hpdOcc.Color;
					// The API value is cast to System.Drawing.Color and wrapped in a FlexColor. A
					// value of another type makes the cast throw, and the catch handles it.
					var hpdNewValue = new QUADATO.Harness.MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);
					var property = hpdOcc.GetType().GetProperty("Color");
					property.SetValue(hpdOcc, hpdNewValue);

					// The undo title is the property name only when Color carries an
					// EditorAttribute, searched with inheritance. Without one, the title is the
					// empty string.
					object[] attributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					string undoTitle = property.Name;
					if (attributes == null || attributes.Length == 0)
						undoTitle = string.Empty;

					InvokePropertyStorageCommand(hpdOcc, property.Name, hpdOldValue, hpdNewValue, undoTitle);
					HpdAccessEnd(hpdOcc);
				}
				catch (System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		internal OccWdAuxiliaryPoint(string id)
			: base(id)
		{ }
		
		internal OccSupportControlPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			// A found object of another core type becomes null through the as cast and is reported
			// as not existing.
			OccSupportControlPoint hpdOcc = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccSupportControlPoint;
			if (hpdOcc == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
			}
			if (!hpdOcc.ParentOrganizer.IsOccRegistered(hpdOcc))
			{
				throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
			}
			return hpdOcc;
		}

		internal void HpdAccessEnd(OccSupportControlPoint hpdObject)
		{
			if (hpdObject != null)
			{
				// Refreshes the stored ID from the core object. Null leaves it as it is.
				this._ID = hpdObject.ID;
			}
		}
	}
}
