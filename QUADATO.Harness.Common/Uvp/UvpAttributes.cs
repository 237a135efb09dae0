using System;

namespace QUADATO.Harness.Common.Uvp
{
    /// <summary>
    /// Where a user-visible property (UVP) or class is offered. One member per meaning.
    /// </summary>
    [Flags]
    public enum UVPEnvironment
    {
        /// <summary>Callers also spell it: NONE.</summary>
        None = 0,
        /// <summary>Callers also spell it: StudioEnvironment, UVP_WD_STUDIO, CableStudio, StudioKnowledgePartsEditor.</summary>
        Studio = 1 << 0,
        Workdesk = 1 << 1,
        /// <summary>Callers also spell it: NailBoard, NailboardDesigner, CbNb.</summary>
        Nailboard = 1 << 2,
        /// <summary>Callers also spell it: CD, CablePlan, CableChanging.</summary>
        CableDrawing = 1 << 3,
        /// <summary>Callers also spell it: Desighner, EDN.</summary>
        Designer = 1 << 4,
        PLATFORM = 1 << 5,
        PLATFORM_PROJECT = 1 << 6,
        PLATFORM_PROJECT_FORMBOARD = 1 << 7,
        MECHATRONICS_2DPARTVIEW = 1 << 8,
        /// <summary>Callers also spell it: GraphicsEnvironment, CG.</summary>
        Graphics = 1 << 9,
        /// <summary>Callers also spell it: UVP_WD_API.</summary>
        Server = 1 << 10,
        /// <summary>Callers also spell it: PlugIn.</summary>
        Plugin = 1 << 11,
        Local = 1 << 12,
        Explorer = 1 << 13,
        Editor = 1 << 14,
        Electrical = 1 << 15,
        ProjectTreeEntity = 1 << 16,
        ProjectTreeCollection = 1 << 17,
        LRS = 1 << 18,
        /// <summary>Not the platform: callers also spell it: NonStudio for "not in Studio" lists.</summary>
        NonStudio = 1 << 19,
        Common = Studio | Workdesk | Nailboard | CableDrawing | Designer | Workspace,
        All = -1,
        /// <summary>Callers also spell it: Workspace3D.</summary>
        Workspace = 1 << 20,
    }

    /// <summary>
    /// Base of the UVP attributes: a name and the LRS keys of its user-interface name and description.
    /// </summary>
    public abstract class UvpAttribute : Attribute
    {
        protected UvpAttribute(string name, string nameLrsKey, string descrLrsKey, string lrsNamespace)
        {
            Name = name;
            NameLrsKey = nameLrsKey;
            DescrLrsKey = descrLrsKey;
            LrsNamespace = lrsNamespace;
        }

        public string Name { get; private set; }

        public string NameLrsKey { get; private set; }

        public string DescrLrsKey { get; private set; }

        public string LrsNamespace { get; set; }

        public UVPEnvironment Environment { get; set; } = UVPEnvironment.All;

        public string UiName
        {
            get { return LrsSystem.LRS.Instance[LrsNamespace, NameLrsKey, Name]; }
        }

        public string UiDescription
        {
            get { return LrsSystem.LRS.Instance[LrsNamespace, DescrLrsKey, string.Empty]; }
        }
    }

    /// <summary>
    /// A class whose UVP properties users can pick (e.g. in tree name templates and data collectors).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    public class UvpClassAttribute : UvpAttribute
    {
        public UvpClassAttribute(string name, string nameLrsKey, string descrLrsKey, string lrsNamespace)
            : base(name, nameLrsKey, descrLrsKey, lrsNamespace)
        {
        }

        public UvpClassAttribute(string name, string nameLrsKey, string descrLrsKey, string lrsNamespace, UVPEnvironment treeNameEnvironment)
            : base(name, nameLrsKey, descrLrsKey, lrsNamespace)
        {
            TreeNameEnvironment = treeNameEnvironment;
        }

        /// <summary>
        /// Environments whose tree name templates offer the class.
        /// </summary>
        public UVPEnvironment TreeNameEnvironment { get; set; }
    }

    /// <summary>
    /// A user-visible property of a [UvpClass] class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class UvpPropertyAttribute : UvpAttribute
    {
        public UvpPropertyAttribute(string name, string nameLrsKey, string descrLrsKey)
            : base(name, nameLrsKey, descrLrsKey, null)
        {
        }

        public UvpPropertyAttribute(string name, string nameLrsKey, string descrLrsKey, string lrsNamespace)
            : base(name, nameLrsKey, descrLrsKey, lrsNamespace)
        {
        }

        public UvpPropertyAttribute(string name, string nameLrsKey, string descrLrsKey, string lrsNamespace, UNIT_CLASS unitClass)
            : base(name, nameLrsKey, descrLrsKey, lrsNamespace)
        {
            UnitClass = unitClass;
        }

        public UNIT_CLASS UnitClass { get; set; }
    }

    /// <summary>
    /// A UV processor (converts a UVP value of one type into another).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class UvpUvProcessorAttribute : UvpAttribute
    {
        public UvpUvProcessorAttribute(string name, string nameLrsKey, string descrLrsKey, string lrsNamespace, Type sourceType, Type returnType)
            : base(name, nameLrsKey, descrLrsKey, lrsNamespace)
        {
            SourceType = sourceType;
            ReturnType = returnType;
        }

        /// <summary>Type of the values the processor takes.</summary>
        public Type SourceType { get; private set; }

        /// <summary>Type of the values the processor gives.</summary>
        public Type ReturnType { get; private set; }
    }

    /// <summary>
    /// Aggregation of a collection-valued step of a data collector path. One member per meaning.
    /// </summary>
    public enum DcAggregationFunctions
    {
        /// <summary>Callers also spell it: NONE.</summary>
        None = 0,
        All,
        Sum,
        Avg,
        Max,
        Min,
        Count,
        Map,
        CustomFunction,
    }

    /// <summary>
    /// The aggregation a data collector step has unless one is chosen.
    /// </summary>
    public static class AggregationFunction
    {
        public const DcAggregationFunctions Default = DcAggregationFunctions.None;
    }
}
