/*
 * Handler for history changes; it passes plain EventArgs, so handlers get no detail of the change.
 */
using System;



namespace QUADATO.Harness.Core.Commands.Events
{
    public delegate void HistoryChangedEventHandler(object sender, EventArgs e);
}
