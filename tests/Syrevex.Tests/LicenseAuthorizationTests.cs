/*
 * Runs the licence-authorization program's non-public static Main through reflection and checks
 * its exit codes: 2 when validation is refused, and 1 when the library path it is given does not
 * exist.
 */
using System.Reflection;
using Xunit;

namespace Syrevex.Tests
{
    public class LicenseAuthorizationTests
    {
        static int Main(params string[] args)
        {
            MethodInfo main = Assembly.Load("DeployLX.Licensing.v3.LicenseAuthorization")
                .GetType("DeployLX.Licensing.v3.LicenseAuthorization.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // The arguments are wrapped in an object array so that Invoke passes the whole string
            // array as Main's single parameter.
            return (int)main.Invoke(null, new object[] { args });
        }

        // No licence is embedded and the licensing runtime refuses: 2 (no licence), never 0.
        [Fact]
        public void RefusedValidationReturnsTwo()
        {
            Assert.Equal(2, Main());
            // Passing GAC ends in the same refusal code as passing no argument.
            Assert.Equal(2, Main("GAC"));
        }

        [Fact]
        public void MissingLibraryPathReturnsOne()
        {
            // A path that names no file gives 1, which keeps it apart from the refusal code 2.
            Assert.Equal(1, Main("/nonexistent/DeployLX.Licensing.v3.dll"));
        }
    }
}
