using System;
using System.IO;
using Syrevex.Shared.Interop.Services.Wpf;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// Reads the native core's clc binary from the file that the program's app.config names in
    /// its "CLC" setting, beside the exe.
    /// </summary>
    public class ClcProvider : IClcProvider
    {
        public byte[] clcBinary()
        {
            string clc = System.Configuration.ConfigurationManager.AppSettings["CLC"];
            return File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, clc));
        }
    }
}
