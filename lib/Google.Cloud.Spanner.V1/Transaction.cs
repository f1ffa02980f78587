/*
 * Implements the transaction protobuf messages by driving one generic base class from their
 * descriptors instead of per-field code. Typed properties read and write a dictionary keyed by
 * field number through Get and Set, and Set applies oneof exclusivity and proto3 presence rules.
 * WriteTo and CalculateSize walk the stored entries to produce the wire form.
 * MergeFrom(CodedInputStream) parses that form back and keeps unmatched tags as unknown fields.
 * Clone and MergeFrom(T) reuse that path by serializing the source and parsing its bytes.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Cloud.Spanner.V1 {
  // The IMessage work of the messages below, from their descriptors. A value is kept, by field
  // number, only while it is to be written.
  public abstract class DescriptorMessage<T> : pb::IMessage<T> where T : DescriptorMessage<T>, new() {
    /// <summary>
    /// Holds only bool, ByteString and IMessage values, the kinds the serializers handle; an absent
    /// key means unset or default, so every entry is a field that will be written.
    /// </summary>
    private readonly scg::Dictionary<int, object> values = new scg::Dictionary<int, object>();
    /// <summary>
    /// Stays null until an unmatched tag is read; every member treats null as no unknown data.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    protected abstract pbr::MessageDescriptor MessageType { get; }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return MessageType; }
    }

    /// <summary>
    /// Makes a deep copy: MergeFrom(T) goes through bytes, so no submessage instance is shared with
    /// the original.
    /// </summary>
    public T Clone() {
      T copy = new T();
      copy.MergeFrom((T) this);
      return copy;
    }

    /// <summary>
    /// Unset message fields read as null and unset bools as false; ByteString properties pass
    /// ByteString.Empty as the default, so they never read null.
    /// </summary>
    protected TValue Get<TValue>(int number, TValue empty = default(TValue)) {
      object value;
      return values.TryGetValue(number, out value) ? (TValue) value : empty;
    }

    protected void Set(int number, object value) {
      Set(MessageType.FindFieldByNumber(number), value);
    }

    /// <summary>
    /// Null always unsets. Fields with presence, such as messages and oneof members, keep false or
    /// empty values; other fields keep only non-default values, so defaults are never written.
    /// </summary>
    private void Set(pbr::FieldDescriptor field, object value) {
      // Clearing the whole containing oneof first is what makes setting one member unset the
      // others.
      if (field.RealContainingOneof != null) {
        Clear(field.RealContainingOneof.Index);
      }
      values.Remove(field.FieldNumber);
      // Example: ReturnReadTimestamp = false is dropped and never written, while Strong = false, a
      // oneof member with presence, stays stored and is written.
      if (value != null && (field.HasPresence || !(false.Equals(value) || pb::ByteString.Empty.Equals(value)))) {
        values[field.FieldNumber] = value;
      }
    }

    /// <summary>
    /// Returns the stored member's field number, or 0 for none; Set keeps at most one member
    /// stored. The OneofCase enums are cast from this result, so their values must equal field
    /// numbers.
    /// </summary>
    protected int Case(int oneof) {
      foreach (pbr::FieldDescriptor field in MessageType.Oneofs[oneof].Fields) {
        if (values.ContainsKey(field.FieldNumber)) return field.FieldNumber;
      }
      return 0;
    }

    protected void Clear(int oneof) {
      foreach (pbr::FieldDescriptor field in MessageType.Oneofs[oneof].Fields) {
        values.Remove(field.FieldNumber);
      }
    }

    /// <summary>
    /// Any object that is not a T becomes null here and compares unequal.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as T);
    }

    public bool Equals(T other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Because defaults are never stored, matching counts and matching entries mean matching
      // contents; submessages compare by value through their own Equals.
      if (values.Count != other.values.Count) return false;
      foreach (scg::KeyValuePair<int, object> entry in values) {
        object value;
        if (!other.values.TryGetValue(entry.Key, out value) || !entry.Value.Equals(value)) return false;
      }
      // Two null sets compare equal; unknown data on only one side makes the messages unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      // XOR ignores order, matching the unordered dictionary walk, so equal messages hash alike.
      int hash = 1;
      foreach (scg::KeyValuePair<int, object> entry in values) {
        hash ^= entry.Key ^ entry.Value.GetHashCode();
      }
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Only bool fields use varint; bytes and messages are length-delimited. MergeFrom compares
    /// incoming tags with this, so a known number arriving with another wire type is kept as
    /// unknown.
    /// </summary>
    private static uint Tag(pbr::FieldDescriptor field) {
      return pb::WireFormat.MakeTag(field.FieldNumber, field.FieldType == pbr::FieldType.Bool ? pb::WireFormat.WireType.Varint : pb::WireFormat.WireType.LengthDelimited);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Known fields go out in ascending number order, whatever order they were set in.
      foreach (pbr::FieldDescriptor field in MessageType.Fields.InFieldNumberOrder()) {
        object value;
        if (!values.TryGetValue(field.FieldNumber, out value)) continue;
        output.WriteTag(Tag(field));
        switch (field.FieldType) {
          case pbr::FieldType.Bool:
            output.WriteBool((bool) value);
            break;
          case pbr::FieldType.Bytes:
            output.WriteBytes((pb::ByteString) value);
            break;
          default:
            output.WriteMessage((pb::IMessage) value);
            break;
        }
      }
      // Unknown fields always follow all known ones, so parsed input with unknown data before a
      // known field is reordered on output.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      foreach (scg::KeyValuePair<int, object> entry in values) {
        // Order doesn't matter for a sum, and a bool is always one varint byte, true or false.
        size += pb::CodedOutputStream.ComputeTagSize(entry.Key);
        if (entry.Value is bool) size += 1;
        else if (entry.Value is pb::ByteString) size += pb::CodedOutputStream.ComputeBytesSize((pb::ByteString) entry.Value);
        else size += pb::CodedOutputStream.ComputeMessageSize((pb::IMessage) entry.Value);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    // Protobuf's merge is reading the other's bytes after this message's.
    public void MergeFrom(T other) {
      if (other == null) {
        return;
      }
      // Present fields of other overwrite scalars, submessages merge field by field through
      // MergeFrom(CodedInputStream), and a oneof member from other displaces this message's
      // member; fields absent from other stay. Example: merging MaxStaleness {Nanos 5} into
      // MaxStaleness {Seconds 1} gives Seconds 1, Nanos 5.
      pb::MessageExtensions.MergeFrom(this, pb::MessageExtensions.ToByteArray(other));
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input.
      while ((tag = input.ReadTag()) != 0) {
        pbr::FieldDescriptor field = MessageType.FindFieldByNumber(pb::WireFormat.GetTagFieldNumber(tag));
        // The unknown-field set reads the whole field itself, so the field is kept and later
        // written back by WriteTo.
        if (field == null || tag != Tag(field)) {
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          continue;
        }
        switch (field.FieldType) {
          case pbr::FieldType.Bool:
            // Set applies the setter rules, so a parsed false without presence is dropped and a
            // parsed oneof member replaces the current one.
            Set(field, input.ReadBool());
            break;
          case pbr::FieldType.Bytes:
            Set(field, input.ReadBytes());
            break;
          default:
            // Reusing a stored submessage merges repeated occurrences into it; otherwise a new
            // instance of the descriptor's CLR type is made, which needs a public parameterless
            // constructor.
            pb::IMessage message = Get<pb::IMessage>(field.FieldNumber) ?? (pb::IMessage) global::System.Activator.CreateInstance(field.MessageType.ClrType);
            input.ReadMessage(message);
            Set(field, message);
            break;
        }
      }
    }

  }

  public sealed class TransactionOptions : DescriptorMessage<TransactionOptions> {
    private static readonly pb::MessageParser<TransactionOptions> _parser = new pb::MessageParser<TransactionOptions>(() => new TransactionOptions());
    public static pb::MessageParser<TransactionOptions> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Indices 0, 1 and 2 must map to TransactionOptions, Transaction and TransactionSelector;
      // DescriptorMapsToClasses checks this.
      get { return global::Google.Cloud.Spanner.V1.TransactionReflection.Descriptor.MessageTypes[0]; }
    }
    protected override pbr::MessageDescriptor MessageType { get { return Descriptor; } }

    public global::Google.Cloud.Spanner.V1.TransactionOptions.Types.ReadWrite ReadWrite {
      get { return Get<global::Google.Cloud.Spanner.V1.TransactionOptions.Types.ReadWrite>(1); }
      set { Set(1, value); }
    }

    public global::Google.Cloud.Spanner.V1.TransactionOptions.Types.PartitionedDml PartitionedDml {
      get { return Get<global::Google.Cloud.Spanner.V1.TransactionOptions.Types.PartitionedDml>(3); }
      set { Set(3, value); }
    }

    public global::Google.Cloud.Spanner.V1.TransactionOptions.Types.ReadOnly ReadOnly {
      get { return Get<global::Google.Cloud.Spanner.V1.TransactionOptions.Types.ReadOnly>(2); }
      set { Set(2, value); }
    }

    /// <summary>
    /// Values are field numbers rather than declaration order, because ModeCase casts Case's result
    /// directly.
    /// </summary>
    public enum ModeOneofCase {
      None = 0,
      ReadWrite = 1,
      PartitionedDml = 3,
      ReadOnly = 2,
    }
    public ModeOneofCase ModeCase { get { return (ModeOneofCase) Case(0); } }
    public void ClearMode() { Clear(0); }

    public static class Types {
      public sealed class ReadWrite : DescriptorMessage<ReadWrite> {
        private static readonly pb::MessageParser<ReadWrite> _parser = new pb::MessageParser<ReadWrite>(() => new ReadWrite());
        public static pb::MessageParser<ReadWrite> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
          get { return global::Google.Cloud.Spanner.V1.TransactionOptions.Descriptor.NestedTypes[0]; }
        }
        protected override pbr::MessageDescriptor MessageType { get { return Descriptor; } }
      }

      public sealed class PartitionedDml : DescriptorMessage<PartitionedDml> {
        private static readonly pb::MessageParser<PartitionedDml> _parser = new pb::MessageParser<PartitionedDml>(() => new PartitionedDml());
        public static pb::MessageParser<PartitionedDml> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
          get { return global::Google.Cloud.Spanner.V1.TransactionOptions.Descriptor.NestedTypes[1]; }
        }
        protected override pbr::MessageDescriptor MessageType { get { return Descriptor; } }
      }

      public sealed class ReadOnly : DescriptorMessage<ReadOnly> {
        private static readonly pb::MessageParser<ReadOnly> _parser = new pb::MessageParser<ReadOnly>(() => new ReadOnly());
        public static pb::MessageParser<ReadOnly> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
          get { return global::Google.Cloud.Spanner.V1.TransactionOptions.Descriptor.NestedTypes[2]; }
        }
        protected override pbr::MessageDescriptor MessageType { get { return Descriptor; } }

        /// <summary>
        /// A oneof member: setting it, even to false, selects Strong and clears the other bounds.
        /// </summary>
        public bool Strong {
          get { return Get<bool>(1); }
          set { Set(1, value); }
        }

        public global::Google.Protobuf.WellKnownTypes.Timestamp MinReadTimestamp {
          get { return Get<global::Google.Protobuf.WellKnownTypes.Timestamp>(2); }
          set { Set(2, value); }
        }

        public global::Google.Protobuf.WellKnownTypes.Duration MaxStaleness {
          get { return Get<global::Google.Protobuf.WellKnownTypes.Duration>(3); }
          set { Set(3, value); }
        }

        public global::Google.Protobuf.WellKnownTypes.Timestamp ReadTimestamp {
          get { return Get<global::Google.Protobuf.WellKnownTypes.Timestamp>(4); }
          set { Set(4, value); }
        }

        public global::Google.Protobuf.WellKnownTypes.Duration ExactStaleness {
          get { return Get<global::Google.Protobuf.WellKnownTypes.Duration>(5); }
          set { Set(5, value); }
        }

        public bool ReturnReadTimestamp {
          get { return Get<bool>(6); }
          set { Set(6, value); }
        }

        public enum TimestampBoundOneofCase {
          None = 0,
          Strong = 1,
          MinReadTimestamp = 2,
          MaxStaleness = 3,
          ReadTimestamp = 4,
          ExactStaleness = 5,
        }
        public TimestampBoundOneofCase TimestampBoundCase { get { return (TimestampBoundOneofCase) Case(0); } }
        public void ClearTimestampBound() { Clear(0); }
      }
    }
  }

  public sealed class Transaction : DescriptorMessage<Transaction> {
    private static readonly pb::MessageParser<Transaction> _parser = new pb::MessageParser<Transaction>(() => new Transaction());
    public static pb::MessageParser<Transaction> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Google.Cloud.Spanner.V1.TransactionReflection.Descriptor.MessageTypes[1]; }
    }
    protected override pbr::MessageDescriptor MessageType { get { return Descriptor; } }

    /// <summary>
    /// Setting ByteString.Empty removes the entry, so an empty id is never written.
    /// </summary>
    public pb::ByteString Id {
      get { return Get(1, pb::ByteString.Empty); }
      set { Set(1, value); }
    }

    public global::Google.Protobuf.WellKnownTypes.Timestamp ReadTimestamp {
      get { return Get<global::Google.Protobuf.WellKnownTypes.Timestamp>(2); }
      set { Set(2, value); }
    }
  }

  public sealed class TransactionSelector : DescriptorMessage<TransactionSelector> {
    private static readonly pb::MessageParser<TransactionSelector> _parser = new pb::MessageParser<TransactionSelector>(() => new TransactionSelector());
    public static pb::MessageParser<TransactionSelector> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Google.Cloud.Spanner.V1.TransactionReflection.Descriptor.MessageTypes[2]; }
    }
    protected override pbr::MessageDescriptor MessageType { get { return Descriptor; } }

    public global::Google.Cloud.Spanner.V1.TransactionOptions SingleUse {
      get { return Get<global::Google.Cloud.Spanner.V1.TransactionOptions>(1); }
      set { Set(1, value); }
    }

    public pb::ByteString Id {
      get { return Get(2, pb::ByteString.Empty); }
      set { Set(2, value); }
    }

    public global::Google.Cloud.Spanner.V1.TransactionOptions Begin {
      get { return Get<global::Google.Cloud.Spanner.V1.TransactionOptions>(3); }
      set { Set(3, value); }
    }

    public enum SelectorOneofCase {
      None = 0,
      SingleUse = 1,
      Id = 2,
      Begin = 3,
    }
    public SelectorOneofCase SelectorCase { get { return (SelectorOneofCase) Case(0); } }
    public void ClearSelector() { Clear(0); }
  }

}
