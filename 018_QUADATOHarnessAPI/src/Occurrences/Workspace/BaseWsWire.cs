/*
 * Base for workspace wires that splits the IWire and IControlPathWithEnds members between shared
 * and per-type code. CrossSection, MaterialCode, OutsideDiameter and Color delegate to Get helpers
 * on every read and are virtual, so a subclass may override them. ConnectedPins, Imprint, Length,
 * pin lookup, Reconnect and control points are abstract, so each concrete wire must supply them.
 * The constructor only passes the id to the base.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Abstract class for Base Wire.
    /// </summary>
    public abstract class BaseWsWire : BaseWsOccurrence, IWire, IControlPathWithEnds
    {
        #region Properties

        /// <inheritdoc />
        public abstract TextProperty ConnectedPins { get; }

        /// <inheritdoc />
        public virtual AreaProperty CrossSection =>
            this.GetCrossSection();

        /// <inheritdoc />
        public abstract TextProperty Imprint { get; set; }

        /// <inheritdoc />
        public abstract LengthProperty Length { get; }

        /// <inheritdoc />
        public virtual TextProperty MaterialCode =>
            this.GetMaterialCode();

        /// <inheritdoc />
        public virtual LengthProperty OutsideDiameter =>
            this.GetOutsideDiameter();

        /// <inheritdoc />
        public virtual ColorProperty Color =>
            this.GetColor();

        #endregion
        #region Constructors

        internal BaseWsWire(string id) : base(id)
        {
        }

        #endregion
        #region Methods

        /// <inheritdoc />
        public abstract IEnumerable<IPinBase> GetConnectedPins();

        /// <inheritdoc />
        public abstract void Reconnect(IPinBase from, IPinBase to);

        /// <inheritdoc />
        public abstract IList<IControlPoint> GetControlPoints();

        #endregion
    }
}
