/*
 * Builds the generator's XML file by running a transformer on the calling context's parameters.
 * GetXmlFilePath chooses a unique temporary path and turns every context parameter into a
 * "/name:value" argument, with path substitution for M, DT and P. It then adds the target path and
 * calls TransformerUC2.Main.Transform, which fills result. CleanupXmlFilePath deletes the
 * temporary file after generation.
 */
using Quadato.DorvaLix.ApplicationFramework;
using System;
using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;

namespace Quadato.JalteviaAddin.TransformerPOC
{
    public class CogineerGenerateFromExcelAction : AbstractCogineerGenerate, IJalteviaAction
    {
        #region Actionparameters

        private static readonly string MacroPathParameterName = "M";
        private static readonly string XLSXPathParameterName = "DT";
        private static readonly string TargetProjectPathParameterName = "P";
        #endregion

        private static readonly string DefaultMacroPath = "$(MD_MACROS)";

        #region IJalteviaAction

        public override string GetActionName() => "CogineerGenerateFromExcelAction";

        #endregion

        /// <summary>
        /// A GUID file name keeps each run's temporary file separate, so concurrent or repeated
        /// runs don't overwrite each other.
        /// </summary>
        public override bool GetXmlFilePath(ActionCallingContext oActionCallingContext, out string xmlfilePath, out string result)
        {
            // create Path of temporary XML file
            xmlfilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xml");
            return CallGenerateTypicalXml(oActionCallingContext, xmlfilePath, out result);
        }

        public override void CleanupXmlFilePath(string xmlfilePath)
        {
            try
            {
                // Errors are swallowed because this runs in the base class's finally block, where
                // a throw would replace the real outcome.
                File.Delete(xmlfilePath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// macroParamWasFound stays true until an M parameter is seen, and only then is the default
        /// macro argument appended. Example: a context holding only DT gives "/DT:&lt;substituted
        /// path&gt;" followed by "/M:&lt;substituted $(MD_MACROS)&gt;".
        /// </summary>
        private static List<string> CreateArgsFromCallingContext(ActionCallingContext oActionCallingContext)
        {
            List<string> args = new List<string>();

            bool macroParamWasFound = true;
            foreach (var paramName in oActionCallingContext.GetParameters())
            {
                string paramValue = string.Empty;
                oActionCallingContext.GetParameter(paramName, ref paramValue);
                // Names are matched ignoring case; an empty M value falls back to the default
                // macro path, and parameters other than M, DT and P pass through unchanged.
                if (paramName.Equals(MacroPathParameterName, StringComparison.OrdinalIgnoreCase))
                {
                    macroParamWasFound = false;
                    if (string.IsNullOrEmpty(paramValue))
                        paramValue = DefaultMacroPath;

                    paramValue = DorvaLix.Base.PathMap.SubstitutePath(paramValue);
                }
                else
                if (paramName.Equals(XLSXPathParameterName, StringComparison.OrdinalIgnoreCase) ||
                    paramName.Equals(TargetProjectPathParameterName, StringComparison.OrdinalIgnoreCase))
                {
                    paramValue = DorvaLix.Base.PathMap.SubstitutePath(paramValue);
                }

                args.Add(BuildArgFromParameter(paramName, paramValue));
            }

            if (macroParamWasFound)
                args.Add(BuildArgFromParameter(MacroPathParameterName, DorvaLix.Base.PathMap.SubstitutePath(DefaultMacroPath)));

            return args;
        }

        /// <summary>
        /// Example: ("P", "x") gives "/P:x"; the value is not quoted.
        /// </summary>
        private static string BuildArgFromParameter(string argName, string value)
        {
            return "/" + argName + ":" + value;
        }

        private static readonly string TargetXMLParameterName = "targetxml";

        private static bool CallGenerateTypicalXml(ActionCallingContext oActionCallingContext, string tmpXmlFile, out string result)
        {
            List<string> args = CreateArgsFromCallingContext(oActionCallingContext);
            // The target path is added last, after all context parameters, and tells the
            // transformer where to write the XML that the base class then generates from.
            args.Add(BuildArgFromParameter(TargetXMLParameterName, tmpXmlFile));
            return TransformerUC2.Main.Transform(args.ToArray(), out result);
        }
    }
}
