/*
 * Defines a protocol buffer message that holds an integer Id (field 1) and a repeated list of
 * ObjectKeyCount entries (field 2), and keeps any fields it does not recognise. The static parser
 * creates empty instances, which MergeFrom(CodedInputStream) fills tag by tag. CalculateSize and
 * WriteTo walk the same fields in the same order, so the size reported matches the bytes written.
 * Clone, Equals and GetHashCode each cover Id, List and the unknown fields together.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
public sealed class CostConfig : pb::IMessage<CostConfig>, pb::IMessage {
  private static readonly pb::MessageParser<CostConfig> _parser = new pb::MessageParser<CostConfig>(() => new CostConfig());
  /// <summary>
  /// Stays null until MergeFrom reads an unhandled tag or merges another message's unknown fields;
  /// WriteTo, CalculateSize and GetHashCode check it for null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<CostConfig> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::CostConfigReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CostConfig() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CostConfig(CostConfig other) : this() {
    id_ = other.id_;
    // The list is cloned rather than shared, so editing the copy's List leaves the source message
    // untouched.
    list_ = other.list_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CostConfig Clone() {
    return new CostConfig(this);
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  /// <summary>
  /// Zero is the proto3 default, which WriteTo and CalculateSize skip, so an Id of 0 is not
  /// serialized and reads back as 0.
  /// </summary>
  private int id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "List" field.</summary>
  public const int ListFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field number 2 with wire type 2 (length-delimited): 2 &lt;&lt; 3 | 2 = 18. Each
  /// entry is written as its own tag plus a length-prefixed ObjectKeyCount.
  /// </summary>
  private static readonly pb::FieldCodec<global::ObjectKeyCount> _repeated_list_codec
      = pb::FieldCodec.ForMessage(18, global::ObjectKeyCount.Parser);
  private readonly pbc::RepeatedField<global::ObjectKeyCount> list_ = new pbc::RepeatedField<global::ObjectKeyCount>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::ObjectKeyCount> List {
    get { return list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as CostConfig);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(CostConfig other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    if(!list_.Equals(other.list_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (Id != 0) hash ^= Id.GetHashCode();
    hash ^= list_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Id != 0) {
      // Tag 8 is field 1 with wire type 0 (varint): 1 << 3 | 0 = 8.
      output.WriteRawTag(8);
      output.WriteInt32(Id);
    }
    list_.WriteTo(output, _repeated_list_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Id != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    size += list_.CalculateSize(_repeated_list_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(CostConfig other) {
    if (other == null) {
      return;
    }
    // A zero Id in other counts as unset and does not overwrite this Id, while list entries are
    // appended: merging {Id 5, [a]} into {Id 3, [b]} gives {Id 5, [b, a]}.
    if (other.Id != 0) {
      Id = other.Id;
    }
    list_.Add(other.list_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. Unrecognised tags are kept in
    // _unknownFields, so WriteTo writes them back out.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          Id = input.ReadInt32();
          break;
        }
        case 18: {
          list_.AddEntriesFrom(input, _repeated_list_codec);
          break;
        }
      }
    }
  }

  public const int EmptyCostId = 1;
  public global::ObjectKeyCount FirstCost {
    // Requires at least one entry in List; indexing an empty RepeatedField throws.
    get { return List[0]; }
  }

}

#endregion Designer generated code
