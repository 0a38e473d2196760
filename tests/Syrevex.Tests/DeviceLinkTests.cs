/*
 * Plays the host end of the plug-in link: two named pipes carry length-prefixed protobuf frames,
 * one from the host to the plug-in and one back. Host creates both servers, hands their names to
 * HardwareInterface, runs its Start loop on a background thread and then waits for both
 * connections. Send and Receive apply the framing, and Fields decodes a message into raw field
 * values and is called again on nested messages. The plug-in raises its events on its own thread,
 * so handlers push into Events and the test takes them with a timeout. Disposing Host closes the
 * pipes, which must end Start.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using Google.Protobuf;
using Xunit;

namespace Syrevex.Tests
{
    // The test plays the host application: it serves the two pipes, starts the plug-in side
    // (HardwareInterface) with their names, writes Outbound messages and reads Inbound ones, encoded
    // here field by field with Google.Protobuf so that the plug-in's own messages are checked from outside.
    public class DeviceLinkTests
    {
        class Host : IDisposable
        {
            public readonly HardwareInterface Plugin = new HardwareInterface();
            /// <summary>
            /// Handlers run on the plug-in's thread; this collection hands their arguments to the
            /// test thread in arrival order.
            /// </summary>
            public readonly BlockingCollection<object> Events = new BlockingCollection<object>();
            /// <summary>
            /// The host reads the plug-in's frames from toApp_ and writes its own to fromApp_.
            /// </summary>
            readonly NamedPipeServerStream toApp_, fromApp_;
            readonly Thread thread_;

            public Host()
            {
                // GUID suffixes keep pipe names unique between tests and between runs.
                string toApp = "syrevex-to-app-" + Guid.NewGuid().ToString("N"), fromApp = "syrevex-from-app-" + Guid.NewGuid().ToString("N");
                toApp_ = new NamedPipeServerStream(toApp, PipeDirection.InOut);
                fromApp_ = new NamedPipeServerStream(fromApp, PipeDirection.InOut);
                // The plug-in gets the names in this order, the to-app pipe first.
                Plugin.Initialize(new List<string> { toApp, fromApp });
                // A background thread does not keep the test process alive if Start never returns.
                thread_ = new Thread(Plugin.Start) { IsBackground = true };
                thread_.Start();
                // The connections are awaited only after the plug-in's thread has started, since
                // WaitForConnection blocks until the other end opens the pipe.
                toApp_.WaitForConnection();
                fromApp_.WaitForConnection();
            }

            public void Send(byte[] message)
            {
                // Lengths below 255 take one byte; 255 and above take the marker 0xFF and then the
                // length as 8 bytes, most significant first, so 300 goes out as FF 00 00 00 00 00
                // 00 01 2C.
                if (message.Length < 255)
                    fromApp_.WriteByte((byte)message.Length);
                else
                {
                    fromApp_.WriteByte(0xFF);
                    for (int shift = 56; shift >= 0; shift -= 8)
                        fromApp_.WriteByte((byte)((ulong)message.Length >> shift));
                }
                fromApp_.Write(message, 0, message.Length);
                fromApp_.Flush();
            }

            // Returns the frame's length prefix and the message after it.
            public byte[] Receive(out byte[] prefix)
            {
                int first = toApp_.ReadByte();
                // A first byte of 0xFF means 8 more length bytes follow; any other value is the
                // length itself.
                prefix = new byte[first == 0xFF ? 9 : 1];
                prefix[0] = (byte)first;
                ReadExactly(prefix, 1, prefix.Length - 1);
                // The long form starts from 0 and shifts each following byte in, so FF 00 00 00 00
                // 00 00 00 FF gives 255; the short form skips the loop.
                ulong length = first == 0xFF ? 0 : (ulong)first;
                for (int i = 1; i < prefix.Length; ++i)
                    length = (length << 8) | prefix[i];
                var message = new byte[length];
                ReadExactly(message, 0, message.Length);
                return message;
            }

            public byte[] Receive() { byte[] prefix; return Receive(out prefix); }

            /// <summary>
            /// A pipe read can return fewer bytes than asked, so this loops until count is met; a
            /// read of 0 means the plug-in closed its end.
            /// </summary>
            void ReadExactly(byte[] buffer, int offset, int count)
            {
                while (count > 0)
                {
                    int read = toApp_.Read(buffer, offset, count);
                    Assert.True(read > 0, "pipe closed");
                    offset += read;
                    count -= read;
                }
            }

            public object NextEvent()
            {
                object e;
                // Waits up to 10 seconds, so a missing event fails the test rather than hanging
                // it.
                Assert.True(Events.TryTake(out e, 10000), "no event from the plug-in");
                return e;
            }

            // Closing the host's pipes ends the plug-in's Start loop.
            public void Dispose()
            {
                toApp_.Dispose();
                fromApp_.Dispose();
                // Join with a timeout turns a Start loop that never ends into a failed assertion.
                Assert.True(thread_.Join(10000), "Start did not return after the pipes closed");
            }
        }

        // Protobuf fields of one message: field number to values (ulong, double, float or byte[]).
        static Dictionary<int, List<object>> Fields(byte[] message)
        {
            var fields = new Dictionary<int, List<object>>();
            var input = new CodedInputStream(message);
            uint tag;
            // ReadTag returns 0 at the end of the input.
            while ((tag = input.ReadTag()) != 0)
            {
                object value;
                switch (WireFormat.GetTagWireType(tag))
                {
                    // Varints are read as ulong, fixed64 as double and fixed32 as float, the types
                    // the assertions compare against.
                    case WireFormat.WireType.Varint: value = input.ReadUInt64(); break;
                    case WireFormat.WireType.Fixed64: value = input.ReadDouble(); break;
                    case WireFormat.WireType.Fixed32: value = input.ReadFloat(); break;
                    // Any other wire type is read as length-delimited bytes; nested messages are
                    // then decoded by calling Fields on those bytes.
                    default: value = input.ReadBytes().ToByteArray(); break;
                }
                int field = WireFormat.GetTagFieldNumber(tag);
                // Repeated fields gather their values in order under one field number.
                if (!fields.ContainsKey(field))
                    fields[field] = new List<object>();
                fields[field].Add(value);
            }
            return fields;
        }

        static byte[] Message(Action<CodedOutputStream> write)
        {
            var stream = new MemoryStream();
            var output = new CodedOutputStream(stream);
            write(output);
            // CodedOutputStream buffers its writes, so Flush is needed before the stream's bytes
            // are complete.
            output.Flush();
            return stream.ToArray();
        }

        static void Write(CodedOutputStream output, int field, byte[] message)
        {
            output.WriteTag(field, WireFormat.WireType.LengthDelimited);
            output.WriteBytes(ByteString.CopyFrom(message));
        }

        static void Write(CodedOutputStream output, int field, ulong value)
        {
            output.WriteTag(field, WireFormat.WireType.Varint);
            output.WriteUInt64(value);
        }

        [Fact]
        public void PluginAnswersTheHostAndDispatchesItsCommands()
        {
            using (var host = new Host())
            {
                var plugin = host.Plugin;
                // The Connect handler replies with Connected and then DeviceInfo, which arrive as
                // the next two frames.
                plugin.Connect += () =>
                {
                    plugin.Connected();
                    var info = new DeviceInfo();
                    info.addMode(DataType.GridData, DataType.None, true);
                    plugin.DeviceInfo(info);
                };
                plugin.UpdateScanDataTransforms += list => host.Events.Add(list);
                plugin.RemoveScanData += ids => host.Events.Add(ids);
                plugin.SetAutoAlignInfo += info => host.Events.Add(info);

                // Outbound: Control (1) = Connect.
                host.Send(Message(o => Write(o, 1, 1)));
                // Inbound: Control (1) = Connected.
                Assert.Equal(1UL, Fields(host.Receive())[1][0]);
                // Inbound: DeviceInfo (4) { CollectionModes (1) { GridData, None, trigger }, Name (2) "" }.
                var deviceInfo = Fields((byte[])Fields(host.Receive())[4][0]);
                var mode = Fields((byte[])deviceInfo[1][0]);
                Assert.Equal(new object[] { 8UL, 1UL, 1UL }, new[] { mode[1][0], mode[2][0], mode[3][0] });
                Assert.Equal(new byte[0], deviceInfo[2][0]);

                // One Outbound with a transform set (one whole entry, one without a matrix), a removal
                // set and auto-align info: the events come in the dispatcher's order.
                byte[] matrix = Message(o => { o.WriteTag(4, WireFormat.WireType.Fixed64); o.WriteDouble(2.5); o.WriteTag(16, WireFormat.WireType.Fixed64); o.WriteDouble(1.0); });
                host.Send(Message(o =>
                {
                    Write(o, 3, Message(t =>
                    {
                        Write(t, 1, Message(e => { Write(e, 1, 7); Write(e, 2, matrix); }));
                        Write(t, 1, Message(e => Write(e, 1, 8)));
                    }));
                    Write(o, 4, Message(r => { Write(r, 1, 3); Write(r, 1, 4); }));
                    Write(o, 7, Message(a => { Write(a, 1, 1); Write(a, 2, 3); Write(a, 3, 6); }));
                }));
                var transforms = (List<ScanDataTransformInfo>)host.NextEvent();
                // The entry without a matrix is dropped, so the event carries one transform.
                Assert.Single(transforms);
                Assert.Equal(7u, transforms[0].ScanDataID);
                Assert.Equal(2.5, transforms[0].matrix.mat[0, 3]);
                Assert.Equal(1.0, transforms[0].matrix.mat[3, 3]);
                // Removal ids 3 and 4 arrive as a list of uint, after the transforms and before
                // the auto-align info.
                Assert.Equal(new List<uint> { 3, 4 }, (List<uint>)host.NextEvent());
                var autoAlign = (AutoAlignInfo)host.NextEvent();
                Assert.True(autoAlign.UseAutoAlign);
                Assert.Equal(AutoAlignType.Turntable, autoAlign.AlignType);
                Assert.Equal(6u, autoAlign.ScanCountWithTurnTable);

                // Data up to the host: Inbound Data (2) { GridData (5) { Points, Uvs, ToMeters, ... } }.
                plugin.OnGridData(new GridDataInfo { Points = new List<float> { 1, 2, 3 }, UVs = new List<uint> { 4, 5 }, ToMeters = 0.001, ScanDataID = 9 });
                var grid = Fields((byte[])Fields((byte[])Fields(host.Receive())[2][0])[5][0]);
                Assert.Equal(new object[] { 1f, 2f, 3f }, grid[1]);
                Assert.Equal(new object[] { 4UL, 5UL }, grid[2]);
                Assert.Equal(0.001, grid[3][0]);
                // Field 4 is absent from the encoded grid, while ScanDataID goes in field 6.
                Assert.False(grid.ContainsKey(4));
                Assert.Equal(9UL, grid[6][0]);

                // Errors go in the Inbound Error field (3); a null text leaves What unset.
                plugin.Error(ErrorType.Busy, null);
                var error = Fields((byte[])Fields(host.Receive())[3][0]);
                Assert.Equal(7UL, error[1][0]);
                Assert.False(error.ContainsKey(2));
            }
        }

        // A frame of 254 bytes has a one-byte length; 255 bytes takes 0xFF and 8 big-endian bytes,
        // in both directions.
        [Fact]
        public void FramesOf254And255Bytes()
        {
            using (var host = new Host())
            {
                host.Plugin.ScanWithRecipe += (path, name) => host.Events.Add(path);
                // 254 is the last size with a one-byte prefix and 255 the first with the nine-byte
                // one.
                foreach (int size in new[] { 254, 255 })
                {
                    // Outbound { ScanWithRecipeData (5) { RecipeFilePath (1), RecipeName (2) "r" } }:
                    // 3 bytes of recipe name, 3 of path header and 3 of the outer header.
                    string path = new string('p', size - 9);
                    byte[] message = Message(o => Write(o, 5, Message(r => { r.WriteTag(1, WireFormat.WireType.LengthDelimited); r.WriteString(path); r.WriteTag(2, WireFormat.WireType.LengthDelimited); r.WriteString("r"); })));
                    // For 254 the path is 245 characters, the inner message 3 + 245 + 3 = 251
                    // bytes, and the outer tag with a two-byte length brings it to 254.
                    Assert.Equal(size, message.Length);
                    host.Send(message);
                    Assert.Equal(path, host.NextEvent());

                    // Inbound { Data (2) { FailedLoadRecipeFile (8) { ErrorMessage (1) } } }: 3 + 3 + 3
                    // bytes of headers around the text.
                    host.Plugin.OnFailedLoadRecipeFile(new string('e', size - 9));
                    byte[] prefix;
                    byte[] received = host.Receive(out prefix);
                    Assert.Equal(size, received.Length);
                    // 254 comes as the single byte 254; 255 comes as 0xFF followed by 255 in eight
                    // bytes.
                    Assert.Equal(size == 254 ? new byte[] { 254 } : new byte[] { 0xFF, 0, 0, 0, 0, 0, 0, 0, 255 }, prefix);
                }
            }
        }
    }
}
