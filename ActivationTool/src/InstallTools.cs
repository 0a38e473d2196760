/*
 * Wraps one shared ESLibraryManaged instance in static methods that App_Startup calls, passing
 * arguments straight through and returning the library's codes. GetNGLCode and GetCachedCode catch
 * exceptions, write them to the console and return an empty code. The other methods let exceptions
 * reach the caller.
 */
using System;
using ActivationResources;
using EntitlementServices;

namespace ActivationTool
{
    public class InstallTools
    {
        /// <summary>
        /// Created once, when the class is first used, and shared by every method. If its
        /// construction throws, any InstallTools call fails with TypeInitializationException.
        /// </summary>
        static ESLibraryManaged esLib = new ESLibraryManaged();

        public static int HasNodeLockedLicense(string productID, string version, string logPath)
        {
            return esLib.HasNodeLockedLicense(productID, version, logPath);
        }

        public static int SilentDeactivate(string productID, string version, string logPath)
        {
            return esLib.SilentDeactivate(productID, version, logPath);
        }

        /// <summary>
        /// An exception is reported as -1 with an empty code; otherwise the library's own return
        /// value is passed back. App_Startup checks that value only in license-server mode, where
        /// anything but 0 discards the code.
        /// </summary>
        public static int GetNGLCode(string productID, out string activationCode)
        {
            try
            {
                return esLib.GetNGLActivationCode(productID, out activationCode);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                activationCode = "";
                return -1;
            }
        }

        public static bool IsESOnline()
        {
            return esLib.IsESOnline();
        }

        public static bool ReadCimStamp(out string productID, out string version)
        {
            // Converts the library status into a bool, where 0 means true. The out values are
            // whatever GetProduct wrote, whatever the status.
            return (esLib.GetProduct(out productID, out version) == 0);
        }

        public static int ValidateLicense(string productID, string version, string logPath)
        {
            return esLib.Validate(productID, version, logPath);
        }

        public static bool GetCachedCode(string productID, out string activationCode)
        {
            // Starts false, so an exception yields false together with an empty code.
            bool success = false;
            try
            {
                success = esLib.GetCachedCode(productID, out activationCode);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                activationCode = "";
            }
            return success;
        }

        public static int BorrowNetworkLicense(string activationCode, string machineKey, string expiresAt, string logPath)
        {
            return esLib.BorrowLicense(activationCode, machineKey, expiresAt, logPath);
        }

        public static int ReturnNetworkLicense(string activationCode, string nodeID, string licFileName, string logPath)
        {
            return esLib.ReturnLicense(activationCode, nodeID, licFileName, logPath);
        }
    }
}
