/*
 * Represents a placed drawing symbol on a nailboard or cable drawing, with scaling that can be
 * switched per instance. The scale flag is fixed at construction, persisted with the occurrence
 * and reported through DisabledScale. Both relation entry points, InternalSnaphotCreate and
 * SendSignal, send the two rotation actions, RotateRotation and RotateTranslation, to dedicated
 * handlers and pass every other action to the base unchanged. Background colour updates are
 * ignored.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

#pragma warning disable CS0219
#pragma warning disable CS0168
#pragma warning disable IDE0044
#pragma warning disable IDE0052
#pragma warning disable IDE1006

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// The API exposes the class as OccNbDrawing or OccCdDrawing, redefines Selectable as a
    /// read-only boolean, and hides supplier, manufacturer, colour and width. InheritThisAttribute
    /// is false, so subclasses are not affected by that hiding.
    /// </summary>
    [Serializable]
    [SerializedClass ("o2_symbol")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbDrawing")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdDrawing")]
    [ApiPropertyRedefine(ApiName = "Selectable", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Selectable/*", HpdName = "Selectable", PropertyType = "BooleanProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read, Style = PropertyStyle.ReadOnly)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Supplier", "Manufacturer", "Color", "Width_VH", "AvoidApplyDisplayConfiguration" }, InheritThisAttribute = false)]
    public class OccNSymbol : OccBaseNailSymbol, IDrawingFreeObject, ICableDrawingOccurrence
    {
        #region Members

        // Persisted under "disabledscale", so a loaded symbol keeps the scale setting it was
        // created with. The parameterless constructor leaves it at the bool default of false.
        [SerializedAttribute("disabledscale")]
        protected bool _disabledScale;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Symbol class.
        /// </summary>
        public OccNSymbol () : base ()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Symbol class.
        /// </summary>
        public OccNSymbol (Flex2DDrawing drawing)
        : base (drawing)
        {
            _type = OCC_TYPE.nSYMBOL;
            // Explicitly false, so symbols built this way report scaling as not disabled.
            _disabledScale = false;
        }

        // Lets the caller fix the scale behaviour at creation. Nothing in this class changes
        // _disabledScale afterwards.
        public OccNSymbol (Flex2DDrawing drawing, bool disableScale)
        : base (drawing)
        {
            _type = OCC_TYPE.nSYMBOL;
            _disabledScale = disableScale;
        }

        #endregion

        #region Properties

        // Returns the stored per-instance flag, unlike the constant false of the rectangle and
        // spline.
        protected override bool DisabledScale
        {
            get { return _disabledScale; }
        }

        #endregion

        #region Overriden members from BaseOccurrence

        /// <summary>
        /// Divide internal snapshot creation on action rotation with rotation, and on action rotation
        /// with translation
        /// </summary>
        public override void InternalSnaphotCreate (
            object origInvoker,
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
            // The two rotation actions each go to their own snapshot handler; anything else falls
            // through to the base with all arguments intact.
            if (action == RelationAction.RotateRotation)
                InternalSnaphotRotateRotation (data, out outForcedInvoker, out outContinue, out outAction, out outData);
            else if (action == RelationAction.RotateTranslation)
                InternalSnaphotRotateTranslation (data, out outForcedInvoker, out outContinue, out outAction, out outData);
            else
                base.InternalSnaphotCreate (origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);

        }

        /// <summary>
        /// Divide action on rotation with rotation, and on action rotation with translation
        /// </summary>
        public override List<DynamicCommandItem> SendSignal (
            object origInvoker,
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
            // Mirrors the dispatch in InternalSnaphotCreate, and forwards useSnapshot so the
            // rotation handlers can work from a snapshot taken there.
            if (action == RelationAction.RotateRotation)
                return SendSignalRotateRotation (data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            else if (action == RelationAction.RotateTranslation)
                return SendSignalRotateTranslation (data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            else
                return base.SendSignal (origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }

        // The body is empty and the base is not called, so a background colour change has no
        // effect on this symbol.
        public override void UpdateColors (FlexColor backgroundColor)
        {
        }
        #endregion
    }
}
