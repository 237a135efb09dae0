using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using System;
using System.Drawing;

namespace QUADATO.Harness.Core.Appearance
{
    /// <summary>
    /// Base for serializable styles. The id, version, name and suggestion type are persisted with
    /// the flagged serialized fields, and the preview is stored lazily under "preview_lazy".
    /// </summary>
    public abstract class AppearanceBase : Disposable, QUADATO.Harness.Common.Persistence.IWithRemovedFields, ICloneable
    {
        /// <summary>
        /// Edge lengths in pixels for preview images; the medium size is half of the large one, 192
        /// / 2 = 96.
        /// </summary>
        public const int PREVIEW_SIZE = 192;
        public const int PREVIEW_SIZE_MEDIUM = 96;
        public const int PREVIEW_SIZE_SMALL = 64;

        /// <summary>
        /// Die ID der Appearance.
        /// </summary>
        [QUADATO.Harness.Common.Persistence.SerializedAttribute("id", true)]
        protected Guid _id;

        /// <summary>
        /// Die Version wird bei jeder Änderung inkrementiert.
        /// </summary>
        [QUADATO.Harness.Common.Persistence.SerializedAttribute("version", true)]
        protected int _version;
        
        /// <summary>
        /// Der Name der Appearance wird im Harness-UI angezeigt.
        /// </summary>
        [QUADATO.Harness.Common.Persistence.SerializedAttribute("name", true)]
        protected string _name;

        /// <summary>
        /// Ein Bild der Appearance wird im Harness-UI angezeigt.
        /// </summary>
        [QUADATO.Harness.Common.Persistence.SerializedAttribute("preview_lazy")]
        protected LazyBitmap _preview;

        /// <summary>
        /// Der Typ gibt an, für welche Objekt eine Appearance verwendet werden soll.
        /// </summary>
        [QUADATO.Harness.Common.Persistence.SerializedAttribute("defaultfor", true)]
        protected SuggestionType _suggestionType;

        /// <summary>
        /// Not serialized; only derived classes can set it through the protected setter of
        /// Predefined.
        /// </summary>
        private bool _predefined;
        private bool _disposed;

        /// <summary>
        /// Der Name des zugehörigen Objektes in der Theme-Datei
        /// </summary>
        public abstract string ChunkName { get; }

        public abstract AppearanceBase Copy();

        /// <summary>
        /// Ein Klon.
        /// </summary>
        /// <returns>Der neue Klon.</returns>
        public abstract object Clone();

        /// <summary>
        /// Created in the field initializer, so it already exists when the base constructor
        /// registers removed fields.
        /// </summary>
        private readonly QUADATO.Harness.Common.Persistence.RemovedFieldHandler _removedFieldHandler =
            new QUADATO.Harness.Common.Persistence.RemovedFieldHandler();

        /// <summary>
        /// Der RemovedFieldHandler verwaltet Felder, die vorher Teil dieses Objektes waren.
        /// </summary>
        public IVersionDeserializer RemovedFieldHandler
        {
            get { return _removedFieldHandler; }
        }

        /// <summary>
        /// Die versteckte interne ID der Appearance.
        /// </summary>
        public Guid Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Die versteckte interne Version der Appearance.
        /// </summary>
        public int Version
        {
            get { return _version; }
        }

        /// <summary>
        /// Der Anzeigename der Appearance.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Ein Bild, welches im Harness User Interface auftaucht.
        /// </summary>
        public System.Drawing.Bitmap Preview
        {
            // Returns null when no preview was ever assigned or deserialized.
            get { return _preview?.SoftCopyBitmap; }
            set
            {
                // Reusing an existing LazyBitmap disposes its previously created bitmap, so
                // callers must not keep using the old Preview instance after assigning a new one.
                if (_preview != null)
                    _preview.SoftCopyBitmap = value;
                else
                    _preview = new LazyBitmap(value);
            }
        }

        /// <summary>
        /// Das Typ-Attribut gibt an, auf welchen Objekten (oder bestimmten Varianten von Objekten) das Exemplar angewandt werden kann.
        /// </summary>
        public SuggestionType SuggestionType
        {
            get { return _suggestionType; }
            set { _suggestionType = value; }
        }

        /// <summary>
        /// Wenn eine Appearance als Bestandteil der Theme-Datei geladen wurde, liegt es nicht in der Hand des Anwenders, diese zu
        /// verändern.
        /// </summary>
        public bool Predefined
        {
            get { return _predefined; }
            protected set { _predefined = value; }
        }

        /// <summary>
        /// Inkrementiert die Versionsnummer bei Veränderungen am Objekt.
        /// </summary>
        public void IncrementVersion()
        {
            // No overflow check; this is unchecked int arithmetic by default, so it wraps after
            // int.MaxValue.
            _version++;
        }

        /// <summary>
        /// Der Konstruktor.
        /// </summary>
        protected AppearanceBase()
        {
            InitializeRemovedFields();
        }

        /// <summary>
        /// Releases the preview on both the disposing and the finalizer path, and the _disposed
        /// flag makes repeated calls no-ops.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            _preview?.Dispose();
            _preview = null;

            _disposed = true;
        }

        /// <summary>
        /// Initialisiert alte Felder, die von früheren Serialisierungs- und Deserialisierungsstufen bekannt sind.
        /// </summary>
        private void InitializeRemovedFields()
        {
            // Older data stored the preview as a plain Bitmap under "preview"; this maps it into a
            // LazyBitmap. A value that is not a Bitmap becomes a LazyBitmap wrapping null.
            this.AddRemovedField("preview", typeof(Bitmap), value => { _preview = new LazyBitmap(value as Bitmap); }, null);
        }
    }
}
