/*
 * Applies translated strings to Infragistics resource customizers chosen by a key name. The
 * constructor registers exactly two keys, "DockManager" and "Ribbon". Each key maps to that
 * library's resource customizer. InstallCustomizedTranslations looks up the key and writes every
 * translation into the matching customizer.
 */
using System.Collections.Generic;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.Framework;
using System.Windows;
using Infragistics.Windows.Controls;
using Infragistics.Shared;


namespace Syrevex.CustomGuiService
{
   class TranslatedStringInstaller : ITranslatedStringInstaller
   {
      private Dictionary<string, Infragistics.Shared.ResourceCustomizer> customizers = new Dictionary<string, ResourceCustomizer>();
      public TranslatedStringInstaller()
      {       
         customizers["DockManager"] = Infragistics.Windows.DockManager.Resources.Customizer;
         customizers["Ribbon"] = Infragistics.Windows.Ribbon.Resources.Customizer;
      }

      /// <summary>
      /// An unknown key name returns false and sets no strings. Strings are applied in list order,
      /// so for a duplicate key the last translation wins.
      /// </summary>
      public bool InstallCustomizedTranslations(string KeyCustomizerName, List<ITranslatedString> TranslatedStrings)
      {
         ResourceCustomizer customizer = null;
         if (!customizers.TryGetValue(KeyCustomizerName, out customizer))
         {
            return false;
         }
            
         foreach(var ts in TranslatedStrings)
         {
            customizer.SetCustomizedString(ts.Key, ts.Translation);
         }
         
         return true;
      }
   }
}
