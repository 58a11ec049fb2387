/*
 * Describes the event configuration schema and the EventConfig message, which holds one event's
 * id, display order, key, unlock level, upcoming flag, a float extra parameter and the two strings
 * Task and Rebirth. EventConfigReflection builds the schema's file descriptor once, and
 * EventConfig reads its own message descriptor from that by index. EventConfig encodes to and
 * decodes from the protobuf wire format. WriteTo and CalculateSize skip the same default-valued
 * fields, so the computed size matches the bytes written. Tags the decoder does not recognize are
 * kept in _unknownFields and written back out, so they survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

public static partial class EventConfigReflection {

  #region Descriptor
  /// <summary>
  /// The descriptor is assigned in the static constructor, which the runtime completes before this
  /// getter first returns.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The embedded Base64 text is decoded into serialized descriptor bytes and turned into a
  /// FileDescriptor a single time for the whole process.
  /// </summary>
  static EventConfigReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChFFdmVudENvbmZpZy5wcm90byKIAQoLRXZlbnRDb25maWcSCgoCaWQYASAB",
          "KAUSDQoFb3JkZXIYAiABKAUSCwoDa2V5GAMgASgJEhMKC3VubG9ja0xldmVs",
          "GAQgASgFEg4KBmlzU29vbhgFIAEoCBINCgVleHRyYRgGIAEoAhIMCgR0YXNr",
          "GAcgASgJEg8KB3JlYmlydGgYCCABKAkiYQoPRXZlbnRUYXNrQ29uZmlnEiYK",
          "BnRhcmdldBgBIAEoCzIWLkV2ZW50VGFza1RhcmdldENvbmZpZxImCgZyZXdh",
          "cmQYAiABKAsyFi5FdmVudFRhc2tSZXdhcmRDb25maWciJQoVRXZlbnRUYXNr",
          "VGFyZ2V0Q29uZmlnEgwKBHRpbWUYASABKAUijAEKFUV2ZW50VGFza1Jld2Fy",
          "ZENvbmZpZxITCgtodW1hbk91dHB1dBgBIAEoAhISCgpodW1hblNwZWVkGAIg",
          "ASgCEhIKCmh1bWFuQ291bnQYAyABKAUSFwoPZGlzYXN0ZXJTVElSYXRlGAQg",
          "ASgCEgwKBHRpbWUYBSABKAISDwoHYWRzUmF0ZRgGIAEoAiK3AQoSRXZlbnRS",
          "ZWJpcnRoQ29uZmlnEhMKC2FwcGVhckxldmVsGAEgASgFEjMKC3RhcmdldExl",
          "dmVsGAIgASgLMh4uRXZlbnRSZWJpcnRoVGFyZ2V0TGV2ZWxDb25maWcSCwoD",
          "Z2VtGAMgASgFEhcKD2h1bWFuT3V0cHV0UmF0ZRgEIAEoAhIxCgp0YWtlRWZm",
          "ZWN0GAUgASgLMh0uRXZlbnRSZWJpcnRoVGFrZUVmZmVjdENvbmZpZyI8Ch1F",
          "dmVudFJlYmlydGhUYXJnZXRMZXZlbENvbmZpZxIMCgRiYXNlGAEgASgFEg0K",
          "BWV4dHJhGAIgASgFImEKHEV2ZW50UmViaXJ0aFRha2VFZmZlY3RDb25maWcS",
          "EQoJc2tpcENvdW50GAEgASgFEhAKCGR1cmF0aW9uGAIgASgCEg8KB2FkQ291",
          "bnQYAyABKAUSCwoDZ2VtGAQgASgFIo0CCg9FdmVudENvbmZpZ1Jvb3QSHAoG",
          "ZXZlbnRzGAEgAygLMgwuRXZlbnRDb25maWcSKAoEdGFzaxgCIAMoCzIaLkV2",
          "ZW50Q29uZmlnUm9vdC5UYXNrRW50cnkSLgoHcmViaXJ0aBgDIAMoCzIdLkV2",
          "ZW50Q29uZmlnUm9vdC5SZWJpcnRoRW50cnkaPQoJVGFza0VudHJ5EgsKA2tl",
          "eRgBIAEoCRIfCgV2YWx1ZRgCIAEoCzIQLkV2ZW50VGFza0NvbmZpZzoCOAEa",
          "QwoMUmViaXJ0aEVudHJ5EgsKA2tleRgBIAEoCRIiCgV2YWx1ZRgCIAEoCzIT",
          "LkV2ZW50UmViaXJ0aENvbmZpZzoCOAFiBnByb3RvMw=="));
    // The empty array means the descriptor imports no other files. Each GeneratedClrTypeInfo pairs
    // a CLR type and its parser with property names in field order. The entries follow the
    // descriptor's message order, which is why EventConfig can look itself up as MessageTypes[0].
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::EventConfig), global::EventConfig.Parser, new[]{ "Id", "Order", "Key", "UnlockLevel", "IsSoon", "Extra", "Task", "Rebirth" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::EventTaskConfig), global::EventTaskConfig.Parser, new[]{ "Target", "Reward" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::EventTaskTargetConfig), global::EventTaskTargetConfig.Parser, new[]{ "Time" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::EventTaskRewardConfig), global::EventTaskRewardConfig.Parser, new[]{ "HumanOutput", "HumanSpeed", "HumanCount", "DisasterSTIRate", "Time", "AdsRate" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::EventRebirthConfig), global::EventRebirthConfig.Parser, new[]{ "AppearLevel", "TargetLevel", "Gem", "HumanOutputRate", "TakeEffect" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::EventRebirthTargetLevelConfig), global::EventRebirthTargetLevelConfig.Parser, new[]{ "Base", "Extra" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::EventRebirthTakeEffectConfig), global::EventRebirthTakeEffectConfig.Parser, new[]{ "SkipCount", "Duration", "AdCount", "Gem" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::EventConfigRoot), global::EventConfigRoot.Parser, new[]{ "Events", "Task", "Rebirth" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, })
        }));
  }
  #endregion

}
#region Messages
public sealed partial class EventConfig : pb::IMessage<EventConfig>
{
  /// <summary>
  /// The parser's factory creates an empty EventConfig and then merges the input into it, so absent
  /// fields keep their defaults.
  /// </summary>
  private static readonly pb::MessageParser<EventConfig> _parser = new pb::MessageParser<EventConfig>(() => new EventConfig());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged. Equals, GetHashCode, WriteTo and
  /// CalculateSize all treat null as "no unknown fields".
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<EventConfig> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 depends on EventConfig being the first entry registered in EventConfigReflection.
    get { return global::EventConfigReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EventConfig() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EventConfig(EventConfig other) : this() {
    // Numbers and immutable strings are copied directly. The unknown fields go through
    // UnknownFieldSet.Clone instead of sharing the source's reference.
    id_ = other.id_;
    order_ = other.order_;
    key_ = other.key_;
    unlockLevel_ = other.unlockLevel_;
    isSoon_ = other.isSoon_;
    extra_ = other.extra_;
    task_ = other.task_;
    rebirth_ = other.rebirth_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EventConfig Clone() {
    return new EventConfig(this);
  }

  /// <summary>
  /// Wire tag for field 1 with varint encoding is (1 &lt;&lt; 3) | 0 = 8, the value WriteTo emits
  /// and MergeFrom matches.
  /// </summary>
  public const int IdFieldNumber = 1;
  private int id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  public const int OrderFieldNumber = 2;
  private int order_;
  /// <summary>
  /// 事件显示顺序
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Order {
    get { return order_; }
    set {
      order_ = value;
    }
  }

  public const int KeyFieldNumber = 3;
  /// <summary>
  /// The string fields start as "" and their setters reject null through CheckNotNull, which throws
  /// ArgumentNullException, so Length checks elsewhere never see null.
  /// </summary>
  private string key_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Key {
    get { return key_; }
    set {
      key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int UnlockLevelFieldNumber = 4;
  private int unlockLevel_;
  /// <summary>
  /// 解锁关卡
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int UnlockLevel {
    get { return unlockLevel_; }
    set {
      unlockLevel_ = value;
    }
  }

  public const int IsSoonFieldNumber = 5;
  private bool isSoon_;
  /// <summary>
  /// 即将到来
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsSoon {
    get { return isSoon_; }
    set {
      isSoon_ = value;
    }
  }

  public const int ExtraFieldNumber = 6;
  /// <summary>
  /// Written as a fixed 32-bit value (wire type 5), so a non-zero Extra always takes 4 bytes after
  /// its tag.
  /// </summary>
  private float extra_;
  /// <summary>
  /// 额外参数
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float Extra {
    get { return extra_; }
    set {
      extra_ = value;
    }
  }

  public const int TaskFieldNumber = 7;
  private string task_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Task {
    get { return task_; }
    set {
      task_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int RebirthFieldNumber = 8;
  private string rebirth_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Rebirth {
    get { return rebirth_; }
    set {
      rebirth_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as EventConfig);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(EventConfig other) {
    // A null argument is unequal and the same reference is equal, before any field is compared.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    if (Order != other.Order) return false;
    if (Key != other.Key) return false;
    if (UnlockLevel != other.UnlockLevel) return false;
    if (IsSoon != other.IsSoon) return false;
    // Floats are compared by bit pattern rather than ==, so a NaN equals an identical NaN here.
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Extra, other.Extra)) return false;
    if (Task != other.Task) return false;
    if (Rebirth != other.Rebirth) return false;
    // The static object.Equals treats two null unknown-field sets as equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Each field mixes in only when it is non-default, matching the encoding rules. An instance
    // with all defaults and no unknown fields hashes to 1.
    int hash = 1;
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Order != 0) hash ^= Order.GetHashCode();
    if (Key.Length != 0) hash ^= Key.GetHashCode();
    if (UnlockLevel != 0) hash ^= UnlockLevel.GetHashCode();
    if (IsSoon != false) hash ^= IsSoon.GetHashCode();
    if (Extra != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Extra);
    if (Task.Length != 0) hash ^= Task.GetHashCode();
    if (Rebirth.Length != 0) hash ^= Rebirth.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces the JSON diagnostic form, which includes every field that is set.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Default values (0, "", false) are not written. A reader decodes missing fields back as the
    // same defaults.
    if (Id != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Id);
    }
    if (Order != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Order);
    }
    if (Key.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(Key);
    }
    if (UnlockLevel != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(UnlockLevel);
    }
    if (IsSoon != false) {
      output.WriteRawTag(40);
      output.WriteBool(IsSoon);
    }
    if (Extra != 0F) {
      // 53 = (6 << 3) | 5, field 6 as fixed 32-bit.
      output.WriteRawTag(53);
      output.WriteFloat(Extra);
    }
    if (Task.Length != 0) {
      // 58 = (7 << 3) | 2, field 7 as a length-delimited string.
      output.WriteRawTag(58);
      output.WriteString(Task);
    }
    if (Rebirth.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(Rebirth);
    }
    if (_unknownFields != null) {
      // Unknown fields are appended after the known ones, so data this type cannot interpret is
      // passed through.
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must test exactly the conditions WriteTo tests, or the reported size and the written bytes
    // disagree. Every tag costs 1 byte because all field numbers are below 16.
    int size = 0;
    if (Id != 0) {
      // For example, Id 300 needs a 2-byte varint, giving 3 bytes with its tag. A negative int32
      // takes 10 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Order != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Order);
    }
    if (Key.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
    }
    if (UnlockLevel != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(UnlockLevel);
    }
    if (IsSoon != false) {
      // One tag byte plus one varint byte for true.
      size += 1 + 1;
    }
    if (Extra != 0F) {
      size += 1 + 4;
    }
    if (Task.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Task);
    }
    if (Rebirth.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Rebirth);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(EventConfig other) {
    // Merging from null changes nothing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset a field back to 0, "" or
    // false.
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Order != 0) {
      Order = other.Order;
    }
    if (other.Key.Length != 0) {
      Key = other.Key;
    }
    if (other.UnlockLevel != 0) {
      UnlockLevel = other.UnlockLevel;
    }
    if (other.IsSoon != false) {
      IsSoon = other.IsSoon;
    }
    if (other.Extra != 0F) {
      Extra = other.Extra;
    }
    if (other.Task.Length != 0) {
      Task = other.Task;
    }
    if (other.Rebirth.Length != 0) {
      Rebirth = other.Rebirth;
    }
    // Unknown fields from both messages are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed below lands here. This includes a known field number sent with
          // another wire type, such as field 1 as fixed64 (tag 9).
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // If a tag repeats, the later value overwrites the earlier one.
          Id = input.ReadInt32();
          break;
        }
        case 16: {
          Order = input.ReadInt32();
          break;
        }
        case 26: {
          Key = input.ReadString();
          break;
        }
        case 32: {
          UnlockLevel = input.ReadInt32();
          break;
        }
        case 40: {
          IsSoon = input.ReadBool();
          break;
        }
        case 53: {
          Extra = input.ReadFloat();
          break;
        }
        case 58: {
          Task = input.ReadString();
          break;
        }
        case 66: {
          Rebirth = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion

#endregion Designer generated code
