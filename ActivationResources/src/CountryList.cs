/*
 * Keeps one fixed table of countries and serves it two ways: GetCountryNames lists the English
 * names in table order, and GetCodeForName scans back from a shown name to its two-letter code.
 * Both read the same static array, names from column 1 and codes from column 0, so every name
 * offered by the list can be turned back into a code. The class has no state beyond the table and
 * nothing to set up before either call.
 */
using System.Collections.Generic;

namespace ActivationResources
{
    /// <summary>
    /// Countries offered by the verified-activation and purchase forms: the English names shown in
    /// the combo box and the ISO 3166-1 two-letter codes passed on to the licence library.
    /// </summary>
    public class CountryList
    {
        /// <summary>
        /// Each row is { code, name }. The row order is the order in which GetCountryNames returns
        /// the names, so a new row should go where its name sorts. There is no index by code, and
        /// lookups go by name only.
        /// </summary>
        private static readonly string[,] Countries =
        {
            { "AF", "Afghanistan" }, { "AX", "Åland Islands" }, { "AL", "Albania" }, { "DZ", "Algeria" },
            { "AS", "American Samoa" }, { "AD", "Andorra" }, { "AO", "Angola" }, { "AI", "Anguilla" },
            { "AQ", "Antarctica" }, { "AG", "Antigua and Barbuda" }, { "AR", "Argentina" }, { "AM", "Armenia" },
            { "AW", "Aruba" }, { "AU", "Australia" }, { "AT", "Austria" }, { "AZ", "Azerbaijan" },
            { "BS", "Bahamas" }, { "BH", "Bahrain" }, { "BD", "Bangladesh" }, { "BB", "Barbados" },
            { "BY", "Belarus" }, { "BE", "Belgium" }, { "BZ", "Belize" }, { "BJ", "Benin" },
            { "BM", "Bermuda" }, { "BT", "Bhutan" }, { "BO", "Bolivia" }, { "BQ", "Bonaire, Sint Eustatius and Saba" },
            { "BA", "Bosnia and Herzegovina" }, { "BW", "Botswana" }, { "BV", "Bouvet Island" }, { "BR", "Brazil" },
            { "IO", "British Indian Ocean Territory" }, { "BN", "Brunei Darussalam" }, { "BG", "Bulgaria" }, { "BF", "Burkina Faso" },
            { "BI", "Burundi" }, { "CV", "Cabo Verde" }, { "KH", "Cambodia" }, { "CM", "Cameroon" },
            { "CA", "Canada" }, { "KY", "Cayman Islands" }, { "CF", "Central African Republic" }, { "TD", "Chad" },
            { "CL", "Chile" }, { "CN", "China" }, { "CX", "Christmas Island" }, { "CC", "Cocos (Keeling) Islands" },
            { "CO", "Colombia" }, { "KM", "Comoros" }, { "CG", "Congo" }, { "CD", "Congo, The Democratic Republic of the" },
            { "CK", "Cook Islands" }, { "CR", "Costa Rica" }, { "CI", "Côte d'Ivoire" }, { "HR", "Croatia" },
            { "CU", "Cuba" }, { "CW", "Curaçao" }, { "CY", "Cyprus" }, { "CZ", "Czechia" },
            { "DK", "Denmark" }, { "DJ", "Djibouti" }, { "DM", "Dominica" }, { "DO", "Dominican Republic" },
            { "EC", "Ecuador" }, { "EG", "Egypt" }, { "SV", "El Salvador" }, { "GQ", "Equatorial Guinea" },
            { "ER", "Eritrea" }, { "EE", "Estonia" }, { "SZ", "Eswatini" }, { "ET", "Ethiopia" },
            { "FK", "Falkland Islands (Malvinas)" }, { "FO", "Faroe Islands" }, { "FJ", "Fiji" }, { "FI", "Finland" },
            { "FR", "France" }, { "GF", "French Guiana" }, { "PF", "French Polynesia" }, { "TF", "French Southern Territories" },
            { "GA", "Gabon" }, { "GM", "Gambia" }, { "GE", "Georgia" }, { "DE", "Germany" },
            { "GH", "Ghana" }, { "GI", "Gibraltar" }, { "GR", "Greece" }, { "GL", "Greenland" },
            { "GD", "Grenada" }, { "GP", "Guadeloupe" }, { "GU", "Guam" }, { "GT", "Guatemala" },
            { "GG", "Guernsey" }, { "GN", "Guinea" }, { "GW", "Guinea-Bissau" }, { "GY", "Guyana" },
            { "HT", "Haiti" }, { "HM", "Heard Island and McDonald Islands" }, { "VA", "Holy See (Vatican City State)" }, { "HN", "Honduras" },
            { "HK", "Hong Kong" }, { "HU", "Hungary" }, { "IS", "Iceland" }, { "IN", "India" },
            { "ID", "Indonesia" }, { "IR", "Iran" }, { "IQ", "Iraq" }, { "IE", "Ireland" },
            { "IM", "Isle of Man" }, { "IL", "Israel" }, { "IT", "Italy" }, { "JM", "Jamaica" },
            { "JP", "Japan" }, { "JE", "Jersey" }, { "JO", "Jordan" }, { "KZ", "Kazakhstan" },
            { "KE", "Kenya" }, { "KI", "Kiribati" }, { "KW", "Kuwait" }, { "KG", "Kyrgyzstan" },
            { "LA", "Laos" }, { "LV", "Latvia" }, { "LB", "Lebanon" }, { "LS", "Lesotho" },
            { "LR", "Liberia" }, { "LY", "Libya" }, { "LI", "Liechtenstein" }, { "LT", "Lithuania" },
            { "LU", "Luxembourg" }, { "MO", "Macao" }, { "MG", "Madagascar" }, { "MW", "Malawi" },
            { "MY", "Malaysia" }, { "MV", "Maldives" }, { "ML", "Mali" }, { "MT", "Malta" },
            { "MH", "Marshall Islands" }, { "MQ", "Martinique" }, { "MR", "Mauritania" }, { "MU", "Mauritius" },
            { "YT", "Mayotte" }, { "MX", "Mexico" }, { "FM", "Micronesia, Federated States of" }, { "MD", "Moldova" },
            { "MC", "Monaco" }, { "MN", "Mongolia" }, { "ME", "Montenegro" }, { "MS", "Montserrat" },
            { "MA", "Morocco" }, { "MZ", "Mozambique" }, { "MM", "Myanmar" }, { "NA", "Namibia" },
            { "NR", "Nauru" }, { "NP", "Nepal" }, { "NL", "Netherlands" }, { "NC", "New Caledonia" },
            { "NZ", "New Zealand" }, { "NI", "Nicaragua" }, { "NE", "Niger" }, { "NG", "Nigeria" },
            { "NU", "Niue" }, { "NF", "Norfolk Island" }, { "KP", "North Korea" }, { "MK", "North Macedonia" },
            { "MP", "Northern Mariana Islands" }, { "NO", "Norway" }, { "OM", "Oman" }, { "PK", "Pakistan" },
            { "PW", "Palau" }, { "PS", "Palestine, State of" }, { "PA", "Panama" }, { "PG", "Papua New Guinea" },
            { "PY", "Paraguay" }, { "PE", "Peru" }, { "PH", "Philippines" }, { "PN", "Pitcairn" },
            { "PL", "Poland" }, { "PT", "Portugal" }, { "PR", "Puerto Rico" }, { "QA", "Qatar" },
            { "RE", "Réunion" }, { "RO", "Romania" }, { "RU", "Russian Federation" }, { "RW", "Rwanda" },
            { "BL", "Saint Barthélemy" }, { "SH", "Saint Helena, Ascension and Tristan da Cunha" }, { "KN", "Saint Kitts and Nevis" }, { "LC", "Saint Lucia" },
            { "MF", "Saint Martin (French part)" }, { "PM", "Saint Pierre and Miquelon" }, { "VC", "Saint Vincent and the Grenadines" }, { "WS", "Samoa" },
            { "SM", "San Marino" }, { "ST", "Sao Tome and Principe" }, { "SA", "Saudi Arabia" }, { "SN", "Senegal" },
            { "RS", "Serbia" }, { "SC", "Seychelles" }, { "SL", "Sierra Leone" }, { "SG", "Singapore" },
            { "SX", "Sint Maarten (Dutch part)" }, { "SK", "Slovakia" }, { "SI", "Slovenia" }, { "SB", "Solomon Islands" },
            { "SO", "Somalia" }, { "ZA", "South Africa" }, { "GS", "South Georgia and the South Sandwich Islands" }, { "KR", "South Korea" },
            { "SS", "South Sudan" }, { "ES", "Spain" }, { "LK", "Sri Lanka" }, { "SD", "Sudan" },
            { "SR", "Suriname" }, { "SJ", "Svalbard and Jan Mayen" }, { "SE", "Sweden" }, { "CH", "Switzerland" },
            { "SY", "Syria" }, { "TW", "Taiwan" }, { "TJ", "Tajikistan" }, { "TZ", "Tanzania" },
            { "TH", "Thailand" }, { "TL", "Timor-Leste" }, { "TG", "Togo" }, { "TK", "Tokelau" },
            { "TO", "Tonga" }, { "TT", "Trinidad and Tobago" }, { "TN", "Tunisia" }, { "TR", "Türkiye" },
            { "TM", "Turkmenistan" }, { "TC", "Turks and Caicos Islands" }, { "TV", "Tuvalu" }, { "UG", "Uganda" },
            { "UA", "Ukraine" }, { "AE", "United Arab Emirates" }, { "GB", "United Kingdom" }, { "UM", "United States Minor Outlying Islands" },
            { "US", "United States of America" }, { "UY", "Uruguay" }, { "UZ", "Uzbekistan" }, { "VU", "Vanuatu" },
            { "VE", "Venezuela" }, { "VN", "Vietnam" }, { "VG", "Virgin Islands, British" }, { "VI", "Virgin Islands, U.S." },
            { "WF", "Wallis and Futuna" }, { "EH", "Western Sahara" }, { "YE", "Yemen" }, { "ZM", "Zambia" },
            { "ZW", "Zimbabwe" },
        };

        /// <summary>
        /// Builds a new list on every call, so a caller may sort or edit it without touching the
        /// table or other callers' lists.
        /// </summary>
        public static List<string> GetCountryNames()
        {
            List<string> names = new List<string>();
            // GetLength(0) is the number of rows. Dimension 1 always has length 2 (code and name),
            // so it is not looped over.
            for (int i = 0; i < Countries.GetLength(0); i++)
            {
                // Column 1 holds the display name. Column 0, the code, is left out here and is
                // read back only through GetCodeForName.
                names.Add(Countries[i, 1]);
            }

            return names;
        }

        /// <summary>
        /// Returns the code of the named country, or null for an empty or unknown name.
        /// </summary>
        public static string GetCodeForName(string name)
        {
            // Linear scan from the first row, so the first row whose name matches wins if a name
            // is ever entered twice.
            for (int i = 0; i < Countries.GetLength(0); i++)
            {
                // String == compares ordinally and is case-sensitive. "United Kingdom" matches and
                // gives "GB", but "united kingdom" or a name with a trailing space finds no row. A
                // null name never equals a row's name, so it also ends at the null return.
                if (Countries[i, 1] == name)
                {
                    // Returns the code from the matching row, for example "DE" for "Germany".
                    return Countries[i, 0];
                }
            }

            // No row matched. This covers empty, null, differently cased and unknown names alike.
            return null;
        }
    }
}
