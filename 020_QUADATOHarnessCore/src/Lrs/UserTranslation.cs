using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using Newtonsoft.Json.Converters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using Language = QUADATO.Harness.Common.LrsSystem.Language;

namespace QUADATO.Harness.Core.Lrs
{
    /// <summary>
    /// Represents user-defined translations in contrast to UILanguage.xml file
    /// </summary>
    public class UserTranslation : Singleton<UserTranslation>, IReportableInc<UserTranslation.LangVariant>
    {
        #region Fields
        private Dictionary<int, LangVariant> _translations;

        private LangVariant _selectedLang;
        private List<LangKey> _translationKeys;

        private int _maxLangID = -1;
        private readonly Language[] DEF_LANGS = new Language[]
        {
          Language.English,
          Language.German,
          Language.French,
          Language.Italian,
          Language.Spanish,
          Language.Korean,
          Language.Japanese,
          Language.Portuguese_PT,
          Language.SimplifiedChinese,
          Language.Portuguese_BR
        };
        #endregion

        #region Constructor & Destructor
        private UserTranslation()
        {
            _translations = new Dictionary<int, LangVariant>();
            TranslationKeys = new List<LangKey>();
        }
        #endregion

        #region Public Properties
        public bool ReadOnly => TranslationKeys == null || TranslationKeys.Count == 0;

        public IEnumerable<LangVariant> LoadedLanguageVariants => _translations.Values;

        public LangVariant SelectedLanguage {
            get => _selectedLang;
            set => _selectedLang = value;
        }

        public LangVariant SelectLangByOrder(int id)
        {
            // Order follows Dictionary enumeration, which is not guaranteed to be insertion order
            // once entries have been removed. An out-of-range index leaves the selection
            // unchanged.
            if (_translations.Count > id && id >= 0)
                SelectedLanguage = _translations.Values.ElementAt(id);
            return SelectedLanguage;
        }

        public LangVariant SelectLangByID(string id)
        {
            foreach (LangVariant lv in _translations.Values)
                if (lv.Shortcut.Match(id))
                {
                    SelectedLanguage = lv;
                    return lv;
                }
            // An unknown ID clears the selection, so the indexers then fall back to LRS, or return
            // empty for this[string].
            SelectedLanguage = null;
            return null;
        }

        /// <summary>
        /// Gets LanguageID from language name supported by UserTranslation.
        /// Returns empty string when not found.
        /// </summary>
        public string GetLanguageIDByLanguageName(string languageName)
        {
            LangVariant langVariant = null;

            foreach (var langVar in _translations.Values)
            {
                if (langVar.Name.Match(languageName))
                {
                    langVariant = langVar;
                    break;
                }
            }

            if (langVariant == null)
                return string.Empty; //language was not found by languagename

            return langVariant.Shortcut;
        }

        /// <summary>
        /// Gets LanguageName from language id supported by UserTranslation.
        /// Returns empty string when not found.
        /// </summary>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public string GetLanguageNameByLanguageID(string languageID)
        {
            LangVariant langVariant = null;

            foreach (var langVar in _translations.Values)
            {
                if (langVar.Shortcut.Match(languageID))
                {
                    langVariant = langVar;
                    break;
                }
            }

            if (langVariant == null)
                return string.Empty; //language was not found by languageID

            return langVariant.Name;
        }

        /// <summary>
        /// Gets the value associated with the key (lrsKey) in the current selected language.
        /// </summary>
        public string this[string lrsKey] {
            get {
                // With nothing selected this overload returns empty; the namespace overload
                // instead falls back to LRS.
                if (SelectedLanguage == null)
                    return string.Empty;
                return this[lrsKey, SelectedLanguage];
            }
        }

        public string this[string lrsNamespace, string lrsKey] {
            get => this[lrsNamespace, lrsKey, SelectedLanguage];
        }

        public List<LangKey> TranslationKeys {
            get => _translationKeys;
            set => _translationKeys = value;
        }

        public string this[string lrsKey, LangVariant lang] {
            get => this[new LangKey(lrsKey), lang];
        }

        public string this[string lrsNamespace, string lrsKey, LangVariant lang] {
            get => this[new LangKey(lrsNamespace, lrsKey), lang];
        }

        public string this[LangKey lrsKey, LangVariant lang] {
            get {
                // A null variant falls straight through to the LRS lookup.
                if (lang != null && lang.ContainsKey(lrsKey.ToString()))
                    return lang[lrsKey.ToString()];
                // When the variant lacks the key, the text comes from LRS in the current UI
                // language, not in the language of the requested variant.
                return GetFromCommonLrs(lrsKey, LRS.Instance.Language);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Filename is such a file that UserTranslation was loaded from or saved into
        /// </summary>
        public string FileName { get; private set; }
        public bool ContainsString(string key)
        {
            if (SelectedLanguage == null)
                return false;
            return SelectedLanguage.ContainsKey(key);
        }

        public bool ContainsString(string ns, string key)
        {
            var lKey = new LangKey(ns, key);
            return ContainsString(lKey.ToString());
        }

        public void Reset()
        {
            // Without translation keys, Reset does nothing, not even clearing the pool.
            if (ReadOnly)
                return;
            _translations.Clear();
            FileName = string.Empty;
            foreach (var lang in DEF_LANGS)
            {
                var lv = new LangVariant(lang);
                // Built-in variants are keyed by their enum value, the same ID used by
                // LangVariant(Language).
                _translations.Add((int)lang, lv);
                FillLangVariant(lv, lang);
            }
        }

        /// <summary>
        /// This method is used to create a new variant of the language. Use InitMode.UseUILanguage if you want to fill NEW language variant with the current strings <br/>
        /// The newly created variant is NOT automatically added to the existing pool of translations!!!
        /// </summary>
        /// <param name="name">Name of the new language variant, i.e. "CZECH - Primary"</param>
        /// <param name="initialize">InitMode determing how to initialize the variant</param>
        /// <returns></returns>
        public LangVariant CreateNewVariant(string name, InitMode initialize)
        {
            return CreateNewVariant(name, initialize, _translations.Keys);
        }

        private LangVariant CreateNewVariant(string name, InitMode iMode, IEnumerable<int> usedLangIDs)
        {
            // With no translation keys there is nothing to fill, so only NoInit may create a
            // variant in read-only mode.
            if (ReadOnly && iMode != InitMode.NoInit)
                return null;

            // The highest enum value is computed once and cached, so user variant IDs always start
            // above every built-in Language value. For example, if the largest value is 9, the
            // first user variant gets 10 and its shortcut becomes "trans10".
            if (_maxLangID < 0)
                foreach (int langID in Enum.GetValues(typeof(Language)))
                    if (_maxLangID < langID)
                        _maxLangID = langID;

            int newID = _maxLangID + 1;
            // IDs already taken are skipped, so a new variant never collides with an existing
            // dictionary key. The caller still has to add the variant itself.
            while (usedLangIDs.Contains(newID))
                newID++;
            var lv = new LangVariant(name, newID);

            if (iMode == InitMode.UseUILanguage)
                FillLangVariant(lv, Singleton<LRS>.Instance.Language);
            else if (iMode == InitMode.UseEmpty)
                FillLangVariant(lv, (Language)0);

            return lv;
        }
        #endregion

        #region Private Methods
        private List<LangKey> GetLrsKeys(IEnumerable<LangVariant> trans) => trans.SelectMany(lv => lv.Keys).Distinct().Select(k => LangKey.Parse(k)).ToList();

        private void FillLangVariant(LangVariant lv, Language lang)
        {
            if (ReadOnly)
                return;
            // Language value 0 serves as the "no language" marker, used by UseEmpty to write an
            // empty string for every known key.
            if (lang != 0)
                foreach (var tKey in TranslationKeys)
                    lv.AddPhraseRelation(tKey.ToString(), GetFromCommonLrs(tKey, lang));
            else
                foreach (var tKey in TranslationKeys)
                    lv.AddPhraseRelation(tKey.ToString(), string.Empty);
        }

        private string GetFromCommonLrs(LangKey lKey, Language lang)
        {
            // A key without a namespace is looked up by its bare key, and the key itself is also
            // passed to LRS as the third argument.
            if (lKey.Namespace == null)
                return Singleton<LRS>.Instance[lKey.Key, lKey.Key, lang];
            return Singleton<LRS>.Instance[lKey.Namespace, lKey.Key, lKey.Key, lang];
        }
        #endregion

        #region Extension methods
        /// <summary>
        /// Gets the LRS string of the specified enum value for the currently selected translation
        /// </summary>
        /// <typeparam name="E">Enum name (enum type)</typeparam>
        /// <param name="ns">Namespace</param>
        /// <param name="value">enum value</param>
        /// <returns></returns>
        public string GetEnum<E>(string ns, E value)
        {
            string type = typeof(E).Name;
            // Enum texts are keyed as "TypeName.Value", for example "Color.Red" under the given
            // namespace.
            return this[ns, type + "." + value.ToString()];
        }

        /// <summary>
        /// Gets the LRS string of the specified enum value for the specified value
        /// </summary>
        /// <typeparam name="E">Enum name (enum type)</typeparam>
        /// <param name="ns">Namespace</param>
        /// <param name="value">enum value</param>
        /// <param name="langVar">Language variant</param>
        /// <returns></returns>
        public string GetEnum<E>(string ns, E value, LangVariant langVar)
        {
            string type = typeof(E).Name;
            return this[ns, type + "." + value.ToString(), langVar];
        }
        #endregion

        #region IReadWriteXML, properties, structure and classes
        public static readonly string[] XML_TABLES = new string[] { XML_TABLE_REPORT, XML_TABLE_NAILBOARCABLEDRAWING, XML_TABLE_COMMON };
        private const string FIRSTCOL = "key";
        public const string XML_TABLE_REPORT = "Report";
        public const string XML_TABLE_NAILBOARCABLEDRAWING = "NailboardCableDrawing";
        public const string XML_TABLE_COMMON = "Common";

        private DateTime _fileTimeStamp;

        public bool Load(string filename)
        {
            if (!filename.FileExists() || filename.IsLocked())
                return false;

            // when in current instance the file is opened (i.e. Name of the loaded file is the same as instance Name and write time of the file is NOT changed, the load is ignored)
            if (filename == FileName && !string.IsNullOrEmpty(FileName) &&
                FileName.FileExists() && _fileTimeStamp >= FileName.GetFileTime(FILE_TIME.LAST_MODIFIED))
                return true;

            try
            {
                DataSet ds = new DataSet();
                FlexIOBase.ReadXML(filename, ds);
                // The loaded set replaces all variants in memory, including any added with Add.
                _translations = GetTranslationsFromDataset(ds, out List<LangKey> keyNames);


                // File keys come first, and keys known from earlier are kept after them. Distinct
                // uses LangKey.Equals, which ignores TableSpace, so the first occurrence's table
                // wins.
                TranslationKeys = keyNames.Concat(TranslationKeys).Distinct().ToList();
                FileName = filename;
                _fileTimeStamp = filename.GetFileTime(FILE_TIME.LAST_MODIFIED);
                return true;
            }
            catch
            {
                // After a failed read no file is treated as loaded. _translations keeps whatever
                // it held before, because the assignment above happens only on success.
                FileName = string.Empty;
                return false;
            }
        }
        /// <summary>
        /// Saves UserTranslation file into specified file (filename)
        /// </summary>
        /// <param name="filename"> Path to the filename into which the content will be saved</param>
        /// <returns></returns>
        public bool SaveAs(string filename)
        {
            // The existing file is deleted before the write. If the write then fails, the old
            // content is lost and false is returned.
            if (filename.FileExists())
                filename.DeleteFile(true);
            try
            {
                DataSet ds = ToDataset(_translations.Values);
                FlexIOBase.WriteXML(filename, ds);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private Dictionary<int, LangVariant> GetTranslationsFromDataset(DataSet ds, out List<LangKey> langKeys)
        {
            var trans = new Dictionary<int, LangVariant>();
            langKeys = new List<LangKey>();

            if (ds == null || ds.Tables.Count == 0)
                return trans;

            // creating Langvariant objects from first DataTable of the DataSet
            var colNames = ReadLangs(ds.Tables[0], ref trans);

            // Only the known table names are read, in fixed order; unknown tables are ignored.
            foreach (var tbName in XML_TABLES)
                if (ds.Tables.Contains(tbName))
                    ReadDataTable(ds.Tables[tbName], ref trans, ref langKeys, colNames);
            return trans;
        }

        private Dictionary<string, int> ReadLangs(DataTable table, ref Dictionary<int, LangVariant> trans)
        {
            // The first row carries the variant display names; a first table with no rows throws
            // here, and Load turns that into a failed load.
            var firstRow = table.Rows[0];

            var colNames = new Dictionary<string, int>();
            // Column 0 is the key column, so language columns start at 1.
            for (int i = 1; i < table.Columns.Count; i++)
            {
                var col = table.Columns[i];
                var langOldUiID = LRS.LangFromSymbol(col.ColumnName);
                LangVariant lang;
                // Columns whose symbol is recognised by LRS become built-in variants with the enum
                // value as ID. Any other column becomes a user variant named from row 0, given the
                // next ID not already taken in this load.
                if (langOldUiID != 0)
                    lang = new LangVariant(langOldUiID);
                else
                    lang = this.CreateNewVariant((string)firstRow[i], InitMode.NoInit, trans.Keys);

                colNames.Add(col.ColumnName, lang.ID);
                trans.Add(lang.ID, lang);
            }

            return colNames;
        }

        private void ReadDataTable(DataTable table, ref Dictionary<int, LangVariant> trans, ref List<LangKey> keys, Dictionary<string, int> colNames)
        {
            if (table == null || table.Rows.Count == 0 || trans == null || keys == null)
                return;

            // Rows keyed "LibName" are removed before reading so they never become phrases.
            CorrectDataRows(table);

            //translations also contain names of the translations. Also it contains LRInfo UiLanguage vars to be proper displayed in Translation manager
            for (int ir = 1; ir < table.Rows.Count; ir++) //read line by line
            {
                var row = table.Rows[ir];
                var lrsKey = LangKey.Parse((string)row[FIRSTCOL]);
                lrsKey.TableSpace = table.TableName;
                keys.Add(lrsKey);
                for (int ic = 1; ic < table.Columns.Count; ic++) //read each variant
                {
                    var col = table.Columns[ic];
                    // Each column name is mapped to a variant ID by ReadLangs from the first
                    // table. A column that appears only in a later table is not in colNames, so
                    // the lookup throws and Load reports failure.
                    trans[colNames[col.ColumnName]].AddPhraseRelation(lrsKey.ToString(), (string)row[col.ColumnName]);
                }
            }
        }

        private void CorrectDataRows(DataTable table)
        {
            var keysToRemove = new List<DataRow>();

            for (int ir = 1; ir < table.Rows.Count; ir++) //read line by line
            {
                var row = table.Rows[ir];
                var lrsKey = LangKey.Parse((string)row[FIRSTCOL]);
                lrsKey.TableSpace = table.TableName;

                if (lrsKey.Key == "LibName")
                    keysToRemove.Add(row);
            }

            foreach (var key in keysToRemove)
            {
                table.Rows.Remove(key);
            }
        }

        /// <summary>
        /// Note that first language (0) will be used as keys for namespaces (i.e. Report, NailBoardDrawing etc)
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataSet ToDataset(IEnumerable<LangVariant> trans)
        {
            var ds = new DataSet("UserTranslation");

            // An empty pool saves a data set with no tables, which loads back as no variants.
            if (trans == null || !trans.Any())
                return ds;

            Dictionary<string, DataTable> tables = new Dictionary<string, DataTable>();

            //tranlations are rearanged in a way that namespaces are tables and translations are columns = (each key is one row)
            foreach (var xml_tb in XML_TABLES)
                tables.Add(xml_tb, ds.Tables.Add(xml_tb));

            //columns are added to the tables
            foreach (var tab in tables.Values)
            {
                tab.Columns.Add(FIRSTCOL);
                foreach (var lang in trans)
                    tab.Columns.Add(lang.Shortcut);

                //first row is used for Variant Names i.e. Czech - primary
                var firstRow = tab.Rows.Add();
                firstRow[FIRSTCOL] = "Name";
                foreach (var lang in trans)
                    firstRow[lang.Shortcut] = lang.Name;
            }

            //finally add lang keys (the translations keys)
            foreach (var tKey in TranslationKeys)
            {
                // TableSpace must be one of XML_TABLES; a key with an empty or unknown TableSpace,
                // as made by the LangKey constructors without a tablespace, throws here, and
                // SaveAs returns false.
                var row = tables[tKey.TableSpace].Rows.Add();
                // The DataColumn is untyped, so the stored text comes from LangKey.ToString, for
                // example "ns1::key" or just "key".
                row[FIRSTCOL] = tKey;
                foreach (var lang in trans)
                    row[lang.Shortcut] = lang.ContainsKey(tKey.ToString()) ? lang[tKey.ToString()] : "";
            }

            return ds;
        }
        #endregion

        #region LangKey
        public struct LangKey
        {
            private const string Separator = "::";

            internal string Namespace;
            internal string Key;

            /// <summary>
            /// There are threee separated tables where translations are
            /// </summary>
            public string TableSpace;

            /// <summary>
            /// Parses LRY string to LangKey object
            /// </summary>
            /// <param name="lryKey">Like ns1::key or just key</param>
            /// <returns></returns>
            public static LangKey Parse(string lryKey)
            {
                string nameSpace = null;
                string key = null;
                if (lryKey.Contains(Separator))
                {
                    // Only the first "::" splits the string, so "a::b::c" gives namespace "a" and
                    // key "b::c".
                    key = lryKey.Substring(lryKey.IndexOf(Separator) + Separator.Length);
                    nameSpace = lryKey.Substring(0, lryKey.IndexOf(Separator));
                }
                else
                    key = lryKey;

                return new LangKey(nameSpace, key);
            }
            public LangKey(string key) : this(null, key)
            { }
            public LangKey(string nSpace, string key) : this(nSpace, key, string.Empty)
            { }

            public LangKey(string nSpace, string key, string tablespace)
            {
                Namespace = nSpace;
                Key = key;
                TableSpace = tablespace;
            }

            public override string ToString()
            {
                if (Namespace != null)
                    return Namespace + Separator + Key;
                return Key;
            }
            /// <summary>
            /// TableSpace is ignored for equality but included in the hash, so equal keys from
            /// different tables can hash differently and behave badly in hashed collections.
            /// </summary>
            public override bool Equals(object obj) => obj.ObjectIs<LangKey>() && ((LangKey)obj).Key == Key && ((LangKey)obj).Namespace == Namespace;

            public override int GetHashCode() => (Namespace ?? "GLOBAL").GetHashCode() ^ (Key ?? "NullKey").GetHashCode() ^ (TableSpace ?? "NullTableSpace").GetHashCode();
        }

        /// <summary>
        /// Provides all LRS strings for a language
        /// </summary>
        public class LangVariant
        {
            private const string Prefix = "trans";

            #region Fields
            private string _name;
            private string _shortcut;
            private int _id;
            private bool _isBuiltIn;
            private SortedDictionary<string, string> _dict;
            #endregion

            #region Constructors
            private LangVariant(bool builtin)
            {
                _dict = new SortedDictionary<string, string>();
                _isBuiltIn = builtin;
            }

            /// <summary>
            /// Construct built-in variant
            /// </summary>
            /// <param name="lang"></param>
            public LangVariant(Language lang) : this(true)
            {
                _shortcut = LRS.LangToSymbol(lang);
                // The display name is looked up in LRS using the shortcut as both key and default.
                _name = Singleton<LRS>.Instance[_shortcut, _shortcut];
                _id = (int)lang;
            }

            /// <summary>
            /// Construct USER-DEFINED variant
            /// </summary>
            /// <param name="name"></param>
            /// <param name="id"></param>
            public LangVariant(string name, int id) : this(false)
            {
                _name = name;
                _shortcut = Prefix + id;
                // ChangeID sets the shortcut again, keeping it as "trans" followed by the ID.
                ChangeID(id);
            }
            #endregion

            #region Custom Properties
            public string Name {
                get => _name;
                set => _name = value;
            }
            public int ID => _id;

            public string Shortcut => _shortcut;

            public bool BuiltIn => _isBuiltIn;

            public bool Editable => true;
            #endregion

            #region Indexers
            public string this[string key] {
                get {
                    if (_dict != null && _dict.ContainsKey(key))
                        return _dict[key];
                    LangKey lKey = LangKey.Parse(key);
                    // Built-in variants fall back to LRS for their own language; user variants
                    // return empty for missing keys.
                    if (_isBuiltIn)
                        return Singleton<LRS>.Instance[lKey.Namespace, lKey.Key, key, (Language)ID];
                    return string.Empty;
                }
                // The setter inserts or overwrites, like AddPhraseRelation.
                set => _dict[key] = value;
            }
            #endregion
            public IEnumerable<string> Keys => _dict.Keys;

            #region Private Methods
            internal void ChangeID(int newId)
            {
                _id = newId;
                _shortcut = Prefix + newId;
            }
            #endregion
            #region Public Methods
            public void AddPhraseRelation(string lrsKey, string lrsVal)
            {
                if (_dict != null)
                {
                    if (!_dict.ContainsKey(lrsKey))
                        _dict.Add(lrsKey, lrsVal);
                    else
                        _dict[lrsKey] = lrsVal;
                }
            }

            public bool ContainsKey(string key) => _dict.ContainsKey(key);
            #endregion
        }

        /// <summary>
        /// Initialize mode used when creating a variant
        /// </summary>
        public enum InitMode
        {
            /// <summary>
            /// Doesn't write anything
            /// </summary>
            NoInit,

            /// <summary>
            /// Writes empty strings
            /// </summary>
            UseEmpty,

            /// <summary>
            /// Writes actual strings from UILanguage.xml
            /// </summary>
            UseUILanguage
        }
        #endregion

        #region IReportableInc Members

        public event EventHandler DataChanged;

        public event EventHandler<EventArgs<LangVariant>> ItemAdded;

        public void Add(LangVariant item)
        {
            // A duplicate ID throws here, before any event is raised.
            _translations.Add(item.ID, item);
            ItemAdded?.Invoke(this, new EventArgs<LangVariant>(item));
            OnDataChange();
        }

        public void Remove(int id)
        {
            // Removing an unknown ID does nothing and raises no event.
            if (_translations.ContainsKey(id))
            {
                _translations.Remove(id);
                OnDataChange();
            }
        }

        public IEnumerable<LangVariant> Iterator => _translations.Values;

        public int Count => _translations.Count;

        public void OnDataChange() => DataChanged?.Invoke(this, EventArgs.Empty);
        #endregion
    }
}
