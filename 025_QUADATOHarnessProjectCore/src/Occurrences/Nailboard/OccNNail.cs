/*
 * A nail occurrence on a nailboard drawing. Its centre and size live in the R2DNail renderable,
 * with fallback values when the renderable is of another kind. Size is exposed to the property
 * editor and API through a ValueHolder whose unit is kept in _Size_U. RotateRotation and
 * RotateTranslation are intercepted both when snapshots are created and when signals are sent, and
 * are routed to dedicated handlers. Every other relation action goes to the base class.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using QUADATO.Harness.Common.Persistence;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Settings;

using QUADATO.Harness.Graphics;
using QUADATO.Harness.CodeGenAttributes;

using QUADATO.Harness.Graphics.Renderables.Nailboard;
#endregion Using directives

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Base class for occurrence creation from nail component from library.
	/// </summary>
	[Serializable]
    [ApiClass(ApiName = "OccNbNail", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
                         {
                         "AvoidApplyDisplayConfiguration",
                         "Manufacturer",
                         "Selectable",
                         "Supplier",
                         })]
	[SerializedClass("o2_nail")]
    public class OccNNail : OccBaseNailboard
	{
		#region Serialized members
		/// <summary>
		/// Value of length (two end points) or Width  
		/// </summary>
		[Serialized("sizeu")]
		protected UNIT _Size_U;
		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="OccNNail"/> class.
		/// </summary>
        public OccNNail()
        {
            // Unlike the nailboard constructor, this one leaves _Size_U and _type at their
            // defaults and only hides the tree node.
            _treeNodeVisible = false;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="OccNNail"/> class.
		/// </summary>
        /// <param name="nailboard">Parent nailboard drawing.</param>
		public OccNNail(FlexNailboard nailboard)
			: base(nailboard)
		{
            // The size unit is taken from the length units in the current settings when the nail
            // is created, and is then stored with the occurrence.
            _Size_U = (UNIT)Settings.GetUnits().Length;
            _type = OCC_TYPE.nNAIL;
            _treeNodeVisible = false;
		}
        /// <summary>
        /// collect all parameters and copy them into occurrence instance.
        /// Overrising description in Occurrence.
        /// </summary>
        public OccNNail(FlexNailboard nailboard, string libId, int libVer)
            : this(nailboard)
        {
            // Chaining to the nailboard constructor sets unit, type and visibility before the
            // library ID and version are recorded.
            _libID = libId;
            _libVersion = libVer;
        }
        #endregion Constructors and Destructor

        #region Properties
        // Reads Point3.Invalid when the renderable is not an R2DNail. Setting the value then does
        // nothing.
        public MathLib.Point3 Center
        {
            get
            {
                R2DNail rend = GetRenderable() as R2DNail;
                return (rend != null) ? rend.Center : MathLib.Point3.Invalid;
            }
            set
            {
                R2DNail rend = GetRenderable() as R2DNail;
                if (rend != null)
                {
                    rend.Center = value;
                }
            }
        }

        // Reads 0 when the renderable is not an R2DNail. Setting the value then does nothing.
        public float Size
        {
            get
            {
                R2DNail rend = GetRenderable() as R2DNail;
                return (rend != null) ? rend.Size : 0.0f ;
            }
            set 
            { 
                R2DNail rend = GetRenderable() as R2DNail;
                if (rend != null)
                {
                    rend.Size = value;
                }
            }
        }

		/// <summary>
		/// Value of nail length or width. Only for nails with offsets.
		/// </summary>
		[ApiProperty(ApiName = "Size", PropertyType = "LengthProperty", DataRequest=ApiDataReaderRequest.Read, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Size/*")]
		[Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Size_VH
        {
            get
            {
                // Wraps the renderable's size together with the stored unit for display.
                return ToValueHolder(Size, _Size_U);
            }
            set
            {
                // _Size_U is passed by ref, so the conversion can replace the stored unit along
                // with the size.
                Size = FromValueHolder(value, ref _Size_U);
            }
        }
        // Flip is added to the disabled actions whenever the renderable is an R2DNail. This holds
        // even though GetDefaultDisabledActions reports none.
        public override OccurrenceActionType DisabledActions
        {
            get
            {
                if (GetRenderable() is R2DNail)
                {
                    return _disabledActions | OccurrenceActionType.Flip;
                }
                else
                {
                    return _disabledActions;
                }
            }
        }
        public override bool Selectable { get => base.Selectable; set => base.Selectable = value; }
        #endregion Properties
        #region Override

        // Scale_VH is always shown for nails. Every other property name is decided by the base
        // class.
        public override bool ShowProperty(string name)
        {
            if (name == "Scale_VH")
            {
                return true;
            }
            return base.ShowProperty(name);
        }

        // Nails have no derived drawing representative, so callers receive null.
        public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
        {
            return null;
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.None;
        }
        // Scaling stays enabled, which matches Scale_VH being forced visible.
        protected override bool DisabledScale { get { return false; } }
        #endregion

        #region Rorating by turning around the middle point
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker,
    RelationAction action, RelationHolder2 relHolder, object data,
    out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {

            // Both rotate actions have their own snapshot handlers, which must set every out
            // parameter. Any other action falls through to the base.
            if (action == RelationAction.RotateRotation)
            {
                InternalSnaphotRotateRotation(data, out outForcedInvoker, out outContinue, out outAction, out outData);

            }
            else if (action == RelationAction.RotateTranslation)
            {
                InternalSnaphotRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
            }
            else
            {
                base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data,
                    out outForcedInvoker, out  outContinue, out  outAction, out  outData);
            }
        }
        /// <summary>
        /// SendSignal function, default definition of relation action. These function are used
        /// for instruction between 2D occurrences (sending data between 2D relation holders
        /// (relationholders of 2D occurrences)).
        /// </summary>
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // Same split as in snapshot creation, with useSnapshot handed on to the rotate
            // handlers.
            if (action == RelationAction.RotateRotation)
            {
                return SendSignalRotateRotation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            }
            
            if (action == RelationAction.RotateTranslation)
            {
                return SendSignalRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            }
            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }
        #endregion
    }
}
