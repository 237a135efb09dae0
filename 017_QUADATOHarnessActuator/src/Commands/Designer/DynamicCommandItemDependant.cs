/*
 * Dynamic command item that also keeps two-way dependency links to other items of the same kind,
 * used to merge and order items before they become commands. Equality is by Item and Data, so two
 * separately created items that describe the same work compare equal.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public class DynamicCommandItemDependant : DynamicCommandItem, IEquatable<DynamicCommandItemDependant>
  {
    private List<DynamicCommandItemDependant> _dependencies;
    private List<DynamicCommandItemDependant> _dependants;

    public DynamicCommandItemDependant(DynamicCommands command, object data) : base(null, command, data)
    {
      _dependants = new List<DynamicCommandItemDependant>();
      _dependencies = new List<DynamicCommandItemDependant>();
    }

    public IEnumerable<DynamicCommandItemDependant> DependsOn 
    {
      get{ return _dependencies; }
    }

    public IEnumerable<DynamicCommandItemDependant> Dependants
    {
      get { return _dependants; }
    }

    public void AddDependency(DynamicCommandItemDependant cmd)
    {
      AddToList(_dependencies, cmd);
    }

    public void AddDependant(DynamicCommandItemDependant cmd)
    {
      AddToList(_dependants, cmd);
    }

    public void ReplaceDependency(DynamicCommandItemDependant what, DynamicCommandItemDependant by)
    {
      ReplaceInList(_dependencies, what, by);
    }

    public void ReplaceDependant(DynamicCommandItemDependant what, DynamicCommandItemDependant by)
    {
      ReplaceInList(_dependants, what, by);
    }

    /// <summary>
    /// Adding is idempotent: an item already in the list, by Equals, is not added again.
    /// </summary>
    private static void AddToList(List<DynamicCommandItemDependant> list, DynamicCommandItemDependant cmd)
    {
      if (!list.Contains(cmd))
      {
        list.Add(cmd);
      }
    }

    /// <summary>
    /// Every match is replaced, with the search continuing after each replaced slot. For example,
    /// [A, B, A] with A replaced by C gives [C, B, C].
    /// </summary>
    private static void ReplaceInList(List<DynamicCommandItemDependant> list, DynamicCommandItemDependant what, DynamicCommandItemDependant by)
    {
      int idx = 0;
      while ((idx = list.IndexOf(what, idx)) >= 0)
      {
        list[idx] = by;
        idx++;
      }
    }

    /// <summary>
    /// Sets both directions at once: master gains slave as a dependant, and slave gains master as a
    /// dependency.
    /// </summary>
    public static void AddXDependency(DynamicCommandItemDependant master, DynamicCommandItemDependant slave)
    {
      master.AddDependant(slave);
      slave.AddDependency(master);
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as DynamicCommandItemDependant);
    }

    public bool Equals(DynamicCommandItemDependant other)
    {
      // If the other item's Data is null, the two items are unequal.
      return other != null &&
             other.Item == this.Item &&
             other.Data != null &&
             other.Data.Equals(this.Data);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public override string ToString()
    {
      return $"[{Command}] data: {Data.ToString()}";
    }
  }
}
