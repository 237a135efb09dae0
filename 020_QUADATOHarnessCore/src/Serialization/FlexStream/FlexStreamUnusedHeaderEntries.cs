using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.Serialization.FlexStream {
  /// <summary>
  /// contains unused FlexStreamHeaderEntry items - keys are StartHeaderEntryIndex
  /// </summary>
  public class FlexStreamUnusedHeaderEntries:SortedList<int,FlexStreamHeaderEntry> {
    /// <summary>
    /// adds header entry to the pool of unused header entries
    /// </summary>
    /// <param name="Head"></param>
    public void Add(ref FlexStreamHeaderEntry Head) {
      int key;
      // Neighbours are merged only when they sit exactly end to start. Overlapping ranges are not
      // detected.
      int startKey=Head.StartHeaderEntryIndex;
      key=Head.StartHeaderEntryIndex+Head.LengthInHeaderEntries;
      //can we glue this header entry with another?
      if(Keys.Contains(key)) {
          // The following free block, starting where this one ends, is absorbed. Example: 4+3=7
          // joined with a block at 7 of length 2 gives 4 with length 5.
          Head.LengthInHeaderEntries+=this[key].LengthInHeaderEntries;
          Remove(key);
          }
      // Throws ArgumentException if a free entry with the same start is already pooled.
      Add(startKey,Head);
      key=Keys.IndexOf(startKey);
      // When there is no predecessor, Head stays as the stored merged entry.
      if(key<1)
        return;
      var prevHead=Values[key-1];
      var prevKey=Keys[key-1];
      // Example: the block before starts at 1 with length 3, ending at 4, so it absorbs the block
      // at 4.
      if(prevHead.StartHeaderEntryIndex+prevHead.LengthInHeaderEntries==Head.StartHeaderEntryIndex) {
        prevHead.LengthInHeaderEntries+=Head.LengthInHeaderEntries;
        Remove(startKey);
        // The caller's reference is redirected to the surviving entry, so later changes affect the
        // pooled object.
        Head= prevHead;
        }//used for gluing - prepare as reference
      }//func
    }//class
  }//namespace
