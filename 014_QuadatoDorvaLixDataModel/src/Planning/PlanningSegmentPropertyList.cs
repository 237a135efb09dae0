/*
 * Gives write access to a large, fixed set of named properties on a storable planning object, and
 * hands every write to the inherited setProp. Each named property comes as a pair: a set-only
 * property that passes one AnyPropertyId and a PropertyValue, and a set_ method that passes the
 * same id plus an integer index. No member here keeps state of its own. Every value and index goes
 * to setProp unchanged, so storage, validation and index handling all happen in the base list.
 * Teardown runs through the Dispose override, which takes one of two release paths and then calls
 * the base Dispose.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.EObjects;
namespace Quadato.DorvaLix.DataModel.Planning
{
	/// <summary>
	/// Subclass of StorableObjectPropertyList that adds only typed write entry points and a
	/// disposal override. Each member is declared with new, so it hides any inherited member of the
	/// same name when called through this type. A call made through a StorableObjectPropertyList
	/// reference reaches the base member instead. When adding a property, copy an existing pair and
	/// change only the AnyPropertyId in both bodies, because nothing else ties a member name to the
	/// id it writes.
	/// </summary>
	public class PlanningSegmentPropertyList : StorableObjectPropertyList
	{
		/// <summary>
		/// Binds the list to an existing storable object by passing obj straight to the base
		/// constructor. This class adds no null check or other handling, so whatever happens on a
		/// null obj is decided by the base class.
		/// </summary>
		public PlanningSegmentPropertyList(StorableObject obj) : base(obj)
		{
		}

		/// <summary>
		/// Parameterless form that calls the base default constructor implicitly. It supplies no
		/// object, so any binding needed before setProp can store a value must be set up by the
		/// base class or the caller.
		/// </summary>
		public PlanningSegmentPropertyList()
		{
		}

		/// <summary>
		/// Managed-side release step, called only from Dispose on the path where disposing is true.
		/// That call sits inside a try block, so the base Dispose(true) in the matching finally
		/// still runs if this method throws.
		/// </summary>
		private void ReleaseManagedResources()
		{
		}

		/// <summary>
		/// Unmanaged-side release step, called only from Dispose on the path where disposing is
		/// false. Its call is also wrapped so that base.Dispose(false) runs afterwards no matter
		/// how this method ends.
		/// </summary>
		private void ReleaseUnmanagedResources()
		{
		}

		/// <summary>
		/// First member of the plant designation family. Like every property in this class it
		/// declares only a setter, so through this type it is a write target. Writing it sends the
		/// DESIGNATION_PLANT id and the assigned value to setProp.
		/// </summary>
		public new PropertyValue DESIGNATION_PLANT
		{
			set
			{
				// The whole setter is this single forward. The id is a compile-time constant
				// chosen by the property name, and value is the PropertyValue on the right of the
				// assignment. Conversion, validation and storage are all left to setProp.
				this.setProp(AnyPropertyId.DESIGNATION_PLANT, value);
			}
		}

		/// <summary>
		/// Indexed counterpart of DESIGNATION_PLANT. It has the SpecialName attribute and the
		/// set_Name(int, PropertyValue) shape of an indexer-style setter, and it writes the same id
		/// as the plain property above. Every other property in this class has a method built the
		/// same way.
		/// </summary>
		[SpecialName]
		public new void set_DESIGNATION_PLANT(int index, PropertyValue pv)
		{
			// The index goes through unchanged, and nothing here checks its range. For example,
			// set_DESIGNATION_PLANT(3, pv) becomes setProp(DESIGNATION_PLANT, 3, pv), so what a
			// negative or out-of-range index does depends entirely on the base setProp overload.
			this.setProp(AnyPropertyId.DESIGNATION_PLANT, index, pv);
		}

		/// <summary>
		/// Start of the numbered sub-levels SUBPLANT1 to SUBPLANT9, nine pairs in ascending order.
		/// Each pair writes only its own numbered id. Setting SUBPLANT3 never touches SUBPLANT2 or
		/// SUBPLANT4 from this class.
		/// </summary>
		public new PropertyValue DESIGNATION_SUBPLANT1
		{
			set
			{
				// Same forwarding shape as DESIGNATION_PLANT, with the first numbered id. Only the
				// constant differs between these nine setters.
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT1, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT1(int index, PropertyValue pv)
		{
			// Indexed write of SUBPLANT1. Index and value reach setProp unchanged, as in every
			// set_ method here.
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT1, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT2
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT2, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT2(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT2, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT3
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT3, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT3(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT3, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT4
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT4, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT4(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT4, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT5
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT5, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT5(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT5, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT6
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT6, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT6(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT6, index, pv);
		}

		/// <summary>
		/// SUBPLANT7 pair. The numbered members differ only in their constant, so a wrong digit in
		/// the id would silently write a neighbouring level.
		/// </summary>
		public new PropertyValue DESIGNATION_SUBPLANT7
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT7, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT7(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT7, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT8
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT8, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT8(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT8, index, pv);
		}

		/// <summary>
		/// SUBPLANT9 is the last numbered level in this family. The next pairs switch to the FULL
		/// and FULLSUB forms.
		/// </summary>
		public new PropertyValue DESIGNATION_SUBPLANT9
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT9, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT9(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT9, index, pv);
		}

		/// <summary>
		/// After the numbered levels come two aggregate-named ids, FULLPLANT and FULLSUBPLANT. This
		/// class writes them as independent properties and does not derive them from the numbered
		/// parts. Any link between them would have to come from setProp or the stored object.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLPLANT
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLPLANT, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLPLANT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLPLANT, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLSUBPLANT
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLSUBPLANT, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLSUBPLANT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLSUBPLANT, index, pv);
		}

		/// <summary>
		/// LEADINGPARTS and PART pair, written like the others. The values are not split or joined
		/// here.
		/// </summary>
		public new PropertyValue DESIGNATION_PLANT_LEADINGPARTS
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_PLANT_LEADINGPARTS, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_PLANT_LEADINGPARTS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_PLANT_LEADINGPARTS, index, pv);
		}

		public new PropertyValue DESIGNATION_PLANT_PART
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_PLANT_PART, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_PLANT_PART(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_PLANT_PART, index, pv);
		}

		/// <summary>
		/// Start of the description half of the family: PLANT_DESCR, then SUBPLANT1_DESCR to
		/// SUBPLANT9_DESCR in the same numeric order as the designation members above. Each
		/// description id is separate from its designation id, so writing one leaves the other
		/// unchanged at this level.
		/// </summary>
		public new PropertyValue DESIGNATION_PLANT_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_PLANT_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_PLANT_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_PLANT_DESCR, index, pv);
		}

		/// <summary>
		/// First numbered description pair. It mirrors SUBPLANT1 but forwards the _DESCR id
		/// instead.
		/// </summary>
		public new PropertyValue DESIGNATION_SUBPLANT1_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT1_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT1_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT1_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT2_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT2_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT2_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT2_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT3_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT3_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT3_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT3_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT4_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT4_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT4_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT4_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT5_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT5_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT5_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT5_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT6_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT6_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT6_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT6_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT7_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT7_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT7_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT7_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT8_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT8_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT8_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT8_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLANT9_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT9_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLANT9_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLANT9_DESCR, index, pv);
		}

		/// <summary>
		/// The family closes with FULLPLANT_WITHPREFIX and FULLPLANT_DESCR. Counting every pair
		/// from DESIGNATION_PLANT down to here gives 26 property and set_ pairs. The location,
		/// functional assignment, place of installation, user-defined and product families below
		/// follow the same 26-member layout.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLPLANT_WITHPREFIX
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLPLANT_WITHPREFIX, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLPLANT_WITHPREFIX(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLPLANT_WITHPREFIX, index, pv);
		}

		/// <summary>
		/// Last plant pair. The next member starts the location family.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLPLANT_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLPLANT_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLPLANT_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLPLANT_DESCR, index, pv);
		}

		/// <summary>
		/// Location family, laid out like the plant family: base id, nine numbered sub-levels, FULL
		/// and FULLSUB, LEADINGPARTS, PART, DESCR, nine numbered DESCR ids, WITHPREFIX and FULL
		/// DESCR. A maintainer adding a level should keep this ordering so the families stay
		/// parallel and easy to check against each other.
		/// </summary>
		public new PropertyValue DESIGNATION_LOCATION
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_LOCATION, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_LOCATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_LOCATION, index, pv);
		}

		/// <summary>
		/// First numbered location level. As with the plant levels, each of the nine writes only
		/// its own id.
		/// </summary>
		public new PropertyValue DESIGNATION_SUBLOCATION1
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION1(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION2
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION2, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION2(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION2, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION3
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION3, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION3(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION3, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION4
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION4, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION4(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION4, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION5
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION5, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION5(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION5, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION6
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION6, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION6(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION6, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION7
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION7, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION7(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION7, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION8
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION8, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION8(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION8, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION9
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION9, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION9(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION9, index, pv);
		}

		/// <summary>
		/// FULLLOCATION and FULLSUBLOCATION are set directly, not computed from the numbered levels
		/// in this class.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLLOCATION
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLLOCATION, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLLOCATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLLOCATION, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLSUBLOCATION
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLSUBLOCATION, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLSUBLOCATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLSUBLOCATION, index, pv);
		}

		public new PropertyValue DESIGNATION_LOCATION_LEADINGPARTS
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_LOCATION_LEADINGPARTS, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_LOCATION_LEADINGPARTS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_LOCATION_LEADINGPARTS, index, pv);
		}

		public new PropertyValue DESIGNATION_LOCATION_PART
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_LOCATION_PART, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_LOCATION_PART(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_LOCATION_PART, index, pv);
		}

		/// <summary>
		/// Start of the location description ids, mirroring the designation ids above in the same
		/// order.
		/// </summary>
		public new PropertyValue DESIGNATION_LOCATION_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_LOCATION_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_LOCATION_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_LOCATION_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION1_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION1_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION1_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION2_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION2_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION2_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION2_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION3_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION3_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION3_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION3_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION4_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION4_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION4_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION4_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION5_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION5_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION5_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION5_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION6_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION6_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION6_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION6_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION7_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION7_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION7_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION7_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION8_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION8_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION8_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION8_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBLOCATION9_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION9_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBLOCATION9_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBLOCATION9_DESCR, index, pv);
		}

		/// <summary>
		/// Location family ends with the WITHPREFIX and FULL DESCR pairs, completing its 26 pairs.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLLOCATION_WITHPREFIX
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLLOCATION_WITHPREFIX, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLLOCATION_WITHPREFIX(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLLOCATION_WITHPREFIX, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLLOCATION_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLLOCATION_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLLOCATION_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLLOCATION_DESCR, index, pv);
		}

		/// <summary>
		/// Functional assignment family, the third with the 26-pair layout. Here the numbered
		/// members are named SUBFUNCTIONALASSIGNMENT1 to 9, inserting SUB before the family word as
		/// the plant and location families do.
		/// </summary>
		public new PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FUNCTIONALASSIGNMENT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT, index, pv);
		}

		/// <summary>
		/// First of nine numbered functional assignment levels. Each forwards its own constant
		/// only.
		/// </summary>
		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT2, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT2(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT2, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT3, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT3(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT3, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT4, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT4(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT4, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT5, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT5(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT5, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT6, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT6(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT6, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT7, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT7, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT8, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT8(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT8, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT9, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT9(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT9, index, pv);
		}

		/// <summary>
		/// FULLFUNCTIONALASSIGNMENT and FULLSUBFUNCTIONALASSIGNMENT pairs, written independently of
		/// the numbered levels.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT, index, pv);
		}

		public new PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS, index, pv);
		}

		public new PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_PART
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_PART, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FUNCTIONALASSIGNMENT_PART(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_PART, index, pv);
		}

		/// <summary>
		/// Start of the functional assignment description ids: the base DESCR, then the numbered
		/// SUBFUNCTIONALASSIGNMENTn_DESCR members.
		/// </summary>
		public new PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FUNCTIONALASSIGNMENT_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FUNCTIONALASSIGNMENT_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR, index, pv);
		}

		/// <summary>
		/// WITHPREFIX and FULL DESCR close the functional assignment family.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR, index, pv);
		}

		/// <summary>
		/// Place of installation family, again 26 pairs in the shared order. Numbered members use
		/// the SUBPLACEOFINSTALLATIONn naming.
		/// </summary>
		public new PropertyValue DESIGNATION_PLACEOFINSTALLATION
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_PLACEOFINSTALLATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION, index, pv);
		}

		/// <summary>
		/// First numbered place of installation level. It writes only its own id.
		/// </summary>
		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION1, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION1(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION1, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION2, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION2(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION2, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION3, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION3(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION3, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION4, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION4(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION4, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION5, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION5(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION5, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION6, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION6(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION6, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION7, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION7(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION7, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION8, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION8(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION8, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION9, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION9(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION9, index, pv);
		}

		/// <summary>
		/// FULL and FULLSUB place of installation pairs, stored as their own ids.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLPLACEOFINSTALLATION, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLPLACEOFINSTALLATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLPLACEOFINSTALLATION, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLSUBPLACEOFINSTALLATION
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLSUBPLACEOFINSTALLATION, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLSUBPLACEOFINSTALLATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLSUBPLACEOFINSTALLATION, index, pv);
		}

		public new PropertyValue DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS, index, pv);
		}

		public new PropertyValue DESIGNATION_PLACEOFINSTALLATION_PART
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION_PART, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_PLACEOFINSTALLATION_PART(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION_PART, index, pv);
		}

		/// <summary>
		/// Start of the place of installation description ids, in the same order as the designation
		/// ids.
		/// </summary>
		public new PropertyValue DESIGNATION_PLACEOFINSTALLATION_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_PLACEOFINSTALLATION_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_PLACEOFINSTALLATION_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR, index, pv);
		}

		/// <summary>
		/// WITHPREFIX and FULL DESCR end the place of installation family.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLPLACEOFINSTALLATION_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLPLACEOFINSTALLATION_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLPLACEOFINSTALLATION_DESCR, index, pv);
		}

		/// <summary>
		/// Document type family, which is shorter than the others. It has no numbered sub-levels
		/// and no numbered descriptions, only eight pairs: DOCTYPE, FULLDOCTYPE, FULLSUBDOCTYPE,
		/// LEADINGPARTS, PART, DESCR, FULLDOCTYPE_WITHPREFIX and FULLDOCTYPE_DESCR. Code that loops
		/// over numbered levels cannot rely on DESIGNATION_SUBDOCTYPEn members, because this class
		/// declares none.
		/// </summary>
		public new PropertyValue DESIGNATION_DOCTYPE
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_DOCTYPE, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_DOCTYPE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_DOCTYPE, index, pv);
		}

		/// <summary>
		/// FULLDOCTYPE and FULLSUBDOCTYPE are written as plain ids like their counterparts in the
		/// longer families.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLDOCTYPE
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLDOCTYPE, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLDOCTYPE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLDOCTYPE, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLSUBDOCTYPE
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLSUBDOCTYPE, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLSUBDOCTYPE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLSUBDOCTYPE, index, pv);
		}

		public new PropertyValue DESIGNATION_DOCTYPE_LEADINGPARTS
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_DOCTYPE_LEADINGPARTS, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_DOCTYPE_LEADINGPARTS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_DOCTYPE_LEADINGPARTS, index, pv);
		}

		public new PropertyValue DESIGNATION_DOCTYPE_PART
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_DOCTYPE_PART, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_DOCTYPE_PART(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_DOCTYPE_PART, index, pv);
		}

		/// <summary>
		/// Document type description and prefixed-full pairs follow. They are the last members of
		/// this short family.
		/// </summary>
		public new PropertyValue DESIGNATION_DOCTYPE_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_DOCTYPE_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_DOCTYPE_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_DOCTYPE_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLDOCTYPE_WITHPREFIX
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLDOCTYPE_WITHPREFIX, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLDOCTYPE_WITHPREFIX(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLDOCTYPE_WITHPREFIX, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLDOCTYPE_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLDOCTYPE_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLDOCTYPE_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLDOCTYPE_DESCR, index, pv);
		}

		/// <summary>
		/// User-defined family with 26 pairs. Unlike the others, its numbered members put the
		/// number after a SUB suffix, as in DESIGNATION_USERDEFINED_SUB1, instead of writing
		/// SUBUSERDEFINED1. Search for both spellings when matching families by name.
		/// </summary>
		public new PropertyValue DESIGNATION_USERDEFINED
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED, index, pv);
		}

		/// <summary>
		/// First numbered user-defined level, forwarded like every other member.
		/// </summary>
		public new PropertyValue DESIGNATION_USERDEFINED_SUB1
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB1, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB1(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB1, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB2
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB2, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB2(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB2, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB3
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB3, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB3(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB3, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB4
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB4, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB4(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB4, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB5
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB5, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB5(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB5, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB6
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB6, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB6(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB6, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB7
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB7, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB7(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB7, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB8
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB8, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB8(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB8, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB9
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB9, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB9(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB9, index, pv);
		}

		/// <summary>
		/// FULLUSERDEFINED and FULLSUBUSERDEFINED pairs keep the FULL and FULLSUB naming used in
		/// the other families, even though the numbered members use the suffix form.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLUSERDEFINED
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLUSERDEFINED, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLUSERDEFINED(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLUSERDEFINED, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLSUBUSERDEFINED
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLSUBUSERDEFINED, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLSUBUSERDEFINED(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLSUBUSERDEFINED, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_LEADINGPARTS
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_LEADINGPARTS, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_LEADINGPARTS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_LEADINGPARTS, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_PART
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_PART, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_PART(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_PART, index, pv);
		}

		/// <summary>
		/// Start of the user-defined description ids. The numbered ones follow the
		/// USERDEFINED_SUBn_DESCR pattern.
		/// </summary>
		public new PropertyValue DESIGNATION_USERDEFINED_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB1_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB1_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB1_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB1_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB2_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB2_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB2_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB2_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB3_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB3_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB3_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB3_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB4_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB4_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB4_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB4_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB5_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB5_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB5_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB5_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB6_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB6_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB6_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB6_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB7_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB7_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB7_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB7_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB8_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB8_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB8_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB8_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_USERDEFINED_SUB9_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB9_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_USERDEFINED_SUB9_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_USERDEFINED_SUB9_DESCR, index, pv);
		}

		/// <summary>
		/// WITHPREFIX and FULL DESCR end the user-defined family.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLUSERDEFINED_WITHPREFIX
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLUSERDEFINED_WITHPREFIX, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLUSERDEFINED_WITHPREFIX(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLUSERDEFINED_WITHPREFIX, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLUSERDEFINED_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLUSERDEFINED_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLUSERDEFINED_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLUSERDEFINED_DESCR, index, pv);
		}

		/// <summary>
		/// Installation number family, another eight-pair set like the document type family, with
		/// no numbered sub-levels or numbered descriptions.
		/// </summary>
		public new PropertyValue DESIGNATION_INSTALLATIONNUMBER
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_INSTALLATIONNUMBER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLINSTALLATIONNUMBER, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLINSTALLATIONNUMBER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLINSTALLATIONNUMBER, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLSUBINSTALLATIONNUMBER
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLSUBINSTALLATIONNUMBER, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLSUBINSTALLATIONNUMBER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLSUBINSTALLATIONNUMBER, index, pv);
		}

		/// <summary>
		/// LEADINGPARTS, PART and DESCR pairs for installation numbers, each forwarding its own id.
		/// </summary>
		public new PropertyValue DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS, index, pv);
		}

		public new PropertyValue DESIGNATION_INSTALLATIONNUMBER_PART
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER_PART, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_INSTALLATIONNUMBER_PART(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER_PART, index, pv);
		}

		public new PropertyValue DESIGNATION_INSTALLATIONNUMBER_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_INSTALLATIONNUMBER_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_INSTALLATIONNUMBER_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLINSTALLATIONNUMBER_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLINSTALLATIONNUMBER_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLINSTALLATIONNUMBER_DESCR, index, pv);
		}

		/// <summary>
		/// Product family, the last family with the full 26-pair designation layout. Numbered
		/// members are SUBPRODUCT1 to SUBPRODUCT9.
		/// </summary>
		public new PropertyValue DESIGNATION_PRODUCT
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_PRODUCT, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_PRODUCT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_PRODUCT, index, pv);
		}

		/// <summary>
		/// First numbered product level.
		/// </summary>
		public new PropertyValue DESIGNATION_SUBPRODUCT1
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT1, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT1(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT1, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT2
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT2, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT2(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT2, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT3
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT3, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT3(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT3, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT4
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT4, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT4(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT4, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT5
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT5, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT5(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT5, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT6
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT6, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT6(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT6, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT7
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT7, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT7(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT7, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT8
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT8, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT8(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT8, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT9
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT9, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT9(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT9, index, pv);
		}

		/// <summary>
		/// FULLPRODUCT and FULLSUBPRODUCT pairs.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLPRODUCT
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLPRODUCT, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLPRODUCT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLPRODUCT, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLSUBPRODUCT
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLSUBPRODUCT, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLSUBPRODUCT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLSUBPRODUCT, index, pv);
		}

		public new PropertyValue DESIGNATION_PRODUCT_LEADINGPARTS
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_PRODUCT_LEADINGPARTS, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_PRODUCT_LEADINGPARTS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_PRODUCT_LEADINGPARTS, index, pv);
		}

		public new PropertyValue DESIGNATION_PRODUCT_PART
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_PRODUCT_PART, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_PRODUCT_PART(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_PRODUCT_PART, index, pv);
		}

		/// <summary>
		/// Start of the product description ids.
		/// </summary>
		public new PropertyValue DESIGNATION_PRODUCT_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_PRODUCT_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_PRODUCT_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_PRODUCT_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT1_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT1_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT1_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT1_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT2_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT2_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT2_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT2_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT3_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT3_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT3_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT3_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT4_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT4_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT4_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT4_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT5_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT5_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT5_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT5_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT6_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT6_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT6_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT6_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT7_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT7_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT7_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT7_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT8_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT8_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT8_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT8_DESCR, index, pv);
		}

		public new PropertyValue DESIGNATION_SUBPRODUCT9_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT9_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_SUBPRODUCT9_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_SUBPRODUCT9_DESCR, index, pv);
		}

		/// <summary>
		/// Product family ends here. The members that follow are single properties rather than
		/// structured designation families.
		/// </summary>
		public new PropertyValue DESIGNATION_FULLPRODUCT_WITHPREFIX
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLPRODUCT_WITHPREFIX, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLPRODUCT_WITHPREFIX(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLPRODUCT_WITHPREFIX, index, pv);
		}

		public new PropertyValue DESIGNATION_FULLPRODUCT_DESCR
		{
			set
			{
				this.setProp(AnyPropertyId.DESIGNATION_FULLPRODUCT_DESCR, value);
			}
		}

		[SpecialName]
		public new void set_DESIGNATION_FULLPRODUCT_DESCR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DESIGNATION_FULLPRODUCT_DESCR, index, pv);
		}

		/// <summary>
		/// Write-protection ids. WRITEPROTECTED and WRITEPROTECTED_AUTOMATIC are two separate ids,
		/// and this class only forwards writes to them. Whether a set value blocks later writes is
		/// not decided by any code here.
		/// </summary>
		public new PropertyValue WRITEPROTECTED
		{
			set
			{
				this.setProp(AnyPropertyId.WRITEPROTECTED, value);
			}
		}

		[SpecialName]
		public new void set_WRITEPROTECTED(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.WRITEPROTECTED, index, pv);
		}

		/// <summary>
		/// The automatic flag has its own id, so setting it leaves WRITEPROTECTED unchanged at this
		/// level.
		/// </summary>
		public new PropertyValue WRITEPROTECTED_AUTOMATIC
		{
			set
			{
				this.setProp(AnyPropertyId.WRITEPROTECTED_AUTOMATIC, value);
			}
		}

		[SpecialName]
		public new void set_WRITEPROTECTED_AUTOMATIC(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.WRITEPROTECTED_AUTOMATIC, index, pv);
		}

		/// <summary>
		/// Revision marker and revision id pairs, written as ordinary properties.
		/// </summary>
		public new PropertyValue INSTANCE_REVISIONMARKER
		{
			set
			{
				this.setProp(AnyPropertyId.INSTANCE_REVISIONMARKER, value);
			}
		}

		[SpecialName]
		public new void set_INSTANCE_REVISIONMARKER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.INSTANCE_REVISIONMARKER, index, pv);
		}

		public new PropertyValue INSTANCE_REVISIONID
		{
			set
			{
				this.setProp(AnyPropertyId.INSTANCE_REVISIONID, value);
			}
		}

		[SpecialName]
		public new void set_INSTANCE_REVISIONID(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.INSTANCE_REVISIONID, index, pv);
		}

		/// <summary>
		/// Marked obsolete with an internal-use message and hidden from IntelliSense through
		/// EditorBrowsable Never. Using this property from source gives a compiler warning, but the
		/// setter still forwards normally. Both attributes sit on the property only.
		/// </summary>
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue INSTANCE_REVISIONID_NR
		{
			set
			{
				this.setProp(AnyPropertyId.INSTANCE_REVISIONID_NR, value);
			}
		}

		/// <summary>
		/// This indexed form carries only SpecialName, not the Obsolete and EditorBrowsable
		/// settings on the property above. Calls to it produce no obsolescence warning even though
		/// they write the same id.
		/// </summary>
		[SpecialName]
		public new void set_INSTANCE_REVISIONID_NR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.INSTANCE_REVISIONID_NR, index, pv);
		}

		/// <summary>
		/// SYMB_PLTTYPE pair. It is forwarded like the rest and is named here exactly as declared.
		/// </summary>
		public new PropertyValue SYMB_PLTTYPE
		{
			set
			{
				this.setProp(AnyPropertyId.SYMB_PLTTYPE, value);
			}
		}

		[SpecialName]
		public new void set_SYMB_PLTTYPE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.SYMB_PLTTYPE, index, pv);
		}

		/// <summary>
		/// Revision log group: marker, marker format, date, user and time. Each is its own id, so a
		/// caller that wants a consistent log entry has to set every part it needs itself.
		/// </summary>
		public new PropertyValue INSTANCE_REVISION_LOG_MARKER
		{
			set
			{
				this.setProp(AnyPropertyId.INSTANCE_REVISION_LOG_MARKER, value);
			}
		}

		[SpecialName]
		public new void set_INSTANCE_REVISION_LOG_MARKER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.INSTANCE_REVISION_LOG_MARKER, index, pv);
		}

		public new PropertyValue INSTANCE_REVISION_LOG_MARKER_FORMAT
		{
			set
			{
				this.setProp(AnyPropertyId.INSTANCE_REVISION_LOG_MARKER_FORMAT, value);
			}
		}

		[SpecialName]
		public new void set_INSTANCE_REVISION_LOG_MARKER_FORMAT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.INSTANCE_REVISION_LOG_MARKER_FORMAT, index, pv);
		}

		/// <summary>
		/// The date and time parts are separate ids with the same PropertyValue parameter type.
		/// This class applies no format or type check, so any conversion happens in setProp.
		/// </summary>
		public new PropertyValue INSTANCE_REVISION_LOG_DATE
		{
			set
			{
				this.setProp(AnyPropertyId.INSTANCE_REVISION_LOG_DATE, value);
			}
		}

		[SpecialName]
		public new void set_INSTANCE_REVISION_LOG_DATE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.INSTANCE_REVISION_LOG_DATE, index, pv);
		}

		public new PropertyValue INSTANCE_REVISION_LOG_USER
		{
			set
			{
				this.setProp(AnyPropertyId.INSTANCE_REVISION_LOG_USER, value);
			}
		}

		[SpecialName]
		public new void set_INSTANCE_REVISION_LOG_USER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.INSTANCE_REVISION_LOG_USER, index, pv);
		}

		public new PropertyValue INSTANCE_REVISION_LOG_TIME
		{
			set
			{
				this.setProp(AnyPropertyId.INSTANCE_REVISION_LOG_TIME, value);
			}
		}

		[SpecialName]
		public new void set_INSTANCE_REVISION_LOG_TIME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.INSTANCE_REVISION_LOG_TIME, index, pv);
		}

		/// <summary>
		/// Start of the FUNC_ members. DEVICETAG_FULL, OUTPUTASSEMBLY and COMMENT come first,
		/// followed by the long run of FUNC_ARTICLE ids.
		/// </summary>
		public new PropertyValue FUNC_DEVICETAG_FULL
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_DEVICETAG_FULL, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_DEVICETAG_FULL(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_DEVICETAG_FULL, index, pv);
		}

		public new PropertyValue FUNC_OUTPUTASSEMBLY
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_OUTPUTASSEMBLY, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_OUTPUTASSEMBLY(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_OUTPUTASSEMBLY, index, pv);
		}

		public new PropertyValue FUNC_COMMENT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_COMMENT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_COMMENT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_COMMENT, index, pv);
		}

		/// <summary>
		/// Start of the FUNC_ARTICLE ids: part number, variant, count, part type and the parts-list
		/// suppression flag. Count is handed over as a PropertyValue like any other value, so its
		/// numeric range is not checked here.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_PARTNR
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTNR, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_PARTNR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTNR, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_VARIANT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_VARIANT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_VARIANT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_VARIANT, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_COUNT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_COUNT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_COUNT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_COUNT, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_PARTTYPE
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTTYPE, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_PARTTYPE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTTYPE, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_SUPPRESSINPARTSLIST
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_SUPPRESSINPARTSLIST, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_SUPPRESSINPARTSLIST(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_SUPPRESSINPARTSLIST, index, pv);
		}

		/// <summary>
		/// External documents 1 to 3. The numbering is not contiguous in the declarations: entries
		/// 4 to 20 come after DESCR1, DESCR2, BLOCK_VALUE, BLOCK_FORMAT and DESCR3. Look up a
		/// document slot by its id, not by where it sits in this file.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_1
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_1, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_1(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_1, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_2
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_2, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_2(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_2, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_3
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_3, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_3(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_3, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_DESCR1
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_DESCR1, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_DESCR1(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_DESCR1, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_DESCR2
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_DESCR2, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_DESCR2(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_DESCR2, index, pv);
		}

		/// <summary>
		/// Block value and block format pairs, set as two independent ids.
		/// </summary>
		public new PropertyValue FUNC_BLOCK_VALUE
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_BLOCK_VALUE, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_BLOCK_VALUE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_BLOCK_VALUE, index, pv);
		}

		public new PropertyValue FUNC_BLOCK_FORMAT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_BLOCK_FORMAT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_BLOCK_FORMAT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_BLOCK_FORMAT, index, pv);
		}

		/// <summary>
		/// Third description line, separated from the first two by the block pairs.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_DESCR3
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_DESCR3, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_DESCR3(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_DESCR3, index, pv);
		}

		/// <summary>
		/// External documents 4 to 20, seventeen pairs in ascending order. Together with the three
		/// above there are twenty document slots, each with its own id.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_4
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_4, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_4(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_4, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_5
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_5, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_5(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_5, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_6
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_6, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_6(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_6, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_7
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_7, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_7(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_7, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_8
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_8, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_8(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_8, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_9
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_9, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_9(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_9, index, pv);
		}

		/// <summary>
		/// Document slot 10, the first one with a two-digit suffix. The suffix has no leading zero
		/// here, unlike the supplementary field ids further down.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_10
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_10, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_10(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_10, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_11
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_11, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_11(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_11, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_12
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_12, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_12(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_12, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_13
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_13, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_13(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_13, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_14
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_14, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_14(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_14, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_15
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_15, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_15(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_15, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_16
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_16, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_16(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_16, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_17
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_17, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_17(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_17, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_18
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_18, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_18(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_18, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_19
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_19, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_19(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_19, index, pv);
		}

		/// <summary>
		/// Slot 20 is the last external document id in this class.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_20
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_20, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_20(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_DOCUMENT_20, index, pv);
		}

		/// <summary>
		/// Construction, used safety-related value and position number pairs. These are plain
		/// forwards like the rest.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_CONSTRUCTION
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CONSTRUCTION, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CONSTRUCTION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CONSTRUCTION, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_USED_SAFETYRELATEDVALUE
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_USED_SAFETYRELATEDVALUE, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_USED_SAFETYRELATEDVALUE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_USED_SAFETYRELATEDVALUE, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_POSNR
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_POSNR, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_POSNR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_POSNR, index, pv);
		}

		/// <summary>
		/// Craft and subcraft pairs, followed by the fixed-device flag.
		/// </summary>
		public new PropertyValue FUNC_CRAFT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_CRAFT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_CRAFT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_CRAFT, index, pv);
		}

		public new PropertyValue FUNC_SUBCRAFT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_SUBCRAFT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_SUBCRAFT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_SUBCRAFT, index, pv);
		}

		public new PropertyValue FUNC_FIXED_DEVICE
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_FIXED_DEVICE, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_FIXED_DEVICE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_FIXED_DEVICE, index, pv);
		}

		/// <summary>
		/// Function group and piece type pairs. The article assignment and assembly ids come next.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_FUNCTIONGROUP
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_FUNCTIONGROUP, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_FUNCTIONGROUP(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_FUNCTIONGROUP, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_PIECETYPE
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_PIECETYPE, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_PIECETYPE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_PIECETYPE, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_ASSIGNMENT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_ASSIGNMENT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_ASSIGNMENT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_ASSIGNMENT, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_ASSEMBLY
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLY, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_ASSEMBLY(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLY, index, pv);
		}

		/// <summary>
		/// Spare, wear, lifetime, stress, usage and maintenance ids, each a separate property with
		/// the same forwarding shape.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_SPARE
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_SPARE, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_SPARE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_SPARE, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_WEAR
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_WEAR, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_WEAR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_WEAR, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_LIFETIME
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_LIFETIME, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_LIFETIME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_LIFETIME, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_STRESS
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_STRESS, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_STRESS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_STRESS, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_USAGE
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_USAGE, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_USAGE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_USAGE, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_MAINTENANCE
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_MAINTENANCE, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_MAINTENANCE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_MAINTENANCE, index, pv);
		}

		/// <summary>
		/// Additional text field and additional bool field pairs. Both take a PropertyValue, so any
		/// check that the bool field really holds a boolean has to happen in setProp.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_ADDITIONAL_TEXTFIELD
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_ADDITIONAL_TEXTFIELD, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_ADDITIONAL_TEXTFIELD(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_ADDITIONAL_TEXTFIELD, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_ADDITIONAL_BOOLFIELD
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_ADDITIONAL_BOOLFIELD, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_ADDITIONAL_BOOLFIELD(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_ADDITIONAL_BOOLFIELD, index, pv);
		}

		/// <summary>
		/// External placement, mounting site, order number, supplier and manufacturer pairs.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_EXTERNAL_PLACEMENT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_PLACEMENT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_EXTERNAL_PLACEMENT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_EXTERNAL_PLACEMENT, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_MOUNTINGSITE
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_MOUNTINGSITE, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_MOUNTINGSITE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_MOUNTINGSITE, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_ORDERNR
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_ORDERNR, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_ORDERNR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_ORDERNR, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_SUPPLIER
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_SUPPLIER, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_SUPPLIER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_SUPPLIER, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_MANUFACTURER
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_MANUFACTURER, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_MANUFACTURER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_MANUFACTURER, index, pv);
		}

		/// <summary>
		/// Assembly structure and assembly variant pairs, then the parts-list group written through
		/// the FUNC_ARTICLEREF id.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_ASSEMBLY_STRUCTURE
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLY_STRUCTURE, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_ASSEMBLY_STRUCTURE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLY_STRUCTURE, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_ASSEMBLYVARIANT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLYVARIANT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_ASSEMBLYVARIANT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_ASSEMBLYVARIANT, index, pv);
		}

		/// <summary>
		/// This member uses the FUNC_ARTICLEREF prefix rather than FUNC_ARTICLE, so its id belongs
		/// to a different naming group than its neighbours.
		/// </summary>
		public new PropertyValue FUNC_ARTICLEREF_PARTSLISTGROUP
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLEREF_PARTSLISTGROUP, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLEREF_PARTSLISTGROUP(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLEREF_PARTSLISTGROUP, index, pv);
		}

		/// <summary>
		/// Standalone ids: message management, editing area craft, an AutomationML object id and a
		/// subproject number, each with its own pair.
		/// </summary>
		public new PropertyValue MESSAGEMGMT_MESSAGES
		{
			set
			{
				this.setProp(AnyPropertyId.MESSAGEMGMT_MESSAGES, value);
			}
		}

		[SpecialName]
		public new void set_MESSAGEMGMT_MESSAGES(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.MESSAGEMGMT_MESSAGES, index, pv);
		}

		public new PropertyValue EDITINGAREA_CRAFT
		{
			set
			{
				this.setProp(AnyPropertyId.EDITINGAREA_CRAFT, value);
			}
		}

		[SpecialName]
		public new void set_EDITINGAREA_CRAFT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.EDITINGAREA_CRAFT, index, pv);
		}

		/// <summary>
		/// Object id for AutomationML, forwarded unchanged like every other value.
		/// </summary>
		public new PropertyValue AUTOMATIONML_OBJECTID
		{
			set
			{
				this.setProp(AnyPropertyId.AUTOMATIONML_OBJECTID, value);
			}
		}

		[SpecialName]
		public new void set_AUTOMATIONML_OBJECTID(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.AUTOMATIONML_OBJECTID, index, pv);
		}

		public new PropertyValue SUBPROJECT_NUMBER
		{
			set
			{
				this.setProp(AnyPropertyId.SUBPROJECT_NUMBER, value);
			}
		}

		[SpecialName]
		public new void set_SUBPROJECT_NUMBER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.SUBPROJECT_NUMBER, index, pv);
		}

		/// <summary>
		/// Partial length group: the length itself, its value and its unit. Later members add forms
		/// expressed in the project unit. All of them are separate ids, and no conversion between
		/// units happens in this class.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_PARTIAL_LENGTH(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_VALUE
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_VALUE, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_PARTIAL_LENGTH_VALUE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_VALUE, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_UNIT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_UNIT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_PARTIAL_LENGTH_UNIT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_UNIT, index, pv);
		}

		/// <summary>
		/// Article note pair, declared between the unit pair and the project-unit forms.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_NOTE
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_NOTE, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_NOTE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_NOTE, index, pv);
		}

		/// <summary>
		/// Project-unit forms of partial length and quantity. Writing one does not update the plain
		/// value or unit ids from here.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT, index, pv);
		}

		/// <summary>
		/// Supplementary fields 01 to 07, each marked obsolete with a message that points callers
		/// to name-based access to user-defined properties. Each is also hidden from IntelliSense.
		/// Setting them still reaches setProp normally, and only the compiler warning differs.
		/// </summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01, value);
			}
		}

		/// <summary>
		/// As with the other obsolete members, the indexed form has SpecialName only, so it gives
		/// no warning and stays visible.
		/// </summary>
		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07, index, pv);
		}

		/// <summary>
		/// Full partial length and ERP number pairs, declared between supplementary field 07 and
		/// field 08. These two are not obsolete.
		/// </summary>
		public new PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_FULL
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_FULL, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_PARTIAL_LENGTH_FULL(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_PARTIAL_LENGTH_FULL, index, pv);
		}

		public new PropertyValue FUNC_ARTICLE_ERPNR
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_ERPNR, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_ERPNR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_ERPNR, index, pv);
		}

		/// <summary>
		/// Supplementary fields 08 to 20, with the same obsolete and hidden attributes as 01 to 07.
		/// The ids use two-digit, zero-padded suffixes, so field 8 is SUPPLEMENTARYFIELD08.
		/// </summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18, index, pv);
		}

		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19, index, pv);
		}

		/// <summary>
		/// Field 20 is the last supplementary field. The DMPLAOBJECT members follow.
		/// </summary>
		[Obsolete("Please access user-defined properties by identifying name.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20
		{
			set
			{
				this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20, value);
			}
		}

		[SpecialName]
		public new void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20, index, pv);
		}

		/// <summary>
		/// First DMPLAOBJECT member, obsolete and hidden with the internal-use message. Only the
		/// property carries these attributes.
		/// </summary>
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue DMPLAOBJECT_DISPLAYNAME
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_DISPLAYNAME, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_DISPLAYNAME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_DISPLAYNAME, index, pv);
		}

		/// <summary>
		/// Start of the DMPLAOBJECT ids that are not hidden: definition name, designation,
		/// description, technical description, documents, macro and full designation. Each is an
		/// independent id, so full designation is not built from designation in this class.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_DEFINITIONNAME
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_DEFINITIONNAME, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_DEFINITIONNAME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_DEFINITIONNAME, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_DESIGNATION
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_DESIGNATION, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_DESIGNATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_DESIGNATION, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_DESCRIPTION
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_DESCRIPTION, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_DESCRIPTION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_DESCRIPTION, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_TECHNICAL_DESCRIPTION
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_TECHNICAL_DESCRIPTION, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_TECHNICAL_DESCRIPTION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_TECHNICAL_DESCRIPTION, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_DOCUMENTS
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_DOCUMENTS, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_DOCUMENTS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_DOCUMENTS, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_MACRO
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_MACRO, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_MACRO(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_MACRO, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_FULLDESIGNATION
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_FULLDESIGNATION, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_FULLDESIGNATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_FULLDESIGNATION, index, pv);
		}

		/// <summary>
		/// Paired amount and total ids for power requirement, planning time, building time,
		/// programming time and price. Each amount and its _TOTAL are written separately, and no
		/// summing happens here, so a caller that changes an amount must set any total it relies on
		/// as well.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_POWER_REQUIREMENT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_POWER_REQUIREMENT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_POWER_REQUIREMENT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_POWER_REQUIREMENT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_POWER_REQUIREMENT_TOTAL
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_POWER_REQUIREMENT_TOTAL, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_POWER_REQUIREMENT_TOTAL(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_POWER_REQUIREMENT_TOTAL, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PLANNINGTIME
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLANNINGTIME, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLANNINGTIME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLANNINGTIME, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PLANNINGTIME_TOTAL
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLANNINGTIME_TOTAL, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLANNINGTIME_TOTAL(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLANNINGTIME_TOTAL, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_BUILDINGTIME
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_BUILDINGTIME, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_BUILDINGTIME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_BUILDINGTIME, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_BUILDINGTIME_TOTAL
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_BUILDINGTIME_TOTAL, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_BUILDINGTIME_TOTAL(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_BUILDINGTIME_TOTAL, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PROGRAMMINGTIME
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PROGRAMMINGTIME, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PROGRAMMINGTIME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PROGRAMMINGTIME, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PROGRAMMINGTIME_TOTAL
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PROGRAMMINGTIME_TOTAL, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PROGRAMMINGTIME_TOTAL(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PROGRAMMINGTIME_TOTAL, index, pv);
		}

		/// <summary>
		/// Price and price total, the last of the amount and total pairs.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_PRICE
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PRICE, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PRICE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PRICE, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PRICE_TOTAL
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PRICE_TOTAL, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PRICE_TOTAL(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PRICE_TOTAL, index, pv);
		}

		/// <summary>
		/// PLC address parts: direction, data type, CPU, address, symbolic address and function
		/// text. Station, configuration project, counter and the symbolic address part and group
		/// ids appear further down, not next to these.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_PLCADDRESS_DIRECTION
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_DIRECTION, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLCADDRESS_DIRECTION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_DIRECTION, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PLCADDRESS_DATATYPE
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_DATATYPE, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLCADDRESS_DATATYPE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_DATATYPE, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PLCADDRESS_CPU
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_CPU, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLCADDRESS_CPU(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_CPU, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PLCADDRESS_ADDRESS
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_ADDRESS, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLCADDRESS_ADDRESS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_ADDRESS, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PLCADDRESS_FUNCTIONTEXT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_FUNCTIONTEXT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLCADDRESS_FUNCTIONTEXT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_FUNCTIONTEXT, index, pv);
		}

		/// <summary>
		/// Tree level and position number pairs. Both values pass through as PropertyValue without
		/// range checks here.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_TREELEVEL
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_TREELEVEL, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_TREELEVEL(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_TREELEVEL, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_POSITIONNUMBER
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_POSITIONNUMBER, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_POSITIONNUMBER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_POSITIONNUMBER, index, pv);
		}

		/// <summary>
		/// Digital and analog PLC input and output counts, four ids. The segment-level counts near
		/// the end of the class are separate ids, and setting one kind does not change the other
		/// from this class.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_DIGITAL_PLCINPUT_COUNT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_DIGITAL_PLCINPUT_COUNT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_DIGITAL_PLCINPUT_COUNT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_DIGITAL_PLCINPUT_COUNT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_DIGITAL_PLCOUTPUT_COUNT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_DIGITAL_PLCOUTPUT_COUNT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_DIGITAL_PLCOUTPUT_COUNT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_DIGITAL_PLCOUTPUT_COUNT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_ANALOG_PLCINPUT_COUNT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_ANALOG_PLCINPUT_COUNT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_ANALOG_PLCINPUT_COUNT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_ANALOG_PLCINPUT_COUNT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_ANALOG_PLCOUTPUT_COUNT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_ANALOG_PLCOUTPUT_COUNT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_ANALOG_PLCOUTPUT_COUNT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_ANALOG_PLCOUTPUT_COUNT, index, pv);
		}

		/// <summary>
		/// All structure parts, and a flag id whose name refers to mandatory property verification.
		/// Both are forwarded only, and any effect on verification happens outside this class.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_ALLSTRUCTUREPARTS
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_ALLSTRUCTUREPARTS, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_ALLSTRUCTUREPARTS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_ALLSTRUCTUREPARTS, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_IGNORE_MANDATORY_PROPERTY_VERIFICATION
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_IGNORE_MANDATORY_PROPERTY_VERIFICATION, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_IGNORE_MANDATORY_PROPERTY_VERIFICATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_IGNORE_MANDATORY_PROPERTY_VERIFICATION, index, pv);
		}

		/// <summary>
		/// PCT identifier, measurand, function and number pairs, named as declared. The PCT
		/// implementation and location ids are declared separately after the definition display
		/// names.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_PCT_IDENTIFIER
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PCT_IDENTIFIER, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PCT_IDENTIFIER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PCT_IDENTIFIER, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PCT_MEASURAND
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PCT_MEASURAND, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PCT_MEASURAND(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PCT_MEASURAND, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PCT_FUNCTION
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PCT_FUNCTION, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PCT_FUNCTION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PCT_FUNCTION, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PCT_NUMBER
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PCT_NUMBER, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PCT_NUMBER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PCT_NUMBER, index, pv);
		}

		/// <summary>
		/// Base definition name, planning complete flag, then definition and base definition
		/// display names. Each is written on its own.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_BASEDEFINITIONNAME
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_BASEDEFINITIONNAME, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_BASEDEFINITIONNAME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_BASEDEFINITIONNAME, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PLANNING_COMPLETE
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLANNING_COMPLETE, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLANNING_COMPLETE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLANNING_COMPLETE, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_DEFINITIONDISPLAYNAME
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_DEFINITIONDISPLAYNAME, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_DEFINITIONDISPLAYNAME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_DEFINITIONDISPLAYNAME, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_BASEDEFINITIONDISPLAYNAME
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_BASEDEFINITIONDISPLAYNAME, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_BASEDEFINITIONDISPLAYNAME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_BASEDEFINITIONDISPLAYNAME, index, pv);
		}

		/// <summary>
		/// The remaining PCT ids, implementation and location, separated from the first four PCT
		/// members above.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_PCT_IMPLEMENTATION
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PCT_IMPLEMENTATION, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PCT_IMPLEMENTATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PCT_IMPLEMENTATION, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PCT_LOCATION
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PCT_LOCATION, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PCT_LOCATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PCT_LOCATION, index, pv);
		}

		/// <summary>
		/// PLC address station and configuration project pairs, continuing the PLC address ids from
		/// earlier.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_PLCADDRESS_STATION
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_STATION, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLCADDRESS_STATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_STATION, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PLCADDRESS_CONFIGURATIONPROJECT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_CONFIGURATIONPROJECT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLCADDRESS_CONFIGURATIONPROJECT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_CONFIGURATIONPROJECT, index, pv);
		}

		/// <summary>
		/// Specification name, then two symbolic address part ids: one under PLCADDRESS and one
		/// without that prefix. They are distinct ids, so setting one does not set the other.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_SPECIFICATIONNAME
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_SPECIFICATIONNAME, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_SPECIFICATIONNAME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_SPECIFICATIONNAME, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_PART
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_PART, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_PART(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_PART, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_SYMBOLICADDRESS_PART
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_SYMBOLICADDRESS_PART, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_SYMBOLICADDRESS_PART(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_SYMBOLICADDRESS_PART, index, pv);
		}

		/// <summary>
		/// User property name and value are two independent ids. A caller pairing them must write
		/// both, because this class does not link them.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_USERPROPERTY_NAME
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_USERPROPERTY_NAME, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_USERPROPERTY_NAME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_USERPROPERTY_NAME, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_USERPROPERTY_VALUE
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_USERPROPERTY_VALUE, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_USERPROPERTY_VALUE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_USERPROPERTY_VALUE, index, pv);
		}

		/// <summary>
		/// Hookup pair, then an obsolete internal-use id.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_HOOKUP
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_HOOKUP, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_HOOKUP(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_HOOKUP, index, pv);
		}

		/// <summary>
		/// Obsolete and hidden like the other internal-use members, with the attributes on the
		/// property only.
		/// </summary>
		[Obsolete("This property is for internal use only.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new PropertyValue DMPLAOBJECT_PPE_ID
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PPE_ID, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PPE_ID(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PPE_ID, index, pv);
		}

		/// <summary>
		/// PLC counter count and the safety, GMP and quality relevance flags, each written through
		/// its own id.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_PLCCOUNTER_COUNT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLCCOUNTER_COUNT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLCCOUNTER_COUNT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLCCOUNTER_COUNT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_SAFETY_RELEVANT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_SAFETY_RELEVANT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_SAFETY_RELEVANT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_SAFETY_RELEVANT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_GMP_RELEVANT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_GMP_RELEVANT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_GMP_RELEVANT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_GMP_RELEVANT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_QUALITY_RELEVANT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_QUALITY_RELEVANT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_QUALITY_RELEVANT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_QUALITY_RELEVANT, index, pv);
		}

		/// <summary>
		/// Link child name, PLC address counter, designation-visible flag, and the is-linked and
		/// has-links ids. The link flags are plain writes here, and no link is created or checked
		/// by this class.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_LINK_CHILD_NAME
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_LINK_CHILD_NAME, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_LINK_CHILD_NAME(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_LINK_CHILD_NAME, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PLCADDRESS_COUNTER
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_COUNTER, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLCADDRESS_COUNTER(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_COUNTER, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_DESIGNATION_VISIBLE
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_DESIGNATION_VISIBLE, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_DESIGNATION_VISIBLE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_DESIGNATION_VISIBLE, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_IS_LINKED
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_IS_LINKED, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_IS_LINKED(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_IS_LINKED, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_HAS_LINKS
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_HAS_LINKS, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_HAS_LINKS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_HAS_LINKS, index, pv);
		}

		/// <summary>
		/// Document URL and document designation ids, separate from the DMPLAOBJECT_DOCUMENTS id
		/// declared earlier.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_DOCUMENTS_URL
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_DOCUMENTS_URL, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_DOCUMENTS_URL(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_DOCUMENTS_URL, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_DOCUMENTS_DESIGNATION
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_DOCUMENTS_DESIGNATION, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_DOCUMENTS_DESIGNATION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_DOCUMENTS_DESIGNATION, index, pv);
		}

		/// <summary>
		/// Source and target segment ids, then pipe class, auto-created info and substance. Segment
		/// references go through setProp as plain PropertyValue arguments, with no lookup in this
		/// class.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_SOURCE_SEGMENT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_SOURCE_SEGMENT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_SOURCE_SEGMENT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_SOURCE_SEGMENT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_TARGET_SEGMENT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_TARGET_SEGMENT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_TARGET_SEGMENT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_TARGET_SEGMENT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PIPECLASS
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PIPECLASS, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PIPECLASS(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PIPECLASS, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_AUTO_CREATED_INFO
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_AUTO_CREATED_INFO, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_AUTO_CREATED_INFO(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_AUTO_CREATED_INFO, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_SUBSTANCE
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_SUBSTANCE, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_SUBSTANCE(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_SUBSTANCE, index, pv);
		}

		/// <summary>
		/// Segment-level digital and analog input and output counts and the segment PLC counter
		/// count. They mirror the object-level count ids but are separate ids.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_SEGMENT_DIGITAL_PLCINPUT_COUNT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_SEGMENT_DIGITAL_PLCINPUT_COUNT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_SEGMENT_DIGITAL_PLCINPUT_COUNT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_SEGMENT_DIGITAL_PLCINPUT_COUNT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_SEGMENT_DIGITAL_PLCOUTPUT_COUNT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_SEGMENT_DIGITAL_PLCOUTPUT_COUNT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_SEGMENT_DIGITAL_PLCOUTPUT_COUNT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_SEGMENT_DIGITAL_PLCOUTPUT_COUNT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_SEGMENT_ANALOG_PLCINPUT_COUNT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_SEGMENT_ANALOG_PLCINPUT_COUNT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_SEGMENT_ANALOG_PLCINPUT_COUNT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_SEGMENT_ANALOG_PLCINPUT_COUNT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_SEGMENT_ANALOG_PLCOUTPUT_COUNT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_SEGMENT_ANALOG_PLCOUTPUT_COUNT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_SEGMENT_ANALOG_PLCOUTPUT_COUNT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_SEGMENT_ANALOG_PLCOUTPUT_COUNT, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_SEGMENT_PLCCOUNTER_COUNT
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_SEGMENT_PLCCOUNTER_COUNT, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_SEGMENT_PLCCOUNTER_COUNT(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_SEGMENT_PLCCOUNTER_COUNT, index, pv);
		}

		/// <summary>
		/// The last simple pairs: PLA macro, cross section and P&amp;ID colour, forwarded like all
		/// others.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_PLAMACRO
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLAMACRO, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PLAMACRO(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLAMACRO, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_CROSSSECTION
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_CROSSSECTION, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_CROSSSECTION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_CROSSSECTION, index, pv);
		}

		public new PropertyValue DMPLAOBJECT_PID_COLOR
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PID_COLOR, value);
			}
		}

		[SpecialName]
		public new void set_DMPLAOBJECT_PID_COLOR(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PID_COLOR, index, pv);
		}

		/// <summary>
		/// Here the indexed method comes before its property, the reverse of every other pair.
		/// Declaration order has no effect in C#, so the pair behaves like the rest.
		/// </summary>
		[SpecialName]
		public new void set_DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_GROUP(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_GROUP, index, pv);
		}

		/// <summary>
		/// Plain setter for the symbolic address group. It is the last property in the class.
		/// </summary>
		public new PropertyValue DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_GROUP
		{
			set
			{
				this.setProp(AnyPropertyId.DMPLAOBJECT_PLCADDRESS_SYMBOLICADDRESS_GROUP, value);
			}
		}

		/// <summary>
		/// HandleProcessCorruptedStateExceptions lets this method see corrupted-state exceptions on
		/// runtimes that honour the attribute. MarshalAs U1 marshals the bool as one byte. Only
		/// try/finally blocks follow, with no catch, so any exception still leaves the method once
		/// the finally block has run.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The false path runs only the unmanaged release and the true path runs only the
			// managed release. Neither path calls both release methods.
			if (!disposing)
			{
				// The try wraps only the release call, so the finally block guarantees the base
				// class gets Dispose(false) even if ReleaseUnmanagedResources throws.
				try
				{
					ReleaseUnmanagedResources();
				}
				finally
				{
					// Passes the same false flag to the base, so the base follows its own
					// unmanaged-only path.
					base.Dispose(disposing);
				}
			}
			else
			{
				// Same try/finally shape for the disposing case. A throw from
				// ReleaseManagedResources still lets base.Dispose(true) run before the exception
				// propagates.
				try
				{
					ReleaseManagedResources();
				}
				finally
				{
					// The base receives true here, matching the branch taken.
					base.Dispose(disposing);
				}
			}
		}
	}
}
