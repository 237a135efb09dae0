/*
 * Moves renderables into and out of group renderables as undoable commands, and defines
 * CmdCreateGroup. AddGroup moves items under a transform group. RemoveGroup and RemoveFormGroup
 * move them back out and reapply the transform each item had while grouped. Virtual hooks run
 * before and after each item is moved. CmdCreateGroup collects the top-level ancestors of the
 * given items and stores each one's parent ID in its Tag. Its Redo adds the group to the scene and
 * fills it, and its Undo dismantles the group in reverse order, using the Tag to send each item
 * back to its former parent.
 */
namespace QUADATO.Harness.Actuator.Commands.Common
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;
  using QUADATO.Harness.Actuator.Commands.BaseCommands;
  using QUADATO.Harness.Common;
  using QUADATO.Harness.Common.Interfaces;
  using QUADATO.Harness.Core.Commands;
  using QUADATO.Harness.Core.Controls;
  using QUADATO.Harness.Core.Events;
  using QUADATO.Harness.Core.Interfaces;
  using QUADATO.Harness.Core.Utils;
  using QUADATO.Harness.Graphics;
  using QUADATO.Harness.Graphics.GraphicsControls;
  using QUADATO.Harness.Graphics.Renderables.Common;
  using QUADATO.Harness.Graphics.Selection;
  

  public abstract class cmdGroupBase : BasePointCommand
  {
    public cmdGroupBase(IGraphicsControl ctrl)
    : base(ctrl,null)
    {
      _repeatable = false;
    }

    /// <summary>
    /// The action is performed right away through Redo and then recorded with Finish.
    /// </summary>
    public override void Execute()
    {
      base.Execute();

      Redo();
      Finish();
    }
    public override Object Clone()
    {
      return null;
    }
    /// <summary>
    /// Items that take part in relations stay where they are and are listed in one error message
    /// afterwards. Every other item is moved under the group between BeginEdit and EndEdit. At the
    /// end the group becomes the only selected item.
    /// </summary>
    protected virtual void AddGroup(IRenderableGroup igrp, List<GroupItem> items)
    {
      _graphicsControl.SelectSet.RaiseSelChanged = false;
      ITransformRenderable trans = igrp as ITransformRenderable;
      if (trans == null)
      {
        return;
      }

      trans.BeginEdit();

      StringBuilder sb = new StringBuilder();
      foreach(GroupItem item in items)
      {
        BeforeAddToGroup(trans, item);
        IRenderable b = item.ItemRndr;

        if (_graphicsControl.SceneManager.HasRelations(b))
        {
          sb.AppendLine(b.Name);   
        }
        else
        {
          b.Parent.MoveRenderable(trans,b);
          b.TransferSelection = true;
        }  

        AfterAddToGroup(trans,item);
      }

      trans.EndEdit();
      _graphicsControl.Render();
        
      _graphicsControl.SelectSet.RaiseSelChanged     = true;
      _graphicsControl.SelectSet.Clear();
      _graphicsControl.SelectSet.SelectedItem = trans;    
 
      if(sb.Length != 0)
      {
        FlexMessageBox.Error("Commands", "Cannot_add_to_group", sb.ToString());        
      }
    }
    /// <summary>
    /// A group with no parent is only destroyed; otherwise its items are moved out, selected, and
    /// the emptied group is removed.
    /// </summary>
    protected virtual void RemoveGroup(IRenderableGroup igrp, List<GroupItem> items){
      ITransformRenderable itr = igrp as ITransformRenderable;
      if(itr == null)
        return;

      if(itr.Parent == null)
      {        
        itr.Destroy();
        return;
      }
      
      // A null parent means the group sits directly in the scene. In that case each item goes back
      // to the renderable whose ID is in its Tag, or to the scene if there is no Tag or no match.
      IRenderable parent = itr.Parent == _graphicsControl.Scene ? null : itr.Parent;

      Singleton<EventProvider>.Instance.Invoke(NamedEvents.Renderable_Tree_Changed, itr);

      // Each item's transform is recorded before any move and reassigned once all moves are done;
      // the element is written back so the recorded Mtx stays in the list.
      for(var it = 0 ; it < items.Count;it++)
      {                
        GroupItem item = items[it];
        if(item.ItemRndr is ITransformRenderable)
          item.Mtx = (item.ItemRndr as ITransformRenderable).Transform;

        items[it] = item;
      }

      foreach(GroupItem item in items)
      {
        BeforeRemoveFromGroup(itr,item);
        IRenderable itemRndr = item.ItemRndr;
        IRenderable rnd = null;
        if(parent == null)
        {
          if(itemRndr.Tag == null)
          {
            rnd = _graphicsControl.Scene;  
          }
          else
          {
            rnd = RenderableConfig.Find(itemRndr.Tag.ToString());
            if(rnd == null)
            {
              rnd = _graphicsControl.Scene;
            }
          }
          
        }
        else
        {
          rnd = parent;
        }

        itr.MoveRenderable(rnd,itemRndr);
        // TransferSelection is true only when the destination is itself a group; when the group
        // sat in the scene it is false.
        itemRndr.TransferSelection = parent is IRenderableGroup; 
        AfterRemoveFromGroup(itr,item);
      }

      foreach(GroupItem item in items.Where(
        gi=> gi.ItemRndr is ITransformRenderable
      ))
      {  
        (item.ItemRndr as ITransformRenderable).Transform = item.Mtx;
      }

      // The group is emptied of children first, so removing it from its parent does not take the
      // moved items along.
      itr.ClearChildrenOnly();
      if(parent == null)
        parent = _graphicsControl.Scene;
      _graphicsControl.SelectSet.Clear();      
      _graphicsControl.SelectSet.Add(
        items.Select(gi=>gi.ItemRndr)
      );
      parent.Remove(itr);      
      
    }

    /// <summary>
    /// Like RemoveGroup, but all items go to the given parent, each transform is reapplied right
    /// after its move, and the group itself is left in place with the selection empty.
    /// </summary>
    protected void RemoveFormGroup(IRenderableGroup grp, IRenderable parent, List<GroupItem> items)
  {
    ITransformRenderable itr = grp as ITransformRenderable;
      
    if(itr == null)
      return;
      

    for(var it = 0 ; it < items.Count;it++)
    {                
      GroupItem item = items[it];
      if(item.ItemRndr is ITransformRenderable)
        item.Mtx = (item.ItemRndr as ITransformRenderable).Transform;

      items[it] = item;
    }

    foreach(GroupItem item in items)
    {
      BeforeRemoveFromGroup(itr,item);
      IRenderable itemRndr = item.ItemRndr;
      
      itr.MoveRenderable(parent,itemRndr);
      itemRndr.TransferSelection = parent is IRenderableGroup; 

      if(itemRndr is ITransformRenderable)
      {
        (itemRndr as ITransformRenderable).Transform = item.Mtx;
      }

      AfterRemoveFromGroup(itr,item);
    }

    _graphicsControl.SelectSet.Clear();   
  }

    /// <summary>
    /// Climbs parents until reaching one whose parent is the scene, the environment objects or
    /// null; an item in group G, where G sits in the scene, yields G.
    /// </summary>
    protected static IRenderable GetTopRenderable(IRenderable br, IGraphicsControl ctr)
    {
      if ((br.Parent == ctr.Scene) || (br.Parent == ctr.EnvironmentObjects) || (br.Parent == null))
        return br;
      return CmdCreateGroup.GetTopRenderable(br.Parent, ctr);
    }

    /// <summary>
    /// Returns a new list in reverse order; the input list is not changed.
    /// </summary>
    protected List<GroupItem> ToReverse(List<GroupItem> gis){
      List<GroupItem> tmp = new List<GroupItem>();
      for(var iter = gis.Count-1; iter>=0;iter--)
      {
        tmp.Add(gis[iter]);
      }
      return tmp;
    }

    
    /// <summary>
    /// Empty hooks that subclasses override to act around each move.
    /// </summary>
    protected virtual void BeforeAddToGroup(ITransformRenderable igrp, GroupItem gitem){}
  protected virtual void AfterAddToGroup(ITransformRenderable igrp, GroupItem gitem){}
  protected virtual void BeforeRemoveFromGroup(ITransformRenderable igrp, GroupItem gitem){}
  protected virtual void AfterRemoveFromGroup(ITransformRenderable igrp, GroupItem gitem){}
  }

  public class CmdCreateGroup : cmdGroupBase
  {
      

    List<GroupItem> _itemsToGroup;
    IRenderableGroup _grp;
    public CmdCreateGroup(IGraphicsControl GraphicsControl,params IRenderable[] itemstogroup)
    : this(GraphicsControl,(IEnumerable<IRenderable>)itemstogroup)
    {}
    public CmdCreateGroup(IGraphicsControl GraphicsControl, IEnumerable<IRenderable> itemstogroup) :
      base(GraphicsControl)
    {
      _UndoName = "Create group";
      this._itemsToGroup = new List<GroupItem>();

      
      foreach (IRenderable item in itemstogroup)
      {
        // The top-level ancestor's current parent ID goes into its Tag, which RemoveGroup uses on
        // undo to return it there. Ancestors whose DisabledActions include Group are left out.
        IRenderable r = CmdCreateGroup.GetTopRenderable(item, GraphicsControl);
        if (!Utils.TestFlag((int)RenderableActionType.Group, (int)r.DisabledActions))
        {
          r.Tag = (r.Parent).ID;
          this._itemsToGroup.Add(new GroupItem(r));
        }
      }


      this._grp = _graphicsControl.GetGroupRenderable();

      _UndoDescription = _UndoDescription = String.Format("Create a new group. Items to group {0}.", this._itemsToGroup.Count()); 
    }

    /// <summary>
    /// Fails as soon as any given item's direct parent is not the scene; otherwise true only when
    /// at least two top-level ancestors allow grouping.
    /// </summary>
    public static bool testSelectSet(IEnumerable<IRenderable> rs, IGraphicsControl ctr){
      int cnt = 0;
      IRenderable r;
      foreach(IRenderable i in rs){
        r = CmdCreateGroup.GetTopRenderable(i,ctr);
        if(i.Parent != ctr.Scene)
          return false;
        if(!Utils.TestFlag((int)RenderableActionType.Group,(int)r.DisabledActions))
          cnt++;
      }
      return cnt >= 2;
    }

    public override void Undo()
    {
      base.Undo();      
      // Items leave the group in the reverse of the order they entered it.
      RemoveGroup(_grp,ToReverse(_itemsToGroup));
    }

    public override void Redo()
    {
      // Fewer than two groupable items make no group, so the command breaks off before base.Redo.
      if(_itemsToGroup.Count <= 1)
      {
        Break();
        return;
      }

      base.Redo();            
      _graphicsControl.Scene.Add(_grp);
      AddGroup(_grp,_itemsToGroup);
      
    }


  }
}
