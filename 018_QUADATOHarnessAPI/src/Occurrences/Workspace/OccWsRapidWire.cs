/*
 * Exposes one workspace rapid wire of the core project model through the public API, as typed
 * property objects plus connection and path queries. An instance holds only an occurrence ID. Each
 * directly implemented accessor calls HpdAccessBegin to resolve that ID to the live core OccWire,
 * reads or writes it, and then calls HpdAccessEnd, which copies the object's current ID back.
 * Setters written here change the core property by reflection, then pass the property name with
 * the old and new values to InvokePropertyStorageCommand. Many other members forward to extension
 * helpers such as OccWireExtension, OccControlPathExtension and OccurrencePropertyExtension.
 * Exceptions caught in try blocks are rethrown as whatever ExceptionResolver.ResolveAllExceptions
 * returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using IOccPin = QUADATO.Harness.API.Occurrences.Interfaces.IOccPin;
using Property = QUADATO.Harness.API.ApiProperties.Property;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
	/// <summary>
	/// Wraps a core wire by ID rather than by reference. An instance stays usable only while
	/// HpdAccessBegin can still find that ID registered in its document. Once it can't, each
	/// accessor that calls HpdAccessBegin throws.
	/// </summary>
	public class OccWsRapidWire : BaseWsWire, IOccRapidWire
	{
		#region hom properties

		/// <summary>
		/// Gets and sets whether the wire has fixed length tolerance.
		/// </summary>
		public BooleanProperty CustomizedTolerance
		{
			get
			{
				try
				{
					// The tolerance flag is only available while FixedLength is on. The check
					// reads FixedLength through its own property, so it makes a separate round
					// trip to the core object before this getter opens its access. The exception
					// is raised inside the try, so callers receive it after ExceptionResolver has
					// processed it.
					if (!(bool)FixedLength.Value)
					{
						throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
					}

					// ApiDataReaderRequest.Common is the request used by the simple scalar
					// accessors. GetConnectedPins asks for Full instead.
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					BooleanProperty retVal = new BooleanProperty(hpd.HasCustomFixedLengthTolerance);
					// HpdAccessEnd is reached only on the success path. If the read throws, _ID is
					// left as it was.
					HpdAccessEnd(hpd);
					return retVal;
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
					// This is the same precondition as the getter, and it runs before the null
					// check. A null value with FixedLength off therefore reports
					// PropertyIsNotEnabledException, not a null-argument error.
					if (!(bool)FixedLength.Value)
					{
						throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
					}

					Validations.ValidateNonNullArgument(() => new BooleanProperty[] { value });

					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool oldValue = hpd.HasCustomFixedLengthTolerance;
					// This is an unboxing cast, so Value must hold a bool. Any other type throws
					// InvalidCastException, and a null Value throws NullReferenceException. Either
					// exception then passes through the resolver.
					bool newValue = (Boolean)value.Value;
					// The property is looked up by name on the runtime type, so one PropertyInfo
					// supplies both the write and the name passed on. If no public property of
					// that name exists, GetProperty returns null and the next line throws
					// NullReferenceException.
					var prop = hpd.GetType().GetProperty("HasCustomFixedLengthTolerance");
					prop.SetValue(hpd, newValue);
					// The core value is already written when the storage command is invoked. This
					// overload gets no fifth argument, unlike the setters that run the
					// EditorAttribute lookup further down.
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the tolerance for the required path length.
		/// </summary>
		public ApiProperties.Property RequiredLengthTolerance
		{
			get
			{
				try
				{
					if (!(bool)FixedLength.Value)
					{
						throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
					}

					// This is a second gate. The tolerance value is only reachable when the
					// customized flag is set, and reading that flag repeats the FixedLength check,
					// so FixedLength is evaluated twice per access.
					if (!(bool)CustomizedTolerance.Value)
					{
						throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
					}

					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					Property retVal;
					// ToleranceType decides which of the two stored numbers is reported. Absolute
					// yields a LengthProperty built from AbsoluteTolerance. Any other type yields
					// a PercentProperty built from RelativeTolerance.
					if (hpd.FixedLengthTolerance.ToleranceType == ToleranceTypeEnum.Absolute)
					{
						retVal = new LengthProperty(hpd.FixedLengthTolerance.AbsoluteTolerance);
					}
					else
					{
						retVal = new PercentProperty(hpd.FixedLengthTolerance.RelativeTolerance);
					}
					HpdAccessEnd(hpd);
					return retVal;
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
					if (!(bool)FixedLength.Value)
					{
						throw new PropertyIsNotEnabledException("Fixed length is not enabled.");
					}

					if (!(bool)CustomizedTolerance.Value)
					{
						throw new PropertyIsNotEnabledException("Customized tolerance is not enabled.");
					}

					Validations.ValidateNonNullArgument(() => new Property[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// A fresh ToleranceSettings is filled in instead of editing the current
					// settings. This way, the object read into oldValue is not changed before it
					// is handed to the storage command.
					var newValue = new ToleranceSettings();
					var oldValue = hpd.FixedLengthTolerance;
					PropertyInfo prop = hpd.GetType().GetProperty("FixedLengthTolerance");
					// Only the component that matches the value's type is replaced; the other
					// component is carried over. Example: old settings are Absolute 2 mm and
					// Relative 5%, and value is PercentProperty 10%. The result is Absolute 2 mm,
					// Relative 10%, type Relative, and the getter then returns 10%. A later
					// LengthProperty of 3 mm would keep the 10% and switch the type back to
					// Absolute.
					if (value is LengthProperty)
					{
						newValue.AbsoluteTolerance = (value as LengthProperty).GetValueHolder();
						newValue.RelativeTolerance = oldValue.RelativeTolerance;
						newValue.ToleranceType = ToleranceTypeEnum.Absolute;
					}
					else if (value is PercentProperty)
					{
						newValue.AbsoluteTolerance = oldValue.AbsoluteTolerance;
						newValue.RelativeTolerance = (value as PercentProperty).GetValueHolder();
						newValue.ToleranceType = ToleranceTypeEnum.Relative;
					}
					else
					{
						// This branch ends the access itself before throwing. The
						// ArgumentException is still caught below and passed through
						// ExceptionResolver.
						HpdAccessEnd(hpd);
						throw new QUADATO.Harness.API.Exceptions.ArgumentException("Required length tolerance should be LengthProperty or PercentProperty.");
					}
					// The write and the storage command happen only after the new settings are
					// fully built. A value of any other type therefore leaves the core tolerance
					// untouched.
					prop.SetValue(hpd, newValue);
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the cross section area of the wire.
		/// </summary>
		public AreaProperty CrossSection
		{
			get
			{
				// This delegates to OccWireExtension and has no local try/catch, unlike the
				// accessors that open the core object themselves through HpdAccessBegin.
				return OccWireExtension.GetCrossSection(this);
			}
			set
			{
				// The argument is validated here, before the extension helper is called.
				Validations.ValidateNonNullArgument(() => new AreaProperty[] { value });
				OccWireExtension.SetCrossSection(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the outside diameter of the wire.
		/// </summary>
		public LengthProperty OutsideDiameter
		{
			get
			{
				return OccWireExtension.GetOutsideDiameter(this);
			}

			set
			{
				// The null check happens here; reading and writing the diameter is left to
				// OccWireExtension.
				Validations.ValidateNonNullArgument(() => new LengthProperty[] { value });
				OccWireExtension.SetOutsideDiameter(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the wire color.
		/// </summary>
		public ColorProperty Color
		{
			get
			{
				return OccWireExtension.GetColor(this);
			}
			set
			{
				Validations.ValidateNonNullArgument(() => new ColorProperty[] { value });
				OccWireExtension.SetColor(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the material code.
		/// </summary>
		public TextProperty MaterialCode
		{
			get
			{
				return OccWireExtension.GetMaterialCode(this);
			}
			set
			{
				// This setter uses the object-array form of the validation helper, as most setters
				// below do, while CrossSection, OutsideDiameter and Color use the typed-array
				// form.
				Validations.ValidateNonNullArguments(() => new object[] { value });
				OccWireExtension.SetMaterialCode(this, value);
			}
		}

		#endregion

		public override void Reconnect(IPinBase from, IPinBase to)
		{
			try
			{
				// The work is done in ReconnectableExtensions.ReconnectWire. This override only
				// adds the exception mapping.
				ReconnectableExtensions.ReconnectWire(this, from, to);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}

		/// <summary>
		/// Gets list of pins connected to this wire.
		/// It includes pins connected over connectors to make the results are in consistency with standard wire end highlighting.
		/// </summary>
		/// <returns>IEnumarable of API pins.</returns>
		public override IEnumerable<IPinBase> GetConnectedPins()
		{
			// The list is created before the try. If the scan fails, the partly filled list is
			// discarded and only the resolved exception reaches the caller.
			List<IPinBase> retVal = new List<IPinBase>();
			try
			{
				// Unlike the scalar accessors, this one asks for ApiDataReaderRequest.Full before
				// walking the nodes.
				var hpd = HpdAccessBegin(ApiDataReaderRequest.Full);
				// One entry is added per connected node, in node order. The list can therefore repeat a pin,
				// or hold null where a pin maps to no API occurrence.
				foreach (var node in hpd.GetNodes())
				{
					// Nodes with no connected pin are skipped. A wire with n nodes therefore
					// yields at most n entries. For example, if 3 of 5 nodes have pins, the list
					// has 3 entries.
					QUADATO.Harness.ProjectCore.IOccPin hpdPin = node.GetConnectedIOccPin(false);
					if (hpdPin == null)
						continue;
					// Core pins are mapped to their API wrappers through _occFactory. Either as
					// cast can turn the result into null, and that null is still added to the
					// list.
					IPinBase apiPin = _occFactory.GetApiOccurrence(hpdPin as BaseOccurrence) as IPinBase;
					retVal.Add(apiPin);
				}
				HpdAccessEnd(hpd);
				return retVal;
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}
		/// <summary>
		/// Gets the collection of reference points (array of <see cref="ControlPoint"/> - X, Y, Z) of this control path.
		/// Result control point coordinates are in document coordinates of its parent object.
		/// </summary>
		/// <returns>Array of control points. Never returns null.</returns>
		public override IList<IControlPoint> GetControlPoints()
		{
			// Delegates to the GetControlPointsOfPath extension on this path.
			return this.GetControlPointsOfPath();
		}

		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				// Both directions go through UserDefinedPropertiesExtension. The setter makes no
				// null check of its own, unlike most setters in this class.
				return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
			}
			set
			{
				UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
			}
		}

		public IOccWireHarness WireHarness
		{
			get
			{
				return this.GetWireHarness();
			}
			set
			{
				// The setter passes the value to SetWireHarness without a local null check.
				this.SetWireHarness(value);
			}
		}

		/// <summary>
		/// Gets and sets the list of electrical options of the wire. Setting of the wire list is limited to 1000 entries.
		/// </summary>
		public IList<ElectricalOption> ElectricalOptions
		{
			get
			{
				return this.GetElectricalOptions();
			}
			set
			{
				// Only a null check is done here before SetElectricalOptions is called.
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetElectricalOptions(value);
			}
		}

		public TextProperty ProductColor
		{
			get
			{
				return this.GetProductColor();
			}
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				// The getter uses the GetProductColor extension; the setter calls
				// OccWireExtension.SetProductColor directly after the null check.
				OccWireExtension.SetProductColor(this, value);
			}
		}

		public TimeProperty LeadTime
		{
			get
			{
				return this.GetLeadTime();
			}
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				// The next four properties follow the same pattern: a null check here, then the
				// matching extension method.
				this.SetLeadTime(value);
			}
		}

		public TemperatureProperty Temperature
		{
			get
			{
				return this.GetTemperature();
			}
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetTemperature(value);
			}
		}

		public DecimalProperty QuantityPerPack
		{
			get
			{
				return this.GetQuantityPerPack();
			}
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetQuantityPerPack(value);
			}
		}

		public CurrencyProperty CostPerUnit
		{
			get
			{
				return this.GetCostPerUnit();
			}
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetCostPerUnit(value);
			}
		}

		public LengthDensityProperty WeightPerUnit
		{
			get
			{
				return this.GetWeightPerUnit();
			}
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetWeightPerUnit(value);
			}
		}

		public BooleanProperty InBom
		{
			get
			{
				try
				{
					// This is the plain read pattern: open the core wire, wrap the core bool in a
					// new BooleanProperty, end the access, return.
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					BooleanProperty retVal = new BooleanProperty(hpd.InBom);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool oldValue = hpd.InBom;
					// Value must hold a bool for this unboxing cast to succeed.
					bool newValue = (Boolean)value.Value;
					var prop = hpd.GetType().GetProperty("InBom");
					prop.SetValue(hpd, newValue);
					// The fifth argument of the storage call comes from this lookup. If the core
					// property, or an inherited declaration, carries a
					// System.ComponentModel.EditorAttribute, the fifth argument is the property
					// name. Otherwise it is an empty string. For example, InBom without that
					// attribute produces the call (hpd, "InBom", old, new, "").
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					// The core property is already set at this point. The property name is passed
					// twice, once as the name and once as the editor-dependent fifth argument.
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets the cable unit to which this wire is added to.
		/// </summary>
		public IOccCableUnit CableUnit
		{
			get
			{
				return this.GetCableUnit();
			}
		}

		/// <summary>
		/// Gets and sets whether the wire is selectable.
		/// </summary>
		public BooleanProperty Selectable
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Reads the core Selectable flag directly.
					BooleanProperty retVal = new BooleanProperty(hpd.Selectable);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool oldValue = hpd.Selectable;
					bool newValue = (Boolean)value.Value;
					// This uses the same reflection write, EditorAttribute lookup and storage call
					// as InBom, applied to the core Selectable property.
					var prop = hpd.GetType().GetProperty("Selectable");
					prop.SetValue(hpd, newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets whether this wire can be exported to International Graphics File.
		/// </summary>
		public BooleanProperty Exportable3D
        {
			get
			{
                // Exportable3D is read and written entirely through OccurrencePropertyExtension,
                // with the null check done here first.
                return OccurrencePropertyExtension.GetExportable3D(this);
			}
			set
			{
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetExportable3D(this, value);
			}
		}

		/// <summary>
		/// Gets the real length of the wire.
		/// </summary>
		public override LengthProperty Length
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Wraps the core Length_VH value. This override has no setter.
					LengthProperty retVal = new LengthProperty(hpd.Length_VH);
					HpdAccessEnd(hpd);
					return retVal;
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets the raw length of the wire.
		/// </summary>
		public LengthProperty RawLength
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Reads the core RawLength_VH, a separate core value from the Length_VH used
					// by Length.
					LengthProperty retVal = new LengthProperty(hpd.RawLength_VH);
					HpdAccessEnd(hpd);
					return retVal;
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets whether bending radii of the wire are checked and highlighted.
		/// </summary>
		public BooleanProperty BendingRadiiCheck
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The API name differs from the core property it maps to, which is
					// BendHighlighting.
					BooleanProperty retVal = new BooleanProperty(hpd.BendHighlighting);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// oldValue keeps the core property's type through var, while newValue is
					// forced to bool by the unboxing cast.
					var oldValue = hpd.BendHighlighting;
					bool newValue = (Boolean)value.Value;
					var prop = hpd.GetType().GetProperty("BendHighlighting");
					prop.SetValue(hpd, newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets interpolation algorithm used by wire path in 3D world.
		/// </summary>
		public ApiPathInterpolationAlgorithm Interpolation
		{
			get
			{
				// Interpolation goes through OccurrencePropertyExtension in both directions.
				return OccurrencePropertyExtension.GetInterpolation(this);
			}
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				OccurrencePropertyExtension.SetInterpolation(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the bending radius of the wire. It is used for interpolation algorithm.
		/// </summary>
		public LengthProperty BendingRadius
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// BendingRadius maps to the core PathInterpolationRadius_VH, wrapped as a
					// LengthProperty.
					LengthProperty retVal = new LengthProperty(hpd.PathInterpolationRadius_VH);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpd.PathInterpolationRadius_VH;
					// The core property receives the LengthProperty's value holder, which is the
					// same form the getter wraps back into a LengthProperty.
					var newValue = (value as LengthProperty).GetValueHolder();
					var prop = hpd.GetType().GetProperty("PathInterpolationRadius_VH");
					prop.SetValue(hpd, newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets whether the wire length is fixed.
		/// </summary>
		public BooleanProperty FixedLength
		{
            get
            {
                // FixedLength gates CustomizedTolerance and RequiredLengthTolerance above, and
                // both read it again on every access.
                return OccControlPathExtension.GetFixedLength(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccControlPathExtension.SetFixedLength(this, value);
            }
        }

        /// <summary>
        /// Gets and sets the required length of the wire.
        /// </summary>
        public LengthProperty RequiredLength
        {
            get
            {
                // RequiredLength is handled by OccControlPathExtension, apart from the null check
                // done in the setter.
                return OccControlPathExtension.GetRequiredLength(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccControlPathExtension.SetRequiredLength(this, value);
            }
        }

        /// <summary>
        /// Gets and sets whether the wire is snapped to the required length.
        /// </summary>
        public BooleanProperty SnapToRequiredLength
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// The API name SnapToRequiredLength maps to the core HasSnap flag.
					BooleanProperty retVal = new BooleanProperty(hpd.HasSnap);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool oldValue = hpd.HasSnap;
					// Value must hold a bool for this cast. The reflection write and
					// EditorAttribute handling match InBom.
					bool newValue = (Boolean)value.Value;
					var prop = hpd.GetType().GetProperty("HasSnap");
					prop.SetValue(hpd, newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets whether the wire length annotation is displayed.
		/// </summary>
		public BooleanProperty LengthAnnotationVisibility
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Reads the core HasLengthAnnotation flag.
					BooleanProperty retVal = new BooleanProperty(hpd.HasLengthAnnotation);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					bool oldValue = hpd.HasLengthAnnotation;
					bool newValue = (Boolean)value.Value;
					// This setter follows the same write, attribute lookup and storage call as the
					// other bool setters, applied to HasLengthAnnotation.
					var prop = hpd.GetType().GetProperty("HasLengthAnnotation");
					prop.SetValue(hpd, newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets the color of the wire stripe.
		/// Applicable for rapid wires with layout type WorkspaceStripe..., otherwise <b>null</b>.
		/// For LED wires it is always <b>null</b>.
		/// </summary>
		public ColorProperty StripeColor
		{
			get
			{
                // Read-only here. The value comes entirely from OccWireExtension.GetStripeColor.
                return OccWireExtension.GetStripeColor(this);
			}
		}

		/// <summary>
		/// Gets and sets the min. bending radius factor of the path.
		/// </summary>
		public DecimalProperty MinBendingRadiusFactor
		{
			get
			{
                // Both directions go through OccControlPathExtension; the setter only adds the
                // null check.
                return OccControlPathExtension.GetMinBendingRadiusFactor(this);
			}
			set
			{
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccControlPathExtension.SetMinBendingRadiusFactor(this, value);
			}
		}

		/// <summary>
		/// Gets the list of pins (replaced by connectors) connected to this wire instance.
		/// This value is specific for this occurrence.
		/// </summary>
		/// <seealso cref="Strands"/>
		public override TextProperty ConnectedPins
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Returns the text held in the core ConnectedPinsUI. GetConnectedPins, by
					// contrast, returns the API pin objects.
					TextProperty retVal = new TextProperty(hpd.ConnectedPinsUI);
					HpdAccessEnd(hpd);
					return retVal;
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the electrical class of the wire e.g. sensor wire.
		/// </summary>
		public TextProperty ElClass
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Wraps the core ElClass string as a TextProperty.
					TextProperty retVal = new TextProperty(hpd.ElClass);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					string oldValue = hpd.ElClass;
					// This is a reference cast. A null Value is stored as null, and a non-string
					// Value throws InvalidCastException.
					string newValue = (string)value.Value;
					var prop = hpd.GetType().GetProperty("ElClass");
					prop.SetValue(hpd, newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets how segments are separated at the end of a wire.
		/// </summary>
		public TextProperty SeparationCode
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Wraps the core SeparationCode string.
					TextProperty retVal = new TextProperty(hpd.SeparationCode);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					string oldValue = hpd.SeparationCode;
					// Same string cast rule as ElClass: null passes through, and any other type
					// throws.
					string newValue = (string)value.Value;
					var prop = hpd.GetType().GetProperty("SeparationCode");
					prop.SetValue(hpd, newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the imprint for a segment that has no stop nodes at either end.
		/// </summary>
		public override TextProperty Imprint
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Wraps the core Imprint string.
					TextProperty retVal = new TextProperty(hpd.Imprint);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					string oldValue = hpd.Imprint;
					// The new imprint string is written with the same reflection, attribute lookup
					// and storage call as the other text setters.
					string newValue = (string)value.Value;
					var prop = hpd.GetType().GetProperty("Imprint");
					prop.SetValue(hpd, newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the resistivity of the wire. It is measured in Ohm*m.
		/// </summary>
		public ResistivityProperty Resistivity
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Resistivity_RP is wrapped directly, as are MaxVoltage_RP and MaxCurrent_RP
					// below.
					ResistivityProperty retVal = new ResistivityProperty(hpd.Resistivity_RP);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpd.Resistivity_RP;
					// GetValueHolder gives the form stored in the core _RP property. The getter
					// wraps that same form back into a ResistivityProperty.
					var newValue = value.GetValueHolder();
					var prop = hpd.GetType().GetProperty("Resistivity_RP");
					prop.SetValue(hpd, newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		/// <summary>
		/// Gets and sets the max. voltage.
		/// </summary>
		public VoltageProperty MaxVoltage
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Wraps the core MaxVoltage_RP value.
					VoltageProperty retVal = new VoltageProperty(hpd.MaxVoltage_RP);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpd.MaxVoltage_RP;
					// The core MaxVoltage_RP receives the value holder; the storage call then gets
					// the old and new holders.
					var newValue = value.GetValueHolder();
					var prop = hpd.GetType().GetProperty("MaxVoltage_RP");
					prop.SetValue(hpd, newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		/// <summary>
		/// Gets and sets the strands of the wire. <para/>
		/// The multi-stranded wire is handled by the software and shown as normal wire.
		/// </summary>
		/// <seealso cref="ConnectedPins"/>
		public TextProperty Strands
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Wraps the core Strands_RP string.
					TextProperty retVal = new TextProperty(hpd.Strands_RP);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					string oldValue = hpd.Strands_RP;
					// Strands is stored as a plain string, unlike the _RP values above, which take
					// value holders.
					string newValue = (string)value.Value;
					var prop = hpd.GetType().GetProperty("Strands_RP");
					prop.SetValue(hpd, newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Indicates whether this wire is isolated.
		/// </summary>
		/// <remarks>
		/// <b>True</b> for isolated wires, otherwise <b>false</b> (e.g. bus wires).
		/// </remarks>
		public BooleanProperty Insulation
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Read-only. It reports the core Insulation flag and has no setter.
					BooleanProperty retVal = new BooleanProperty(hpd.Insulation);
					HpdAccessEnd(hpd);
					return retVal;
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the max. current.
		/// </summary>
		/// <remarks>
		/// Returned property can contain variable.
		/// </remarks>
		public CurrentProperty MaxCurrent
		{
			get
			{
				try
				{
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Wraps the core MaxCurrent_RP value as a CurrentProperty.
					CurrentProperty retVal = new CurrentProperty(hpd.MaxCurrent_RP);
					HpdAccessEnd(hpd);
					return retVal;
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
					Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
					var oldValue = hpd.MaxCurrent_RP;
					// The value holder from the CurrentProperty is written to MaxCurrent_RP, with
					// the same storage call as Resistivity and MaxVoltage.
					var newValue = value.GetValueHolder();
					var prop = hpd.GetType().GetProperty("MaxCurrent_RP");
					prop.SetValue(hpd, newValue);
					object[] attributes = prop.GetCustomAttributes(typeof(EditorAttribute), true);
					string name = prop.Name;
					if (attributes == null || attributes.Length == 0)
					{
						name = string.Empty;
					}
					InvokePropertyStorageCommand(hpd, prop.Name, oldValue, newValue, name);
					HpdAccessEnd(hpd);
				}
				catch (Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Internal, so only this assembly creates wrappers. The core occurrence ID is handed to
		/// the base class, and HpdAccessBegin later resolves it as _ID.
		/// </summary>
		internal OccWsRapidWire(string id) : base(id)
		{ }

        internal OccWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// The API singleton must be in the Initialized state before any core lookup. Otherwise
			// HpdApiNotInitializedException is thrown.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// Looks up _ID among the core BaseOccurrence instances. The as cast makes a found
			// object that is not an OccWire count as missing.
			OccWire hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccWire;
			// The checks run in a fixed order. A missing object, or one of the wrong type, gives
			// ObjectInvalidException. An object that is found but no longer registered with its
			// ParentOrganizer gives OccurrenceDeletedException.
			if (hpdObject == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}
			else if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}

			// No lock or handle is taken. Callers use the returned core object directly, and
			// HpdAccessEnd only refreshes the ID.
			return hpdObject;

		}

        internal void HpdAccessEnd(OccWire hpdObject)
		{
			if (hpdObject != null)
			{
				// Copies the core object's current ID back into _ID, so the next HpdAccessBegin
				// searches with it. A null argument leaves _ID unchanged.
				_ID = hpdObject.ID;
			}
		}
	}
}
