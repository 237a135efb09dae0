/*
 * Writes a small XML file that describes the installed product: its family name, licensed name,
 * assembly version, bitness and executable path, under a SystemInfo root with a UTF-8 declaration.
 * Any exception while building or saving the document breaks the command; otherwise the command
 * finishes.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using System;
using System.Xml;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    public class CmdExportSystemInfo : BaseProjectCmd
    {
        private string _outputFileName;
        public CmdExportSystemInfo(string outputFileName)
        {
            _outputFileName = outputFileName;
        }

        public override void Execute()
        {
            base.Execute();

            try
            {
                XmlDocument doc = new XmlDocument();
                XmlNode declaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(declaration);

                XmlNode root = doc.CreateElement("SystemInfo");
                doc.AppendChild(root);

                XmlNode familyName = doc.CreateElement("ProductFamilyName");
                familyName.AppendChild(doc.CreateTextNode("QUADATO Harness proD"));
                root.AppendChild(familyName);

                XmlNode licensedName = doc.CreateElement("ProductLicensedName");
                licensedName.AppendChild(doc.CreateTextNode(Lamparna.Instance.GetLicensedHarnessProDName()));
                root.AppendChild(licensedName);


                XmlNode version = doc.CreateElement("ProductVersion");
                version.AppendChild(doc.CreateTextNode(Utils.GetAssemblyVersionString()));
                root.AppendChild(version);

                XmlNode platform = doc.CreateElement("ProductPlatform");
                // Pointer size in bytes times eight; for example, 8 bytes gives 64.
                platform.AppendChild(doc.CreateTextNode((IntPtr.Size * 8).ToString()));
                root.AppendChild(platform);

                XmlNode applicationPath = doc.CreateElement("ProductApplicationPath");
                applicationPath.AppendChild(doc.CreateTextNode(FlexIOBase.BuildPath(AsmLoader.InstallPath, "HStudio.exe")));
                root.AppendChild(applicationPath);

                // Writes to the path given to the constructor; a failure here is caught below like
                // any other.
                doc.Save(_outputFileName);
            }
            catch (Exception)
            {
                // Break takes the place of Finish, and the exception itself is dropped.
                Break();
                return;
            }

            Finish();
        }

        public override object Clone()
        {
            // The clone writes to the same output file.
            return new CmdExportSystemInfo(_outputFileName);
        }
    }
}
