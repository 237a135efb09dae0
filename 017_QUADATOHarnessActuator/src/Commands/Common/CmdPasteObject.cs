/*
 * Pastes renderables from a compatible clipboard file under a given parent node, as an undoable
 * command. Execute calls FromClipBrd. It loads the file through a temporary ControlSceneManager,
 * collects the stored "mtx_" matrices re-keyed to the loaded IDs, and skips top-level items that
 * match the type filter. It then snapshots their relations and calls Redo to insert them. Redo
 * adds each item under its recorded parent, giving a new name to any whose name clashes
 * case-insensitively with a scene item, then restores relations and applies the stored matrices.
 * Undo snapshots relations again and removes the items; datatStore, corrMatrixes and _RelSnapshot
 * carry this state between the calls.
 */
namespace QUADATO.Harness.Actuator.Commands.Common
{
  using System;
  using System.Collections.Generic;
  using QUADATO.Harness.Actuator.Commands.BaseCommands;
  using QUADATO.Harness.Common.Extensions;
  using QUADATO.Harness.Common.Interfaces;
  using QUADATO.Harness.Core.Commands;
  using QUADATO.Harness.Core.Commands.Events;
  using QUADATO.Harness.Core.Interfaces;
  using QUADATO.Harness.Core.Relations;
  using QUADATO.Harness.Core.Serialization.Interfaces;
  using QUADATO.Harness.Core.Serialization.Managers;
  using QUADATO.Harness.Core.Utils;
  using QUADATO.Harness.Graphics;
  using QUADATO.Harness.Graphics.GraphicsControls;
  using QUADATO.Harness.Graphics.NonInclude;
  using QUADATO.Harness.Graphics.Renderables.Common;
  using QUADATO.Harness.Graphics.Renderables.Lib3D;
  using QUADATO.Harness.Graphics.Selection;
  using QUADATO.Harness.MathLib;
  

  public class CmdPasteObject : BasePointCommand
  {
    protected Dictionary<Object,XItem> _GraphObj;
    /// <summary>
    /// Keyed by each pasted top-level renderable; each XItem pairs the item with the node it is
    /// pasted under. Stays null when no clipboard file path was found, and Undo then removes
    /// nothing.
    /// </summary>
    protected Dictionary<Object,XItem> datatStore;
    protected const String ADD_DATA = "FileRenderable";
    protected bool _SelectAfterPaste;
    /// <summary>
    /// Relations of the pasted items, captured before they are added (FromClipBrd) or removed
    /// (Undo), then restored and cleared by Redo.
    /// </summary>
    protected Dictionary<IRenderable,RelSnapshot> _RelSnapshot;
    /// <summary>
    /// Reader on the clipboard file, opened in FromClipBrd and disposed at the end of the first
    /// Redo.
    /// </summary>
    private IFlexReader fxr;
    /// <summary>
    /// Used as a set of types; the byte values are ignored.
    /// </summary>
    private Dictionary<Type,Byte> _typeFilter;
    private bool _checkFilterRecursive;
    
    

    public CmdPasteObject(IGraphicsControl GraphicsControl,IRenderable parent)
    : this(GraphicsControl,parent,true) {}
    
    public CmdPasteObject(IGraphicsControl GraphicsControl,IRenderable parent,bool SelectAfterPaste)
    : this(GraphicsControl,parent,SelectAfterPaste,false,null) {}

    /// <summary>
    /// Transforms keyed by renderable ID after loading; AddRenderable looks each pasted item up by
    /// b.ID, so every item's ID must be a key here.
    /// </summary>
    private Dictionary<String,Matrix4> corrMatrixes = new Dictionary<String,Matrix4>();
    /// <summary>
    /// The filter types are copied into _typeFilter; a HashSet holds no duplicates, so Add cannot
    /// collide.
    /// </summary>
    public CmdPasteObject(IGraphicsControl GraphicsControl,IRenderable parent,bool SelectAfterPaste,bool checkFilterRecursive,HashSet<Type> filter)
    : base(GraphicsControl,null)
    {      
      _UndoName       = "Paste";
      _parentNode     = parent;
      _SelectAfterPaste=SelectAfterPaste;
      _typeFilter = new Dictionary<Type,Byte>();
      _repeatable = false;
      
      if(filter != null)
      {
        foreach(Type t in filter)
        {
          _typeFilter.Add(t,0);
        }
      }
      
      this.RequiresWaitCursor = true;
      
       
      _checkFilterRecursive = checkFilterRecursive;
    }

    public override void Execute(){

      base.Execute();
      // On success FromClipBrd has already run Redo, so the items are in the scene before Finish
      // records the command.
      if(FromClipBrd())
      {        
        GenerateUndoDescription();          
        base.Finish();            
      }
      else
      {
        // Reached when the clipboard holds no compatible data or yields an empty file path.
        _cmdStatus = CommandStatus.FINISHED_UNSUCCESSFUL;
        OnAfterExecute(new CommandBaseEventArgs());  
      }
    }
    
    public override Object Clone()
    {
      return null;
    }

    public override void Undo()
    {
      base.Undo();

      if(datatStore != null)
      {
        // Selection events are held back while items are removed, then raised once at the end.
        _graphicsControl.SelectSet.RaiseSelChanged = false;
        _RelSnapshot.Clear();
        foreach(XItem i in datatStore.Values)
        {
          // The snapshot is taken before removal, so the next Redo can restore relations that
          // removing the items breaks.
          _RelSnapshot = CreateRelationSnaphot(i.Item,_RelSnapshot);          
          _graphicsControl.SelectSet.Remove(i.Item);
          i.Parent.Remove(i.Item);
        }
        _graphicsControl.KeyPoints.ClearChildren();
        _graphicsControl.SelectSet.RaiseSelChanged = true;
        _graphicsControl.SelectSet.OnSelectionChanged(null);
      }
      _graphicsControl.Render();
    }

    

    public override void Redo()
    {    
        
      base.Redo();
      _graphicsControl.SelectSet.RaiseSelChanged = false;
      SelectionSet sset = _graphicsControl.SelectSet;      
      
      if(_SelectAfterPaste){
        sset.RaiseSelChanged = false;      
        sset.Clear();        
      }

      // Upper-cased names of every scene renderable, used as a case-insensitive name set.
      Dictionary<String,Byte> nameDict = new Dictionary<String,Byte>();

      Dictionary<String,Tuple<IRenderable,IRenderable>> cloned = new Dictionary<String,Tuple<IRenderable,IRenderable>>();

      _graphicsControl.Scene.ForEach(
        B=>{
          nameDict[B.Name.ToUpper()] = 1;
        }
      );      
      
      foreach(XItem i in datatStore.Values)
      {
  
        // A clashing item is deferred: pasting "Box1" into a scene that has "BOX1" puts it in
        // cloned to be renamed.
        if(nameDict.ContainsKey(i.Item.Name.ToUpper()))
        {
          cloned.Add(i.Item.ID,new Tuple<IRenderable,IRenderable>(i.Item,i.Parent));
        }
        else
        {
          AddRenderable(i.Item,i.Parent,sset);
        }
      }


      foreach(Tuple<IRenderable,IRenderable> ir in cloned.Values)
      {
        // Renamed items are added only after all non-clashing ones, via GenerateName.
        ir.Item1.GenerateName();
        AddRenderable(ir.Item1,ir.Item2,sset);
      }

      nameDict.Clear();
      cloned.Clear();
      // Relations are restored only once every item is back in the tree, then cleared so Undo
      // builds a fresh snapshot.
      RestoreRelationSnapshot(_RelSnapshot);      
      _RelSnapshot.Clear();
    
      if(_SelectAfterPaste)
      {        
        sset.RaiseSelChanged = true;      
        sset.OnSelectionChanged(null);
      }

      
      // Only the first Redo finds the reader open; later Redos reuse the items already loaded.
      if(fxr != null)
      {

        fxr.Dispose();
        fxr = null;
      }

      _graphicsControl.SelectSet.RaiseSelChanged = true;
      _graphicsControl.SelectSet.OnSelectionChanged(null);
      _graphicsControl.Render();
    }

   

    private void AddRenderable(IRenderable b,IRenderable parent, SelectionSet sset)
    {
      // File renderables get Transformation|Drawing updates; every other item and, through
      // UpdateChildren, all its descendants get Refresh|Transformation.
      if(b is R3DFileRenderable )
      {
        b._needUpdate = RenderableUpdateType.Transformation|RenderableUpdateType.Drawing;
      }
      else
      {
        b._needUpdate = RenderableUpdateType.Refresh|RenderableUpdateType.Transformation;
        UpdateChildren(b);
      }      
      parent.Add(b);
      b.TransferSelection = false;     
      (b as ITransformRenderable).Transform = new Matrix4Transform(corrMatrixes[b.ID]);      
      if(b is IRenderableGroup)
      {
        (b as IRenderableGroup).Owner = _graphicsControl;
      }
      
      
      // The Owner is set on nested groups at every depth, not only on the pasted root.
      b.ForEach(
        B =>
        {
          if(B is IRenderableGroup)
          {
            (B as IRenderableGroup).Owner = _graphicsControl;
          }
        });
      if(_SelectAfterPaste)
      {
        sset.Add(b);
      }
    }
    /// <summary>
    /// Depth-first walk that marks every descendant for refresh and transformation.
    /// </summary>
    private void UpdateChildren(IRenderable parent)
    {
      foreach(IRenderable r in parent.Children)
      {
        r._needUpdate = RenderableUpdateType.Refresh|RenderableUpdateType.Transformation;
        UpdateChildren(r);
      }
    }

    private void GenerateUndoDescription()
    {
      // One item gives its name as the description; any other count gives the count itself, e.g.
      // three items give "3".
      if(datatStore.Count == 1)
      {
        foreach(XItem i in datatStore.Values)
        {
          _UndoDescription = i.Item.Name;          
        }        
      }
      else
      {
        _UndoDescription = datatStore.Count.ToString();        
      }
    }

    private bool FromClipBrd()
    {
      if(!FlexClipboard.ContainsCompatibleData(_graphicsControl.SupportedClipBoardTypeIn,null))            
      {
        return false;
      }

      String filename = FlexClipboard.GetCompatibleFilePath(_graphicsControl.SupportedClipBoardTypeIn,null);            
      if(filename.IsNullOrEmpty())
        return false;

      // A new store per load, so each paste holds only the items from this clipboard file.
      datatStore = new Dictionary<Object,XItem>();

      ControlSceneManager manager;
      {
        IRenderable rplace;
        // The placeholder root for the temporary scene manager is chosen to match the kind of
        // graphics control.
        if(!(_graphicsControl is GraphicsControl_New))
        {
          rplace = new BaseRenderable_NI();
        }
        else
        {
          rplace = new BaseRenderable_New(_graphicsControl);
        }
        manager = new ControlSceneManager(rplace);
      }  

      

      fxr = FileManager.OpenRead(filename,false);
      Dictionary<String,String> rens;
      // rens receives the mapping from the IDs saved in the file to the IDs after loading;
      // Renumber relies on it.
      manager.LoadEntityGraphics(fxr,"clipboard",true,true,out rens);

      Dictionary<String,Matrix4> matrix = new Dictionary<String,Matrix4>();
      foreach(KeyValuePair<String,Object> ctmp in manager.CustomSettings)
      {        
        // Matrix settings are keyed "mtx_" plus an ID, e.g. "mtx_A1" is stored under "A1".
        if(ctmp.Key.StartsWith("mtx_"))
        {
          matrix.Add(ctmp.Key.Replace("mtx_",""),(Matrix4)ctmp.Value);
        }
      }


      
      corrMatrixes = Renumber(matrix,rens);


      _RelSnapshot = new Dictionary<IRenderable,RelSnapshot>();
      // Only direct children of the loaded root become paste items; one that matches the filter is
      // skipped together with its subtree.
      foreach(IRenderable trt in manager.RootRenderable.Children)
      {        
        if(!FilterContains(trt))
        {
          datatStore.Add(trt,new XItem(_parentNode,trt));
          _RelSnapshot = CreateRelationSnaphot(trt,_RelSnapshot,manager);
        }
      }
      Redo();
      
      return true;
    }

    /// <summary>
    /// Re-keys each matrix through ren; a key missing from ren throws KeyNotFoundException, and two
    /// keys mapping to one new ID throw ArgumentException.
    /// </summary>
    private Dictionary<String,Matrix4> Renumber(Dictionary<String,Matrix4> old,Dictionary<String,String> ren)
    {
      Dictionary<String,Matrix4> res = new Dictionary<String,Matrix4>();
      foreach(KeyValuePair<String,Matrix4> itm in old)
      {
        res.Add(ren[itm.Key],itm.Value);
      }
      
      return res;
    }

    /// <summary>
    /// Matches only the exact runtime type, not subclasses; with _checkFilterRecursive set, any
    /// matching descendant also counts as a match.
    /// </summary>
    private bool FilterContains(IRenderable root)
    {
      if(_typeFilter == null || _typeFilter.Count == 0)
        return false;

      

      if(_typeFilter.ContainsKey(root.GetType()))
        return true;                  
      
      if(!_checkFilterRecursive)
        return false;

      foreach(IRenderable chld in root.Children)
      {
        if(FilterContains(chld))
          return true;
      }

      return false;
    }
  }
  
}
