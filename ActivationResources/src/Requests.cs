/*
 * Gives the folder for license request files under the machine-wide application data directory,
 * built again on each access.
 */
using System;

namespace ActivationResources
{
    public class Requests
    {
        public static string FolderPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\elneTro\\LicFiles\\RequestFile"; } }
    }
}
