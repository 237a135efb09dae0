/*
 * Wraps a core virtual dummy pin as an auxiliary virtual pin of a cabling device, keeping only its
 * ID and resolving the core OccDummyPinVirtual through HpdAccessBegin on each property access.
 * Readers take values such as the input flag, full pin name, designations and color straight from
 * the core object. Writers for designations and color set the core property by reflection, then
 * record the old and new values through InvokePropertyStorageCommand. Connected wires come from
 * the pin's child wire and shield ends. The pin name cannot be set; the designations are the
 * writable text.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// Auxiliary <see cref="IOccAuxiliaryVirtualPin">virtual pin</see> placed in the <see cref="OccWdCablingDevice">auxiliary cabling device</see>.
	/// </summary>
	public class OccWdAuxiliaryVirtualPin : BaseWdPin, IOccAuxiliaryVirtualPin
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
		/// Gets name of the pin.
		/// </summary>
		public override TextProperty Name
		{
			// Reading the name goes to the base implementation. Setting it always throws
			// PropertyIsNotEnabledException, which points callers to ConnectionPointDesignations.
			get { return base.Name; }
			set { throw new PropertyIsNotEnabledException("The name of the pin is read-only. Use ConnectionPointDesignations instead."); }
		}

		/// <summary>
		/// <see langword="true">True</see> if the pin is a so called flat pin (without any representation on the drawing and thus non-editable), <see langword="false">false</see> otherwise.
		/// </summary>
		public override bool IsFlat
		{
			get
			{
				try
				{
					var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

					// This is true only when MetaPin exists and its exact runtime type is
					// OccFlatSuperPin. A null MetaPin or a subclass of that type gives false.
					bool result = hpdOcc.MetaPin?.GetType() == typeof(OccFlatSuperPin);

					HpdAccessEnd(hpdOcc);
					return result;
				}
				catch (System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Implementation of <see cref="IPinBase.GetConnectedWires()"/>.
		/// </summary>
		public override IEnumerable<IReconnectable> GetConnectedWires()
		{
			// Shield ends map to their shields and wire ends to their wires, with shields listed
			// first. Union drops duplicates using default equality. The query is lazy, so the
			// child ends are read when the caller enumerates the result, not when this method
			// returns.
			return Children.OfType<OccWdShieldEnd>().Select(e => e.GetShield()).Union<IReconnectable>(Children.OfType<OccWdWireEnd>().Select(e => e.GetWire()));
		}

		/// <summary>
		/// Gets information of a <see cref="BaseEnums.PinBehaviour.INPUT">input pin</see>.
		/// </summary>
		public BooleanProperty PinInput
		{
			get
			{
				BooleanProperty result;
				try
				{
					var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
					// PinInput reflects the core IsInput flag.
					result = new BooleanProperty(hpdOcc.IsInput);

					HpdAccessEnd(hpdOcc);
				}
				catch (System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
		}

		/// <summary>
		/// Fixed length (which does not depend on different pin placement) of the extra individual wire belonging to the pin (See <see cref="OccWdCablingDevice.AddExtraIndividualWire"/>).
		/// </summary>
		/// <returns>Length of the extra individual wire (0 if there is no such wire).</returns>
		public LengthProperty FixedExtraLength
		{
			// The fixed extra length is delegated to the pin extension, and the setter rejects
			// null first.
			get { return OccPinExtension.GetFixedExtraLength(this); }
			set { Validations.ValidateNonNullArguments(() => new object[] { value }); OccPinExtension.SetFixedExtraLength(this, value); }
		}

		/// <summary>
		/// Gets full name (wire imprint plus pin number) of the pin.
		/// </summary>
		public TextProperty FullPinName
		{
			get
			{
				TextProperty result;
				try
				{
					var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The full name comes ready-made from the core object's FullPinName.
					result = new TextProperty(hpdOcc.FullPinName);

					HpdAccessEnd(hpdOcc);
				}
				catch (System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
		}

		/// <summary>
		/// Gets and sets connection point designations.
		/// </summary>
		public TextProperty ConnectionPointDesignations
		{
			get
			{
				TextProperty result;
				try
				{
					var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new TextProperty(hpdOcc.ConnectionPointDesignationsString);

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
					// Validation sits inside the try, so a null value is rethrown through
					// ExceptionResolver like any other failure.
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

					// The old value is read before the reflective write so the storage command can
					// record the change in both directions.
					var hpdOldValue = hpdOcc.ConnectionPointDesignationsString;
					// The API value is cast to string. A non-string value throws, and the catch
					// turns it into the resolved exception.
					var hpdNewValue = (string)value.Value;
					var property = hpdOcc.GetType().GetProperty("ConnectionPointDesignationsString");
					property.SetValue(hpdOcc, hpdNewValue);

					// The undo title is the property name when the property carries an
					// EditorAttribute, searched with inheritance. Otherwise the title is empty.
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

		/// <summary>
		/// Gets and sets a logical <see cref="UldColor">color</see> of the pin.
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

					var hpdOldValue = hpdOcc.Color;
					// The color follows the same write path as the designations: it is cast to
					// System.Drawing.Color, wrapped in FlexColor, set by reflection and recorded
					// with its old value.
					var hpdNewValue = new QUADATO.Harness.MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);
					var property = hpdOcc.GetType().GetProperty("Color");
					property.SetValue(hpdOcc, hpdNewValue);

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

		internal OccWdAuxiliaryVirtualPin(string id)
			: base(id)
		{ }

		internal OccDummyPinVirtual HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// Checks the API state first, then finds the core object by ID as OccDummyPinVirtual,
			// then confirms its parent organizer still registers it. Each failure raises its own
			// exception type.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			OccDummyPinVirtual hpdOcc = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccDummyPinVirtual;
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

		internal void HpdAccessEnd(OccDummyPinVirtual hpdObject)
		{
			if (hpdObject != null)
			{
				// Refreshes the stored ID from the core object. Null leaves it unchanged.
				this._ID = hpdObject.ID;
			}
		}
	}
}
