/*
 * Describes an accessory linked to a library part: whether it is mandatory, where it is placed,
 * and an amount given either as a length (Units) or as a count (Quantity). Two constructors take
 * the part and the amount directly. The third takes only a link entry, wraps it in a
 * LinkedLibraryPart and leaves the amount empty. In that case the first read of Units or Quantity
 * fills exactly one of the two fields from the linked part's quantity.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.DataStructures
{
    public class AccessoryInfo : LinkedPartInfo
    {
        #region Variables

        private LengthProperty _units;
        private IntegerProperty _quantity;

        #endregion

        #region Properties

        public BooleanProperty Mandatory { get; }

        public TextProperty AccessoryPlacement { get; }

        public LengthProperty Units
        {
            get
            {
                LazyLoadQuantity();
                return _units;
            }
        }

        public IntegerProperty Quantity
        {
            get
            {
                LazyLoadQuantity();
                return _quantity;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Computed on first access from the linked library part when no value is held yet; both
        /// properties call it before returning.
        /// </summary>
        private void LazyLoadQuantity()
        {
            // Once either field holds a value nothing is recomputed, so only one of Units and
            // Quantity is ever filled and the other reads as null.
            if (_units != null || _quantity != null)
            {
                return;
            }

            if (_part == null)
            {
                LazyLoadLibraryPart();
            }
            
            // Uncountable parts get a length: a linked Unit above zero keeps the stored unit,
            // otherwise the quantity is read as meters.
            if (_part as UncountableLibraryPart != null)
            {
                if (_linkedLibraryPart.Unit > 0)
                {
                    _units = new LengthProperty(new ValueHolder(_linkedLibraryPart.Quantity, _linkedLibraryPart.Unit));    
                }
                else
                {
                    _units = new LengthProperty(_linkedLibraryPart.Quantity, ApiProperties.Unit.Meter);    
                }

                return;
            }
            // The cast drops any fractional part, so a stored 2.7 gives a quantity of 2.
            _quantity = new IntegerProperty((int) _linkedLibraryPart.Quantity);
        }

        internal AccessoryInfo(bool mandatory, BaseLibraryPart part, IntegerProperty quantity, TextProperty accessoryPlacement) 
        {
            Mandatory = mandatory;
            _part = part;
            _quantity = quantity;
            _units = null;
            AccessoryPlacement = accessoryPlacement;
        }
        internal AccessoryInfo(bool mandatory, BaseLibraryPart part, LengthProperty units, TextProperty accessoryPlacement)
        {
            Mandatory = mandatory;
            _part = part;
            _units = units;
            _quantity = null;
            AccessoryPlacement = accessoryPlacement;
        }

        internal AccessoryInfo(GUIDVerLinkEntry attachedLink)
        {
            _linkedLibraryPart = new LinkedLibraryPart(attachedLink);
            Mandatory = attachedLink.Type == LinkType.Mandatory;
            AccessoryPlacement = new TextProperty(attachedLink.Placement);
        }

        #endregion
    }
}
