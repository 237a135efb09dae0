using System;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Occurs when the data on workspace/nailboard/report has been changed.
    /// </summary>
    public delegate void DocChangedEventHandler(Object sender, DocChangedEventArg changedEntity);

    /// <summary>
    /// Occurs when <see cref="INaiboardRepresentationBase2D"/> containing entity has been changed.
    /// </summary>
    public delegate void DocRepChangedEventHandler(Object sender, DocRepChangedEventArg changedEntity);

    /// <summary> 
    /// Occurs when <see cref="INaiboardRepresentationBase2D"/> containing update has been required.
    /// </summary>
    public delegate void DocRepUpdateRequiredEventHandler(Object sender, DocRepUpdateRequiredArg changedEntity);

    /// <summary>
    /// Occurs when the data on nailboard/workspace have been stored.
    /// </summary>
    public delegate void DocSavedEventHandler(Object sender);

}
