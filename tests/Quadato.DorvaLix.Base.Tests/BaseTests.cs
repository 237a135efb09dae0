/*
 * Two tests check process-wide host behaviour. With BatchMode on, a Decider returns the supplied
 * batch answer instead of asking. Messages fixed after a bookmark can be collected from that
 * bookmark, filtered by a minimum level.
 */
using Quadato.DorvaLix.Base;
using Xunit;

namespace Quadato.DorvaLix.Base.Tests
{
    /// <summary>
    /// The host's state (batch mode, settings, messages) is process-wide: these tests run one after another.
    /// </summary>
    public class BaseTests
    {
        [Fact]
        public void DeciderInBatchModeAnswersTheBatchDecision()
        {
            // BatchMode is a static on the host, so it stays on for whatever runs afterwards in
            // the same process.
            NativeCoreHost.BatchMode = true;
            using (Decider decider = new Decider())
            {
                // Of the two decisions passed last, the answer must be the final one (Simple_Ok),
                // not eYES_ALL.
                EnumDecisionReturn answer = decider.Decide(EnumDecisionType.Simple_Info, "text", "title",
                    EnumDecisionReturn.eYES_ALL, EnumDecisionReturn.Simple_Ok);

                Assert.Equal(EnumDecisionReturn.Simple_Ok, answer);
            }
        }

        [Fact]
        public void SystemMessagesAfterABookmarkAreFilteredByLevel()
        {
            // The bookmark is taken before the two messages are fixed, so the collection built
            // from it sees only those two. Filtering at Error keeps one of them, "went wrong", and
            // drops the Info message.
            int nBookmark = new BaseException().GetBookmarkID();
            new BaseException("just info", MessageLevel.Info).FixMessage();
            new BaseException("went wrong", MessageLevel.Error).FixMessage();

            SysMessagesCollection errors = new SysMessagesCollection(nBookmark, MessageLevel.Error);

            Assert.Equal(1, errors.Count);
            foreach (BaseException message in errors)
            {
                Assert.Equal("went wrong", message.Message);
            }
        }
    }
}
