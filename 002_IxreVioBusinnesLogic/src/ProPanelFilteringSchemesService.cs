using IxreVio.BusinnesLogic.Exceptions;
using IxreVio.Resources;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Keeps named filter schemes in memory and reads them from or writes them to one XML file in
    /// the given directory.
    /// </summary>
    public class ProPanelFilteringSchemesService : IProPanelFilteringSchemesService
    {
        public const string SchemeFileName = "pro.panel.filtering.schemes.xml";

        private static readonly ILog _logger = LogManager.GetLogger(typeof(ProPanelFilteringSchemesService));

        private string _schemeFileFullPath;
        private StructureCriteriaFilterSchemes _filteringSchemes;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="schemeFileDirectory">The scheme file directory</param>
        public ProPanelFilteringSchemesService(string schemeFileDirectory)
        {
            _filteringSchemes = new StructureCriteriaFilterSchemes();
            // The file name is fixed; only the directory comes from the caller.
            _schemeFileFullPath = Path.Combine(schemeFileDirectory, SchemeFileName);
            WasModified = false;
        }

        /// <summary>
        /// Adds a filter scheme.
        /// </summary>
        /// <param name="filterScheme">The filter scheme to add</param>
        /// <exception cref="ProPanelFilteringSchemeAlreadyExistException"></exception>
        public void Add(IStructureCriteriaFilterScheme filterScheme)
        {
            // Names must be unique, and the comparison is case-sensitive.
            if (GetScheme(filterScheme.Name) != null)
            {
                throw new ProPanelFilteringSchemeAlreadyExistException(filterScheme.Name);
            }

            // A copy is stored so later changes by the caller do not affect the held scheme.
            _filteringSchemes.FilterSchemes.Add(filterScheme.Clone());
            WasModified = true;
        }

        /// <summary>
        /// Removes a filter scheme.
        /// </summary>
        /// <param name="schemeName">The filter scheme name to remove</param>
        /// <exception cref="ProPanelFilteringSchemeNotExistException"></exception>
        public void Remove(string schemeName)
        {
            if (GetScheme(schemeName) == null)
            {
                throw new ProPanelFilteringSchemeNotExistException(schemeName);
            }

            // The existence check before this call makes a missing name throw rather than do
            // nothing.
            _filteringSchemes.FilterSchemes.RemoveAll(x => x.Name.Equals(schemeName));
            WasModified = true;
        }

        /// <summary>
        /// Changes a filter scheme.
        /// </summary>
        /// <param name="filterScheme">The filter scheme to change</param>
        /// <exception cref="ProPanelFilteringSchemeNotExistException"></exception>
        public void Change(IStructureCriteriaFilterScheme filterScheme)
        {
            // Removing first means an unknown name throws and nothing is added; the changed scheme
            // goes to the end until the next sort.
            Remove(filterScheme.Name);
            Add(filterScheme);
        }

        /// <summary>
        /// Gets a specific filter scheme.
        /// </summary>
        /// <param name="schemeName">The filter scheme name to search</param>
        /// <returns>The filter scheme or null if the scheme scheme name doesn't exist</returns>
        public IStructureCriteriaFilterScheme GetScheme(string schemeName)
        {
            // The scheme is copied before it is returned, so callers cannot change the stored one.
            var filterScheme = _filteringSchemes.FilterSchemes.FirstOrDefault(x => x.Name.Equals(schemeName)) as IStructureCriteriaFilterScheme;
            if (filterScheme != null)
            {
                filterScheme = new StructureCriteriaFilterScheme(filterScheme);
            }

            return filterScheme;
        }

        /// <summary>
        /// Gets all filter schemes, ordered by name ascending.
        /// </summary>
        /// <returns>The existing filter schemes</returns>
        public IList<IStructureCriteriaFilterScheme> AllSchemes()
        {
            var filterSchemes = new List<IStructureCriteriaFilterScheme>(_filteringSchemes.FilterSchemes.Count);
            // The stored list itself is sorted in place, so the order it is saved in changes too.
            _filteringSchemes.FilterSchemes.Sort((x, y) => { return x.Name.CompareTo(y.Name); });
            foreach (var scheme in _filteringSchemes.FilterSchemes)
            {
                filterSchemes.Add(scheme.Clone());
            }

            return filterSchemes;
        }

        /// <summary>
        /// Loads filter schemes from the filter data file.
        /// </summary>
        public void Load()
        {
            // Clearing before the file check means a missing file leaves only the default scheme.
            _filteringSchemes.FilterSchemes.Clear();
            WasModified = false;
            if (!File.Exists(_schemeFileFullPath))
            {
                _logger.Error(string.Format("Pro Panel filtering scheme file {0} not found", _schemeFileFullPath));
                // A missing file is logged as an error but does not throw; the default scheme is
                // added and WasModified becomes true.
                AddDefaultScheme();
                return;
            }

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", "");

            using (XmlReader xmlReader = XmlReader.Create(_schemeFileFullPath, readerSettings))
            {
                var deserializer = new XmlSerializer(typeof(StructureCriteriaFilterSchemes));
                // Deserialize errors are passed to the caller, and the earlier cleared list is
                // then left in place.
                _filteringSchemes = deserializer.Deserialize(xmlReader) as StructureCriteriaFilterSchemes;
            }

            // An empty file also gets the default scheme, so at least one scheme exists after
            // Load.
            if (_filteringSchemes.FilterSchemes.Count == 0)
            {
                AddDefaultScheme();
            }
        }

        /// <summary>
        /// Saves filter schemes to the filter data file.
        /// </summary>
        public void Save()
        {
            XmlWriterSettings writerSettings = new XmlWriterSettings
            {
                Indent = true,
                CheckCharacters = false
            };

            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", "");

            // Overwrites the file and throws if the directory is missing.
            using (XmlWriter xmlWriter = XmlWriter.Create(_schemeFileFullPath, writerSettings))
            {
                var serializer = new XmlSerializer(typeof(StructureCriteriaFilterSchemes));
                serializer.Serialize(xmlWriter, _filteringSchemes, namespaces);
            }

            // Reset only after a successful write; a failure leaves the flag set.
            WasModified = false;
        }

        /// <summary>
        /// Shows if some filter scheme was changed since last save
        /// </summary>
        public bool WasModified { get; private set; }

        /// <summary>
        /// Compares the scheme name with the name of the not activated scheme.
        /// </summary>
        /// <param name="schemeName">Scheme name</param>
        /// <returns>True if the scheme name equals the name of the not activated scheme</returns>
        public static bool IsFilteringSchemeActivated(string schemeName)
        {
            // Throws when schemeName is null.
            return schemeName.Equals(Strings.SchemeNotActivatedName);
        }

        private void AddDefaultScheme()
        {
            var defaultScheme = new StructureCriteriaFilterScheme(Strings.Default, Strings.DefaultFilter);
            Add(defaultScheme);
        }
    }
}
