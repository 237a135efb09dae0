/*
 * Defines the shared base for nailboard symbol occurrences. Name and Position reject a null value
 * and then hand the write to extension helpers, while reads go to the base class or GetPosition.
 * Rotation, scale, selectability and the display-configuration flag are left abstract for each
 * derived symbol type. Decorations are produced by the same GetDecorations helper that other
 * drawable occurrences use.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Interfaces;

using static QUADATO.Harness.API.Occurrences.Nailboard.BaseNbDrawableOccurrence;
using I2DRotateable = QUADATO.Harness.API.Occurrences.Interfaces.I2DRotateable;
using I2DSymbol = QUADATO.Harness.API.Occurrences.Interfaces.I2DSymbol;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// A nailboard occurrence of type Symbol.
    /// </summary>
    public abstract class BaseNbSymbol : BaseNbDrawableOccurrence, I2DSymbol, I2DRotateable
    {
        /// <see cref="IOccurrenceProperty.Name"/>.
        public override TextProperty Name
        {
            get => base.Name;
            set
            {
                // A null value is rejected here, so SetName is never called with null.
                Validations.ValidateNonNullArguments(() => new TextProperty[] { value });
                OccurrencePropertyExtension.SetName(this, value);
            }
        }

        /// <see cref="IReadOnlyOccSymbol.AvoidDisplayConfiguration"/>
        public abstract BooleanProperty AvoidDisplayConfiguration { get; set; }        

        /// <see cref="I2DTranslatable.Position"/>
        public Transform2DProperty<LengthProperty> Position
        {
            get => this.GetPosition();
            set
            {
                // Position is validated the same way, so a null transform throws before
                // SetPosition runs.
                Validations.ValidateNonNullArgument(() => new Transform2DProperty<LengthProperty>[] { value });
                this.SetPosition(value);
            }
        }

        /// <see cref="I2DSymbol.Rotation"/>
        public abstract AngleProperty Rotation { get; set; } 
        
        /// <see cref="IReadOnlyOccSymbol.Scale"/>
        public abstract DecimalProperty Scale { get; set; }        
        
        /// <see cref="ISelectable"/>
        public abstract BooleanProperty Selectable { get; set; }       
        
        /// <summary>
        /// Gets an <see cref="Enumerable"/> collection of <see cref="DecorationItem"/>
        /// elements that make up the <see cref="BaseNbDrawableOccurrence"/>.
        /// </summary>
        public IEnumerable<DecorationItem> Decorations => this.GetDecorations();

        /// <summary>
        /// The constructor is internal, so only types in this assembly can derive from this class,
        /// and the ID is passed straight to the drawable base.
        /// </summary>
        internal BaseNbSymbol(string id) : base(id) { }
    }
}
