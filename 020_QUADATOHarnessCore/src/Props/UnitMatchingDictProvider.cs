/*
 * Builds one UnitMatchingDict per unit class from the class's units plus extra alias spellings,
 * and a combined dictionary over all of them. A lookup for a class without its own dictionary
 * falls back to the combined one. Everything is built once in the constructor with the given case
 * sensitivity.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Props
{
	class UnitMatchingDictProvider
	{
		/// <summary>
		/// Key of the combined dictionary; the Add in Load would throw if any UNIT_CLASS also had
		/// this value.
		/// </summary>
		public const int AllUnits = -1;

		Dictionary<int, UnitMatchingDict> _byUnitClass;

		UnitClassHolder _parentUnitClassHolder;

		public UnitMatchingDictProvider(UnitClassHolder unitClassHolder, bool caseSensitive)
		{
			// Must be set before Load, because GetAdditionalUnits reads it while the dictionaries
			// are built.
			_parentUnitClassHolder = unitClassHolder;
			CaseSensitive = caseSensitive;
			_byUnitClass = Load(_parentUnitClassHolder.Classes, caseSensitive);
		}

		public bool CaseSensitive { get; private set; }

		public UnitMatchingDict AllUnitHelper => _byUnitClass[AllUnits];

		public UnitMatchingDict this[UNIT_CLASS uClass]
		{
			get
			{
				// Unknown classes get the combined dictionary, which Load always adds, so a
				// missing class never makes the lookup fail.
				if (!_byUnitClass.TryGetValue((int)uClass, out UnitMatchingDict umd))
				{
					return _byUnitClass[AllUnits];
				}
				return umd;
			}
		}

		Dictionary<int, UnitMatchingDict> Load(Dictionary<UNIT_CLASS, UnitClass> unitClasses, bool caseSensitive)
		{
			var byUnitClass = unitClasses.Select(kvp =>
			{
				var uClass = kvp.Key;
				var units = kvp.Value.Units.Values.Concat(GetAdditionalUnits(uClass));
				return System.Tuple.Create<int, UnitMatchingDict>((int)uClass, new UnitMatchingDict(units, caseSensitive));
			}).ToDictionary();
			// Collected from the per-class dictionaries, so the combined dictionary also contains
			// every alias unit.
			var allUnits = byUnitClass.Values.SelectMany(umd => umd.GetAllUnits()).ToArray();
			byUnitClass.Add(AllUnits, new UnitMatchingDict(allUnits, caseSensitive));
			return byUnitClass;
		}

		/// <summary>
		/// Area gets "mm²" and "sqmm", which reuse the square-millimetre ratio and ID, plus
		/// ConvertUnit entries with fixed ratios. Length gets "Zoll" and "inch" with the inch ratio
		/// and ID, plus two μm spellings.
		/// </summary>
		IEnumerable<Unit> GetAdditionalUnits(UNIT_CLASS uClass)
		{
			if (uClass == UNIT_CLASS.AREA)
			{
				var areaUnitClass = _parentUnitClassHolder.Classes[UNIT_CLASS.AREA];
				var mmSqRatio = areaUnitClass.Units[(int)UNIT.SQUARE_MILLIMETER].Ratio;
				yield return new Unit { Name = "mm²", Ratio = mmSqRatio, Owner = areaUnitClass, ID = (int)UNIT.SQUARE_MILLIMETER };
				yield return new Unit { Name = "sqmm", Ratio = mmSqRatio, Owner = areaUnitClass, ID = (int)UNIT.SQUARE_MILLIMETER };
				// ConvertUnit entries set no ID, so ID stays 0 and UnitID is the UNIT value for 0.
				yield return new ConvertUnit { Name = "KCM", Ratio = 1973525.24139, Owner = areaUnitClass };
				yield return new ConvertUnit { Name = "MCM", Ratio = 1973525.24139, Owner = areaUnitClass };
				yield return new ConvertUnit { Name = "kcmil", Ratio = 1973525.24139, Owner = areaUnitClass };
				// The Greek mu and the micro sign are different characters, so both are listed,
				// each with "²" and with "2".
				yield return new ConvertUnit { Name = "μm2", Ratio = 1000000000000, Owner = areaUnitClass };
				yield return new ConvertUnit { Name = "μm²", Ratio = 1000000000000, Owner = areaUnitClass };
				yield return new ConvertUnit { Name = "µm²", Ratio = 1000000000000, Owner = areaUnitClass };
				yield return new ConvertUnit { Name = "µm2", Ratio = 1000000000000, Owner = areaUnitClass };
			}
			if(uClass == UNIT_CLASS.LENGTH)
			{
				var areaUnitClass = _parentUnitClassHolder.Classes[UNIT_CLASS.LENGTH];
				var mmSqRatio = areaUnitClass.Units[(int)UNIT.INCH].Ratio;
				yield return new Unit { Name = "Zoll", Ratio = mmSqRatio, Owner = areaUnitClass, ID = (int)UNIT.INCH };
				yield return new Unit { Name = "inch", Ratio = mmSqRatio, Owner = areaUnitClass, ID = (int)UNIT.INCH };
				yield return new ConvertUnit { Name = "μm", Ratio = 1000000, Owner = areaUnitClass };
				yield return new ConvertUnit { Name = "µm", Ratio = 1000000, Owner = areaUnitClass };
			}
		}
	}
}
