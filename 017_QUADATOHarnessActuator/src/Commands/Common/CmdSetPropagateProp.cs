/*
 * Undoable command that sets one property value on a set of root renderables and, when
 * propagating, on every node their ForEachExcl visits. Execute records each node's current value
 * once per ID in _dict, then applies the new value through Redo and finishes; Undo writes the
 * recorded values back. Subclasses supply the read and write for color, transparency, line
 * pattern, line width or any delegate pair. Nodes implementing IPropagatePropStopper can refuse a
 * named property.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Actuator.Commands.Common
{
  public abstract class CmdSetPropagateProp<T> : BasePointCommand
  {
    public CmdSetPropagateProp(IEnumerable<IRenderable> roots, T prop, IGraphicsControl ctr, bool propagate, string propName = "") : base(ctr, null)
    {
      // The roots are copied into a new list, so later changes to the caller's sequence do not
      // alter which roots the command touches.
      _roots = new List<IRenderable>(roots);
      _prop = prop;
      _dict = new Dictionary<string, T>();
      _propagate = propagate;
      _repeatable = false;
      _render = true;
      _propName = propName;
    }

    public override void Execute()
    {
      foreach (var root in _roots)
      {
        // Recording only when an ID is absent keeps the first value seen: a node reached from two
        // roots, or a second Execute, does not overwrite the original with an already changed
        // value.
        if (!_dict.ContainsKey(root.ID))
        {
          _dict[root.ID] = GetProp(root);
        }

        if (_propagate)
        {
          root.ForEachExcl(b =>
          {
            if (!_dict.ContainsKey(b.ID)) //first passing there ..
            {
              _dict[b.ID] = GetProp(b);
            }
          });
        }
      }

      base.Execute();
      Redo();
      Finish();
    }

    public override void Undo()
    {
      base.Undo();

      foreach (var root in _roots)
      {
        // Execute always records every root, so this lookup relies on Execute having run first.
        SetPropEx(root, _dict[root.ID]);

        if (_propagate)
        {
          root.ForEachExcl(b =>
          {
            // Only nodes recorded at Execute time are restored; nodes that appeared under the root
            // later keep the value Redo gave them.
            if (_dict.ContainsKey(b.ID))
            {
              SetPropEx(b, _dict[b.ID]);
            }
          });
        }
      }

      RenderControl();
    }

    public override void Redo()
    {
      base.Redo();
      foreach (var root in _roots)
      {
        // Every visited node gets the same value, except nodes that SetPropEx skips because they
        // refuse the property.
        SetPropEx(root, _prop);

        if (_propagate)
        {
          root.ForEachExcl(b =>
          {
            SetPropEx(b, _prop);
          });
        }
      }

      RenderControl();
    }

    /// <summary>
    /// We use an id -> prop dictionary to avoid multiple adding of one core in case of multiple selection (where cores are already member selection)
    /// </summary>
    protected Dictionary<string, T> _dict;
    protected List<IRenderable> _roots;

    protected T _prop;
    protected string _propName;

    /// <summary>
    /// Returns default(T) for an unknown ID, e.g. 0 for transparency or null for CmdSetWidth.
    /// </summary>
    public T GetOriginalValue(string id)
    {
      _dict.TryGetValue(id, out T result);
      return result;
    }

    /// <summary>
    /// Returns a copy, so callers cannot change the recorded originals.
    /// </summary>
    public Dictionary<string, T> OriginalValueDictionary() => new Dictionary<string, T>(_dict);
    protected bool _propagate = true;
    /// <summary>
    /// Read in Execute, Undo and Redo, so changing it between them changes which nodes are
    /// recorded, restored or set.
    /// </summary>
    public bool Propagate { get => _propagate; set => _propagate = value; }

    /// <summary>
    /// Releases the recorded values and root references before the base disposal.
    /// </summary>
    public override void Dispose()
    {
      _dict.Clear();
      _roots.Clear();

      base.Dispose();
    }
    protected abstract T GetProp(IRenderable rndr);
    protected abstract void SetProp(IRenderable rndr, T value);
    void SetPropEx(IRenderable rndr, T value)
    {
      // A stopper is consulted only when a property name was given; with an empty name every node
      // is set.
      if (rndr is IPropagatePropStopper && !_propName.IsNullOrWhiteSpace() && !(rndr as IPropagatePropStopper).CanSetProp(_propName))
      {
        return;
      }
      SetProp(rndr, value);
    }
  }

  public class CmdSetColor : CmdSetPropagateProp<FlexColor>
  {
    public CmdSetColor(IEnumerable<IRenderable> roots, FlexColor color, IGraphicsControl ctr, bool propagate) : base(roots, color, ctr, propagate, "color")
    {
    }
    protected override FlexColor GetProp(IRenderable rndr) => rndr.Color;
    protected override void SetProp(IRenderable rndr, FlexColor value) => rndr.Color = value;
    public override object Clone() => new CmdSetColor(_roots, _prop, _graphicsControl, _propagate);
  }

  public class CmdSetColorTransparency : CmdSetPropagateProp<float>
  {
    public CmdSetColorTransparency(IEnumerable<IRenderable> roots, float transparency, IGraphicsControl ctr, bool propagate) : base(roots, transparency, ctr, propagate, "transparency")
    {
    }
    protected override float GetProp(IRenderable rndr) => rndr.Transparency;
    protected override void SetProp(IRenderable rndr, float value) => rndr.Transparency = value;
    public override object Clone() => new CmdSetColorTransparency(_roots, _prop, _graphicsControl, _propagate);
  }

  public class CmdSetPattern : CmdSetPropagateProp<LPattern>
  {
    public CmdSetPattern(IEnumerable<IRenderable> roots, LPattern pattern, IGraphicsControl ctr, bool propagate) : base(roots, pattern, ctr, propagate, "pattern")
    {
    }
    /// <summary>
    /// Nodes without line styling record Solid and ignore the setter, so Undo leaves them as they
    /// are.
    /// </summary>
    protected override LPattern GetProp(IRenderable rndr) => (rndr is ILineGraphTypeRenderable) ? (rndr as ILineGraphTypeRenderable).Pattern : LPattern.Solid;
    protected override void SetProp(IRenderable rndr, LPattern value) { if (rndr is ILineGraphTypeRenderable) { (rndr as ILineGraphTypeRenderable).Pattern = value; } }
    public override object Clone() => new CmdSetPattern(_roots, _prop, _graphicsControl, _propagate);
  }

  public class CmdSetWidth : CmdSetPropagateProp<ValueHolder>
  {
    public CmdSetWidth(IEnumerable<IRenderable> roots, ValueHolder widthVH, IGraphicsControl ctr, bool propagate) : base(roots, widthVH, ctr, propagate, "width")
    {
    }
    /// <summary>
    /// Non-line nodes record null, which the setter then ignores for them.
    /// </summary>
    protected override ValueHolder GetProp(IRenderable rndr) => (rndr is ILineGraphTypeRenderable) ? (rndr as ILineGraphTypeRenderable).Width_VH : null;
    protected override void SetProp(IRenderable rndr, ValueHolder value) { if (rndr is ILineGraphTypeRenderable) { (rndr as ILineGraphTypeRenderable).Width_VH = value; } }
    public override object Clone() => new CmdSetWidth(_roots, _prop, _graphicsControl, _propagate);
  }

  public class CmdSetPropagatePropGeneric<T> : CmdSetPropagateProp<T>
  {
    /// <summary>
    /// Always propagates, and Clone passes on the same delegates and property name.
    /// </summary>
    public CmdSetPropagatePropGeneric(IEnumerable<IRenderable> roots, T prop, IGraphicsControl ctr, Func<IRenderable, T> getter, Action<IRenderable, T> setter, string propName) : base(roots, prop, ctr, true, propName)
    {
      _getter = getter;
      _setter = setter;
    }

    public override object Clone() => new CmdSetPropagatePropGeneric<T>(_roots, _prop, _graphicsControl, _getter, _setter, _propName);
    protected override T GetProp(IRenderable rndr) => _getter(rndr);
    protected override void SetProp(IRenderable rndr, T value) => _setter(rndr, value);

    Func<IRenderable, T> _getter;
    Action<IRenderable, T> _setter;
  }
}
