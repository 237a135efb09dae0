/*
 * Turns processed wire items into five Komax files in the target directory: wires, seals,
 * terminals, articles and jobs. For each entry, FillMachineSpecific first derives keys from names
 * and then reads the mapped properties. TransformEntry then deduplicates wires, seals and
 * terminals by key and packs items into lead-set packages until a cross-section or wire-count
 * limit is hit. OnTransformationEnd adds the last non-empty package, writes a job for every
 * article, then writes the files, so keys must be filled before TransformEntry runs.
 */
using System;
using System.Collections.Generic;
using System.IO;

using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Komax
{
    public class KomaxTransformer : TransformerBase
    {
        private static readonly char[] keyAllowedAnywhere = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };
        private static readonly char[] keyAllowedNotFirst = { ' ', '!', '#', '$', '%', '&', '`', '(', ')', '*', '+', '-', '.', '/', ':', '<', '>', '?', '@', '[', '\\', ']', '^', '_', '\'', '{', '|', '}', '~' };
        /// <summary>
        /// keyNotAllowed and keyReplace are paired by index, giving '"'→'\'', ','→'.', ';'→',' and
        /// '='→'-'. Because each pair is applied in turn, both arrays must stay the same length.
        /// </summary>
        private static readonly char[] keyNotAllowed = { '"', ',', ';', '=' };
        private static readonly char[] keyReplace = { '\'', '.', ',', '-' };

        KomaxFileWire _wires;
        KomaxFileSeal _seals;
        KomaxFileTerminal _terminals;
        KomaxFileArticle _articles;
        KomaxFileJob _jobs;
        /// <summary>
        /// Package numbering starts at 1, and the constructor creates package 1 straight away.
        /// </summary>
        int _actPackageID = 1;

        public KomaxTransformer(WCRConfig config) : base(config)
        {
            _actPackage = CreatePackage(_actPackageID);
        }

        protected override void OnTransformationBegin(WCRConfig config)
        {
            var dir = config.FileOptions.DirTarget;
            _wires = new KomaxFileWire(dir);
            _seals = new KomaxFileSeal(dir);
            _terminals = new KomaxFileTerminal(dir);
            _articles = new KomaxFileArticle(dir);
            _jobs = new KomaxFileJob(dir);
        }

        protected override void FillMachineSpecific(ProcessedItem item, BaseReportEntry entry)
        {
            FillKeys(item);
            FillProps(item, entry);
        }

        protected override bool TransformEntry(ProcessedItem item)
        {
            // Each reference is replaced with the stored instance, so every item that shares a key
            // points at the same wire, seal or terminal object.
            item.Wire = _wires.TryAdd(item.Wire);
            item.Start.Seal = _seals.TryAdd(item.Start.Seal);
            item.Start.WireTerminal = _terminals.TryAdd(item.Start.WireTerminal);
            item.End.Seal = _seals.TryAdd(item.End.Seal);
            item.End.WireTerminal = _terminals.TryAdd(item.End.WireTerminal);

            // The limits are checked before the item is added. For example, with
            // MaxBundleCrossSizeSum 10, a current sum of 9.5 and a 0.75 wire, 10.25 > 10, so the
            // current package is closed and this wire starts the next one. The package is also
            // closed once its count has reached MaxWireCountPerBundle.
            if (_actPackage.CrossSectionSum + item.Wire.CoreSize.NumVal > SortingOptions.MaxBundleCrossSizeSum || _actPackage.Count >= SortingOptions.MaxWireCountPerBundle)
            {
                _articles.TryAdd(_actPackage);
                // The pre-increment gives the new package the next ID, so names run NewLeadSet1,
                // NewLeadSet2 and so on.
                _actPackage = CreatePackage(++_actPackageID);
            }

            _actPackage.Add(item);
            return true;
        }

        protected override bool OnTransformationEnd()
        {
            // The last package is added only if it holds items.
            if (_actPackage.Count > 0)
            {
                _articles.TryAdd(_actPackage);
            }

            // The DeleteAllJobs section comes first, followed by one NewJob section per article.
            _jobs.AddDeleteAll();
            foreach (ItemsPackage article in _articles)
            {
                _jobs.AddJob(article);
            }

            try
            {
                _wires.Write();
                // The terminal and seal files are written only when they have entries, while the
                // wire, article and job files are always written.
                if (_terminals.Count > 0)
                {
                    _terminals.Write();
                }
                if (_seals.Count > 0)
                {
                    _seals.Write();
                }
                _articles.Write();
                _jobs.Write();

                return true;
            }
            catch (Exception e)
            {
                // Any exception while writing ends with false, and files already written before
                // the failure are left as they are.
                return false;
            }
        }

        /// <summary>
        /// The key is built from the upper-cased name in four steps: pairwise character
        /// replacement, stripping of leading punctuation, the optional config replacements, and
        /// finally mapping any character outside printable ASCII (32–126) to '_'.
        /// </summary>
        private string GetKomaxKey(string libname)
        {
            var Komaxname = libname.ToUpper();

            for (int i = 0; i < keyNotAllowed.Length; i++)
            {
                Komaxname = Komaxname.Replace(keyNotAllowed[i], keyReplace[i]);
            }

            // Each character is trimmed once, in array order. A leading " -X" becomes "X", but "-
            // X" keeps " X" because ' ' was already handled before '-' was stripped.
            for (int i = 0; i < keyAllowedNotFirst.Length; i++)
            {
                Komaxname = Komaxname.TrimStart(keyAllowedNotFirst[i]);
            }

            // Config replacements run only when the machine-specific config is a KomaxConfig, and
            // they run after trimming.
            KomaxConfig config = _config.MachineSpecific as KomaxConfig;
            if (config != null)
            {
                Komaxname = config.ReplaceInString(Komaxname);
            }

            char[] chars = Komaxname.ToCharArray();

            // For example, "Kabel ä" upper-cases to "KABEL Ä", and 'Ä' (196) falls outside 32–126,
            // giving "KABEL _".
            for (int i = 0; i < Komaxname.Length; i++)
            {
                if (chars[i] < 32 || chars[i] > 126)
                {
                    chars[i] = '_';
                }
            }

            return new string(chars);
        }

        /// <summary>
        /// A missing seal or terminal is simply left without a key.
        /// </summary>
        private void FillKey(EntityBase entity)
        {
            if (entity == null)
            {
                return;
            }

            entity.Key = GetKomaxKey(entity.Name);
        }

        private void FillKeys(ProcessedItem item)
        {
            // The item itself also gets a key derived from its name, along with its wire,
            // terminals and seals.
            FillKey(item);
            FillKey(item.Wire);

            FillKey(item.Start.WireTerminal);
            FillKey(item.Start.Seal);

            FillKey(item.End.WireTerminal);
            FillKey(item.End.Seal);
        }

        protected override void
        FillProps(ProcessedItem item, BaseReportEntry entry)
        {
            base.FillProps(item, entry);

            item.KomaxFont = PropertyMapping.GetValue(KomaxProps.Font, entry);
            item.Start.Imprint = PropertyMapping.GetValue(KomaxProps.ImprintStart, entry);
            item.Start.ImprintOffset = PropertyMapping.GetValue(KomaxProps.ImprintStartOffset, entry);
            item.ImprintEndless = PropertyMapping.GetValue(KomaxProps.ImprintEndless, entry);
            item.ImprintEndlessOffset = PropertyMapping.GetValue(KomaxProps.ImprintEndlessOffset, entry);
            item.End.Imprint = PropertyMapping.GetValue(KomaxProps.ImprintEnd, entry);
            item.End.ImprintOffset = PropertyMapping.GetValue(KomaxProps.ImprintEndOffset, entry);
        }

        /// <summary>
        /// An AWG core size is returned unchanged. A non-AWG size is returned through
        /// GetRoundedValue with area, millimetre and 2 when AWG is the configured unit, and
        /// otherwise through the base formatting.
        /// </summary>
        protected override string GetXSectionStrVal(Wire w)
        {
            if (w.CoreSize.UNIT == (int)UNIT.AWG)
            {
                return w.CoreSize.StrVal;
            }
            else
            {
                if (_config.UnitsOptions.CrossSectionUnit == UNIT.AWG)
                {
                    return GetRoundedValue(w.CoreSize, UNIT_CLASS.AREA, UNIT.MILLIMETER, 2);
                }
                else
                {
                    return base.GetXSectionStrVal(w);
                }
            }
        }

        /// <summary>
        /// For example, id 3 gives the name "NewLeadSet3" and the key "NEWLEADSET3". The bundling
        /// side is read from the mapping with a null entry, so every package gets the same value.
        /// </summary>
        private ItemsPackage CreatePackage(int id)
        {
            var name = "NewLeadSet" + id;
            return new ItemsPackage(name)
            {
                Key = GetKomaxKey(name),
                BundlingSide = _config.PropertyMapping.GetValue(KomaxProps.BundlingSide, null)
            };
        }
    }
}
