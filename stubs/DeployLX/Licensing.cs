// Stand-in for the licensing runtime DeployLX.Licensing.v3: only the members the licence
// authorization helper (026) calls. Validation always refuses with NoLicenseException; nothing
// is read as a licence and no licence file is written.
using System;
using System.IO;

namespace DeployLX.Licensing.v3
{
    public class NoLicenseException : Exception
    {
        public NoLicenseException(string message) : base(message) { }
    }

    public class LicenseFile
    {
        // Nothing in the file can grant a licence here, so its content is not kept.
        public void Load(Stream stream) { }
    }

    public class LicenseValidationRequestInfo
    {
        public LicenseFile LicenseFile { get; set; }
        public bool OnlyCheckManualLicenseFile { get; set; }
        public bool ShowFinalErrorReport { get; set; }
    }

    public class SecureLicense
    {
        public void Flush() { }
    }

    public static class SecureLicenseManager
    {
        public static SecureLicense Validate(object instance, Type type, LicenseValidationRequestInfo info)
        {
            throw new NoLicenseException("No valid licence for " + type + ".");
        }
    }
}
