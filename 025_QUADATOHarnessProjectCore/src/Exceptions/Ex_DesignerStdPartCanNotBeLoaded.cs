/*
 * Argument-free MultiLangException type, raised and caught by its type alone.
 */
using QUADATO.Harness.Common.Exceptions;

namespace QUADATO.Harness.ProjectCore.Exceptions
{
    public class Ex_DesignerStdPartCanNotBeLoaded : MultiLangException
    {
        public Ex_DesignerStdPartCanNotBeLoaded()
        {
        }
    }
}
