using QUADATO.Harness.Common.Persistence;
using System;
using System.IO;

namespace QUADATO.Harness.Core.Serialization.FlexStream {
  [SerializedClass("fxsHeaderEntry")]
  public class FlexStreamHeaderEntry {
    /// <summary>
    /// default value for field SubsequentHeaderEntryRelativeTagPosition
    /// </summary>
    [NonSerialized]
    public const Int32 NoNextReferenceIdValue=-1;
    /// <summary>
    /// default value for field EntryProcessedStatus
    /// </summary>
    [NonSerialized]
    public const Int32 EntryUnusedValue=1;
    /// <summary>
    /// prefix to find FlexStreamHeaderEntry
    /// </summary>
    [NonSerialized]public const String SubsequentHeaderEntryPrefix="@";
    /// <summary>
    /// prefix char in Name
    /// </summary>
    [NonSerialized]public const Char SubsequentHeaderEntryPrefixChar='@';
    /// <summary>
    /// The short names are the persisted field names, so renaming one breaks data that has already
    /// been saved.
    /// </summary>
    [SerializedAttribute("b")]
    public Int32 StartHeaderEntryIndex;
    [SerializedAttribute("l")]
    public Int32 LengthInBytes;
    [SerializedAttribute("lw")]
    public Int32 LengthInHeaderEntries;
    [SerializedAttribute("n")]
    public Int32 SubsequentHeaderEntryReferenceId;
    [SerializedAttribute("u")]
    public Int32 EntryUnused;
    /// <summary>
    /// Kept only in memory. It is rebuilt after loading, not stored.
    /// </summary>
    [NonSerialized]
    public FlexStreamHeaderEntry NextFlexStreamHeaderEntry;
    /// <summary>
    /// creates empty header entry (all properties are set to null)
    /// </summary>
    public FlexStreamHeaderEntry() {
      NextFlexStreamHeaderEntry=null;
      }//ctor
    /// <summary>
    /// creates FlexStreamHeaderEntry having referred binary data in fxsStream
    /// </summary>
    /// <param name="startHeaderEntryIndex">index of the first header entry</param>
    /// <param name="lengtInBytes">length of the referred binary data in the stream in bytes</param>
    /// <param name="sequenceHeaderEntriesLenght">length in header entries</param>
    public FlexStreamHeaderEntry(Int32 startHeaderEntryIndex, Int32 lengtInBytes, Int32 sequenceHeaderEntriesLenght) {
      LengthInBytes=lengtInBytes;
      StartHeaderEntryIndex = startHeaderEntryIndex;
      SubsequentHeaderEntryReferenceId=NoNextReferenceIdValue;
      LengthInHeaderEntries=sequenceHeaderEntriesLenght;
      EntryUnused=0;
      NextFlexStreamHeaderEntry=null;
      }//ctor
    public override String ToString() {
        return String.Format("StartHeaderEntryIndex={0}; LengthInBytes={1}; SubsequentHeaderEntryReferenceId={2}; IsUnused={3}",
        StartHeaderEntryIndex,LengthInBytes,SubsequentHeaderEntryReferenceId,IsUnused);
      }
    /// <summary>
    /// returns true, if this header entry is marked as unused
    /// </summary>
    public Boolean IsUnused {
      get { return EntryUnused==EntryUnusedValue; }
      }//prop

    /// <summary>
    /// Writes this FlexStreamHeaderEntry to given BinaryWriter.
    /// </summary>
    /// <param name="bw">Reference to the BinaryWriter</param>
    /// <param name="name"></param>
    public void BinarySerialize(BinaryWriter bw,String name) {
      bw.Write(name);
      bw.Write(this.StartHeaderEntryIndex);
      bw.Write(this.LengthInBytes);
      bw.Write(this.LengthInHeaderEntries);
      bw.Write(this.SubsequentHeaderEntryReferenceId);
      bw.Write(this.EntryUnused);
      }//func
    /// <summary>
    /// Reads this FlexStreamHeaderEntry to given BinaryReader.
    /// </summary>
    /// <param name="br">Reference to the BinaryReader</param>
    /// <returns></returns>
    public String BinaryDeSerialize(BinaryReader br) {
      String Name = br.ReadString();
      this.StartHeaderEntryIndex = br.ReadInt32();
      this.LengthInBytes = br.ReadInt32();
      this.LengthInHeaderEntries = br.ReadInt32();
      this.SubsequentHeaderEntryReferenceId = br.ReadInt32();
      this.EntryUnused = br.ReadInt32();
      return Name;
      }//func

    }//class FlexStreamHeaderEntry
  }//namespace
