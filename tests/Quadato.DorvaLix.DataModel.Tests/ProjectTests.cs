/*
 * Each test opens a project by file name and, where it needs pages or 3D placements, creates them
 * directly in the native data model. It then reaches them through the managed types:
 * DMObjectsFinder for pages, StorableObject.FromStringIdentifier for placements. ProjectId finds
 * the numeric id of an opened project by scanning the ids for a matching file name, and
 * NewNativeObject uses it to create an object in that project. Property values are always read
 * back through the UniversalPropertyList indexer, so every check goes through the same list the
 * setters wrote to.
 */
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.E3D;
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel.MasterData;
using Xunit;

namespace Quadato.DorvaLix.DataModel.Tests
{
    /// <summary>
    /// The data model (part 014) over the native-core stand-in: a project opened through ProjectManager, properties of
    /// a function and a 3D placement written in a transaction and taken back by an undo step, the page limit, pages found
    /// by the name given in their property list and a window macro. The licence stand-in grants nothing, so pages that
    /// a test needs are put into the opened project by the native core directly, as a project opened from disk would
    /// hold them.
    /// </summary>
    public unsafe class ProjectTests
    {
        /// <summary>
        /// Ids 1 to 65534 are tried in order, and the first project whose FileName equals the
        /// argument wins. If none matches, 0 is returned after up to 65534 lookups.
        /// </summary>
        private static ushort ProjectId(string strFileName)
        {
            for (ushort nId = 1; nId < ushort.MaxValue; nId++)
            {
                ProjectState state = NativeDataModel.Project(nId);
                if (state != null && state.FileName == strFileName)
                {
                    return nId;
                }
            }
            return 0;
        }

        private static ObjectState NewNativeObject(string strFileName, InternalTypeIds.TypeIds eType)
        {
            // A fresh 24-byte handle is allocated for every object. The object's state is read
            // back through that same handle.
            void* handle = NativeDataModel.Allocate(24);
            NativeDataModel.CreateObject(handle, (uint)eType, ProjectId(strFileName));
            return NativeDataModel.Object(handle);
        }

        private static Project Open(string strFileName)
        {
            return new ProjectManager().OpenProject(strFileName);
        }

        [Fact]
        public void FunctionAndPlacement3DPropertiesAreWrittenInATransactionAndUndone()
        {
            // Each test opens a different file name, and ProjectId and the created objects are
            // tied to it.
            const string file = "$(MD_PROJECTS)/Undo.qdx";
            Project project = Open(file);
            // The function needs a page to be created on, so a page is made natively first and
            // GetPages(null)[0] picks it up.
            NewNativeObject(file, InternalTypeIds.TypeIds.Page);
            ObjectState placementState = NewNativeObject(file, InternalTypeIds.TypeIds.Function3D);
            Page page = new DMObjectsFinder(project).GetPages(null)[0];
            Function function = new Function();
            function.Create(page, Function.Enums.Category.Wire);
            // The identifier string is "projectId/objectId", for example "3/17", built from the id
            // ProjectId found and the new object's ObjectId.
            Placement3D placement = (Placement3D)StorableObject.FromStringIdentifier(ProjectId(file) + "/" + placementState.ObjectId, ushort.MaxValue);

            // The undo step is created before the transaction and closed after the commit, so
            // DoUndo takes back both writes made inside it.
            UndoStep step = new UndoManager().CreateUndoStep();
            TransactionManager manager = new TransactionManager();
            using (Transaction transaction = manager.CreateTransaction())
            {
                function.Properties.FUNC_TEXT = "pump";
                placement.Properties.FUNC_TEXT = "pump 3D";
                transaction.Commit();
            }
            step.CloseOpenUndo();
            Assert.Equal("pump", (string)((UniversalPropertyList)function.Properties)[AnyPropertyId.FUNC_TEXT]);
            // The placement's text was written through FUNC_TEXT but is read here under
            // AnyPropertyId.FunctionText.
            Assert.Equal("pump 3D", (string)((UniversalPropertyList)placement.Properties)[AnyPropertyId.FunctionText]);

            step.DoUndo();
            // After the undo, both values read as the empty string.
            Assert.Equal("", (string)((UniversalPropertyList)function.Properties)[AnyPropertyId.FUNC_TEXT]);
            Assert.Equal("", (string)((UniversalPropertyList)placement.Properties)[AnyPropertyId.FunctionText]);
        }

        [Fact]
        public void TransactionNotCommittedTakesBackTheFunctionsWrites()
        {
            const string file = "$(MD_PROJECTS)/Rollback.qdx";
            Project project = Open(file);
            NewNativeObject(file, InternalTypeIds.TypeIds.Page);
            Function function = new Function();
            function.Create(new DMObjectsFinder(project).GetPages(null)[0], Function.Enums.Category.Wire);
            function.Properties.FUNC_TEXT = "kept";

            // The transaction is disposed without Commit. Only the write inside it is taken back,
            // and "kept", written before it, remains.
            using (new TransactionManager().CreateTransaction())
            {
                function.Properties.FUNC_TEXT = "dropped";
            }

            Assert.Equal("kept", (string)((UniversalPropertyList)function.Properties)[AnyPropertyId.FUNC_TEXT]);
        }

        [Fact]
        public void NewPageIsRefusedWithoutAPageLicence()
        {
            Project project = Open("$(MD_PROJECTS)/Licence.qdx");

            // The refused constructor must leave no page behind, which the next line checks.
            Assert.Throws<InsufficientLicenceException>(() => new Page(project, DocumentTypeManager.DocumentType.Circuit, null));
            Assert.Empty(new DMObjectsFinder(project).GetPages(null));
        }

        [Fact]
        public void PageNamedThroughItsPropertyListIsFoundByThatName()
        {
            const string file = "$(MD_PROJECTS)/PageNames.qdx";
            Project project = Open(file);
            NewNativeObject(file, InternalTypeIds.TypeIds.Page);
            NewNativeObject(file, InternalTypeIds.TypeIds.Page);
            Page[] pages = new DMObjectsFinder(project).GetPages(null);
            pages[0].Properties.PAGE_NAME = "=PUMP+A1/1";
            pages[1].Properties.PAGE_NAME = "=PUMP+A1/2";

            // The exact match on "=PUMP+A1/2" must return only the second page. The non-exact
            // filter "+a1/" finds both pages, so it matches part of the name and ignores the case
            // of "A1".
            Page found = Assert.Single(new DMObjectsFinder(project).GetPages(new PagesFilter { Name = "=PUMP+A1/2", ExactNameMatching = true }));
            Assert.Equal(pages[1], found);
            Assert.Equal(2, new DMObjectsFinder(project).GetPages(new PagesFilter { Name = "+a1/" }).Length);
        }

        [Fact]
        public void WindowMacroMadeOfPlacementsOpensWithTheirValues()
        {
            const string file = "$(MD_PROJECTS)/Macro.qdx";
            Project project = Open(file);
            Placement3D[] placements = new Placement3D[2];
            // The two placements get the texts "pump 0" and "pump 1" in index order.
            for (int i = 0; i < 2; i++)
            {
                ObjectState state = NewNativeObject(file, InternalTypeIds.TypeIds.Function3D);
                placements[i] = (Placement3D)StorableObject.FromStringIdentifier(ProjectId(file) + "/" + state.ObjectId, ushort.MaxValue);
                placements[i].Properties.FUNC_TEXT = "pump " + i;
            }
            // The macro is created under the name "Pump" and opened as "Pump.emacro". Index 1
            // holding "pump 1" shows that the placements keep their order.
            new WindowMacro().Create("Pump", 0, placements, false, new MultiLangString());

            WindowMacro macro = new WindowMacro();
            macro.Open("Pump.emacro", project);

            Assert.Equal(2, macro.TopLevelObjects3D.Length);
            Assert.Equal("pump 1", (string)((UniversalPropertyList)macro.TopLevelObjects3D[1].Properties)[AnyPropertyId.FunctionText]);
        }
    }
}
