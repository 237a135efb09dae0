namespace QUADATO.Harness.API.Occurrences.Workspace
{
	using QUADATO.Harness.API.ApiProperties;
	using QUADATO.Harness.API.Common;
	using QUADATO.Harness.API.Common.Enums;
	using QUADATO.Harness.API.Exceptions;
	using QUADATO.Harness.API.Interfaces;
	using QUADATO.Harness.API.Occurrences.Interfaces;
	using QUADATO.Harness.ProjectCore;
	using QUADATO.Harness.ProjectCore.Occurrences;
	using QUADATO.Harness.ProjectCore.Occurrences.Designer;
	using Validations = API.Common.Validations;

	/// <summary>
	/// Base implementation for occurrences of rapid special components available via Designer.
	/// </summary>
	public abstract class BaseWsRapidSpecialComponent : BaseWsSpecialComponent, IRapidSpecialComponent
	{
		#region IRapidConnectableObjectBase

		/// <summary>
		/// Pin creation is handed to RapidPartExtension.AddPin with this special component.
		/// </summary>
		public IPinBase RapidPartAddPin()
		{
			return RapidPartExtension.AddPin(this);
		}

		#endregion IRapidConnectableObjectBase

		#region IUserDefinedProperties

		/// <summary>
		/// Property for User-defined properties.
		/// </summary>
		public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
		{
			set { this.SetUserDefinedProperties(value); }
			get { return this.GetUserDefinedProperties(); }
		}

		#endregion IUserDefinedProperties

		#region IGraphicalOccurrence

		/// <summary>
		/// Color of product.
		/// </summary>
		public TextProperty ProductColor
		{
			get { return this.GetProductColor(); }
			set
			{
				// ValidateNonNullArguments stops a null value before the helper is called, and
				// each graphical setter below does the same.
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetProductColor(value);
			}
		}

		/// <summary>
		/// Lead time.
		/// </summary>
		public TimeProperty LeadTime
		{
			get { return this.GetLeadTime(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetLeadTime(value);
			}
		}

		/// <summary>
		/// Temperature.
		/// </summary>
		public TemperatureProperty Temperature
		{
			get { return this.GetTemperature(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetTemperature(value);
			}
		}

		/// <summary>
		/// Quantity per pack.
		/// </summary>
		public DecimalProperty QuantityPerPack
		{
			get { return this.GetQuantityPerPack(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetQuantityPerPack(value);
			}
		}

		/// <summary>
		/// Cost of single item.
		/// </summary>
		public CurrencyProperty CostPerItem
		{
			get { return this.GetCostPerItem(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetCostPerItem(value);
			}
		}

		/// <summary>
		/// Weight of single item.
		/// </summary>
		public MassProperty WeightPerItem
		{
			get { return this.GetWeightPerItem(); }
			set
			{
				Validations.ValidateNonNullArguments(() => new object[] { value });
				this.SetWeightPerItem(value);
			}
		}

		#endregion IGraphicalOccurrence

		#region ctors

		internal BaseWsRapidSpecialComponent(string id) : base(id) { }

		#endregion ctors

		/// <summary>
		/// Callers use this lookup before touching the underlying occurrence, and it fails rather
		/// than returning a stale or missing object.
		/// </summary>
		internal OccSpecialComponentBase HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// Casting with "as" means an ID that belongs to an occurrence of another kind yields
			// null and then ObjectInvalidException.
			var sc = SelfControler<BaseOccurrence>.FindInstance(_ID) as OccSpecialComponentBase;

			//Check if current part is null
			if (sc == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			// An occurrence that still exists but is no longer registered with its organizer is
			// treated as deleted.
			if (!sc.ParentOrganizer.IsOccRegistered(sc))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}

			return sc;
		}
	}
}
