/*
 * Switches terminal links between a node and two pins as one undoable command. Redo moves the new
 * pin's required terminal onto the node, then moves the node's own wire terminal onto the old pin.
 * Undo does the same with the pins exchanged. Each step runs only when the pin concerned has
 * TerminalOnPinRequired set, and both directions re-render at the end. Execute simply runs Redo
 * and then Finish.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
   public class CmdD3DSwitchTerminalBetweenPinAndNode : CmdBasePointOcc
   {
      private IOccPin _oldPin;
      private OccNode _node;
      private IOccPin _newPin;

      public CmdD3DSwitchTerminalBetweenPinAndNode(FlexDesigner wsp, IOccPin oldPin, OccNode node, IOccPin newPin) : base(wsp, null)
      {
         // Uses the node's tree-view occurrence when that is an OccNode, and otherwise the node
         // that was passed in.
         _node = node.TreeViewNodeOccurrence as OccNode ?? node;
         _oldPin = oldPin;
         _newPin = newPin;
      }

      public override void Execute()
      {
         base.Execute();
         Redo();
         Finish();
      }

      public override void Finish()
      {
         base.Finish();
      }

      public override void Undo()
      {
         base.Undo();
         // The node's terminal is read before any relinking, so it is the node's original terminal
         // and not the one moved onto the node just below.
         IOccTerminal term = null;
         if (_node != null)
            term = _node.GetWireTerminal();
         if (_oldPin != null)
         {
            IOccTerminal t = _oldPin.GetTerminalOnPin();
            // The old pin's terminal leaves the pin only when the pin requires a terminal; the
            // relation to the pin is removed before the terminal is linked to the node.
            if (t != null && _oldPin.TerminalOnPinRequired)
            {
               Designer.RemoveOccRelations((BaseOccurrence)_oldPin, (BaseOccurrence)t);
               RelationsContructor.CreateLinkedPartRelation(Designer, (BaseOccurrence)t, _node);
            }
         }
         // The node's original terminal goes to the new pin only when that pin requires a
         // terminal; otherwise it stays on the node.
         if (term != null && _newPin != null && _newPin.TerminalOnPinRequired)
         {
            Designer.RemoveOccRelations(_node, (BaseOccurrence)term);
            RelationsContructor.CreateLinkedPartRelation(Designer, (BaseOccurrence)term, (BaseOccurrence)_newPin);
         }
         RenderControl();
      }

      public override void Redo()
      {
         base.Redo();
         // Read before relinking, for the same reason as in Undo.
         IOccTerminal term = null;
         if (_node != null)
            term = _node.GetWireTerminal();
         if (_newPin != null)
         {
            IOccTerminal t = _newPin.GetTerminalOnPin();
            if (t != null && _newPin.TerminalOnPinRequired)
            {
               Designer.RemoveOccRelations((BaseOccurrence)_newPin, (BaseOccurrence)t);
               RelationsContructor.CreateLinkedPartRelation(Designer, (BaseOccurrence)t, _node);
            }
         }
         // The node's original terminal goes to the old pin only when that pin requires one;
         // otherwise it stays on the node.
         if (term != null && _oldPin != null && _oldPin.TerminalOnPinRequired)
         {
            Designer.RemoveOccRelations(_node, (BaseOccurrence)term);
            RelationsContructor.CreateLinkedPartRelation(Designer, (BaseOccurrence)term, (BaseOccurrence)_oldPin);
         }
         RenderControl();
      }

      public override void Dispose()
      {
         // Releases the occurrence references before the base disposes.
         _oldPin = null;
         _node = null;
         _newPin = null;
         base.Dispose();
      }
   }
}
