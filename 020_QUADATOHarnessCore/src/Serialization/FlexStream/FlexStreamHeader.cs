/*
 * Maps names to FlexStreamHeaderEntry items and lets a caller fetch the first entry the dictionary
 * enumerates, with its key through name; an empty header yields null and an empty name.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.Serialization.FlexStream {
  [SerializedClass("fxsHeader")]
  public class FlexStreamHeader:Dictionary<String,FlexStreamHeaderEntry> {
    public FlexStreamHeaderEntry GetFirst(out String name) {
      name="";
      var it=this.GetEnumerator();
      if(!it.MoveNext())
        return null;
      var first=it.Current;
      it.Dispose();
      name=first.Key;
      return first.Value;
      }
    }//class FlexStreamHeader
  }//namespace
