/*
 * Defines the applicator library entity, which adds three flex properties to its base: applicator
 * ID, crimp force and tool options. The three fields are created from their shared property
 * definitions in InitClass. ImportGenericPart overwrites them from a generic part's property
 * collection, and ExportGenericPart appends them to the part the base class builds.
 * FillSupportedProperties announces the same three keys. Import, export and the supported list all
 * name the same properties in the same order, so a new property has to be added to each of them
 * and to InitClass.
 */
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.LibEntities
{
    public class Applicator : LibEntity
    {
        #region business properties

        private Property _ApplId;
        public Property ApplicatorId
        {
            get
            {
                return _ApplId;
            }
            set
            {
                _ApplId = value;
            }
        }

        private Property _CrimpForce;
        public Property CrimpForce
        {
            get
            {
                return _CrimpForce;
            }
            set
            {
                _CrimpForce = value;
            }
        }

        private Property _ToolOptions;
        public Property ToolOptions
        {
            get
            {
                return _ToolOptions;
            }
            set
            {
                _ToolOptions = value;
            }
        }

        #endregion
        public override CategoryType CategoryType
        {
            get { return CategoryType.Applicator; }
        }

        protected override void InitClass()
        {
            // The base setup runs first, and only then are the applicator-specific properties
            // created on top of it.
            base.InitClass();

            // Each property is built from its definition, which is fetched from the PropDefArray
            // singleton by its FLEX_PROPERTY key.
            _ApplId = new Property(PropDefArray.Instance.GetProperty(Props.FLEX_PROPERTY.APPLICATOR_ID), true);
            _CrimpForce = new Property(PropDefArray.Instance.GetProperty(Props.FLEX_PROPERTY.CRIMP_FORCE), true);
            _ToolOptions = new Property(PropDefArray.Instance.GetProperty(Props.FLEX_PROPERTY.TOOL_OPTIONS), true);
        }

        public override void ImportGenericPart(GenericPart part)
        {
            // The base class imports the common properties before the three applicator ones are
            // taken from the same part.Properties collection.
            base.ImportGenericPart(part);

            //Applicator specific extra properties
            SetUpProperty(ref _ApplId, FLEX_PROPERTY.APPLICATOR_ID, part.Properties);
            // These calls pass the fields by ref, so SetUpProperty can put a different Property
            // instance into the field rather than only changing the existing one.
            SetUpProperty(ref _CrimpForce, FLEX_PROPERTY.CRIMP_FORCE, part.Properties);
            SetUpProperty(ref _ToolOptions, FLEX_PROPERTY.TOOL_OPTIONS, part.Properties);
        }

        public override GenericPart ExportGenericPart()
        {
            GenericPart part = base.ExportGenericPart();

            // These are appended after whatever the base export already put into part.Properties.
            part.Properties.Add(_ApplId);
            part.Properties.Add(_CrimpForce);
            part.Properties.Add(_ToolOptions);

            return part;
        }

        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);

            // This list must name the same keys that ImportGenericPart and ExportGenericPart
            // handle.
            list.Add(FLEX_PROPERTY.APPLICATOR_ID);
            list.Add(FLEX_PROPERTY.CRIMP_FORCE);
            list.Add(FLEX_PROPERTY.TOOL_OPTIONS);
        }

        /// <summary>
        /// The override returns a constant false for every applicator.
        /// </summary>
        public override bool IsNotCountable()
        {
            return false;
        }
    }
}
