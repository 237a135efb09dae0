using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// A pin on a drawing symbol that wires attach to through LibPinID.
    /// </summary>
    public interface IDrawingPin 
    {
        /// <summary>
        /// Идентификатор в Библиотечном Блоке, прописанный в УГО.
        /// Связан с <c>Definition.PinID_VH</c>
        /// Должен совпадать с <c>LibPinID</c> у Привязанного провода.
        /// </summary>
        string LibPinID { get; set; }

        /// <summary>
        /// Возвращает провода, ссылающиеся на данный Контакт
        /// </summary>
        IEnumerable<IDrawingWireOccurrence> GetConnectedWires();

    }
}
