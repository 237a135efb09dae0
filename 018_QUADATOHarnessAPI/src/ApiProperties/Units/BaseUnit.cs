/*
 * Base for unit selectors tied to one unit class. The constructor expands every Unit member of
 * that class into one entry per symbol. SelectedIndex picks an entry and raises PropertyChanged.
 * ToHpd and SetValue map between that entry and the integer IDs of the core unit class, matching
 * by symbol text.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Props;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    /// <summary>
    /// Définie une unité d’une valeur d'une classe d’unité.
    /// </summary>
    public abstract class BaseUnit
    {
        /// <summary>
        /// Starts at 0, so the first symbol stays selected when SetValue finds no match.
        /// </summary>
        private int _selectedIndex;
        private readonly QUADATO.Harness.Core.Props.UnitClass _unitClass;

        /// <summary>
        /// Symbole s des unités matériels disponibles dans la liste.
        /// </summary>
        public IList<UnitSymbol> Symbols { get; }

        /// <summary>
        /// Symbole s des unités matériels actuel.
        /// </summary>
        public UnitSymbol SelectedSymbol
        {
            get
            {
                // An index of -1, which the setter allows, yields null here, as does an empty
                // list.
                if (Symbols == null || SelectedIndex >= Symbols.Count || SelectedIndex < 0)
                {
                    return null;
                }
                return Symbols[SelectedIndex];
            }
        }

        /// <summary>
        /// Index de la liste des symboles.
        /// </summary>
        public int SelectedIndex { get => _selectedIndex;
            set
            {
                _selectedIndex = value;
                // Accepts -1 through Count-1; an empty list admits only -1.
                if (Symbols == null 
                || _selectedIndex >= Symbols.Count 
                || _selectedIndex < -1) 
                {
                    throw new NotSupportedUnitException("The index is not exist");
                }
                OnPropertyChanged();
            }
        }

        internal BaseUnit(ApiUnitClass unitClassVal) {
            // The cast assumes ApiUnitClass and UNIT_CLASS share numeric values.
            _unitClass = Singleton<UnitClassHolder>.Instance.Classes[(QUADATO.Harness.Common.UNIT_CLASS)unitClassVal];
            var Units = Enum.GetValues(typeof(QUADATO.Harness.API.ApiProperties.Unit))
                .Cast<QUADATO.Harness.API.ApiProperties.Unit>().ToList()
                .Where(unit => unit.GetUnitClass() == unitClassVal).Distinct().ToList();
            // Degree, with "°" and "deg", gives two entries, both tied to Degree.
            Symbols = Units.SelectMany(unit => unit.GetAllSymbols()
                                        .Select(symbol => new UnitSymbol(symbol, unit))).ToList();
        }

        internal int ToHpd() {
            // No selection maps to Unit.None, which is 1.
            if (SelectedSymbol == null) return (int)QUADATO.Harness.API.ApiProperties.Unit.None;
            // The selected symbol text must equal a core unit Name; otherwise this also falls back
            // to None.
            var hpdUnit = _unitClass.Units.Values.FirstOrDefault(unit => unit.Name == SelectedSymbol.Symbol);
            return hpdUnit?.ID ?? (int)QUADATO.Harness.API.ApiProperties.Unit.None;
        }
        internal void SetValue(int val) { 
            var hpdUnit = _unitClass.Units.Values.FirstOrDefault(unit => unit.ID == val);
            // Unknown IDs leave the selection unchanged.
            if (hpdUnit == null) return;
            SelectedIndex = Symbols.IndexOfFirst(unit => unit.Symbol == hpdUnit.Name);
        }
        internal event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string propertyName = null) 
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
