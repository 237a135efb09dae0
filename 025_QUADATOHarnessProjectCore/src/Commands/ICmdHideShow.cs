/*
 * Command contract initialized with objects of type T and a show flag, plus a render switch.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Commands
{
    public interface ICmdHideShow<T> : ICommand
    {
        void Initialize( IEnumerable<T> graphicObjects, bool show );

        bool AllowRender { get; set; }
    }
}
