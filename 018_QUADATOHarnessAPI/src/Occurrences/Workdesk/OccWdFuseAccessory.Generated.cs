/*
 * Exposes the properties of a fuse accessory occurrence on a work desk by reading fields of the
 * OccFuseEC object that HpdAccessBegin finds by this wrapper's ID and wrapping them in typed API
 * property objects. Every accessor runs HpdAccessBegin, touches one field, then runs HpdAccessEnd,
 * and sends any exception through ExceptionResolver.ResolveAllExceptions before rethrowing the
 * result. RefDes is the only writable property; its setter stores the new text and passes the old
 * and new values to InvokePropertyStorageCommand. User-defined properties are handled by
 * UserDefinedPropertiesExtension.
 */
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	using QUADATO.Harness.API.ApiProperties;

	public partial class OccWdFuseAccessory : BaseWdAccessoryOccurrence
	{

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
		///  Gets/Sets the ref des
		/// </sumamry>
		/// <returns> Reference designation</returns>
		public TextProperty RefDes
		{
			get
			{
				TextProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					hpdObjPropRetVal = new TextProperty(hpdObject.RefDes);
					// HpdAccessEnd is reached only on success; an exception from the lookup or the
					// read goes straight to the catch and leaves _ID as it was.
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
					// Validation runs before HpdAccessBegin, so a rejected argument never reaches
					// the core object and is reported through the same resolver.
					API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					// Read before the write because InvokePropertyStorageCommand receives both the
					// old and the new text.
					var oldValue = hpdObject.RefDes;
					// The raw Value of the TextProperty is cast to string; a non-string value
					// throws InvalidCastException here, before anything is written, and the
					// resolver maps it.
					var vm_RefDes = (string)value.Value;
					// Reflection on the runtime type both performs the write and supplies the
					// PropertyInfo whose attributes decide the name passed below.
					var pi = hpdObject.GetType().GetProperty("RefDes");
					pi.SetValue(hpdObject, vm_RefDes);
					var atts = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
					var name = pi.Name;
				    // The name argument is "RefDes" only when an EditorAttribute is found on the
				    // property, inherited ones included; with none it is "".
				    if(atts == null || atts.Length == 0)
				        name = string.Empty;
					InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, vm_RefDes, name);
					this.HpdAccessEnd(hpdObject);
				}
				catch(System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <sumamry>
		///  Gets the size
		/// </sumamry>
		/// <returns> Length</returns>
		public LengthProperty Size
		{
			get
			{
				LengthProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					hpdObjPropRetVal = new LengthProperty(hpdObject.Size_VH);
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
		///  Gets the fixed extra length
		/// </sumamry>
		/// <returns> Length</returns>
		public LengthProperty FixedExtraLength
		{
			get
			{
				LengthProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					hpdObjPropRetVal = new LengthProperty(hpdObject.AddOnLength);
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
		///  Gets the preferred coating
		/// </sumamry>
		/// <returns> Preferred coating</returns>
		public TextProperty PreferredCoating
		{
			get
			{
				TextProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					// Public names differ from core field names in several getters, for example
					// PreferredCoating reads PreferedPlating and FixedExtraLength reads
					// AddOnLength, so search by the core name when tracing a value.
					hpdObjPropRetVal = new TextProperty(hpdObject.PreferedPlating);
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
		///  Gets the stripping length
		/// </sumamry>
		/// <returns> Length</returns>
		public LengthProperty StrippingLength
		{
			get
			{
				LengthProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					hpdObjPropRetVal = new LengthProperty(hpdObject.StripLength);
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
		///  Gets the cavity size
		/// </sumamry>
		/// <returns> Length</returns>
		public LengthProperty CavitySize
		{
			get
			{
				LengthProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					hpdObjPropRetVal = new LengthProperty(hpdObject.CavitySize);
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
		///  Gets the rating current (A)
		/// </sumamry>
		/// <returns> CurrentProperty</returns>
		public CurrentProperty RatedCurrent
		{
			get
			{
				CurrentProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					// RatedCurrent and TimeToRespond read the core fields of the same names
					// directly, unlike OccWdFuse, which gets them through
					// OccSpecialComponentExtension.
					hpdObjPropRetVal = new CurrentProperty(hpdObject.RatedCurrent);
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
		///  Gets the time to respond (s)
		/// </sumamry>
		/// <returns> TimeProperty</returns>
		public TimeProperty TimeToRespond
		{
			get
			{
				TimeProperty hpdObjPropRetVal;
				try
				{
					var hpdObject = HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest.Common);
					hpdObjPropRetVal = new TimeProperty(hpdObject.TimeToRespond);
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
