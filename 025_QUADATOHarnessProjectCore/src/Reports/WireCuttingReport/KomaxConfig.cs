/*
 * Implements IMachineConfig by forwarding both translation calls to its own KeyTranslator, so each
 * config instance keeps a separate set of pairs.
 */
using QUADATO.Harness.Core;
using System.Xml.Serialization;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport
{
    class KomaxConfig : IMachineConfig
    {
        private readonly KeyTranslator _keyTranslator;

        public KomaxConfig()
        {
            _keyTranslator = new KeyTranslator();
        }

        public void AddTranslationPair(string fromStr, string toStr)
        {
            _keyTranslator.AddTranslationPair(fromStr, toStr);
        }

        public string ReplaceInString(string input)
        {
            return _keyTranslator.ReplaceInString(input);
        }
    }
}
