using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.ProjectCore.UvProcessors;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API
{
    /// <summary>
    /// Converts <see langword="Color"/> to <see langword="bool"/> based on a criteria.    
    /// </summary>
    public class ApiUvColorToBoolProcessor : ApiUvProcessor
    {
        BindingList<Color> _colors;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiUvColorToBoolProcessor"/> class.
        /// </summary>
        /// <param name="colors">Input colors</param>
        /// <param name="result">Output result</param>
        public ApiUvColorToBoolProcessor(Color[] colors, bool result) : base()
        {
            // The caller's colours are copied into a resizable list, so Colors supports adding and
            // removing colours and the caller's array is not changed. Duplicates already in the
            // array are not checked, because no ListChanged event fires for them.
            _colors = new BindingList<Color>(new List<Color>(colors)) { RaiseListChangedEvents = true };
            _colors.ListChanged += Colors_ListChanged;
            _result = result;
        }

        internal ApiUvColorToBoolProcessor(FlexColor[] colors, bool result)
        {
            // Core colours are converted to System.Drawing.Color and put into a resizable list, so
            // this instance supports adding and removing colours.
            var _colorsList = colors.Select(c => (Color)new ColorProperty(c).Value).ToList();
            _colors = new BindingList<Color>(_colorsList) { RaiseListChangedEvents = true };
            _colors.ListChanged += Colors_ListChanged;
            _result = result;
        }
        /// <summary>
        /// Gets collection of input colors. <br/>
        /// </summary>
        /// <remarks>
        /// Adding the same color multiple times will cause exception.
        /// </remarks>
        public IList<Color> Colors
        {
            get
            {
                // The field is only null if no constructor set it, so this lazy creation is a
                // fallback.
                if (_colors == null)
                {
                    _colors = new BindingList<Color> { RaiseListChangedEvents = true };
                    _colors.ListChanged += Colors_ListChanged;
                }
                return _colors;
            }
        }

        bool _result;
        /// <summary>
        /// Gets or sets result value.
        /// </summary>
        public bool Result
        {
            get => _result;
            set
            {
                _result = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Runs after every list change. The change has already been applied when it throws, so the
        /// duplicate stays in the list after the exception.
        /// </summary>
        private void Colors_ListChanged(object sender, ListChangedEventArgs e)
        {
            var list = sender as IList<Color>;
            // Distinct uses Color equality, which also compares the name. So Color.Red and a
            // colour built with Color.FromArgb using the same ARGB values count as different here.
            if (list.Count != list.Distinct().Count())
            {
                // For a delete or reset, NewIndex may not point to a valid item; list[e.NewIndex]
                // can then throw, or can name the wrong colour.
                throw new Exceptions.ArgumentException($"Colors collection already contains color '{list[e.NewIndex].ToString()}'. Each color can be used only once.", null);
            }

            OnPropertyChanged();
        }

        internal override Type InputType => typeof(Color);

        internal override Type OutputType => typeof(bool);

        /// <summary>
        /// Result is passed to the core converter as DefaultValue.
        /// </summary>
        internal override UvProcessor ToHarnessProcessor()
            => new UvColorToBoolProcessor()
            {
                Colors = _colors.Select(c => new FlexColor(c)).ToArray(),
                DefaultValue = _result
            };
    }
}
