// Stand-in for the contract of the outside XSL-FO tool that loads the FOPCleaner plug-in: the host
// defines this interface and the compliance levels, and calls clean on the plug-in it creates.
// Only what the plug-in uses is declared here.
namespace Galvavio_FOPCleaner
{
    /// <summary>
    /// Compliance level the host asks the cleanup for: the oldest formatter, XSL-FO 1.0 or 1.1.
    /// </summary>
    public enum ComplianceLevel
    {
        FOP025,
        XSLFO_10,
        XSLFO_11
    }

    /// <summary>
    /// Cleans an XSL-FO document over the host window hWnd and returns the cleaned text.
    /// </summary>
    public interface IFOPCleanerExtension
    {
        string clean(string input, ComplianceLevel complianceLevel, System.IntPtr hWnd);
    }
}
