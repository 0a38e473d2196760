/*
 * Holds a file name paired with a message, both set once by the constructor.
 */
namespace Syrevex.Apps.Generic.CommonResources
{
    class HelpFileError
    {
        public string FileName;
        public string Message;
        public HelpFileError(string fileName, string message)
        {
            FileName = fileName;
            Message = message;
        }
    }
}
