using System;
using System.Collections.Generic;
using System.Drawing.Design;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;

using System.Windows.Forms;
using System.ComponentModel; //TypeConverter


using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;

using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;



using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;

using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Operators;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tools;

using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
	/// <summary> represents an occurrence that is point in drawing, implementing a class that represents tree entity occurrence.
	/// </summary>
	[Serializable]
	[SerializedClass("occcleadingpartendnode")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.NOT_OWNER, ApiName = "OccCdLeadingPoint")]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Manufacturer", "Selectable", "Supplier" })]
	public class OccCLeadingPartEndNode : OccCPoint
	{
		/// <summary>	Default constructor. </summary>
		public OccCLeadingPartEndNode()
		{
			// The type is set in both constructors because the default constructor does not chain
			// to the organizer constructor.
			_type = OCC_TYPE.cLEADINTPARTENDNODE;
		}

		/// <summary>	Constructor. </summary>
		///
		/// <param name="organizer">	The organizer. </param>
		public OccCLeadingPartEndNode(FlexCableDrawing organizer)
			: base(organizer)
		{
			_type = OCC_TYPE.cLEADINTPARTENDNODE;
		}

		/// <summary>	Gets the leading part of the Leading Part End Node. </summary>
		///
		/// <value>	The leading part. </value>
		public OccCLeadingPartBase LeadingPart
		{
			get
			{
				// This is resolved on every read and never cached, so the result follows changes
				// in the relations.
				return CableDrawingUtilities.LpenGetLeadingPart(this);
			}
		}

		/// <summary> Determines if the Leading Part End Node has leading part. </summary>
		///
		/// <returns>	True if it has leading part, false if not. </returns>
		public bool HasLeadingPart
		{
			get
			{
				return LeadingPart != null;
			}
		}

		#region API
		///  <summary>Property Translation2</summary>
		///  <value>The property value</value>
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.cLabCtrlCDTranslate",
			Name = Constants.PgnTranslation2,
			Description = Constants.PgdTranslation2,
			Category = Constants.PgcPosition,
			UnitClass = UNIT_CLASS.LENGTH,
			ReadOnly = true)]
		public override ValueHolderList Translation_VH
		{
			get
			{
				return base.Translation_VH;
			}

			set
			{
				base.Translation_VH = value;
			}
		}
		#endregion

		/// <summary>	Gets a value indicating whether the occurrence is organized by the layers. </summary>
		///
		/// <value>	True if the occurrence is organized by the layers, false if not. </value>
		public override bool IsOrganizedByLayers
		{
			get
			{
				return true;
			}
		}

		/// <summary>	Gets a set of actions that are disabled by default. </summary>
		///
		/// <value>	A set of actions that are disabled by default. </value>
		public override OccurrenceActionType DisabledActions
		{
			get
			{
				// An end node without a leading part may be transformed on its own. With a leading
				// part, it moves only through that part.
				if (LeadingPart == null)
					return base.DisabledActions & ~OccurrenceActionType.Transform; // transforming is enabled if the leading part doesn't exist
				else
					return base.DisabledActions;
			}
		}
		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			// Transform is disabled by default. DisabledActions lifts this only while no leading
			// part exists.
			return base.GetDefaultDisabledActions() | OccurrenceActionType.Transform;
		}

		/// <inheritdoc />
		public override void InternalSnaphotCreate(object origInvoker,
			object forcedInvoker,
			object prevInvoker,
			RelationAction action,
			RelationHolder2 relHolder,
			object data,
			out object outForcedInvoker,
			out bool outContinue,
			out RelationAction outAction,
			out object outData)
		{
			outData = data;
			outAction = action;
			outForcedInvoker = null;
			outContinue = false;

			// A snapshot is taken only when the leading part both started and directly forwarded a
			// genetic translation. Every other signal leaves the snapshot untouched and stops
			// propagation.
			if (action == RelationAction.GeneticTranslate &&
				origInvoker == LeadingPart && prevInvoker == LeadingPart)
			{
				// Translation, rotation, scale and matrix are stored together, so SendSignal can
				// later apply the move relative to this state.
				_internalCustomStorage = new TransformSnapshot(Translation, Rotation, Scale, Transform.Matrix);
				outContinue = true;
			}
		}


		/// <inheritdoc />
		public override List<DynamicCommandItem> SendSignal(object origInvoker,
			object forcedInvoker,
			object prevInvoker,
			RelationAction action,
			RelationHolder2 relHolder,
			object data,
			out object outForcedInvoker,
			out bool outContinue,
			out RelationAction outAction,
			out object outData,
			bool useSnapshot)
		{
			outData = data;
			outAction = action;
			outForcedInvoker = null;
			outContinue = false;
			// The conditions are the same as in InternalSnaphotCreate. Any other signal returns an
			// empty command list with outContinue false.
			if (action == RelationAction.GeneticTranslate &&
				origInvoker == LeadingPart && prevInvoker == LeadingPart)
			{
				return SendSignalTranslationHandlerCableDrawing
					(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
			}

			return new List<DynamicCommandItem>();
		}

		/// <summary>
		/// Checks if a property is related to the library
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns>returns null if property does not require an action</returns>
		protected override bool? IsMyLibraryProperty(string propertyName)
		{
			// These library and commercial properties count as non-library for an end node, so
			// editing them triggers no library action. Names not listed return null, which means
			// no action is required.
			if (propertyName == Constants.PgpLibraryName)
				return false;

			if (propertyName == Constants.PgpLibraryVariant)
				return false;

			if (propertyName == Constants.PgpLeadTime)
				return false;

			if (propertyName == Constants.PgpTemperature)
				return false;

			if (propertyName == Constants.PgpManufacturingColor)
				return false;

			if (propertyName == Constants.PgpMinimumOrderQuantity)
				return false;

			if (propertyName == Constants.PgpERPNumber)
				return false;

			if (propertyName == Constants.PgpWeightPerUnit)
				return false;

			if (propertyName == Constants.PgpCostPerUnit)
				return false;

			if (propertyName == Constants.PgpWeightPerItem)
				return false;

			if (propertyName == Constants.PgpCostPerItem)
				return false;

			if (propertyName == Constants.PgpSupplier)
				return false;

			if (propertyName == Constants.PgpManufacturer)
				return false;

			return null;
		}

		/// <summary>	Determines whether the specified property
		/// 			is found at the occurrence. </summary>
		///
		/// <param name="propertyName">	The name. </param>
		///
		/// <returns>	True if is defined, false if not. </returns>
		public override bool ShowProperty(string propertyName)
		{
			if (propertyName == Constants.PgpSelectable)
				return false;

			if (propertyName == Constants.PgpElOptions)
				return false;

			return base.ShowProperty(propertyName);
		}

		/// <summary>	Moves the leading part so that this point reaches the given position. </summary>
		///
		/// <param name="position">	The position. </param>
		public void SetTranslationWithLeadingPart(Point2 position)
		{
			// The movement is the vector from the current translation to the target. For example,
			// from (10,5) to (12,8) it is (2,3).
			Vector3 movement = new Vector3(Translation, position);

			OccCLeadingPartBase leadingPart = LeadingPart;

			// When there is no leading part, nothing moves. The node itself is never translated
			// here.
			if (leadingPart != null)
			{
				// Only the leading part is moved. The node follows it through the GeneticTranslate
				// signal that SendSignal handles.
				leadingPart.Translation += movement;
			}
		}
	}
}
