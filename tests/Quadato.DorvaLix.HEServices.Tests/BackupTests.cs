/*
 * One test follows a project through backup and restore. It opens a project, creates a page
 * natively and places a function with text on it. It backs the project up into a temporary folder
 * under the archive name "Plant-1", then restores that archive into the same folder as "Restored".
 * The function is then looked up in the restored project by its object identifier, and its text is
 * checked.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;
using Xunit;

namespace Quadato.DorvaLix.HEServices.Tests
{
    /// <summary>
    /// A project opened through the data model is backed up into an archive by 006's Backup, on the native-core
    /// stand-in, and restored from it by 006's Restore; the restored project holds the function with its text.
    /// </summary>
    public unsafe class BackupTests : IDisposable
    {
        /// <summary>
        /// The folder is created in the constructor and deleted with its contents in Dispose. Both
        /// the archive and the restored project are written into it.
        /// </summary>
        private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "heservices-" + Guid.NewGuid().ToString("N"));

        public BackupTests()
        {
            Directory.CreateDirectory(m_strFolder);
        }

        public void Dispose()
        {
            Directory.Delete(m_strFolder, true);
        }

        /// <summary>
        /// Backup and Restore take lists of names, and each call here passes exactly one.
        /// </summary>
        private static StringCollection List(string strItem)
        {
            return new StringCollection { strItem };
        }

        [Fact]
        public void ProjectBackedUpIsRestoredWithItsFunction()
        {
            const string file = "$(MD_PROJECTS)/Plant.qdx";
            Project project = new ProjectManager().OpenProject(file);
            NativeDataModel.CreateObject(NativeDataModel.Allocate(24), (uint)InternalTypeIds.TypeIds.Page, NativeDataModel.GetProjectId(Handle.Fetch(project)));
            Function function = new Function();
            function.Create(new DMObjectsFinder(project).GetPages(null)[0], Function.Enums.Category.Wire);
            function.Properties.FUNC_TEXT = "pump";

            // The archive name "Plant-1" given here is found again by Restore as "Plant-1.bak" in
            // the same folder.
            new Backup().Project(List(file), "before rework", m_strFolder, List("Plant-1"), Backup.Type.MakeBackup, Backup.Medium.Disk, 0,
                Backup.Amount.All, false, false, false);
            new Restore().Project(List(Path.Combine(m_strFolder, "Plant-1.bak")), m_strFolder, "Restored", false, true);

            // The restored project is named "Restored" by the Restore call, so its file is looked
            // up as "Restored.qdx".
            ushort nRestored = NativeHEServices.FindProjectId(Path.Combine(m_strFolder, "Restored.qdx"));
            // The original function's ObjectIdentifier is reused under the restored project's id,
            // so the test relies on restore keeping object identifiers.
            Function restored = (Function)StorableObject.FromStringIdentifier(nRestored + "/" + function.ObjectIdentifier, ushort.MaxValue);
            Assert.Equal("pump", (string)((UniversalPropertyList)restored.Properties)[AnyPropertyId.FUNC_TEXT]);
        }
    }
}
