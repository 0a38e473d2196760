using System;
using System.IO;
using Syrevex.Shared.Interop.Services;
using Syrevex.VoiceCommands;
using Xunit;

namespace Syrevex.Tests
{
    // The speech engine is Windows-only (Mono has no System.Speech): this covers the command file the
    // service reads from the install folder, as Init reads it.
    public class VoiceCommandsTests
    {
        [Fact]
        public void ReaderLoadsTheShippedFileAndReportsAMissingOne()
        {
            string install = DirectoryFinder.findDir("install").FullName;
            VoiceCommands.VoiceCommands commands = VoiceCommandFileReader.Read(Path.Combine(install, "VoiceCommands.xml"));
            Assert.Equal(new[] { "Undo", "Redo" }, Array.ConvertAll(commands.VoiceCommand, c => c.Question));
            Assert.Equal("Undoing", commands.VoiceCommand[0].Answer);
            Assert.Equal("Redo", commands.VoiceCommand[1].RefName);
            Assert.Null(commands.VoiceCommand[1].WavFile);

            // Init tells the user about a missing file only when the error has this shape.
            InvalidOperationException missing = Assert.Throws<InvalidOperationException>(
                () => VoiceCommandFileReader.Read(Path.Combine(install, "NoSuchVoiceCommands.xml")));
            Assert.IsType<FileNotFoundException>(missing.InnerException);
        }
    }
}
