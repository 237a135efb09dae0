using Quadato.DorvaLix.DataModel;
using Xunit;

namespace Quadato.DorvaLix.DataModel.Tests
{
    /// <summary>
    /// Transactions and undo steps of the data model (part 014) over the native-core stand-in. The objects and
    /// their property lists are not in the build yet, so a value is written into a project's native property list
    /// directly, as the lists do.
    /// </summary>
    public unsafe class TransactionTests
    {
        private const ushort FUNC_DESC = 20117;

        private static EPropertyList* ProjectList(out PropertyListState state)
        {
            ProjectState project = NativeDataModel.OpenProject("$(MD_PROJECTS)/Test.qdx", 14);
            state = project.Root.Properties;
            EPropertyList* list = (EPropertyList*)NativeDataModel.Allocate(8);
            NativeHandle.Attach(list, state);
            return list;
        }

        private static void Write(EPropertyList* list, string text)
        {
            EPropertyValue* value = (EPropertyValue*)NativeDataModel.ConstructPropertyValue(NativeDataModel.Allocate(40));
            NativeDataModel.SetPropertyValueEntry(value, 0, text);
            NativeDataModel.SetPropertyValue(list, FUNC_DESC, -1, value);
        }

        private static object Read(PropertyListState state)
        {
            PropertyValueState value;
            return state.Values.TryGetValue(FUNC_DESC, out value) ? value.Entries[0] : null;
        }

        [Fact]
        public void TransactionRunsUntilCommitted()
        {
            TransactionManager manager = new TransactionManager();
            using (Transaction transaction = manager.CreateTransaction())
            {
                Assert.True(manager.IsTransactionRunning);
                transaction.Commit();
                Assert.False(manager.IsTransactionRunning);
            }
            Assert.False(manager.IsTransactionRunning);
        }

        [Fact]
        public void TransactionNotCommittedTakesBackItsWrites()
        {
            PropertyListState state;
            EPropertyList* list = ProjectList(out state);
            TransactionManager manager = new TransactionManager();
            using (Transaction transaction = manager.CreateTransaction())
            {
                Write(list, "committed");
                transaction.Commit();
            }
            using (manager.CreateTransaction())
            {
                Write(list, "dropped");
                Assert.Equal("dropped", Read(state));
            }
            Assert.Equal("committed", Read(state));
        }

        [Fact]
        public void UndoStepTakesBackWhatWasWrittenInIt()
        {
            PropertyListState state;
            EPropertyList* list = ProjectList(out state);
            Write(list, "before");
            using (UndoStep step = new UndoManager().CreateUndoStep())
            {
                Write(list, "after");
                step.CloseOpenUndo();
                Assert.Equal("after", Read(state));
                step.DoUndo();
            }
            Assert.Equal("before", Read(state));
        }
    }
}
