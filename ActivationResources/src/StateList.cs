/*
 * Maps a country code to a table of its subdivisions and answers three questions: whether a
 * country has such a table, which names it lists, and which code goes with a given name.
 * HasListForCountry is the guard used by both other methods, so null or unlisted countries give an
 * empty list or null instead of an exception.
 */
using System.Collections.Generic;

namespace ActivationResources
{
    /// <summary>
    /// States and provinces of the countries whose forms ask for one, keyed by the country's code
    /// from CountryList: names as shown, ISO 3166-2 codes without the country prefix.
    /// </summary>
    public class StateList
    {
        /// <summary>
        /// Keys are the same two-letter codes as column 0 of CountryList. The default comparer is
        /// ordinal and case-sensitive, so "us" has no list. Each value uses the same { code, name }
        /// row layout as the country table.
        /// </summary>
        private static readonly Dictionary<string, string[,]> States = new Dictionary<string, string[,]>
        {
            ["US"] = new string[,]
            {
                { "AL", "Alabama" }, { "AK", "Alaska" }, { "AZ", "Arizona" }, { "AR", "Arkansas" },
                { "CA", "California" }, { "CO", "Colorado" }, { "CT", "Connecticut" }, { "DE", "Delaware" },
                { "DC", "District of Columbia" }, { "FL", "Florida" }, { "GA", "Georgia" }, { "HI", "Hawaii" },
                { "ID", "Idaho" }, { "IL", "Illinois" }, { "IN", "Indiana" }, { "IA", "Iowa" },
                { "KS", "Kansas" }, { "KY", "Kentucky" }, { "LA", "Louisiana" }, { "ME", "Maine" },
                { "MD", "Maryland" }, { "MA", "Massachusetts" }, { "MI", "Michigan" }, { "MN", "Minnesota" },
                { "MS", "Mississippi" }, { "MO", "Missouri" }, { "MT", "Montana" }, { "NE", "Nebraska" },
                { "NV", "Nevada" }, { "NH", "New Hampshire" }, { "NJ", "New Jersey" }, { "NM", "New Mexico" },
                { "NY", "New York" }, { "NC", "North Carolina" }, { "ND", "North Dakota" }, { "OH", "Ohio" },
                { "OK", "Oklahoma" }, { "OR", "Oregon" }, { "PA", "Pennsylvania" }, { "RI", "Rhode Island" },
                { "SC", "South Carolina" }, { "SD", "South Dakota" }, { "TN", "Tennessee" }, { "TX", "Texas" },
                { "UT", "Utah" }, { "VT", "Vermont" }, { "VA", "Virginia" }, { "WA", "Washington" },
                { "WV", "West Virginia" }, { "WI", "Wisconsin" }, { "WY", "Wyoming" },
            },
            ["CA"] = new string[,]
            {
                { "AB", "Alberta" }, { "BC", "British Columbia" }, { "MB", "Manitoba" }, { "NB", "New Brunswick" },
                { "NL", "Newfoundland and Labrador" }, { "NT", "Northwest Territories" }, { "NS", "Nova Scotia" }, { "NU", "Nunavut" },
                { "ON", "Ontario" }, { "PE", "Prince Edward Island" }, { "QC", "Quebec" }, { "SK", "Saskatchewan" },
                { "YT", "Yukon" },
            }
        };

        public static bool HasListForCountry(string countryCode)
        {
            // The null check comes first because Dictionary.ContainsKey throws
            // ArgumentNullException on a null key.
            return countryCode != null && States.ContainsKey(countryCode);
        }

        /// <summary>
        /// For a country with no table, this returns an empty list rather than null. A count of
        /// zero therefore means there are no states to offer.
        /// </summary>
        public static List<string> GetStateNames(string countryCode)
        {
            List<string> names = new List<string>();
            if (HasListForCountry(countryCode))
            {
                // This indexer cannot throw KeyNotFoundException, because HasListForCountry has
                // just confirmed the key.
                string[,] states = States[countryCode];
                for (int i = 0; i < states.GetLength(0); i++)
                {
                    names.Add(states[i, 1]);
                }
            }

            return names;
        }

        /// <summary>
        /// Returns the code of the named state within the country, or null when the country has
        /// no list or the name is not in it.
        /// </summary>
        public static string GetCodeForName(string stateName, string countryCode)
        {
            if (HasListForCountry(countryCode))
            {
                string[,] states = States[countryCode];
                for (int i = 0; i < states.GetLength(0); i++)
                {
                    // This is an exact, case-sensitive match within the chosen country only.
                    // "Georgia" under "US" gives "GA", while the same name under "CA" gives null.
                    if (states[i, 1] == stateName)
                    {
                        return states[i, 0];
                    }
                }
            }

            return null;
        }
    }
}
