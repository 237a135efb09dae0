using System;

namespace QUADATO.Harness.API
{
    // Declarations of the meta attributes that mark the API members (for the API documentation and
    // the API generator). They carry data only; nothing in the program reads them at run time.

    /// <summary>
    /// Kinds of error an API member may throw, named by the API documentation attribute.
    /// </summary>
    internal enum HarnessApiExceptionType
    {
        ArgumentNull,
        ObjectDisposed,
        PropertyIsNotEnabled,
        UnsupportedOccurrenceType,
    }

    /// <summary>
    /// How a mapped API property changes the data of the internal occurrence.
    /// </summary>
    internal enum DataModifyMethod
    {
        /// <summary>The property of the internal occurrence is set directly.</summary>
        Direct,
        /// <summary>The value is set through the injected access of the occurrence.</summary>
        InjectedAccess,
        /// <summary>The way is chosen from the mapped property.</summary>
        Auto,
        /// <summary>The API member writes the value itself.</summary>
        Custom,
    }

    /// <summary>
    /// How the value of a mapped API property is converted from the internal one.
    /// </summary>
    internal enum PropertyMapping
    {
        None,
        LengthMapping,
        ConnectionPointIndexMapping,
    }

    /// <summary>Kind of the documented API member.</summary>
    internal enum DocumentationTag
    {
        Property,
        Method,
    }

    /// <summary>How the documented API member changed in this API version.</summary>
    internal enum ApiChangeState
    {
        New,
    }

    /// <summary>Level of an API member.</summary>
    internal enum ApiObjectLevel
    {
        Core,
    }

    /// <summary>Lists the kinds of error an API member may throw.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    internal sealed class HarnessApiExceptionsDocumentationAttribute : Attribute
    {
        public HarnessApiExceptionsDocumentationAttribute(params HarnessApiExceptionType[] exceptionTypes)
        {
            ExceptionTypes = exceptionTypes;
        }

        public HarnessApiExceptionType[] ExceptionTypes { get; }
    }

    /// <summary>Marks an API member meant for the program itself, not for plug-ins.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class HarnessApiInternalAPIAttribute : Attribute
    {
    }

    /// <summary>Marks a value (parameter, return value, property) that is never null.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class EHNotNullAttribute : Attribute
    {
    }

    /// <summary>Marks a value (parameter, return value, property) that may be null.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class EHCanBeNullAttribute : Attribute
    {
    }

    /// <summary>Marks a member exposed by the API; optionally under another name on another API type.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    internal sealed class ApiExposedAttribute : Attribute
    {
        public ApiExposedAttribute()
        {
        }

        public ApiExposedAttribute(string name, Type apiType)
        {
            Name = name;
            ApiType = apiType;
        }

        public string Name { get; }

        public Type ApiType { get; }
    }

    /// <summary>Maps an API property to the property of the internal occurrence type it reads and writes.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    internal sealed class PropModelMappingAttribute : Attribute
    {
        public PropModelMappingAttribute(Type modelType, string modelProperty, DataModifyMethod modifyMethod,
            PropertyMapping mapping = PropertyMapping.None)
        {
            ModelType = modelType;
            ModelProperty = modelProperty;
            ModifyMethod = modifyMethod;
            Mapping = mapping;
        }

        public Type ModelType { get; }

        public string ModelProperty { get; }

        public DataModifyMethod ModifyMethod { get; }

        public PropertyMapping Mapping { get; }
    }

    /// <summary>Marks an API member whose code is written by hand rather than generated.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class CustomizedAttribute : Attribute
    {
    }

    /// <summary>Marks an API property that has its own editor.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class EditorAttribute : Attribute
    {
    }

    /// <summary>Marks an API property that is not shown.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class HiddenAttribute : Attribute
    {
    }

    /// <summary>Whether an API property can be changed.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class EditableAttribute : Attribute
    {
        public EditableAttribute(bool allowEdit)
        {
            AllowEdit = allowEdit;
        }

        public bool AllowEdit { get; }
    }

    /// <summary>Names the processor that produces the API member.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    internal sealed class ApiMemberAttribute : Attribute
    {
        public ApiMemberAttribute(Type processorType)
        {
            ProcessorType = processorType;
        }

        public Type ProcessorType { get; }
    }

    /// <summary>Where the value of a marked API member is kept when the document is saved.</summary>
    internal enum SaveMode
    {
        /// <summary>Saved with the program's own document data.</summary>
        QUADATO,
    }

    /// <summary>Marks an API member whose value is saved with the document, in the given mode.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    internal sealed class SaveAttribute : Attribute
    {
        public SaveAttribute(SaveMode mode)
        {
            Mode = mode;
        }

        public SaveMode Mode { get; }
    }

    /// <summary>The processor of the API members that are properties.</summary>
    internal sealed class ApiMemberPropertiesProcessor
    {
    }

    /// <summary>The level of an API member.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LevelAttribute : Attribute
    {
        public LevelAttribute(ApiObjectLevel level)
        {
            Level = level;
        }

        public ApiObjectLevel Level { get; }
    }

    /// <summary>Marks an API member whose object check does not require the whole parent chain.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class RelaxedParentCheckChainAttribute : Attribute
    {
    }

    /// <summary>Marks an API property whose setter checks the value before setting it.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class IsSetPreCheckingAttribute : Attribute
    {
    }

    /// <summary>Marks an API member that resolves its internal object on every call.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class ObjectResolutionAttribute : Attribute
    {
    }

    /// <summary>Documents an API member.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    internal sealed class DocumentationAttribute : Attribute
    {
        public DocumentationAttribute(DocumentationTag tag, ApiChangeState changeState, string text)
        {
            Tag = tag;
            ChangeState = changeState;
            Text = text;
        }

        public DocumentationTag Tag { get; }

        public ApiChangeState ChangeState { get; }

        public string Text { get; }

        /// <summary>Name of the enum member the documented member stands for.</summary>
        public string EnumName { get; set; }
    }

    /// <summary>API version since which a public member exists.</summary>
    internal enum Versions
    {
        Since2,
    }

    /// <summary>Which errors the documentation of a public member lists.</summary>
    internal enum ExceptionsDocumentation
    {
        All,
    }

    /// <summary>Marks a member of the public API: since which version, and which errors it documents.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class HarnessApiPublicAPIAttribute : Attribute
    {
        public Versions Version { get; set; }

        public ExceptionsDocumentation Exception { get; set; }
    }

    /// <summary>Documents the errors of a member by pointing at the member whose documentation lists them.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    internal sealed class HarnessApiExceptionDocumentationRefAttribute : Attribute
    {
        public HarnessApiExceptionDocumentationRefAttribute(HarnessApiExceptionType exceptionType, string memberName)
        {
            ExceptionType = exceptionType;
            MemberName = memberName;
        }

        public HarnessApiExceptionType ExceptionType { get; }

        public string MemberName { get; }
    }

    /// <summary>Marks a collection parameter that may be empty.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class EHEmptyEnumerableAllowedAttribute : Attribute
    {
    }

    /// <summary>Whether calling the member changes the selection.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class AffectsSelectionAttribute : Attribute
    {
        public AffectsSelectionAttribute(bool affectsSelection)
        {
            AffectsSelection = affectsSelection;
        }

        public bool AffectsSelection { get; }
    }

    /// <summary>Marks an API type covered by the API tests.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class TestedAttribute : Attribute
    {
    }
}

namespace QUADATO.Harness.API
{
    /// <summary>A longer description of an API member for the API documentation.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class DetailedDescriptionAttribute : Attribute
    {
        public DetailedDescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }

    /// <summary>Texts of the detailed descriptions of API members.</summary>
    internal static class DescriptionResources
    {
        internal const string CP_DOC_BendPoints =
            "Additional points the control path usually uses to relate to each other. One bend point per defined routing space.";
    }
}

namespace QUADATO.Harness.API.Common
{
    /// <summary>Messages of the Obsolete attributes of API members.</summary>
    internal static class ObsoleteConstants
    {
        internal const string UseApiPropertiesCDI = "Use the API properties of the control path instead.";
    }
}
