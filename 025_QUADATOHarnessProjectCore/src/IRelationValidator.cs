/*
 * Lets an object report whether its relations are valid and correct them.
 */
namespace QUADATO.Harness.ProjectCore {
    using QUADATO.Harness.Common;

    public interface IRelationValidator {
        bool HasValidRelations();

        void CorrectRelations();
    }
}
