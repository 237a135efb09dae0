/*
 * Exposes the properties of a flexible tubing accessory occurrence on a work desk by reading from,
 * or writing to, the core object that HpdAccessBegin finds by this wrapper's ID. Every accessor
 * follows the same sequence: HpdAccessBegin looks up and validates the core object, one of its
 * fields is read or written, then HpdAccessEnd copies the object's ID back. Getters wrap the raw
 * field in a typed API property object, and the Length setter also hands the old and new values to
 * InvokePropertyStorageCommand. Any exception raised on the way is passed through
 * ExceptionResolver.ResolveAllExceptions, and its result is rethrown.
 */
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	using QUADATO.Harness.API.ApiProperties;

	public partial class OccWdFlexibleTubingAccessory : BaseWdAccessoryOccurrence
	{

		/// <summary>
		/// Both directions delegate to UserDefinedPropertiesExtension with this occurrence, so this
		/// class holds no user-defined property data of its own.
		/// </summary>
		public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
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

		/// <sumamry>
		///  Gets the color
		/// </sumamry>
		/// <returns> Color</returns>
		public ColorProperty Color
		{
			get
			{
				ColorProperty hpdObjPropRetVal;
				try
				{
					// Throws before any field is read if the API is not initialized or the
					// occurrence is missing or deleted, so the catch below handles those cases
					// too.
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					hpdObjPropRetVal = new ColorProperty(hpdObject.PG_Color);
					// Runs only after the read succeeded; if the lookup or the property
					// construction throws, control jumps to the catch and _ID is not refreshed.
					this.HpdAccessEnd(hpdObject);
				}
				catch(System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return hpdObjPropRetVal;
			}
		}

		/// <sumamry>
		///  Gets/Sets the length
		/// </sumamry>
		/// <returns> Length</returns>
		public LengthProperty Length
		{
			get
			{
				LengthProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					hpdObjPropRetVal = new LengthProperty(hpdObject.Length_VHRW);
					this.HpdAccessEnd(hpdObject);
				}
				catch(System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return hpdObjPropRetVal;
			}
			set
			{
				try
				{
					// Argument validation comes before HpdAccessBegin, so a rejected value never
					// reaches the core object and is reported through the same resolver as other
					// failures.
					API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					// The previous value is taken before the write because it is handed to
					// InvokePropertyStorageCommand together with the new one.
					var oldValue = hpdObject.Length_VHRW;
					// Unlike the getter, which wraps Length_VHRW in a new LengthProperty, the
					// setter stores the value holder taken from the argument.
					var vm_Length = value.GetValueHolder();
					// The field is written through reflection on the runtime type, so the same
					// PropertyInfo can also be inspected for attributes and its name passed on.
					var pi = hpdObject.GetType().GetProperty("Length_VHRW");
					pi.SetValue(hpdObject, vm_Length);
					var atts = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					var name = pi.Name;
				    // The last argument is the property name only when an EditorAttribute is found
				    // on it, inherited ones included: with no such attribute it is "", with one
				    // present it is "Length_VHRW".
				    if(atts == null || atts.Length == 0)
				        name = string.Empty;
					InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, vm_Length, name);
					this.HpdAccessEnd(hpdObject);
				}
				catch(System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <sumamry>
		///  Gets the outside diameter
		/// </sumamry>
		/// <returns> LengthProperty</returns>
		public LengthProperty OutsideDiameter
		{
			get
			{
				LengthProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					hpdObjPropRetVal = new LengthProperty(hpdObject.OutsideDiameter_VH);
					this.HpdAccessEnd(hpdObject);
				}
				catch(System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return hpdObjPropRetVal;
			}
		}

		/// <sumamry>
		///  Gets the inside diameter
		/// </sumamry>
		/// <returns> Length</returns>
		public LengthProperty InsideDiameter
		{
			get
			{
				LengthProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					hpdObjPropRetVal = new LengthProperty(hpdObject.InnerDiameter_VH);
					this.HpdAccessEnd(hpdObject);
				}
				catch(System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return hpdObjPropRetVal;
			}
		}

		/// <sumamry>
		///  Gets the minimum bending radius factor
		/// </sumamry>
		/// <returns> DecimalProperty</returns>
		public DecimalProperty MinBendingRadiusFactor
		{
			get
			{
				DecimalProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					hpdObjPropRetVal = new DecimalProperty(hpdObject.MinBendRadius_VH);
					this.HpdAccessEnd(hpdObject);
				}
				catch(System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return hpdObjPropRetVal;
			}
		}

		/// <sumamry>
		///  Gets the fill ratio
		/// </sumamry>
		/// <returns> PercentProperty</returns>
		public PercentProperty FillRatio
		{
			get
			{
				PercentProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					hpdObjPropRetVal = new PercentProperty(hpdObject.FillRatioMax_VH);
					this.HpdAccessEnd(hpdObject);
				}
				catch(System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return hpdObjPropRetVal;
			}
		}
	}
}
