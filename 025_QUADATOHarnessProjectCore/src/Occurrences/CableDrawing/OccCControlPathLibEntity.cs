using System;
using System.Drawing.Design;

using System.Windows.Forms;
using System.ComponentModel;


using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;

using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;


using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Operators;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools;

using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
	/// <summary>	Abstract class that represents a styleable control path in a cable drawing
	/// 			that is backed by a library entity. </summary>
	[Serializable]
	[SerializedClass("occccontrolpathlibentity")]
	public abstract class OccCControlPathLibEntity : OccCStyleableControlPath, ICableDrawingLibEntity
	{
		/// <summary>	Default constructor. </summary>
		public OccCControlPathLibEntity()
		{
		}

		///<summary>   Constructor. </summary>
		/// <param name="Organizer">    The organizer. </param>
		public OccCControlPathLibEntity(FlexCableDrawing Organizer) : base(Organizer)
		{
		}

		#region ILibProps
		/// <summary>Gets the cost per unit. </summary>
		/// <value>The cost per unit.</value>
		[Editable(Name = Constants.PgnCostPerUnit,
			Description = Constants.PgdCostPerUnit,
			Category = Constants.PgcAdvanced,
			UnitClass = UNIT_CLASS.COST_PER_LENGTH)]
		public override ValueHolder CostPerUnit
		{
			get
			{
				// In rapid prototype mode, a locally stored value overrides the library value. If
				// nothing is stored locally, the library value is used.
				if (RapidPrototype)
				{
					// A null local value means none was set, for example before CopyProperties has
					// run.
					if (_costPerUnit != null)
						return _costPerUnit;
				}

				return base.CostPerUnit;
			}
		}

		/// <summary>	Gets the weight per unit. </summary>
		///
		/// <value>	The weight per unit. </value>
		[Editable(Name = Constants.PgnWeightPerUnit,
			 Description = Constants.PgdWeightPerUnit,
			 Category = Constants.PgcAdvanced,
			 UnitClass = UNIT_CLASS.MASS_PER_LENGTH)]
		public override ValueHolder WeightPerUnit
		{
			get
			{
				if (RapidPrototype)
				{
					if (_weightPerUnit != null)
						return _weightPerUnit;
				}

				return base.WeightPerUnit;
			}

		}

		/// <summary>	Gets the temperature. </summary>
		///
		/// <value>	The temperature. </value>
		[Editable(Name = Constants.PgnTemperature,
			Description = Constants.PgdTemperature,
			Category = Constants.PgcAdvanced,
			UnitClass = UNIT_CLASS.TEMPERATURE)]
		public override ValueHolder Temperature
		{
			get
			{
				// This follows the same override rule as CostPerUnit.
				if ((RapidPrototype))
				{
					if (_temperature != null)
						return _temperature;
				}

				return base.Temperature;
			}
		}

		/// <summary>	Gets the lead time. </summary>
		///
		/// <value>	The lead time. </value>
		[Editable(
			Name = Constants.PgnLeadTime,
			Description = Constants.PgdLeadTime,
			Category = Constants.PgcAdvanced,
			UnitClass = UNIT_CLASS.TIME)]
		public override ValueHolder LeadTime
		{
			get
			{
				// This follows the same override rule as CostPerUnit.
				if ((RapidPrototype))
				{
					if (_leadTime != null)
						return _leadTime;
				}

				return base.LeadTime;
			}
		}
		#endregion


		/// <summary>	Determines whether the specified property
		/// 			is found at the occurrence. </summary>
		///
		/// <param name="propertyName">	The name. </param>
		///
		/// <returns>	True if is defined, false if not. </returns>
		public override bool ShowProperty(string propertyName)
		{
			// The P8 export flag is hidden for library-backed control paths.
			if (propertyName == Constants.PgpP8Exportable)
			{
				return false;
			}

			return base.ShowProperty(propertyName);
		}

        /// <inheritdoc />
        public override void CopyProperties(BaseOccurrence sourceOccurrence)
		{
			// The base copy runs first so that the local fields set below are not overwritten by
			// it.
			base.CopyProperties(sourceOccurrence);
			
			// Clones are taken so the copy does not share value holders with the source. The
			// values are read through the source's getters, so library values are captured as
			// local ones. This throws if any of these getters returns null.
			_temperature = sourceOccurrence.Temperature.Clone();
			_leadTime = sourceOccurrence.LeadTime.Clone();
			_manufacturingColor = sourceOccurrence.ManufacturingColor.Clone();
			_minimumOrderQuantity = sourceOccurrence.MinimumOrderQuantity.Clone();
			_weightPerUnit = sourceOccurrence.WeightPerUnit.Clone();
			_costPerUnit = sourceOccurrence.CostPerUnit.Clone();
		}
    }
}
