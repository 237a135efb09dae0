/*
 * Exposes a workspace virtual pin through the API as typed property wrappers, keeping only the
 * pin's ID and re-resolving the underlying OccVirtualPin on every access. Each getter and setter
 * calls HpdAccessBegin, which checks the API state, finds the occurrence by ID and confirms it is
 * still registered. It then reads or writes the occurrence and calls HpdAccessEnd, which copies
 * the occurrence's ID back into _ID. Most setters write the new value by reflection and then pass
 * the old and new values to InvokePropertyStorageCommand. Failures are routed through
 * ExceptionResolver.ResolveAllExceptions. Some setters also depend on CustomizedPinRequirements or
 * on the pin's ShowProperty answer.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
	using QUADATO.Harness.API.ApiProperties;
	using QUADATO.Harness.API.Common;
	using QUADATO.Harness.API.Common.Enums;
	using QUADATO.Harness.API.Exceptions;
	using QUADATO.Harness.API.Interfaces;
	using QUADATO.Harness.API.Occurrences.Interfaces;
	using QUADATO.Harness.ProjectCore.Occurrences;
	using QUADATO.Harness.ProjectCore.Occurrences.Designer;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Reflection;

	/// <summary>
	/// Each member looks up the occurrence again from the inherited _ID rather than holding a
	/// reference to it, so every read reflects the occurrence's state at the moment of the call.
	/// </summary>
	public class OccWsVirtualPin : BaseWsPin, IOccVirtualPin
	{
		#region  HPD close coupling ...
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get { return this.GetUserDefinedProperties(); }

			set { this.SetUserDefinedProperties(value); }
		}

		/// <summary>
		/// Read-only, taken from the parent's reference designator; a new TextProperty wrapper is
		/// built on every call.
		/// </summary>
		public TextProperty RefDes
		{
			get
			{
				try
				{
					// HpdAccessBegin throws if the API is not initialized, the ID is unknown or
					// the occurrence is deleted; those exceptions land in the catch below and go
					// through the resolver.
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					var prop = new TextProperty(pin.ParentRefDes);

					// Reached only on success; if anything above throws, HpdAccessEnd is skipped
					// and _ID keeps its old value.
					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		public BooleanProperty PinInput
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					var prop = new BooleanProperty(pin.IsInput);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		public TextProperty PreferredCoating
		{
			get { return this.GetPreferredCoating(); }

			set
			{
				// The null check runs here, before the shared setter helper is called; the getter
				// delegates without any check.
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetPreferredCoating(value);
			}
		}

		public LengthProperty FixedExtraLength
		{
			get { return this.GetFixedExtraLength(); }

			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetFixedExtraLength(value);
			}
		}

		public LengthProperty CavitySize
		{
			get { return this.GetCavitySize(); }

			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetCavitySize(value);
			}
		}

		public LengthProperty StrippingLength
		{
			get { return this.GetStrippingLength(); }

			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetStrippingLength(value);
			}
		}

		public BooleanProperty MultipleWireTerminal
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					var prop = new BooleanProperty(pin.MultiWireTerminal);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}

			set
			{
				try
				{
					// Validation sits inside the try, so a null argument's exception is also
					// passed through the resolver.
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);

					var oldValue = pin.MultiWireTerminal;
					// The wrapper's Value must hold a bool; any other content throws
					// InvalidCastException, which then goes through the resolver.
					var newValue = (bool)value.Value;

					// The name must match a public property on the occurrence's runtime type,
					// otherwise GetProperty returns null and SetValue cannot run.
					var property = pin.GetType().GetProperty("MultiWireTerminal");
					property.SetValue(pin, newValue);

					// Chooses the last argument for the storage command: the property name when
					// the property carries an EditorAttribute (inherited ones included), otherwise
					// an empty string.
					object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
					var attrValue = property.Name;
					if (attributes == null || attributes.Length == 0)
					{
						attrValue = string.Empty;
					}

					// Called after the pin already holds the new value, with the captured old
					// value so both sides of the change are recorded.
					InvokePropertyStorageCommand(pin, property.Name, oldValue, newValue, attrValue);

					HpdAccessEnd(pin);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		public TextProperty FullPinName
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Read-only; there is no setter, so the full name can only change through the
					// underlying occurrence.
					var prop = new TextProperty(pin.FullPinName);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		public TextProperty ContactCoilIndex
		{
			get { return this.GetContactCoilIndex(); }

			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetContactCoilIndex(value);
			}
		}

		public TextProperty ConnectionPointDesignations
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Exposes the designations in their single-string form; the setter below
					// writes the same string property.
					var prop = new TextProperty(pin.ConnectionPointDesignationsString);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}

			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);

					var oldValue = pin.ConnectionPointDesignationsString;
					// A null Value casts to a null string without error and is written to the pin
					// as is.
					var newValue = (string)value.Value;

					var property = pin.GetType().GetProperty("ConnectionPointDesignationsString");
					property.SetValue(pin, newValue);

					object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
					var attrValue = property.Name;
					if (attributes == null || attributes.Length == 0)
					{
						attrValue = string.Empty;
					}

					InvokePropertyStorageCommand(pin, property.Name, oldValue, newValue, attrValue);

					HpdAccessEnd(pin);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		/// <summary>
		/// Gets the name of the function definition.
		/// </summary>
		/// <value>
		/// The name of the function definition.
		/// </value>
		public TextProperty FunctionDefinition
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					var prop = new TextProperty(pin.FunctionDefinitionName);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		/// <summary>
		/// Acts as the gate for the WireTerminalRequired, WireTerminalOnPinRequired,
		/// CavitySealRequired and CavityPlugRequired setters, which refuse changes while this is
		/// false.
		/// </summary>
		public BooleanProperty CustomizedPinRequirements
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					var prop = new BooleanProperty(pin.Customized);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}

			set
			{
				try
				{
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);

					var oldValue = pin.Customized;
					var newValue = (bool)value.Value;

					var property = pin.GetType().GetProperty("Customized");
					property.SetValue(pin, newValue);

					object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
					var attrValue = property.Name;
					if (attributes == null || attributes.Length == 0)
					{
						// Unlike the two other reflection setters above, the fallback when no
						// EditorAttribute is present is "Options" rather than an empty string.
						attrValue = "Options";
					}

					InvokePropertyStorageCommand(pin, property.Name, oldValue, newValue, attrValue);

					HpdAccessEnd(pin);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		/// <summary>
		/// Only stores the ID; no lookup happens here, so an invalid ID surfaces only on the first
		/// property access.
		/// </summary>
		internal OccWsVirtualPin(String id)
			: base(id)
		{
		}

		/// <summary>
		/// The checks run in a fixed order: API state, then lookup, then registration. For example,
		/// an ID whose occurrence still exists but was removed from its organizer yields
		/// OccurrenceDeletedException, not ObjectInvalidException.
		/// </summary>
		internal OccVirtualPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// The as-cast also turns an ID that belongs to a different occurrence type into null,
			// which is reported the same way as an unknown ID.
			var toRet = BaseOccurrence.FindInstance(this._ID) as OccVirtualPin;
			if (toRet == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
			}

			if (!toRet.ParentOrganizer.IsOccRegistered(toRet))
			{
				throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
			}

			return toRet;
		}

		/// <summary>
		/// Refreshes _ID from the occurrence so later accesses resolve through its current ID; a
		/// null argument leaves _ID unchanged.
		/// </summary>
		internal void HpdAccessEnd(OccVirtualPin hpdObject)
		{
			if (hpdObject != null)
			{
				this._ID = hpdObject.ID;
			}
		}
		#endregion

		#region *** IOccVirtualPin Properties ... ***
		/// <summary>
		/// It is used to manage Name.
		/// </summary>>
		public override TextProperty Name
		{
			get { return base.Name; }
			// Setting always fails, whatever the value; reading falls through to the base
			// implementation.
			set { throw new PropertyIsNotEnabledException("The name of the pin is read-only."); }
		}

		/// <summary>
		/// It is used to manage PartNumber.
		/// </summary>
		public TextProperty PartNumber
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Pins whose parent part is a rapid prototype have no part number, so the
					// property is reported as nonexistent; otherwise the library name is returned.
					if (pin.PinParentPart.RapidPrototype)
					{
						// Runs before the throw so that _ID is still refreshed on this path.
						HpdAccessEnd(pin);
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}

					var prop = new TextProperty(pin.LibraryName);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					// PropertyDoesNotExistException is named to the resolver here, in the same way
					// as for the other optional properties below.
					throw ExceptionResolver.ResolveAllExceptions(e, new Type[] { typeof(PropertyDoesNotExistException) });
				}
			}
		}

		/// <summary>
		/// It is used to manage Color.
		/// </summary>
		public ColorProperty Color
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					var prop = new ColorProperty(pin.Color);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}

			set
			{
				try
				{
					var occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

					var oldValue = occurrence.Color;
					// The wrapper's Value must hold a System.Drawing.Color.
					var color = (System.Drawing.Color)value.Value;
					// Only the red, green and blue channels are carried over, so alpha is lost.
					// For example, Color.FromArgb(128, 255, 0, 0) is stored as FromRGB255(255, 0,
					// 0).
					var newValue = MathLib.Styling.FlexColor.FromRGB255(color.R, color.G, color.B);

					var property = occurrence.GetType().GetProperty("Color");
					property.SetValue(occurrence, newValue);
					// Uses the overload without an attribute name, unlike the setters above that
					// compute one from EditorAttribute.
					InvokePropertyStorageCommand(occurrence, "Color", oldValue, newValue);

					HpdAccessEnd(occurrence);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		/// <summary>
		/// It is used to manage WireTerminalRequired.
		/// </summary>
		public BooleanProperty WireTerminalRequired
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					var prop = new BooleanProperty(pin.WireTerminalRequired);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}

			set
			{
				try
				{
					// Reads the gate through the public getter, which does its own begin/end
					// access, so a pin that is not customized is rejected before the occurrence is
					// touched for writing.
					if (!(bool)this.CustomizedPinRequirements.Value)
					{
						throw new PropertyIsNotEnabledException("Pin is not customized.");
					}

					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);

					var oldValue = pin.WireTerminalRequired;
					var newValue = (bool)value.Value;

					var property = pin.GetType().GetProperty("WireTerminalRequired");
					property.SetValue(pin, newValue);
					InvokePropertyStorageCommand(pin, "WireTerminalRequired", oldValue, newValue);

					HpdAccessEnd(pin);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		/// <summary>
		/// It is used to manage WireTerminalOnPinRequired.
		/// </summary>
		public BooleanProperty WireTerminalOnPinRequired
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The API name WireTerminalOnPinRequired maps to the occurrence's
					// TerminalOnPinRequired property.
					var prop = new BooleanProperty(pin.TerminalOnPinRequired);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}

			set
			{
				try
				{
					// Same customization gate as WireTerminalRequired; the thrown exception is
					// inside the try and so is also resolved.
					if (!(bool)this.CustomizedPinRequirements.Value)
					{
						throw new PropertyIsNotEnabledException("Pin is not customized.");
					}

					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);

					var oldValue = pin.TerminalOnPinRequired;
					var newValue = (bool)value.Value;

					var property = pin.GetType().GetProperty("TerminalOnPinRequired");
					property.SetValue(pin, newValue);
					InvokePropertyStorageCommand(pin, property.Name, oldValue, newValue);

					HpdAccessEnd(pin);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		/// <summary>
		/// It is used to manage CavitySealRequired.
		/// </summary>
		public BooleanProperty CavitySealRequired

		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					// CavitySealRequired maps to the occurrence's SealRequired property.
					var prop = new BooleanProperty(pin.SealRequired);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}

			set
			{
				try
				{
					// Writing is refused unless the pin is customized; reading is always allowed.
					if (!(bool)this.CustomizedPinRequirements.Value)
					{
						throw new PropertyIsNotEnabledException("Pin is not customized.");
					}

					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);

					var oldValue = pin.SealRequired;
					var newValue = (bool)value.Value;

					var property = pin.GetType().GetProperty("SealRequired");
					property.SetValue(pin, newValue);
					InvokePropertyStorageCommand(pin, property.Name, oldValue, newValue);

					HpdAccessEnd(pin);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		/// <summary>
		/// It is used to manage CavityPlugRequired.
		/// </summary>
		public BooleanProperty CavityPlugRequired

		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					// CavityPlugRequired maps to the occurrence's PlugRequired property.
					var prop = new BooleanProperty(pin.PlugRequired);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}

			set
			{
				try
				{
					if (!(bool)this.CustomizedPinRequirements.Value)
					{
						throw new PropertyIsNotEnabledException("Pin is not customized.");
					}

					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);

					var oldValue = pin.PlugRequired;
					var newValue = (bool)value.Value;

					var property = pin.GetType().GetProperty("PlugRequired");
					property.SetValue(pin, newValue);
					InvokePropertyStorageCommand(pin, property.Name, oldValue, newValue);

					HpdAccessEnd(pin);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		/// <summary>
		/// It is used to manage PinDesignation.
		/// </summary>
		public TextProperty PinDesignation
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The occurrence decides per instance whether this property applies; the
					// getter and the setter use the same check, so the property is either readable
					// and writable or neither.
					if (!pin.ShowProperty("PinDesignation"))
					{
						HpdAccessEnd(pin);
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}

					var prop = new TextProperty(pin.PinDesignation);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, new Type[] { typeof(PropertyDoesNotExistException) });
				}
			}

			set
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Checked before the old value is captured, so no write or storage command
					// happens for a pin that hides this property.
					if (!pin.ShowProperty("PinDesignation"))
					{
						HpdAccessEnd(pin);
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}

					var oldValue = pin.PinDesignation;
					var newValue = (string)value.Value;

					var property = pin.GetType().GetProperty("PinDesignation");
					property.SetValue(pin, newValue);
					InvokePropertyStorageCommand(pin, property.Name, oldValue, newValue);

					HpdAccessEnd(pin);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, new Type[] { typeof(PropertyDoesNotExistException) });
				}
			}
		}

		/// <summary>
		/// It is used to manage TerminalDesignation
		/// </summary>>
		public TextProperty TerminalDesignation
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Same visibility gate as PinDesignation, keyed on the TerminalDesignation
					// name.
					if (!pin.ShowProperty("TerminalDesignation"))
					{
						HpdAccessEnd(pin);
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}

					var prop = new TextProperty(pin.TerminalDesignation);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, new Type[] { typeof(PropertyDoesNotExistException) });
				}
			}

			set
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					if (!pin.ShowProperty("TerminalDesignation"))
					{
						HpdAccessEnd(pin);
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}

					var oldValue = pin.TerminalDesignation;
					var newValue = (string)value.Value;

					var property = pin.GetType().GetProperty("TerminalDesignation");
					property.SetValue(pin, newValue);
					InvokePropertyStorageCommand(pin, property.Name, oldValue, newValue);

					HpdAccessEnd(pin);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, new Type[] { typeof(PropertyDoesNotExistException) });
				}
			}
		}

		/// <summary>
		/// It is used to manage Level.
		/// </summary>
		public TextProperty Level
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Same visibility gate, keyed on "Level", which is also the occurrence
					// property that is read and written.
					if (!pin.ShowProperty("Level"))
					{
						HpdAccessEnd(pin);
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}

					var prop = new TextProperty(pin.Level);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, new Type[] { typeof(PropertyDoesNotExistException) });
				}
			}

			set
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					if (!pin.ShowProperty("Level"))
					{
						HpdAccessEnd(pin);
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}

					var oldValue = pin.Level;
					var newValue = (string)value.Value;

					var property = pin.GetType().GetProperty("Level");
					property.SetValue(pin, newValue);
					InvokePropertyStorageCommand(pin, property.Name, oldValue, newValue);

					HpdAccessEnd(pin);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, new Type[] { typeof(PropertyDoesNotExistException) });
				}
			}
		}

		/// <summary>
		/// It is used to manage PlugDesignation.
		/// </summary>
		public TextProperty PlugDesignation
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					// PlugDesignation maps to the occurrence's PlugDT property, and the visibility
					// check uses that name as well.
					if (!pin.ShowProperty("PlugDT"))
					{
						HpdAccessEnd(pin);
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}

					var prop = new TextProperty(pin.PlugDT);

					HpdAccessEnd(pin);
					return prop;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, new Type[] { typeof(PropertyDoesNotExistException) });
				}
			}

			set
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					if (!pin.ShowProperty("PlugDT"))
					{
						HpdAccessEnd(pin);
						throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
					}

					var oldValue = pin.PlugDT;
					var newValue = (string)value.Value;

					var property = pin.GetType().GetProperty("PlugDT");
					property.SetValue(pin, newValue);
					InvokePropertyStorageCommand(pin, property.Name, oldValue, newValue);

					HpdAccessEnd(pin);
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e, new Type[] { typeof(PropertyDoesNotExistException) });
				}
			}
		}
		#endregion
		#region  *** IOccVirtualPin Methods ... ***
		public override bool IsFlat
		{
			get
			{
				try
				{
					var pin = HpdAccessBegin(ApiDataReaderRequest.Common);
					// True only when MetaPin's exact runtime type is OccFlatSuperPin. A null
					// MetaPin compares null with a type and gives false, and so does a subclass of
					// OccFlatSuperPin, because the types are compared exactly.
					var isFlatPin = pin.MetaPin?.GetType() == typeof(OccFlatSuperPin);

					this.HpdAccessEnd(pin);
					return isFlatPin;
				}
				catch (Exception e)
				{
					throw ExceptionResolver.ResolveAllExceptions(e);
				}
			}
		}

		/// <summary>
		/// Does not go through HpdAccessBegin. It joins the shields reached from shield-end
		/// children with the wires reached from wire-end children, and Union drops duplicates by
		/// default equality. The query is lazy, so Children is read only when the result is
		/// enumerated.
		/// </summary>
		public override IEnumerable<IReconnectable> GetConnectedWires()
		{
			return
				this.Children.OfType<OccWsShieldEnd>().Select(e => e.GetShield()).Union<IReconnectable>(
				this.Children.OfType<OccWsWireEnd>().Select(e => e.GetWire()));
		}
		#endregion
	}
}
