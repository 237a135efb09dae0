using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Class <c>BaseEncapsulatedOcc</c> is the base class of all encapsulated occurrences as
	/// connectors with housing, fillings, labels, surface protections etc.
	/// </summary>
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Supplier", "Manufacturer", "P8Exportable", "InBom" })]
	public abstract class BaseEncapsulatedOcc : BaseNonGraphOcc, ILibraryPart, IOccurrence, IRelationTarget, ICloneable,
										  ISelectableHl<BaseOccurrence>, ISelectable<BaseOccurrence>,
										  ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, IIDentifiable,
										 IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, INameable, 
										 IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IPlatformSynchronizable, 
										 IOccAccessory
	{
		#region PersistentVariables

		/// <summary>
		/// Persistence key "lnk" for variable <c>_isLinked</c>
		/// </summary>
		[Serialized("lnk")]
		protected bool _isLinked;

		#endregion

		/// <summary>
		/// Constructor to create a new <c>BaseEncapsulatedOcc</c> object.
		/// </summary>
		public BaseEncapsulatedOcc()
		{
			// Accessories are never independent of a parent part and are always selectable; the
			// organizer-aware constructor sets the same defaults so both paths agree.
			_independent = false;
			_type = OCC_TYPE.wOTHER;
			_selectable = true;
		}

		/// <summary>
		/// Constructor to create a new <c>BaseEncapsulatedOcc</c> object.
		/// </summary>
		/// <param name="organizer">The organizer the new occurrence will be ownder of</param>
		public BaseEncapsulatedOcc(FlexBaseOrganizer organizer)
			: this(organizer, "", 0)
		{			
		}

		/// <summary>
		/// Constructor to create a new <c>BaseEncapsulatedOcc</c> object.
		/// </summary>
		/// <param name="organizer">The organizer the new occurrence will be ownder of</param>
		/// <param name="libID">The library entity the new occurrence will refer to</param>
		/// <param name="libVersion">The version of the library entity the new occurrence will refer to</param>
		public BaseEncapsulatedOcc(FlexBaseOrganizer organizer, String libID, int libVersion)
			: base(organizer, libID, libVersion, true)
		{
			// Same defaults as the parameterless constructor, applied after the base constructor
			// so they override whatever the base set.
			_independent = false;
			_type = OCC_TYPE.wOTHER;
			_selectable = true;
		}

		// Persisted under the key "lnk"; when true, ShowProperty also reveals the supplier and
		// manufacturer fields.
		public bool IsLinked
		{
			get { return _isLinked; }
			set { _isLinked = value; }
		}

		// The first composite master that is not a harness; null when the accessory hangs only on
		// a harness or on nothing.
		public BaseOccurrence MasterOccurrence
		{
			get { return _organizer.GetMasterOccs(this, RelationType.RT_COMPOSITE).WhereNotIsType(typeof(OccHarness)).FirstOrDefault(); }
		}

		// Only the first composite master is checked, so a cable unit listed after another master
		// is not seen.
		public bool IsCableUnitAccessory()
		{
			return _organizer.GetMasterOccsFirst(this, RelationType.RT_COMPOSITE) is OccCableUnit;
		}

		/// <summary>
		/// Gets the type of the tree view.
		/// </summary>
		/// <value>
		/// The type of the tree view.
		/// </value>
		public override OCC_TYPE TreeViewType
		{
			// An independent accessory is filed under the generic "other" node rather than under
			// the type the base would give.
			get
			{
				if (Independent)
				{
					return OCC_TYPE.wOTHER;
				}
				return base.TreeViewType;
			}
		}

        /// <summary>
        /// A property will be shown if it's name is defined as visible. If nothing of this is found the call
        /// is forewarded so that the base class may examine the property name.
        /// </summary>
        /// <param name="name">Property name</param>
        /// <returns>true if the property is visible</returns>
        public override bool ShowProperty(string name)
		{
			// Supplier and manufacturer are shown only for linked accessories; otherwise the
			// decision falls through to the base class.
			if (name == "PG_SupplierID" && IsLinked == true) return true;
			if (name == "PG_ManufacturerID" && IsLinked == true) return true;
			// These four fields are always shown for every accessory, before the base class is
			// asked.
			if (name == "LeadTime") return true;
			if (name == "ManufacturingColor") return true;
			if (name == "Temperature") return true;
			if (name == "MinimumOrderQuantity") return true;
			return base.ShowProperty(name);
		}

		/// <summary>
		/// Determines whether an action happend somewhere in the current session so that the occurrence might need change its
		/// stateassoziated properties. The virtual group will take care of passing this event from a surface protection
		/// to the encircled wire.
		/// </summary>
		/// <param name="origInvoker">The occurrence that originally fired this event</param>
		/// <param name="forcedInvoker">The occurrence that originally fired this event but that may change while the event is passed</param>
		/// <param name="prevInvoker">The occurrence that pass it to this occurrence</param>
		/// <param name="action">The action.</param>
		/// <param name="relHolder">The relation holder.</param>
		/// <param name="data">Additional data.</param>
		/// <param name="outForcedInvoker">Occurrence that fired this event</param>
		/// <param name="outContinue">if set to <c>true</c> [out continue].</param>
		/// <param name="outAction">The out action.</param>
		/// <param name="outData">The out data.</param>
		/// <param name="useSnapshot">true if the session is executed based on a snapshot</param>
		/// <returns>a banch of functions the user might want to call</returns>
		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
		{
			outData = null;
			outAction = 0;
			outContinue = false;
			outForcedInvoker = null;
			List<DynamicCommandItem> ret = new List<DynamicCommandItem>();
			// Only a parent-deletion signal from one of this occurrence's own masters is handled;
			// any other action, or one from an unrelated occurrence, returns an empty list and
			// stops propagation.
			if (action == (RelationAction.RA_PARENT + (int)RelationAction.RA_PARENT_DEL) &&
				_organizer.ContainsMasterOccurrence(this, prevInvoker as BaseOccurrence))
			{
				// The accessory queues its own deletion and passes the same parent-deletion action
				// on, so accessories nested below it are removed too.
				ret.Add(new QUADATO.Harness.Core.Relations.DynamicCommandItem(this, DynamicCommands.DeleteMultipleOcc, null));
				outAction = RelationAction.RA_PARENT + (int)RelationAction.RA_PARENT_DEL;
				outContinue = true;
			}
			return ret;
		}

		/// <summary>
		/// Gets the connected represntative cable unit.
		/// </summary>
		/// <returns></returns>
		public override BaseOccurrence GetCableUnitRepresentative()
		{
			// Do not return a visible wire. It is filtered and the cable unit has to be selected.
			BaseOccurrence cu = GetMasterAssembly();
			// Without a master assembly the accessory stands for itself, so callers never get null
			// here.
			cu ??= this;
			return cu;
		}

		/// <summary>
		/// Returns an assembly that is connected to the current occurrence. Might return null if not present
		/// </summary>
		/// <returns>The connected assembly</returns>
		public override BaseOccurrence GetAssemblyRepresentative()
		{
			// Virtual groups are skipped so the assembly is looked up through a real parent; null
			// when there is no such parent.
			return GetMastersExceptVirtualGroup().FirstOrDefault()?.GetAssemblyRepresentative();
		}


		/// <summary>
		/// Retrieves all lib objects that are used by the given occurrence
		/// </summary>
		/// <returns>A list of entity-version-dependent IDs</returns>
		public override List<GUIDVerClass> GetUsedLibObjects()
		{
			// Starts from the base list so the accessory's own library entity is kept, then adds
			// the materials that entity uses.
			List<GUIDVerClass> guidList = base.GetUsedLibObjects();
			var le = GetLibEntity();
			if (le != null)
			{
				// A material used more than once is added once per use; null entries are skipped.
				foreach (AppearanceUsage app in le.GetAllUsedMaterials())
				{
					if (app != null) guidList.Add(new GUIDVerClass(app.Id, app.Version));
				}
			}
			return guidList;
		}
	}
}
