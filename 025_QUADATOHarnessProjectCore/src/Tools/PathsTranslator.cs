/*
 * Converts paths between placeholder form and concrete folders, and fills user, machine, domain
 * and project values into path text. Both conversion methods apply ReplaceStart once for each
 * placeholder and folder pair, in list order, and feed each result into the next step. The folders
 * are read from Settings.Common on every call. The IoCRegister attribute registers the class as
 * the IPathsTranslator singleton.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace QUADATO.Harness.ProjectCore.Tools
{
    /// <summary>
    /// Translate QUADATO P8 Variables to HarnessProject Design Application Varaibles and viceversa
    /// </summary>
    [Common.IoC.IoCRegister(typeof(IPathsTranslator), Common.IoC.LifeDefinition.Singleton)]
    public class PathsTranslator : IPathsTranslator
    {
        public string P8PathToHpdPath(string p8Path)
        {
            List<Tuple<string, string>> transl = new List<Tuple<string, string>>();

            transl.Add(new Tuple<string, string>(@"$(MD_DOCUMENTS)",Settings.Common.Path_QuadatoDocuments));
            transl.Add(new Tuple<string, string>(@"$(QUADATO_DATA)", Settings.Common.Path_QuadatoData));

            string trans = p8Path;

            foreach (var part in transl)
            {
                trans = trans.ReplaceStart(part.Item1, part.Item2);
            }

            return trans;
        }

        /// <summary>
        /// Reverse of P8PathToHpdPath, with the same pair order: documents folder first, data
        /// folder second.
        /// </summary>
        public string HpdPathToP8Path(string hpdPath)
        {
            List<Tuple<string, string>> transl = new List<Tuple<string, string>>();

            transl.Add(new Tuple<string, string>(Settings.Common.Path_QuadatoDocuments, @"$(MD_DOCUMENTS)"));
            transl.Add(new Tuple<string, string>(Settings.Common.Path_QuadatoData, @"$(QUADATO_DATA)"));

            string trans = hpdPath;

            foreach (var part in transl)
            {
                trans = trans.ReplaceStart(part.Item1, part.Item2);
            }

            return trans;
        }

        public string ReplaceEpisSystemVariables(string path)
        {
            // Null or empty input comes back unchanged.
            if (path.IsNullOrEmpty()) return path;
            // Matching ignores case, so %user% and %User% are replaced as well.
            path = Regex.Replace(path, "%USER%", Environment.UserName, RegexOptions.IgnoreCase);
            path = Regex.Replace(path, "%COMP%", Environment.MachineName, RegexOptions.IgnoreCase);
            path = Regex.Replace(path, "%DOMAIN%", Environment.UserDomainName, RegexOptions.IgnoreCase);
            // Without a current project, %PROJECTNAME% stays in the text.
            if (FlexProject.CurrentProject !=null)
                path = Regex.Replace(path, "%PROJECTNAME%", FlexProject.CurrentProject.Name, RegexOptions.IgnoreCase);
            return path;
        }
    }
}
