/*
 * Converts enum values between the public data model types and the native service types. The
 * group, placeholder and docking methods cast the numeric value straight across, so both enums
 * must use the same numbers for matching members. Location insert modes and the numeric function
 * group and hierarchy ids are chosen through switches, each with a fallback for unlisted input.
 * Every method is static and keeps no state.
 */
using System;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Enums;
using Quadato.DorvaLix.DataModel.Graphics;

namespace Quadato.DorvaLix.DataModel
{
  internal class EnumTranslator
  {
    /// <summary>
    /// A C# enum cast does not validate. A source number with no matching member becomes an
    /// undefined GroupType with that same number, while a source value of 4 becomes PageFooter only
    /// because that member is 4.
    /// </summary>
    public static PlaceHolderText.Enums.GroupType TranslateGroupType(DMPlaceHolderText.GroupType eSource)
    {
      return (PlaceHolderText.Enums.GroupType)eSource;
    }
    
    public static PlaceHolderText.Enums.Type TranslatePlaceHolderType(DMPlaceHolderText.PlaceHolderType eSource)
    {
      return (PlaceHolderText.Enums.Type)eSource;
    }
    
    /// <summary>
    /// ToTextDockingDirection and ToDmgDockingStyle are inverse casts, so a round trip through both
    /// returns the original number.
    /// </summary>
    public static TextBase.TextDockingDirection ToTextDockingDirection(DmgDockingStyle eSource)
    {
      return (TextBase.TextDockingDirection)eSource;
    }
    
    public static DmgDockingStyle ToDmgDockingStyle(TextBase.TextDockingDirection eSource)
    {
      return (DmgDockingStyle)eSource;
    }
    
    public static EsLocationService.ELocationInsertMode TranslateRelativePosition(Quadato.DorvaLix.DataModel.Project.LocationRelativePosition eSource)
    {
      // Any value other than Before (the default) or After falls through to the End insert mode.
      EsLocationService.ELocationInsertMode target = EsLocationService.ELocationInsertMode.LocationInsertMode_End;
      switch (eSource)
      {
        case Quadato.DorvaLix.DataModel.Project.LocationRelativePosition.Before:
        {
          target = EsLocationService.ELocationInsertMode.LocationInsertMode_Default;
          break;
        }
        // After gives the same End mode the fallback already holds, so only Before changes the
        // result.
        case Quadato.DorvaLix.DataModel.Project.LocationRelativePosition.After:
        {
          target = EsLocationService.ELocationInsertMode.LocationInsertMode_End;
          break;
        }
      }
      return target;
    }
    
    public static EsLocationService.ELocationInsertMode TranslateSortOrder(Quadato.DorvaLix.DataModel.Project.LocationSortOrder eSource)
    {
      // Any value other than Back (the default) or Alphabetic falls through to NoOrder, which is the
      // same result as Back.
      EsLocationService.ELocationInsertMode target = EsLocationService.ELocationInsertMode.LocationInsertMode_NoOrder;
      switch (eSource)
      {
        case Quadato.DorvaLix.DataModel.Project.LocationSortOrder.Back:
        {
          target = EsLocationService.ELocationInsertMode.LocationInsertMode_NoOrder;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.LocationSortOrder.Alphabetic:
        {
          target = EsLocationService.ELocationInsertMode.LocationInsertMode_Alphabetical;
          break;
        }
      }
      return target;
    }
    
    public static ushort GetFunctionGroupId(Quadato.DorvaLix.DataModel.Project.FunctionGroup eSource)
    {
      // Any function group not listed below returns this 0 unchanged.
      ushort target = 0;
      switch (eSource)
      {
        case Quadato.DorvaLix.DataModel.Project.FunctionGroup.Page:
        {
          // Each case returns a fixed id. The ids are not in declaration order, so a new group
          // needs its own explicit case.
          target = 10070;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.FunctionGroup.Common:
        {
          target = 10075;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.FunctionGroup.Terminal:
        {
          target = 10079;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.FunctionGroup.Plug:
        {
          target = 10080;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.FunctionGroup.BlackBox:
        {
          target = 10076;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.FunctionGroup.Cable:
        {
          target = 10081;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.FunctionGroup.InterruptionPoint:
        {
          target = 10071;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.FunctionGroup.Bus:
        {
          target = 10073;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.FunctionGroup.Fluid:
        {
          target = 10083;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.FunctionGroup.FluidDistributor:
        {
          target = 10084;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.FunctionGroup.MechanicalDevice:
        {
          target = 10086;
          break;
        }
      }
      return target;
    }
    
    /// <summary>
    /// Works like GetFunctionGroupId, but the 0 for unlisted values comes from an explicit default
    /// branch. The listed hierarchies map to 10001 through 10007 in declaration order.
    /// </summary>
    public static ushort GetHierarchyId(Quadato.DorvaLix.DataModel.Project.Hierarchy eSource)
    {
      ushort target;
      switch (eSource)
      {
        case Quadato.DorvaLix.DataModel.Project.Hierarchy.Functional:
        {
          target = 10001;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.Hierarchy.Plant:
        {
          target = 10002;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.Hierarchy.Place:
        {
          target = 10003;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.Hierarchy.Location:
        {
          target = 10004;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.Hierarchy.Installation:
        {
          target = 10005;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.Hierarchy.Document:
        {
          target = 10006;
          break;
        }
        case Quadato.DorvaLix.DataModel.Project.Hierarchy.UserDef:
        {
          target = 10007;
          break;
        }
        default:
        {
          target = 0;
          break;
        }
      }
      return target;
    }
  }
}
