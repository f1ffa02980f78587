/*
 * Exercises the descriptor-driven transaction messages: mapping to classes and reflection access,
 * exact wire bytes and JSON with round trips, oneof replacement and clearing, and which defaults
 * are written. It also covers merge and clone, and keeping input that matches no known field.
 */
using System.Linq;
using Google.Cloud.Spanner.V1;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Xunit;
using ReadOnly = Google.Cloud.Spanner.V1.TransactionOptions.Types.ReadOnly;

public class TransactionTest {
  /// <summary>
  /// Builds a fresh selector on each call, so tests compare independent instances by value.
  /// </summary>
  static TransactionSelector Selector() {
    return new TransactionSelector { Begin = new TransactionOptions { ReadOnly = new ReadOnly { ExactStaleness = new Duration { Seconds = 15 }, ReturnReadTimestamp = true } } };
  }

  [Fact]
  public void DescriptorMapsToClasses() {
    var types = TransactionReflection.Descriptor.MessageTypes;
    Assert.Equal(new[] { typeof(TransactionOptions), typeof(Transaction), typeof(TransactionSelector) }, types.Select(t => t.ClrType));
    Assert.Equal(new[] { typeof(TransactionOptions.Types.ReadWrite), typeof(TransactionOptions.Types.PartitionedDml), typeof(ReadOnly) }, types[0].NestedTypes.Select(t => t.ClrType));
    TransactionSelector selector = Selector();
    // The reflection accessor must return the stored instance itself, and the oneof accessor must
    // report begin as the set case.
    Assert.Same(selector.Begin, TransactionSelector.Descriptor.FindFieldByName("begin").Accessor.GetValue(selector));
    Assert.Equal("begin", TransactionSelector.Descriptor.Oneofs[0].Accessor.GetCaseFieldDescriptor(selector).Name);
  }

  [Fact]
  public void BytesRoundTrip() {
    byte[] bytes = Selector().ToByteArray();
    // Fixed bytes pin the tags and field order from WriteTo; parsing them must give a message
    // equal to a new Selector().
    Assert.Equal("1A0812062A02080F3001", System.Convert.ToHexString(bytes));
    Assert.Equal(Selector(), TransactionSelector.Parser.ParseFrom(bytes));

    var transaction = new Transaction { Id = ByteString.CopyFromUtf8("t1"), ReadTimestamp = new Timestamp { Seconds = 7 } };
    Assert.Equal(transaction, Transaction.Parser.ParseFrom(transaction.ToByteArray()));
  }

  [Fact]
  public void JsonRoundTrip() {
    string json = JsonFormatter.Default.Format(Selector());
    Assert.Equal("{ \"begin\": { \"readOnly\": { \"exactStaleness\": \"15s\", \"returnReadTimestamp\": true } } }", json);
    Assert.Equal(Selector(), JsonParser.Default.Parse<TransactionSelector>(json));
  }

  [Fact]
  public void OneofReplacesAndClears() {
    var readOnly = new ReadOnly { Strong = true };
    // Setting MaxStaleness after Strong replaces it, so Strong reads false; assigning null then
    // leaves no case.
    readOnly.MaxStaleness = new Duration { Seconds = 1 };
    Assert.Equal(ReadOnly.TimestampBoundOneofCase.MaxStaleness, readOnly.TimestampBoundCase);
    Assert.False(readOnly.Strong);
    readOnly.MaxStaleness = null;
    Assert.Equal(ReadOnly.TimestampBoundOneofCase.None, readOnly.TimestampBoundCase);
    readOnly.Strong = true;
    readOnly.ClearTimestampBound();
    // ClearTimestampBound leaves nothing stored, so the message equals a default ReadOnly.
    Assert.Equal(new ReadOnly(), readOnly);
  }

  [Fact]
  public void FalseOneofMemberIsWrittenOtherDefaultsAreNot() {
    // Strong = false survives as a oneof member, ReturnReadTimestamp = false is dropped, and an
    // empty Transaction.Id yields no bytes.
    Assert.Equal("0800", System.Convert.ToHexString(new ReadOnly { Strong = false, ReturnReadTimestamp = false }.ToByteArray()));
    Assert.Equal(ReadOnly.TimestampBoundOneofCase.Strong, ReadOnly.Parser.ParseFrom(new byte[] { 8, 0 }).TimestampBoundCase);
    Assert.Empty(new Transaction { Id = ByteString.Empty }.ToByteArray());
  }

  [Fact]
  public void MergeAndClone() {
    var readOnly = new ReadOnly { MaxStaleness = new Duration { Seconds = 1 }, ReturnReadTimestamp = true };
    ReadOnly copy = readOnly.Clone();
    // MaxStaleness merges field by field to Seconds 1 and Nanos 5, while the clone taken earlier
    // keeps Seconds 1 only.
    readOnly.MergeFrom(new ReadOnly { MaxStaleness = new Duration { Nanos = 5 } });
    Assert.Equal(new ReadOnly { MaxStaleness = new Duration { Seconds = 1, Nanos = 5 }, ReturnReadTimestamp = true }, readOnly);
    Assert.Equal(new Duration { Seconds = 1 }, copy.MaxStaleness);
    // A oneof member in the merged message, even false, displaces MaxStaleness;
    // ReturnReadTimestamp, absent from it, stays.
    readOnly.MergeFrom(new ReadOnly { Strong = false });
    Assert.Equal(new ReadOnly { Strong = false, ReturnReadTimestamp = true }, readOnly);
    Assert.Equal(readOnly.GetHashCode(), readOnly.Clone().GetHashCode());
  }

  [Fact]
  public void UnknownFieldIsKept() {
    byte[] bytes = { 0x0A, 0x01, 0x78, 0x48, 0x01 };
    Transaction transaction = Transaction.Parser.ParseFrom(bytes);
    // Unknown data is written back after known fields and takes part in Equals; both assertions
    // rely on that.
    Assert.Equal(bytes, transaction.ToByteArray());
    Assert.NotEqual(new Transaction { Id = ByteString.CopyFromUtf8("x") }, transaction);
  }
}
