/*
 * Runs generation on an existing XML file named by the DT parameter and hands the same path on to
 * the base class unchanged. Before accepting it, GetXmlFilePath loads the file and rejects it if
 * any element has one of four 3D-related names. Cleanup does nothing, since the file belongs to
 * the caller.
 */
using Quadato.DorvaLix.ApplicationFramework;
using System;
using System.Xml;
using System.Collections.Generic;

namespace Quadato.JalteviaAddin.TransformerPOC
{
    public class CogineerGenerateFromTypicalXmlAction : AbstractCogineerGenerate, IJalteviaAction
    {
        private static readonly string XMLFilePathParameterName = "DT";
        /// <summary>
        /// Matched against upper-cased node names, so matching ignores case and every entry here
        /// must be upper case.
        /// </summary>
        private static readonly HashSet<string> TagNamesFor3D = new HashSet<string>
            {
                "GENERATELAYOUTSPACE",
                "INSERTINSTALLATIONSPACE",
                "INSERTFUNCTION3D",
                "INSERTPLANE"
            };

        public override string GetActionName() => "CogineerGenerateFromTypicalXmlAction";

        /// <summary>
        /// Walks the whole tree breadth-first, using the list as a queue, and returns on the first
        /// matching element. Non-element nodes have names like "#text", which never match. Load
        /// throws for a missing or malformed file, and the caller turns that into a failure.
        /// </summary>
        private bool XmlFileIncludes3D(string xmlFile)
        {
            XmlDocument toCheck = new XmlDocument();
            toCheck.XmlResolver = null; // see cwe-611
            toCheck.Load(xmlFile);
            List<XmlNode> nodesToCheck = new List<XmlNode>();
            nodesToCheck.Add(toCheck.DocumentElement);
            while (nodesToCheck.Count > 0)
            {
                XmlNode theNode = nodesToCheck[0];
                nodesToCheck.RemoveAt(0);
                string tag = theNode.Name;
                if (tag != null && TagNamesFor3D.Contains(tag.ToUpper()))
                {
                    return true;
                }
                foreach (XmlNode childNode in theNode.ChildNodes)
                {
                    nodesToCheck.Add(childNode);
                }
            }
            return false;
        }

        public override bool GetXmlFilePath(ActionCallingContext oActionCallingContext, out string xmlfilePath, out string result)
        {
            xmlfilePath = null;
            string xmlfilePathParameter = string.Empty;
            oActionCallingContext.GetParameter(XMLFilePathParameterName, ref xmlfilePathParameter);

            // Null or whitespace-only values are rejected before any file access, with a message
            // naming the parameter.
            if (xmlfilePathParameter == null || xmlfilePathParameter.Trim().Length == 0)
            {
                result = GetActionName() + ": Missing required xml-file-path for parameter " + XMLFilePathParameterName + ".";
                return false;
            }

            try
            {
                if (XmlFileIncludes3D(xmlfilePathParameter))
                {
                    result = GetActionName() + ": Generating 3D is not supported.";
                    return false;
                }
            }
            catch (Exception e)
            {
                DoDebugLog(GetActionName() + ": Exception while parsing XML file: " + e.Message);
                result = e.Message;
                return false;
            }

            // The caller's own path is used directly, which is why CleanupXmlFilePath must not
            // delete it.
            xmlfilePath = xmlfilePathParameter;
            result = string.Empty;
            return true;
        }

        public override void CleanupXmlFilePath(string xmlfilePath)
        {
            // no-op, the XML file is supposed to be handled by the caller
        }
    }
}
