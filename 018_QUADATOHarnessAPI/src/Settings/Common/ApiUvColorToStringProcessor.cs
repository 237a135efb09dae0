/*
 * Maps colors to strings as an API-side value processor: each (Color, string) pair in Texts gives
 * the text for one color, and DefaultText is passed on as the core processor's default value. The
 * pairs live in a BindingList whose ListChanged handler throws on a second entry with the same
 * color and otherwise raises PropertyChanged. ToHarnessProcessor splits the pairs into parallel
 * FlexColor and string arrays for the core UvColorToStringProcessor.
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
    public class ApiUvColorToStringProcessor : ApiUvProcessor
    {
        private BindingList<(Color, string)> _texts;
        private string _defaultText;

        public ApiUvColorToStringProcessor(List<(Color, string)> texts, string defaultText)
        {
            // The starting list is wrapped as given; the duplicate-color check runs only on later
            // list changes, not on these initial entries.
            _texts = new BindingList<(Color, string)>(texts) { RaiseListChangedEvents = true };
            _texts.ListChanged += Texts_ListChanged;
            _defaultText = defaultText;
        }

        internal ApiUvColorToStringProcessor(FlexColor[] colors, string[] strings, string defaultText)
        {
            List<(Color, string)> colorStringPairs = new List<(Color, string)>();

            // Pairs by index over strings, so colors needs at least as many entries as strings;
            // any extra colors are ignored.
            for (int i = 0; i < strings.Length; i++)
            {
                colorStringPairs.Add((new ColorProperty(colors[i]).Value, strings[i]));
            }

            _texts = new BindingList<(Color, string)>(colorStringPairs) { RaiseListChangedEvents = true };
            _texts.ListChanged += Texts_ListChanged;
            _defaultText = defaultText;
        }

        //A list of color and string tuples
        public IList<(Color, string)> Texts
        {
            get
            {
                if (_texts == null)
                {
                    _texts = new BindingList<(Color, string)>() { RaiseListChangedEvents = true };
                    _texts.ListChanged += Texts_ListChanged;
                }
                return _texts;
            }
        }

        public string DefaultText
        {
            get { return _defaultText; }
            set
            {
                Validations.ValidateNonNullArgument(() => new string[] { value });
                _defaultText = value;
                OnPropertyChanged();
            }
        }

        private void Texts_ListChanged(object sender, ListChangedEventArgs e)
        {
            IList<(Color, string)> list = sender as IList<(Color, string)>;
            IEnumerable<Color> colors = list.Select(i => i.Item1);
            // Compares the count of all colors with the count of distinct ones: red, blue, red
            // gives 3 against 2 and throws. The message reads the color at e.NewIndex, the
            // position the change reported.
            if (colors.Count() != colors.Distinct().Count())
            {
                throw new Exceptions.ArgumentException($"Texts collection already contains color '{list[e.NewIndex].Item1}'. Each color can be used only once.", null);
            }
            OnPropertyChanged();
        }

        internal override Type InputType => typeof(Color);

        internal override Type OutputType => typeof(string);

        internal override UvProcessor ToHarnessProcessor()
        {
            // Both arrays are built from the same enumeration order of _texts, so Colors[i] and
            // Strings[i] stay paired.
            return new UvColorToStringProcessor()
            {
                DefaultValue = _defaultText,
                Colors = _texts.Select(c => new FlexColor(c.Item1)).ToArray(),
                Strings = _texts.Select(c => c.Item2).ToArray()
            };
        }
    }
}
