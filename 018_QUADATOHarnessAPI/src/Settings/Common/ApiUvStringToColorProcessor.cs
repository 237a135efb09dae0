/*
 * Maps strings to colors for the core UvStringToColorProcessor: each (string, Color) pair in
 * Colors assigns a color to one text, and DefaultColor is passed on as the core default. The pairs
 * live in a BindingList whose change handler throws when a text is used twice and otherwise raises
 * PropertyChanged. Core FlexColor values become System.Drawing colors through ColorProperty on the
 * way in and are wrapped back into FlexColor by ToHarnessProcessor.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.UvProcessors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiUvStringToColorProcessor : ApiUvProcessor
    {
        private BindingList<(string, Color)> _colors;
        private Color _defaultColor;

        public ApiUvStringToColorProcessor(List<(string, Color)> colors, Color defaultColor)
        {
            // The starting list is wrapped without the duplicate-text check, which runs only on
            // later list changes.
            _colors = new BindingList<(string, Color)>(colors) { RaiseListChangedEvents = true };
            _colors.ListChanged += Texts_ColorsChanged;
            _defaultColor = defaultColor;
        }

        internal ApiUvStringToColorProcessor(string[] strings, FlexColor[] colors, FlexColor defaultColor)
        {
            List<(string, Color)> stringColorPairs = new List<(string, Color)>();

            // Pairs by index over strings, so colors needs at least as many entries as strings.
            for (int i = 0; i < strings.Length; i++)
            {
                stringColorPairs.Add((strings[i], new ColorProperty(colors[i]).Value));
            }

            _colors = new BindingList<(string, Color)>(stringColorPairs) { RaiseListChangedEvents = true };
            _colors.ListChanged += Texts_ColorsChanged;
            _defaultColor = new ColorProperty(defaultColor).Value;
        }

        /// <summary>
        /// A list of string and color tuples.
        /// Each string can be used only once.
        /// </summary>

        public IList<(string, Color)> Colors
        {
            get
            {
                if (_colors == null)
                {
                    _colors = new BindingList<(string, Color)>() { RaiseListChangedEvents = true };
                    _colors.ListChanged += Texts_ColorsChanged;
                }
                return _colors;
            }
        }

        public Color DefaultColor
        {
            get { return _defaultColor; }
            // Raises PropertyChanged on every assignment without comparing against the old color.
            set { _defaultColor = value; OnPropertyChanged(); }
        }



        private void Texts_ColorsChanged(object sender, ListChangedEventArgs e)
        {
            IList<(string, Color)> list = sender as IList<(string, Color)>;
            IEnumerable<string> texts = list.Select(i => i.Item1);
            // Only the text part is checked, so two texts may share a color: ("on", Green) and
            // ("ok", Green) pass, while a second "on" throws.
            if (texts.Count() != texts.Distinct().Count())
            {
                throw new Exceptions.ArgumentException($"Colors collection already contains text '{list[e.NewIndex].Item1}'. Each text can be used only once.", null);
            }
            OnPropertyChanged();
        }

        internal override Type InputType => typeof(string);

        internal override Type OutputType => typeof(Color);

        internal override UvProcessor ToHarnessProcessor()
        {
            // Strings and Colors are built from the same list order, so index i in each array
            // belongs to the same pair.
            return new UvStringToColorProcessor()
            {
                DefaultColor = new FlexColor(_defaultColor),
                Strings = _colors.Select(c => c.Item1).ToArray(),
                Colors = _colors.Select(c => new FlexColor(c.Item2)).ToArray()
            };
        }



    }
}
