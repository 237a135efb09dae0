/*
 * Capacitor special component that adds maximum-voltage and capacity properties to the base
 * component data. InitClass creates both, ImportGenericPart and ExportGenericPart move them in and
 * out of a GenericPart after the base data, and FillSupportedProperties lists the same two keys,
 * so a new property has to be added in all four places.
 */
using System.Collections.Generic;
using System.Drawing;

using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Core.LibEntities.Entities
{
	public class Capacitor : SpecialComponentBase
	{
		#region Properties

		private Property _maxVoltage;
		public Property MaxVoltage
		{
			get { return _maxVoltage; }
			set { _maxVoltage = value; }
		}

		private Property _capacity;
		public Property Capacity
		{
			get { return _capacity; }
			set { _capacity = value; }
		}

		public override CategoryType CategoryType
		{
			get { return CategoryType.Capacitor; }
		}

		public override SpecialComponentType ComponentType
		{
			get { return SpecialComponentType.Capacitor; }
		}

		protected override Color DefaultColor
		{
			get
			{
				return System.Drawing.Color.Brown;
			}
		}
		#endregion

		public Capacitor()
			: base()
		{
			// Size is keyed as DIAMETER and starts from a clone of the common capacitor default,
			// then SetUpStrVal is called on it.
			this.Size = new Property(FLEX_PROPERTY.DIAMETER, Settings.Settings.Common.Defaults_CapacitorSize.Clone());
			this.Size.SetUpStrVal();
		}

		protected override void InitClass()
		{
			base.InitClass();
			// Both properties are created from the shared definitions in PropDefArray, after
			// base.InitClass has run.
			_maxVoltage = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MAX_VOLTAGE), true);
			_capacity = new Property(PropDefArray.Instance.GetProperty( FLEX_PROPERTY.CAPACITY), true);
		}

		public override void ImportGenericPart(GenericPart part)
		{
			base.ImportGenericPart(part);
			SetUpProperty(ref _maxVoltage, FLEX_PROPERTY.MAX_VOLTAGE, part.Properties);
			SetUpProperty(ref _capacity, FLEX_PROPERTY.CAPACITY, part.Properties);
		}

		public override GenericPart ExportGenericPart()
		{
			GenericPart part = base.ExportGenericPart();
			// Appended after the base properties; ImportGenericPart reads them back by the same
			// keys.
			part.Properties.Add(_maxVoltage);
			part.Properties.Add(_capacity);
			return part;
		}

		public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
		{
			base.FillSupportedProperties(list);
			list.AddRange(new[]
								  {
										FLEX_PROPERTY.MAX_VOLTAGE, FLEX_PROPERTY.CAPACITY

								  });
		}
	}
}
