/*
 * Defines the abstract base for 2D symbols in a cable drawing. Name and Position read through base
 * or extension helpers and check the incoming value before writing. Display-configuration,
 * rotation, scale and selectability are abstract and left to each concrete symbol.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.DataStructures;
using System.Linq.Expressions;
using static QUADATO.Harness.API.Common.Extensions;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public abstract class BaseCdSymbol : BaseCdDrawableOccurrence, I2DSymbol
    {
        internal BaseCdSymbol(string id) : base(id)
        {
        }

        public override TextProperty Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // The value goes through Validations before SetName stores it; reading simply
                // defers to the base class.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetName(value);
            }
        }

        public abstract BooleanProperty AvoidDisplayConfiguration { get; set; }

        public Transform2DProperty<LengthProperty> Position
        {
            get => this.GetPosition();
            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });

                this.SetPosition(value);
            }
        }

        public abstract AngleProperty Rotation { get; set; }

        public abstract DecimalProperty Scale { get; set; }

        /// <summary>
        /// The expression body calls GetDecorations again on every read.
        /// </summary>
        public IEnumerable<DecorationItem> Decorations => this.GetDecorations();

        public abstract BooleanProperty Selectable { get; set; }
    }
}
