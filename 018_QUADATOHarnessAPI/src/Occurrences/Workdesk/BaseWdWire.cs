using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// A base class for both logical and graphical wire representation [both <see cref="OccWdLogicalConductor">logical conductor</see> and <see cref="OccWdWire">wire</see>] in the workdesk.
	/// </summary>
	public abstract class BaseWdWire : BaseWdOccurrence, IWire
	{
		/// <summary>
		/// Implementation of <see cref="IControlPath.GetControlPoints()"/>.
		/// </summary>
		/// <returns>Sequence of objects (e.g. <see cref="OccWdPinTLogical">logical pins</see> or <see cref="OccWdAuxiliaryPoint">auxiliary points</see>) representing the end points and geometrical points defining the path (wire).</returns>
		public abstract IList<IControlPoint> GetControlPoints();

		/// <summary>
		/// Gets connected pins.
		/// </summary>
		public abstract TextProperty ConnectedPins
		{
			get;
		}

		/// <summary>
		/// Gets and sets text displayed on the wire.
		/// </summary>
		public abstract TextProperty Imprint
		{
			get;
			set;
		}

		/// <summary>
		/// Gets length of the wire.
		/// </summary>
		public abstract LengthProperty Length
		{
			get;
		}

		internal BaseWdWire(string id)
			: base(id)
		{ }

		/// <summary>
		/// Implementation of <see cref="IControlPath.GetConnectedPins()"/>.
		/// </summary>
		public abstract IEnumerable<IPinBase> GetConnectedPins();

		/// <summary>
		/// Reconnects particular end of the wire (<paramref name="from"/>) from one pin to another (<paramref name="to"/>).
		/// </summary>
		/// <param name="from">A pin having the end connected now.</param>
		/// <param name="to">New pin to be connected to the specified end.</param>
		public abstract void Reconnect(IPinBase from, IPinBase to);

		/// <summary>
		/// Gets cross section property.
		/// </summary>
		public virtual AreaProperty CrossSection
		{
			get
			{
				// Cross section, material code, outside diameter and color are all read through
				// OccWireExtension and are read-only here. Subclasses may override them.
				return OccWireExtension.GetCrossSection(this);
			}
		}

		/// <summary>
		/// Gets material code property.
		/// </summary>
		public virtual TextProperty MaterialCode
		{
			get
			{
				return OccWireExtension.GetMaterialCode(this);
			}
		}

		/// <summary>
		/// Gets 'outside diameter' or 'insulation diameter' property.
		/// </summary>
		public virtual LengthProperty OutsideDiameter
		{
			get
			{
				return OccWireExtension.GetOutsideDiameter(this);
			}
		}

		/// <summary>
		/// Gets a logical color (by wire colors RAL norm).
		/// </summary>
		public virtual ColorProperty Color
		{
			get
			{
				// The color is the logical color following the RAL wire color norm, not the
				// display color.
				return OccWireExtension.GetColor(this);
			}
		}
	}
}
