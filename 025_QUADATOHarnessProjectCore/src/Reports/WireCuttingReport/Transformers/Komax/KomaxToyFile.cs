/*
 * Builds an INI-style article file for a wire-cutting machine from packages of processed wires.
 * ItemsPackage collects ProcessedItem objects under one name. KomaxFileArticle turns each added
 * package into a delete section and an article section, then adds for each wire a numbered
 * lead-set section and, where the wire has marking text, a marking section. KomaxFileBase owns the
 * IniWriter that receives every section in the order it is added. Its Write runs the OnBeforeWrite
 * hook and then saves to the target directory under the subclass's Filename, so packages must be
 * added before Write is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Komax
{
    /// <summary>
    /// Named, ordered collection of processed wires that forms one article; the name is passed to
    /// the base constructor as both of its first two arguments.
    /// </summary>
    public class ItemsPackage : EntityBase, IEnumerable<ProcessedItem>
    {
        private readonly List<ProcessedItem> _items;

        public ItemsPackage( String name ) : base(name, name)
        {
            this._items = new List<ProcessedItem>();
        }

        public ProcessedItem this[ Int32 index ]
        {
            get { return this._items[index]; }
        }

        public Int32 Count
        {
            get { return this._items.Count; }
        }

        /// <summary>
        /// Total of the wire core sizes, e.g. wires of 0.5 and 1.5 give 2.0; an empty package gives
        /// 0.
        /// </summary>
        public Double CrossSectionSum
        {
            get { return this._items.Sum(i => i.Wire.CoreSize.NumVal); }
        }

        /// <summary>
        /// Copied as-is into the article section by KomaxFileArticle.Add; this class never sets it.
        /// </summary>
        public String BundlingSide
        {
            get; set;
        }

        public void Add( ProcessedItem item )
        {
            this._items.Add(item);
        }

        public IEnumerator<ProcessedItem> GetEnumerator()
        {
            return this._items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// Writes one article per added package; lead-set numbering is shared across all packages of
    /// one file.
    /// </summary>
    public class KomaxFileArticle : KomaxFileEnityBase<ItemsPackage>
    {
        private const String SECTION = "NewArticle";
        private const String DELETE = "DeleteArticle";
        private const String KEY = "ArticleKey";
        private const String LEADSET_COUNT = "NumberOfLeadSets";
        private const String BUNDLING = "BundlingSide";
        /// <summary>
        /// The lead-set section name is this prefix plus a running number, e.g. NewLeadSet1.
        /// </summary>
        public const String LEADSET_SECTION = "NewLeadSet";
        private const String LEADSET_WIREKEY = "WireKey";
        private const String LEADSET_WIRELEN = "WireLength";
        private const String LEADSET_FONTKEY = "FontKey";
        private const String LEADSET_STRIP = "StrippingLength";
        private const String LEADSET_PULLOFF = "PullOffLength";
        private const String LEADSET_TINNINGLEN = "TinningLength";
        private const String LEADSET_TerminalKey = "TerminalKey";
        private const String LEADSET_SealKey = "SealKey";
        private const String IMPRINT_SECTION = "NewMarkingTextWire1-2";
        private const String IMPRINT_START = "MarkingTextBegin";
        private const String IMPRINT_ENDLESS = "MarkingTextEndless";
        private const String IMPRINT_END = "MarkingTextEnd";
        /// <summary>
        /// Next lead-set number; it starts at 1 and is never reset, so a second package continues
        /// after the last lead set of the first.
        /// </summary>
        private Int32 _leadSetId = 1;

        public KomaxFileArticle(String directory) : base(directory)
        {
        }

        protected override String Filename
        {
            get { return "article.dds"; }
        }

        /// <summary>
        /// Sections are appended in this order: DeleteArticle with the key, then NewArticle with
        /// the key, lead-set count and bundling side, then for each wire its lead set followed by
        /// its marking section if it has one. Example: a first package of two wires gives
        /// DeleteArticle, NewArticle, NewLeadSet1, NewLeadSet2, with marking sections after each
        /// lead set where present; the next package starts at NewLeadSet3. Returns the NewArticle
        /// section.
        /// </summary>
        public override IniWriter.Section Add(ItemsPackage item)
        {
            base.Add(item);
            var removalSection = new IniWriter.Section(DELETE);
            this.AddSection(removalSection);
            removalSection.Values.Add(KEY, item.Key);
            var section = new IniWriter.Section(SECTION);
            this.AddSection(section);
            section.Values.Add(KEY, item.Key);
            // The count is the number of wires in the package, which matches the number of lead
            // sets added below.
            section.Values.Add(LEADSET_COUNT, item.Count.ToString());
            section.Values.Add(BUNDLING, item.BundlingSide);

            foreach (var packageItem in item)
            {
                this.AddLeadSet(packageItem);
                this.AddImprints(packageItem);
            }

            return section;
        }

        private IniWriter.Section AddLeadSet(ProcessedItem item)
        {
            // Post-increment: this section uses the current number and the next call gets the
            // following one.
            var section = new IniWriter.Section(LEADSET_SECTION + this._leadSetId++);

            this.AddSection(section);

            section.Values.Add(LEADSET_WIREKEY, item.Wire.Key);
            section.Values.Add(LEADSET_WIRELEN, item.CutLength.StrVal);

            // The font key is optional and is left out when empty.
            this.TryAddValue(section, LEADSET_FONTKEY, item.KomaxFont);
            // Paired values are written as start,end, e.g. stripping lengths 5 and 7 become 5,7.
            section.Values.Add(LEADSET_STRIP,
                               "{0},{1}".FormatMe(item.Start.StrippingLength.StrVal,
                                                  item.End.StrippingLength.StrVal));
            section.Values.Add(LEADSET_PULLOFF,
                               "{0},{1}".FormatMe(item.Start.PullOffLength.StrVal,
                                                  item.End.PullOffLength.StrVal));
            section.Values.Add(LEADSET_TINNINGLEN,
                               "{0},{1}".FormatMe(item.Start.CoatingLength.StrVal,
                                                  item.End.CoatingLength.StrVal));

            // Terminal keys are written when at least one end has a terminal; when neither end has
            // one, the key is omitted.
            if( !(item.Start.WireTerminal == null && item.End.WireTerminal == null))
                section.Values.Add(LEADSET_TerminalKey,
                               "{0},{1}".FormatMe(item.Start.WireTerminal.GetKey(),
                                                  item.End.WireTerminal.GetKey()));


            // Seal keys follow the same rule as terminal keys.
            if (!(item.Start.Seal == null && item.End.Seal == null))
                section.Values.Add(LEADSET_SealKey,
                                   "{0},{1}".FormatMe(item.Start.Seal.GetKey(),
                                                      item.End.Seal.GetKey()));

            return section;
        }

        /// <summary>
        /// Returns null and adds nothing when the start, endless and end texts are all empty;
        /// otherwise one marking section holds whichever of the three are present.
        /// </summary>
        private IniWriter.Section AddImprints(ProcessedItem item)
        {
            if (item.Start.Imprint.IsNullOrEmpty() &&
                item.ImprintEndless.IsNullOrEmpty() &&
                item.End.Imprint.IsNullOrEmpty())
            {
                return null;
            }

            // Every wire with marking text gets a section under this same fixed name.
            var section = new IniWriter.Section(IMPRINT_SECTION);
            this.AddSection(section);
            this.AddImprint(section, IMPRINT_START, item.Start.ImprintOffset, item.Start.Imprint);
            this.AddImprint(section, IMPRINT_ENDLESS, item.ImprintEndlessOffset, item.ImprintEndless);
            this.AddImprint(section, IMPRINT_END, item.End.ImprintOffset, item.End.Imprint);

            return section;
        }

        private Boolean AddImprint(IniWriter.Section section,
                                   String key,
                                   String offset,
                                   String imprintText)
        {
            if (imprintText.IsNullOrEmpty())
            {
                return false;
            };

            // The value is the offset, the quoted text, then 0, e.g. offset 10 and text AB give
            // 10, "AB", 0.
            section.Values.Add(key, "{0}, \"{1}\", 0".FormatMe(offset, imprintText));
            return true;
        }

        /// <summary>
        /// Adds the key only for a non-empty value and reports whether it did.
        /// </summary>
        private Boolean TryAddValue( IniWriter.Section section, String key, String value )
        {
            if (value.IsNullOrEmpty())
                return false;

            section.Values.Add(key, value);
            return true;
        }
    }

    /// <summary>
    /// Base for INI files: holds the target directory and the IniWriter that subclasses fill
    /// through AddSection.
    /// </summary>
    public abstract class KomaxFileBase
    {
        protected const String NAME = "Name";
        private readonly String _dir;

        protected readonly IniWriter _ini;

        protected KomaxFileBase( String directory )
        {
            this._dir = directory;
            this._ini = new IniWriter();
        }

        protected abstract String Filename { get; }

        /// <summary>
        /// Hook that Write calls before saving, so subclasses can add final sections.
        /// </summary>
        protected virtual void OnBeforeWrite()
        {
        }

        public void Write()
        {
            this.OnBeforeWrite();
            // The path is the directory combined with the subclass's Filename.
            this._ini.WriteToFile(FlexIOBase.BuildPath(this._dir, this.Filename), true);
        }

        /// <summary>
        /// Adds a double quote at each end that lacks one, e.g. abc gains quotes on both sides,
        /// while text that already starts with a quote gains only a closing one.
        /// </summary>
        protected static String AddQuotes( String text )
        {
            if (!text.StartsWith("\""))
            {
                text = "\"" + text;
            }

            if (!text.EndsWith("\""))
            {
                text = text + "\"";
            }

            return text;
        }

        /// <summary>
        /// Sections are written in the order they are added here.
        /// </summary>
        protected void AddSection( IniWriter.Section sec )
        {
            this._ini.Sections.Add(sec);
        }
    }
}
