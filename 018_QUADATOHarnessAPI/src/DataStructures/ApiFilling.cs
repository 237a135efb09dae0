/*
 * Holds the four fill settings (enable flag, pattern, background color and fill color) and
 * converts them to and from the styling library's FlexFill. The setters of the three
 * reference-typed properties reject null with the API's own ArgumentException. Every setter
 * returns early on an unchanged value and otherwise raises the internal PropertyChanged event,
 * naming the property through CallerMemberName. Both constructors assign through the setters, so
 * the same null checks apply at construction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Filling class representation.
    /// </summary>
    public class ApiFilling : IEquatable<ApiFilling>
    {
        private ApiProperties.BooleanProperty _enableFill;
        private ApiFillPattern _fillPattern;
        private ApiProperties.ColorProperty _backgroundColor;
        private ApiProperties.ColorProperty _fillColor;

        /// <summary>
        /// Determine if the filling will be enabled.
        /// </summary>
        public ApiProperties.BooleanProperty EnableFill
        {
            get => _enableFill;

            set
            {
                if (value == null)
                {
                    throw new Exceptions.ArgumentException("Property EnableFill cannot be set to null.");
                }
                // An equal value returns before the field is written, so no change event is
                // raised.
                if (value == _enableFill)
                {
                    return;
                }

                _enableFill = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Fill pattern of the filling.
        /// </summary>
        public ApiFillPattern FillPattern
        {
            get => _fillPattern;

            set
            {
                // FillPattern is an enum, so it has no null check; only the unchanged-value early
                // return applies.
                if (value == _fillPattern)
                {
                    return;
                }

                _fillPattern = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Filling background color.
        /// </summary>
        public ApiProperties.ColorProperty BackgroundColor
        {
            get => _backgroundColor;

            set
            {
                if (value == null)
                {
                    throw new Exceptions.ArgumentException("Property BackgroundColor cannot be set to null.");
                }
                if (value == _backgroundColor)
                {
                    return;
                }

                _backgroundColor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Filling color.
        /// </summary>
        public ApiProperties.ColorProperty FillColor
        {
            get => _fillColor;
            
            set
            {
                if (value == null)
                {
                    throw new Exceptions.ArgumentException("Property FillColor cannot be set to null.");
                }
                if (value == _fillColor)
                {
                    return;
                }

                _fillColor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="filling">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="filling"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(ApiFilling filling)
        {
            // A null argument gives false. The pattern is compared with ==, and the three property
            // objects go through EqualityComparer.Default, which also handles null on either side.
            return filling != null &&
                   EqualityComparer<ApiProperties.BooleanProperty>.Default.Equals(EnableFill, filling.EnableFill) &&
                   FillPattern == filling.FillPattern &&
                   EqualityComparer<ApiProperties.ColorProperty>.Default.Equals(BackgroundColor, filling.BackgroundColor) &&
                   EqualityComparer<ApiProperties.ColorProperty>.Default.Equals(FillColor, filling.FillColor);
        }

        /// <summary>
        /// Each argument passes through its setter, so a null enableFill, backgroundColor or
        /// fillColor throws here. No handler can be attached yet, so construction raises no events.
        /// </summary>
        internal ApiFilling(ApiProperties.BooleanProperty enableFill,
                          ApiFillPattern fillPattern,
                          ApiProperties.ColorProperty backgroundColor,
                          ApiProperties.ColorProperty fillColor)
        {
            EnableFill = enableFill;
            FillPattern = fillPattern;
            BackgroundColor = backgroundColor;
            FillColor = fillColor;
        }

        internal ApiFilling(FlexFill fill)
        {
            EnableFill = fill.Enable;
            // The cast converts between two enums by numeric value, so ApiFillPattern and FPattern
            // must keep matching underlying values for each pattern.
            FillPattern = (QUADATO.Harness.API.Common.Enums.ApiFillPattern)fill.Pattern;
            BackgroundColor = new ColorProperty(fill.BackgroundColor);
            FillColor = new ColorProperty(fill.FillColor);
        }

        internal event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling setter's name, so a call from the FillColor setter
        /// reports "FillColor".
        /// </summary>
        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        internal FlexFill ToHpdFill()
        {
            // Reverses the FlexFill constructor: the pattern is cast back by numeric value and
            // each color is wrapped in a new FlexColor.
            return new FlexFill(EnableFill, (QUADATO.Harness.MathLib.Styling.FPattern)FillPattern, new FlexColor(BackgroundColor), new FlexColor(FillColor));
        }
    }
}
