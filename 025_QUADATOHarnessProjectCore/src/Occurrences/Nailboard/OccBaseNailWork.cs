/*
 * Base for nailboard work occurrences built from designer data. Each one keeps a work identifier,
 * a work name and an icon index. Position and Z rotation are read from and written to the
 * BaseTransform2DVHSyncRenderable when one exists. Until then they live in the non-serialized
 * _initTransl and _initRot. The origin designer ID is looked up through the nailboard or the
 * cable-drawing data source, depending on the organizer. GetSource then returns the organizer's
 * data source with that parent ID. Subclasses must build the 2D renderable and may override the
 * analysis and generation hooks.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.Props.Collections;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.Graphics.Renderables.Nailboard;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
    using QUADATO.Harness.ProjectCore.Organization;
    using System;
    using System.Collections.Generic;
    [Serializable]
    public abstract class OccBaseNailWork : OccBaseNailboard, IDerivedDrawingOccurrence, IDrawing2DAccessory
    {
        [Serialized("uidw")]
        protected string _IDW;
        [Serialized("namew")]
        protected string _nameW;
        [Serialized("iidx")]
        protected int _iconIndex;
        /// <summary>
        /// Not serialized, so these fallback values are not restored from stored data. They only
        /// matter while no renderable exists.
        /// </summary>
        [NonSerialized]
        protected Point3 _initTransl;
        [NonSerialized]
        protected float _initRot;

        public abstract void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan);

        public int IconIndex { get { return _iconIndex; } set { _iconIndex = value; } }

        public string IDW { get { return _IDW; } set { _IDW = value; } }

        /// <summary>
        /// Uses the renderable's translation when a renderable exists, otherwise the stored
        /// fallback. After either kind of write, decorations are told about the move.
        /// </summary>
        public Point3 TranslationP3
        {
            get
            {
                BaseTransform2DVHSyncRenderable rndr = this.GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    return rndr.Translation.ToPoint3();
                }
                return _initTransl;
            }
            set
            {
                BaseTransform2DVHSyncRenderable rndr = this.GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    rndr.Translation = value.ToVector3();
                }
                else
                {
                    _initTransl = value;
                }
                // Runs after both branches, so decorations follow the new position even before a
                // renderable exists.
                IDecorableOccurrence decorable = this.AsDecorable;
                if (decorable != null)
                {
                    decorable.OnShapePositionChanged();
                }
            }
        }
        public float RotationZ
        {
            get
            {
                BaseTransform2DVHSyncRenderable rndr = this.GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    return rndr.Rotation.Z;
                }
                return _initRot;
            }
            // Only Z rotation is written. X and Y are reset to zero, and unlike TranslationP3,
            // decorations are not notified.
            set
            {
                BaseTransform2DVHSyncRenderable rndr = this.GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    rndr.Rotation = new Vector3(0, 0, value);
                    return;
                }
                _initRot = value;
            }
        }
        [Editable(Category="DEBUG", Description="pgdIconIndex", Name="pgnIconIndex")]
        public override int DBG_IconIndex
        {
            get { return this.IconIndex; }
        }
        public OccBaseNailWork()
        {
            InitializeRemovedFields();
        }
        /// <summary>
        /// The work name becomes both _nameW and the display name _name. A clone of props is stored
        /// rather than the caller's list.
        /// </summary>
        public OccBaseNailWork(Flex2DDrawing drawing, string uidW, string nameW, PropertyList props = null) : base(drawing)
        {
            InitializeRemovedFields();
            _initTransl = Point3.Zero;
            _IDW = uidW;
            _nameW = nameW;
            _name = nameW;
            if (props != null)
            {
                _properties = props.Clone();
            }
        }
        /// <summary>
        /// Empty override, so the name set from nameW in the constructor is not replaced.
        /// </summary>
        protected override void SetOccName() {}
        private void InitializeRemovedFields()
        {
            // Both constructors call this, so the removed field "ad" is registered whichever
            // constructor runs.
            this.AddRemovedField("ad", typeof(bool), null, null);
        }
        /// <summary>
        /// Work occurrences are their own derived drawing representative, unlike the entity, static
        /// and symbol bases, which return null.
        /// </summary>
        public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative() { return this; }
        public virtual void AnalyzeNailOccsBefore(Dictionary<string, OccBaseNailWork> vocab) {}
        public virtual void GenerateNailOccsFromNailOccs(FlexDesigner designer, Flex2DDrawingInputs inps, ArrangeType arrangeType) {}
        protected virtual string GetElementNamePrefix()
        {
            string prefix = string.Empty;
            // The prefix is the name of the first master OccNHarness, or empty if there is none.
            OccNHarness harness = this.Nailboard.GetMasterOccsFirstIs<OccNHarness>(this) as OccNHarness;
            if (harness != null)
            {
                prefix = harness.Name;
            }
            return prefix;
        }
        public virtual string GetFullElementName()
        {
            // The dot is always included: harness "H1" and name "W5" give "H1.W5", and with no
            // harness the result is ".W5".
            return string.Format("{0}.{1}", this.GetElementNamePrefix(), this.Name);
        }
        public string GetOriginDesignerID()
        {
            string designerId = string.Empty;
            string designerName = string.Empty;
            // Lookup depends on the organizer type. For an organizer that is neither a nailboard
            // nor a cable drawing, the result is string.Empty.
            if (_organizer is FlexNailboard)
            {
                OccNHarness harness = this.GetHarness();
                if (harness != null)
                {
                    this.Nailboard.NailboardDataSources.GetHarnessOriginInfo(harness, out designerId, out designerName);
                }
            }
            else if (_organizer is FlexCableDrawing)
            {
                // The cast is checked through RedPillMod with a message naming this occurrence;
                // the null check below still guards the lookup.
                ICableDrawingOccurrence cdOcc = RedPillMod.AssertNotNullRedPill<ICableDrawingOccurrence>(this as ICableDrawingOccurrence, "jane.roe",
                        "Occurrence '{0}' is in Cable Drawing, but doesn't implement ICableDrawingOccurrence interface !".FormatMe(new object[] { this.ToString() }));
                if (cdOcc != null)
                {
                    OccCCableUnit cableUnit = cdOcc.GetCableUnit();
                    if (cableUnit != null)
                    {
                        this.CableDrawing.CableDrawingDataSource.GetCableUnitOriginInfo(cableUnit, out designerId, out designerName);
                    }
                }
            }
            return designerId;
        }
        /// <summary>
        /// Writes the same field as the IDW setter.
        /// </summary>
        public void MutateIDW(string newIDW)
        {
            _IDW = newIDW;
        }
        public IDataSource GetSource()
        {
            string originId = this.GetOriginDesignerID();
            // _organizer must implement IFlexStudioDocumentWithDataSource here. The first source
            // whose ParentID equals the origin ID is returned, and null if none matches.
            foreach (IDataSource source in (_organizer as IFlexStudioDocumentWithDataSource).DataSources.GetSources())
            {
                if (source.ParentID == originId)
                {
                    return source;
                }
            }
            return null;
        }
    }
}
