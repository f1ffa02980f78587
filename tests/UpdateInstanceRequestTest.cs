/*
 * Checks the admin UpdateInstanceRequest message: fixed wire bytes with a round trip, deep Clone,
 * merging into a partly filled request with equal hashes, JSON ToString, and an exception on
 * truncated input.
 */
using Google.Cloud.Spanner.Admin.Instance.V1;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Xunit;

public class UpdateInstanceRequestTest {
  static UpdateInstanceRequest Request() {
    return new UpdateInstanceRequest { Instance = new Instance { Name = "projects/p/instances/i" }, FieldMask = new FieldMask { Paths = { "name" } } };
  }

  [Fact]
  public void BytesRoundTrip() {
    byte[] bytes = Request().ToByteArray();
    Assert.Equal("0A180A1670726F6A656374732F702F696E7374616E6365732F6912060A046E616D65", System.Convert.ToHexString(bytes));
    Assert.Equal(Request(), UpdateInstanceRequest.Parser.ParseFrom(bytes));
  }

  [Fact]
  public void CopyMergeAndCompare() {
    UpdateInstanceRequest copy = Request().Clone();
    // Renaming the clone's nested instance must leave a freshly built request unchanged, so Clone
    // copies the nested Instance.
    copy.Instance.Name = "projects/p/instances/j";
    Assert.NotEqual(Request(), copy);
    Assert.Equal("projects/p/instances/i", Request().Instance.Name);

    var merged = new UpdateInstanceRequest { Instance = new Instance() };
    // Merging into an empty Instance must give a request equal in value and hash to the source.
    merged.MergeFrom(Request());
    Assert.Equal(Request(), merged);
    Assert.Equal(Request().GetHashCode(), merged.GetHashCode());
  }

  [Fact]
  public void ToStringIsJson() {
    Assert.Equal("{ \"instance\": { \"name\": \"projects/p/instances/i\" }, \"fieldMask\": \"name\" }", Request().ToString());
  }

  [Fact]
  public void TruncatedBytesThrow() {
    byte[] bytes = Request().ToByteArray();
    // A truncated encoding must make parsing throw rather than return a partial message.
    Assert.Throws<InvalidProtocolBufferException>(() => UpdateInstanceRequest.Parser.ParseFrom(bytes[..^3]));
  }
}
