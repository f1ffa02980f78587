/*
 * Builds an UpdateInstanceRequest and a TransactionSelector from three command-line arguments,
 * then prints each message's text form, its wire bytes in hex and the message parsed back from
 * those bytes.
 */
using System;
using Google.Cloud.Spanner.Admin.Instance.V1;
using Google.Cloud.Spanner.V1;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;

var request = new UpdateInstanceRequest { Instance = new Instance { Name = args[0] }, FieldMask = new FieldMask { Paths = { args[1] } } };
Show(request, UpdateInstanceRequest.Parser);

// args[2] must be a whole number of seconds, or long.Parse throws before anything else is built.
var readOnly = new TransactionOptions.Types.ReadOnly { ExactStaleness = new Duration { Seconds = long.Parse(args[2]) } };
var selector = new TransactionSelector { Begin = new TransactionOptions { ReadOnly = readOnly } };
Show(selector, TransactionSelector.Parser);

static void Show(IMessage message, MessageParser parser) {
  byte[] bytes = message.ToByteArray();
  Console.WriteLine(message);
  Console.WriteLine(Convert.ToHexString(bytes));
  Console.WriteLine(parser.ParseFrom(bytes));
}
