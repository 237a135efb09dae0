/*
 * A reflection property editor offers an argument-free UpdateValues call and a ValueChanged event
 * carrying ValueChangedEventArgs.
 */
using System.Windows.Forms;

using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Interface for Reflection property
    /// </summary>
    public interface IPropertyReflectionEditor
    {
        event System.EventHandler<ValueChangedEventArgs> ValueChanged;

        void UpdateValues();
    }
}
