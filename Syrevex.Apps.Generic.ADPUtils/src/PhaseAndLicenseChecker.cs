/*
 * Passes only when at least one listed license is valid and, if any phase names are set, the
 * inherited phase check also passes.
 */
using System;
using System.Collections.Generic;
using Syrevex.Shared.Interop.Services;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class PhaseAndLicenseChecker : MultiPhaseChecker
    {
        public PhaseAndLicenseChecker()
        {
            _licenseNames = new List<string>();
        }

        /// <summary>
        /// Splits a comma-separated list and prefixes each name with License/, so "A,B" adds
        /// License/A and License/B. Names are not trimmed, and earlier entries are kept. A comma at
        /// position 0 stops the split, so the rest becomes a single name.
        /// </summary>
        public string LicenseNames
        {
            set
            {
                string list = value;
                string licenseName = "";
                int index = list.IndexOf(",");
                while(index > 0)
                {
                    licenseName = list.Substring(0, index);
                    _licenseNames.Add("License/" + licenseName);
                    list = list.Substring(index + 1);
                    index = list.IndexOf(",");
                }
                // Now take care of that last license name
                _licenseNames.Add("License/" + list);
            }
        }

        public bool HaveLicense
        {
            get
            {
                bool haveLicense = false;
                foreach (string licenseName in _licenseNames)
                {
                    if (LicenseManager.isValidLicense(licenseName))
                    {
                        haveLicense = true;
                        break;
                    }
                }
                // An empty name list yields false.
                return haveLicense;
            }
        }

        protected override bool Update()
        {
            bool result = HaveLicense;
            if (_phaseNames.Count > 0)
            {
                // Because of &&, the phase check is skipped entirely when no license is valid.
                result = result && base.Update();
            }
            return result;
        }

    }
}
