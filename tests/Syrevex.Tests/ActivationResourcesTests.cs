/*
 * Checks the static lookup tables behind the activation windows: where request files go, the text
 * shown for each licensing error code, facts about product ids, how raw version strings are
 * displayed, and the country and state lists of the verified form. Each test only calls static
 * members and compares their results with literal expectations.
 */
using System;
using ActivationResources;
using Xunit;

namespace Syrevex.Tests
{
    public class ActivationResourcesTests
    {
        // The offline dialogs of every activation window point the user at this folder.
        [Fact]
        public void RequestFilesLieInTheMachineWideLicenceFolder()
        {
            string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // The expected path joins with backslashes, so it holds only where the separator is a
            // backslash; it sits under the machine-wide common application data folder, not under
            // a user profile.
            Assert.Equal(common + "\\elneTro\\LicFiles\\RequestFile", Requests.FolderPath);
        }

        // Every code the library can return has a text in the resources; unnamed codes fall back
        // to the undefined-error text.
        [Fact]
        public void EveryErrorCodeHasItsText()
        {
            // Enum.GetValues yields every named member, so each defined code must have non-blank
            // text; the member name is the assertion message, so a failure shows which code lacks
            // it.
            foreach (ESError err in Enum.GetValues(typeof(ESError)))
                Assert.False(string.IsNullOrWhiteSpace(ErrorStrings.GetStringForError(err)), err.ToString());
            Assert.Contains("Error code: 6", ErrorStrings.GetStringForError(ESError.ES_EXPIRED));
            Assert.Contains("timed out", ErrorStrings.GetStringForError(ESError.ES_RESPONSE_TIMEOUT));
            // The fallback is the undefined-error resource template with "{0}" replaced by the
            // numeric code, so the text carries the number: here 77 gives the template with "77"
            // in place.
            Assert.Equal(ActivationResources.Properties.Resources.ES_UNDEFINED_ERROR.Replace("{0}", "77"), ErrorStrings.GetStringForError((ESError)77));
        }

        // Only post-NGL products demand the 20-character code (five groups); the others take 16 or 20.
        [Fact]
        public void OnlyEssentialsNeedsTheTwentyCharacterCode()
        {
            Assert.True(ProductNames.IsPostNGLProduct(ProductNames.GEO_ESSENTIALS));
            Assert.False(ProductNames.IsPostNGLProduct(ProductNames.GEO_DESIGN_X));
            // An empty id counts as not post-NGL; it does not throw.
            Assert.False(ProductNames.IsPostNGLProduct(""));
        }

        [Fact]
        public void ProductTableNamesAndVersions()
        {
            Assert.Equal("Syrevex Design X", ProductNames.GetNameForID(ProductNames.GEO_DESIGN_X));
            Assert.Equal("Cimatron", ProductNames.GetNameForID(ProductNames.CIMATRON));
            // A null id gives a null name instead of an exception.
            Assert.Null(ProductNames.GetNameForID(null));
            Assert.True(ProductNames.HasFeaturesToCheck(ProductNames.TDXPERT4SW));
            Assert.False(ProductNames.HasFeaturesToCheck(ProductNames.GEO_ESSENTIALS));
            // A digit-only version gets dots: "42122" gives its first four digits, a dot and the
            // fifth ("4212.2"), and "421223" adds a second dot before the sixth digit; a
            // four-digit "2024" and already dotted text stay as they are.
            Assert.Equal("4212.2", ProductNames.GetDisplayVersion("42122"));
            Assert.Equal("4212.2.3", ProductNames.GetDisplayVersion("421223"));
            Assert.Equal("2024", ProductNames.GetDisplayVersion("2024"));
            Assert.Equal("2024.1", ProductNames.GetDisplayVersion("2024.1"));
        }

        // The verified-activation form selects this country by name and then offers its states.
        [Fact]
        public void DefaultCountryOfTheVerifiedFormHasItsStates()
        {
            // The country code is found by display name and then serves as the key into the state
            // tables.
            string country = CountryList.GetCodeForName("United States of America");
            Assert.Contains("United States of America", CountryList.GetCountryNames());
            Assert.True(StateList.HasListForCountry(country));
            Assert.Contains("California", StateList.GetStateNames(country));
            Assert.Equal("CA", StateList.GetCodeForName("California", country));
            // An unknown country name gives null, a country without a state table gives false, and
            // a null country code gives a null state code.
            Assert.Null(CountryList.GetCodeForName("Atlantis"));
            Assert.False(StateList.HasListForCountry(CountryList.GetCodeForName("France")));
            Assert.Null(StateList.GetCodeForName("California", null));
        }
    }
}
