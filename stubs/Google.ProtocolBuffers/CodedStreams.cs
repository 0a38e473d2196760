// Stand-in for the Google.ProtocolBuffers 2.x runtime: the coded streams the WelmeNex messages write and
// read through. Each call hands the encoding on to Google.Protobuf's coded streams (proto2 wire format).
using Google.Protobuf;

namespace Google.ProtocolBuffers
{
  /// <summary>
  /// Writes one field per call, tag first; a null value is a field that is not set and writes nothing.
  /// </summary>
  public sealed class CodedOutputStream
  {
    private readonly Google.Protobuf.CodedOutputStream output_;

    internal CodedOutputStream(Google.Protobuf.CodedOutputStream output)
    {
      output_ = output;
    }

    private bool Tag(int fieldNumber, object value, WireFormat.WireType wireType)
    {
      if (value == null)
        return false;
      output_.WriteTag(fieldNumber, wireType);
      return true;
    }

    public void WriteDouble(int fieldNumber, double? value)
    {
      if (Tag(fieldNumber, value, WireFormat.WireType.Fixed64)) output_.WriteDouble(value.Value);
    }

    public void WriteFloat(int fieldNumber, float? value)
    {
      if (Tag(fieldNumber, value, WireFormat.WireType.Fixed32)) output_.WriteFloat(value.Value);
    }

    public void WriteUInt32(int fieldNumber, uint? value)
    {
      if (Tag(fieldNumber, value, WireFormat.WireType.Varint)) output_.WriteUInt32(value.Value);
    }

    public void WriteBool(int fieldNumber, bool? value)
    {
      if (Tag(fieldNumber, value, WireFormat.WireType.Varint)) output_.WriteBool(value.Value);
    }

    public void WriteEnum(int fieldNumber, int? value)
    {
      if (Tag(fieldNumber, value, WireFormat.WireType.Varint)) output_.WriteEnum(value.Value);
    }

    public void WriteString(int fieldNumber, string value)
    {
      if (Tag(fieldNumber, value, WireFormat.WireType.LengthDelimited)) output_.WriteString(value);
    }

    public void WriteMessage(int fieldNumber, AbstractMessage value)
    {
      if (Tag(fieldNumber, value, WireFormat.WireType.LengthDelimited)) output_.WriteBytes(ByteString.CopyFrom(value.ToByteArray()));
    }
  }

  /// <summary>
  /// Reads the value of the field whose tag was read last.
  /// </summary>
  public sealed class CodedInputStream
  {
    private readonly Google.Protobuf.CodedInputStream input_;

    internal CodedInputStream(Google.Protobuf.CodedInputStream input)
    {
      input_ = input;
    }

    /// <summary>
    /// The field number of the next tag, or 0 at the end of the message.
    /// </summary>
    internal int ReadFieldNumber()
    {
      return WireFormat.GetTagFieldNumber(input_.ReadTag());
    }

    internal void SkipField()
    {
      input_.SkipLastField();
    }

    public double ReadDouble() { return input_.ReadDouble(); }

    public uint ReadUInt32() { return input_.ReadUInt32(); }

    public bool ReadBool() { return input_.ReadBool(); }

    public int ReadEnum() { return input_.ReadEnum(); }

    public string ReadString() { return input_.ReadString(); }

    public T ReadMessage<T>() where T : AbstractMessage, new()
    {
      return AbstractMessage.ParseFrom<T>(input_.ReadBytes().ToByteArray());
    }
  }
}
