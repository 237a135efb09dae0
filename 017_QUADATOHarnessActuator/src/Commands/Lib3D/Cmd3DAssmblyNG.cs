/*
 * Lets the user pick a library part from the connector, surface protection, part, leading part,
 * device or cable categories, then places it in the graphics scene as an R3DAssemblyMemberNG.
 * Execute opens the part browser only while no part is held. Redo builds the member once and adds
 * it; Undo removes that same instance, and a later Redo adds it back. Dispose frees the member
 * only when the command ends undone, because otherwise the last Redo left it in the scene.
 */
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DAssmblyNG : BaseActionCmd
    {
        private GenericPart _part = null;

        private R3DAssemblyMemberNG _ng = null;

        public Cmd3DAssmblyNG(IGraphicsControl ctr) : base(ctr, ctr.Scene) { }

        public override void Execute()
        {
            
            base.Execute();
            
            // Allow only to select a partnumber if it has not been already selected
            if (_part == null)
            {
                _part = LibrarySystem.PartBrowser.GetPart(
                    CategoryTypeExtension.GetTypes(
                            ct => ct.IsInConnectorGroup(),
                            ct => ct.IsInSurfaceProtectionGroup(),
                            ct => ct.IsInPartGroup(),
                            ct => ct.IsInLeadingPartGroup())
                           .Concat(new CategoryType[] { CategoryType.Device, CategoryType.Part, CategoryType.Cable, CategoryType.Part }).ToQueryFilter(),
                        _graphicsControl.FindForm().Text);
            }
            
            // When no part is returned the command breaks; Finish runs in both cases.
            if (_part == null)
            {
                Break();
            }
            else
            {
                Redo();
            }
            
            Finish();
        }

        public override void Undo()
        {
            // There is nothing to undo until Redo has created the member.
            if (_ng != null)
            {
                base.Undo();
                _graphicsControl.Scene.Remove(_ng);
            }
        }
        
        public override void Redo()
        {
            // The member is created once and reused, so undo and redo move one object in and out
            // of the scene.
            if (_ng == null)
            {
                _ng = new R3DAssemblyMemberNG(_part, true, _graphicsControl);
            }
            
            _graphicsControl.Scene.Add(_ng);
            // The member is shown once it has been added to the scene.
            _ng.Visible = true;
            
            base.Redo();
        }
        
        public override void Dispose()
        {
            // When undone, the member is out of the scene, so the command frees it here.
            if (_unDone && _ng != null)
            {                
                _ng.Dispose();
                _ng = null;
            }
            
            base.Dispose();
        }
        
        public override object Clone()
        {
            // Copies only the chosen part, so the clone builds its own member on Redo.
            return new Cmd3DAssmblyNG(_graphicsControl) { _part = _part };
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> controlList = new List<ActionControlBase>();
            return controlList;
        }
        
        public override string UndoName 
        { 
            get
            {
                return "Cmd3DAssmblyNG";
            }
            set
            {
            }
        }

        public override string UndoDescription 
        { 
            get 
            {
                return "Cmd3DAssmblyNG"; 
            } 
            set
            {
            } 
        }

        public override void Suspend() 
        {
        }

        public override void Awake() 
        {
        }
    }
}
