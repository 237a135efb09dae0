// How platform objects point at each other (a pin at its device, a connection at
// its ends' functions, a line at its article). The reference keeps the target and the target's
// persistent id, so that lines can be matched with articles by id (017 ConverterBase.GetDataModel).
// A designer stores its platform data with the program's persistence, which writes tagged classes only,
// so each kind of target has its own tagged reference class.
using System;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.PlatformCore.P8Objects
{
    /// <summary>
    /// Something a reference can name by an id that stays the same across imports.
    /// </summary>
    public interface IPersistentIdentifiable
    {
        string PersistentId { get; }
    }

    public abstract class P8Reference<T> where T : class, IPersistentIdentifiable
    {
        [Serialized("target")]
        private T _target;

        [Serialized("refid")]
        private string _referenceId;

        protected P8Reference()
        {
        }

        protected P8Reference(T target)
        {
            _target = target;
            _referenceId = target?.PersistentId;
        }

        /// <summary>
        /// The target's persistent id when the reference was made.
        /// </summary>
        public string ReferenceId => _referenceId;

        public T GetReference() => _target;

        /// <summary>The full designation of the referenced platform object (null for other targets).</summary>
        public string FullDt => (_target as P8ObjectBase)?.FullDt;

        /// <summary>The object id of the referenced platform object (null for other targets).</summary>
        public FullObjectId FullObjectId => (_target as P8ObjectBase)?.FullObjectId;

        public static implicit operator T(P8Reference<T> reference) => reference?._target;

        /// <summary>
        /// A reference to the target (null for no target).
        /// </summary>
        public static P8Reference<T> Create(T target)
        {
            if (target == null)
                return null;
            object reference;
            if (typeof(T) == typeof(Article))
                reference = new ArticleReference(target as Article);
            else if (typeof(T) == typeof(P8ObjectBase))
                reference = new P8ObjectReference(target as P8ObjectBase);
            else if (typeof(T) == typeof(Function))
                reference = new FunctionReference(target as Function);
            else if (typeof(T) == typeof(Connection))
                reference = new ConnectionReference(target as Connection);
            else if (typeof(T) == typeof(HpDFunction3D))
                reference = new Function3DReference(target as HpDFunction3D);
            else if (typeof(T) == typeof(HpDLayoutSpace))
                reference = new LayoutSpaceReference(target as HpDLayoutSpace);
            else if (typeof(T) == typeof(HpDEnclosure))
                reference = new EnclosureReference(target as HpDEnclosure);
            else
                throw new NotSupportedException("No reference to " + typeof(T).Name);
            return (P8Reference<T>)reference;
        }

        public override string ToString() => ReferenceId;
    }

    [SerializedClass("p8refart")]
    public sealed class ArticleReference : P8Reference<Article>
    {
        private ArticleReference() { }
        public ArticleReference(Article target) : base(target) { }
    }

    [SerializedClass("p8refobj")]
    public sealed class P8ObjectReference : P8Reference<P8ObjectBase>
    {
        private P8ObjectReference() { }
        public P8ObjectReference(P8ObjectBase target) : base(target) { }
    }

    [SerializedClass("p8reffun")]
    public sealed class FunctionReference : P8Reference<Function>
    {
        private FunctionReference() { }
        public FunctionReference(Function target) : base(target) { }
    }

    [SerializedClass("p8refcon")]
    public sealed class ConnectionReference : P8Reference<Connection>
    {
        private ConnectionReference() { }
        public ConnectionReference(Connection target) : base(target) { }
    }

    [SerializedClass("p8reff3d")]
    public sealed class Function3DReference : P8Reference<HpDFunction3D>
    {
        private Function3DReference() { }
        public Function3DReference(HpDFunction3D target) : base(target) { }
    }

    [SerializedClass("p8refls")]
    public sealed class LayoutSpaceReference : P8Reference<HpDLayoutSpace>
    {
        private LayoutSpaceReference() { }
        public LayoutSpaceReference(HpDLayoutSpace target) : base(target) { }
    }

    [SerializedClass("p8refenc")]
    public sealed class EnclosureReference : P8Reference<HpDEnclosure>
    {
        private EnclosureReference() { }
        public EnclosureReference(HpDEnclosure target) : base(target) { }
    }
}
