/*
 * Fuse special component that adds a rated current, stored under MAX_CURRENT, and a response time
 * to the base component data. InitClass creates both properties, ImportGenericPart and
 * ExportGenericPart carry them through a GenericPart after the base data, and
 * FillSupportedProperties advertises the same keys, so a new property needs all four.
 */
using System.Collections.Generic;
using System.Drawing;

using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Core.LibEntities.Entities
{
	public class Fuse : SpecialComponentBase
	{
		#region Properties

		private Property _ratedCurrent;
		public Property RatedCurrent
		{
			get { return _ratedCurrent; }
			set { _ratedCurrent = value; }
		}

		private Property _timeToRespond;
		public Property TimeToRespond
		{
			get { return _timeToRespond; }
			set { _timeToRespond = value; }
		}

		public override CategoryType CategoryType
		{
			get { return CategoryType.Fuse; }
		}

		public override SpecialComponentType ComponentType
		{
			get { return SpecialComponentType.Fuse; }
		}

		protected override Color DefaultColor
		{
			get
			{
				return System.Drawing.Color.Silver;
			}
		}
		#endregion

		public Fuse()
			: base()
		{
			// Size is keyed as DIAMETER and built from a clone of the common fuse default before
			// SetUpStrVal is called.
			this.Size = new Property(FLEX_PROPERTY.DIAMETER, Settings.Settings.Common.Defaults_FuseSize.Clone());
			this.Size.SetUpStrVal();
		}

		protected override void InitClass()
		{
			base.InitClass();
			// RatedCurrent uses the MAX_CURRENT definition, so importers and the property list
			// must use that key, not a rated-current one.
			_ratedCurrent = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MAX_CURRENT), true);
			_timeToRespond = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.TIME_TO_RESPOND), true);
		}

		public override void ImportGenericPart(GenericPart part)
		{
			base.ImportGenericPart(part);
			SetUpProperty(ref _ratedCurrent, FLEX_PROPERTY.MAX_CURRENT, part.Properties);
			SetUpProperty(ref _timeToRespond, FLEX_PROPERTY.TIME_TO_RESPOND, part.Properties);
		}

		public override GenericPart ExportGenericPart()
		{
			GenericPart part = base.ExportGenericPart();
			part.Properties.Add(_ratedCurrent);
			part.Properties.Add(_timeToRespond);
			return part;
		}

		public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
		{
			base.FillSupportedProperties(list);
			list.AddRange(new[]
								  {
										FLEX_PROPERTY.MAX_CURRENT, FLEX_PROPERTY.TIME_TO_RESPOND

								  });
		}
	}
}
