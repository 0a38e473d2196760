// Stand-in for the Google.ProtocolBuffers 2.x runtime (proto2 builders), which no registry here serves.
// It holds only what the WelmeNex messages of the Syrevex assembly use, and hands the wire encoding on
// to the coded streams of the served Google.Protobuf package.
using System.IO;

namespace Google.ProtocolBuffers
{
  /// <summary>
  /// Base of a message: writes the fields that are set, and reads a message back field by field.
  /// </summary>
  public abstract class AbstractMessage
  {
    /// <summary>
    /// Writes each field that is set, by its field number.
    /// </summary>
    protected virtual void WriteFields(CodedOutputStream output)
    {
    }

    /// <summary>
    /// Reads the field whose tag was just read; a field the message does not know is skipped.
    /// </summary>
    protected virtual void MergeField(CodedInputStream input, int fieldNumber)
    {
      input.SkipField();
    }

    /// <summary>
    /// A copy for a builder's Build(): repeated fields are copied by the messages that have them, so
    /// later changes through the builder leave the built message as it was.
    /// </summary>
    protected virtual AbstractMessage Copy()
    {
      return (AbstractMessage)MemberwiseClone();
    }

    public byte[] ToByteArray()
    {
      var stream = new MemoryStream();
      var output = new Google.Protobuf.CodedOutputStream(stream);
      WriteFields(new CodedOutputStream(output));
      output.Flush();
      return stream.ToArray();
    }

    protected internal static T ParseFrom<T>(byte[] data) where T : AbstractMessage, new()
    {
      var message = new T();
      var input = new CodedInputStream(new Google.Protobuf.CodedInputStream(data));
      int fieldNumber;
      while ((fieldNumber = input.ReadFieldNumber()) != 0)
      {
        message.MergeField(input, fieldNumber);
      }
      return message;
    }

    /// <summary>
    /// Builds messages of type T: the setters of a message's builder change the message it holds, and
    /// Build() hands out a copy, so one builder can be set and built again.
    /// </summary>
    public abstract class Builder<T> where T : AbstractMessage, new()
    {
      protected readonly T result = new T();

      public T Build()
      {
        return (T)result.Copy();
      }
    }
  }
}
