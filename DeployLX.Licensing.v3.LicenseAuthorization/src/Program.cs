/*
 * Validates a license file embedded in this executable and reports the result as an exit code: 0
 * on success, 2 for an exception whose type is named NoLicenseException, and 1 otherwise. Before
 * validating, it loads the licensing library from the path in the first argument, or from the
 * working directory when there is no argument or it is "GAC".
 */
using System;
using System.Reflection;
using DeployLX.Licensing.v3;

namespace DeployLX.Licensing.v3.LicenseAuthorization
{
    class Program
    {
        private static Assembly _dlx;

        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                if ((args.Length > 0) && (args[0] != "GAC"))
                {
                    _dlx = Assembly.LoadFrom(args[0]);
                    // Registered before DoValidate runs, so requests for the licensing library can
                    // be answered with the loaded copy.
                    AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                }
                else
                {
                    try
                    {
                        // If the file is absent, _dlx stays null and the handler returns null,
                        // leaving normal resolution in place.
                        if (System.IO.File.Exists("DeployLX.Licensing.v3.dll")) _dlx = Assembly.LoadFrom("DeployLX.Licensing.v3.dll");
                        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                    }
                    catch
                    {
                        return 1;
                    }
                }
                DoValidate();
                return 0;
            }
            catch (Exception ex)
            {
                // Matching by simple type name accepts any exception class with that name.
                if (ex.GetType().Name == "NoLicenseException")
                {
                    return 2;
                }
                return 1;
            }
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Any version of an assembly whose name has this prefix resolves to the same loaded
            // copy.
            if (args.Name.StartsWith("DeployLX.Licensing.v3")) return _dlx;
            return null;
        }

        public static void DoValidate()
        {
            LicenseValidationRequestInfo vReq = new LicenseValidationRequestInfo();
            Assembly exe = Assembly.GetExecutingAssembly();
            using (System.IO.Stream strm = exe.GetManifestResourceStream("DeployLX.Licensing.v3.LicenseAuthorization.runtime.lic"))
            {
                LicenseFile lf = new LicenseFile();
                lf.Load(strm);
                vReq.LicenseFile = lf;
            }
            vReq.OnlyCheckManualLicenseFile = true;
            vReq.ShowFinalErrorReport = false;
            // Exceptions thrown from here reach Main's catch, which turns them into exit codes.
            SecureLicense lic = SecureLicenseManager.Validate(null, typeof(Program), vReq);
            lic.Flush();
        }

    }
}
