/*
 * Installs a list of key and translation pairs under a customizer name and returns a bool result.
 */
using System.Collections.Generic;

namespace Syrevex.Shared.UI.WPF.Framework {
    public interface ITranslatedStringInstaller {
       bool InstallCustomizedTranslations(string KeyCustomizerName, List<ITranslatedString> TranslatedStrings);         
    }
}
