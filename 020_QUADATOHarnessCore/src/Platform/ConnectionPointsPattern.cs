/*
 * Holds a serialized set of connector pin pattern items together with a flag choosing local points
 * and an overall cross-section value. The parameterless constructor creates the item list, and the
 * other constructor chains to it, so AddConnectionPoint and ConnectionPoints can rely on the list
 * existing. The cross-section goes through Clone both when it is stored and when it is read, so
 * callers work with what Clone returns rather than with the field itself.
 */
using QUADATO.Harness.Common.Persistence;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Platform
{
    [SerializedClass("ConnPointPattern")]
    public class ConnectionPointsPattern
    {
        [Serialized("cps")]
        protected ConnectorPinPatternItemsList _connectionPoints;

        /// <summary>
        /// Flag indicating if the connection points are defined locally or taken from connected conductor/cable.
        /// </summary>
        [Serialized("uloc")]
        protected bool _useLocal;

        [Serialized("ocs")]
        protected Props.ValueHolder _overallCrossSection;

        #region Konstructory

        public ConnectionPointsPattern()
        {
            _connectionPoints = new ConnectorPinPatternItemsList();
        }
        /// <summary>
        /// Constructor used for local connection points
        /// </summary>
        /// <param name="useLocal">bool</param>
        /// <param name="connPointsCrossSection">Overall cross-section</param>
        public ConnectionPointsPattern(bool useLocal, Props.ValueHolder connPointsCrossSection)
            : this()
        {
            this._useLocal = useLocal;
            // A null cross-section is stored as null instead of failing, because of the
            // null-conditional call.
            this._overallCrossSection = connPointsCrossSection?.Clone();
        }

        #endregion

        #region Public methods

        public void AddConnectionPoint(ConnectorPinPatternItem connectionPoint)
        {
            _connectionPoints.Add(connectionPoint);
        }

        #endregion

        #region Public properties

        public bool UseLocal
        {
            get { return _useLocal; }
        }

        /// <summary>
        /// Returns a read-only wrapper over the list; the fallback to an empty sequence is used
        /// only when the field is null.
        /// </summary>
        public IList<ConnectorPinPatternItem> ConnectionPoints => _connectionPoints?.AsReadOnly() ?? (IList<ConnectorPinPatternItem>)Enumerable.Empty<ConnectorPinPatternItem>();

        public Props.ValueHolder OverallCrossSection
        {
            get
            {
                // Reads and writes both go through Clone, so setting the property and then
                // changing the passed object does not act on the field through this property.
                return _overallCrossSection?.Clone();
            }
            set
            {
                _overallCrossSection = value?.Clone();
            }
        }
        #endregion
    }
}
