/*
 * Holds the product ID strings used in activation and turns them into display names and display
 * versions. IDs are compared exactly and with case, so an ID that differs only in case matches
 * nothing. IsPostNGLProduct and HasFeaturesToCheck let callers branch on product groups without
 * repeating the ID lists.
 */
using System;
using System.Linq;

namespace ActivationResources
{
    public class ProductNames
    {
        public const string GEO_DESIGN_X = "SyrevexDesignX";
        public const string GEO_CONTROL_X = "SyrevexControlX";
        public const string GEO_FREEFORM = "FreeformModeling";
		public const string GEO_FREEFORM_PLUS = "FreeformModelingPlus";
        public const string GEO_SCULPT = "SyrevexSculpt";
        public const string GEO_WRAP = "studioWrapMain";
        public const string GEO_WRAP_SHINING = "studioWrapOEMPriveVik";
        public const string GEO_WRAP_VELNONOR = "studioWrapOEMVelnonor";
        public const string GEO_SOLIDWORKS = "studioCaptureSW";
        public const string TDSPRINT_BASIC = "3DSprintBasic";
        public const string TDSPRINT_PREMIUM = "3DSprintPremium";
        public const string TDSPRINT_TRUSHELL = "3DSprintTruShell";
        public const string TDSPRINT_OEM = "3DSprintOEM";
        public const string GEO_ESSENTIALS = "studioEssentials";
        public const string CIMATRON = "Cimatron";
        public const string TDXPERT = "3DXpert";
        public const string TDXPERT4SW = "3DXpert4SW";

        /// <summary>
        /// IDs without a case, such as Cimatron, 3DXpert and 3DXpert4SW, and any unknown string
        /// come back unchanged; null comes back as null.
        /// </summary>
        public static string GetNameForID(string productID)
        {
            switch(productID)
            {
                case GEO_DESIGN_X:
                    return "Syrevex Design X";
                case GEO_CONTROL_X:
                    return "Syrevex Control X";
                case GEO_FREEFORM:
                    return "Syrevex Freeform";
                case GEO_FREEFORM_PLUS:
                    return "Syrevex Freeform Plus";
                case GEO_SCULPT:
                    return "Syrevex Sculpt";
                case GEO_WRAP:
                    return "Syrevex Wrap";
                case GEO_WRAP_SHINING:
                    return "Syrevex Wrap for PriveVik";
                case GEO_WRAP_VELNONOR:
                    return "Syrevex Wrap for VELNONOR";
                case GEO_SOLIDWORKS:
                    return "Syrevex for SOLIDWORKS";
                case TDSPRINT_BASIC:
                    return "3D Sprint Basic";
                case TDSPRINT_PREMIUM:
                    return "3D Sprint Premium";
                case TDSPRINT_TRUSHELL:
                    return "3D Sprint TruShell";
                case TDSPRINT_OEM:
                    return "3D Sprint OEM";
                case GEO_ESSENTIALS:
                    return "Syrevex Essentials";

            }
            return productID;
        }

        public static bool IsPostNGLProduct(string productID)
        {
            if (productID == GEO_ESSENTIALS)
                return true;

            return false;
        }

        public static bool HasFeaturesToCheck(string productID)
        {
            // Only these three IDs return true; every other string, null included, returns false.
            if (productID == CIMATRON || productID == TDXPERT || productID == TDXPERT4SW)
                return true;

            return false;
        }

        /// <summary>
        /// Inserts dots into a compact numeric version. Five characters become four digits, a dot
        /// and one digit. Longer strings get a dot after the fifth character and then after the
        /// fourth: 421225 becomes 42122.5 and then 4212.2.5.
        /// </summary>
        public static string GetDisplayVersion(string version)
        {
			// Null, empty, whitespace and strings of four characters or fewer are returned as they
			// are, and so is anything already containing a dot.
			if (string.IsNullOrWhiteSpace(version) || (version.Length <= 4))
				return version;
			if (version.Contains("."))
				return version;

			// If version = 42122 -> convert to 4212.2
			if (version.Length == 5)
			{
				return version.Insert(4, ".");
			}
			else
			{
				version = version.Insert(5, ".");
			}

			 return version.Insert(4, ".");
        }
    }
}
