using System;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// This interface provides an API so others in the application can refer
    /// to the ToolTipService without necessarily having to link directly to
    /// it.
    /// </summary>
    public interface IToolTipService
    {
        /// <summary>
        /// Load the associated .thm file from disk.
        /// </summary>
        /// <param name="help_file_rootname">The filename root of the .thm files.  
        ///                                 The language and .thm are always added,
        ///                                 e.g. "frdialog_s_CHS.thm"</param>
        /// <param name="matchingCondition">Some help topics have multiple help contents
        ///                                 that are only shown in certain conditions.
        ///                                 This parameter determines the content to show.</param>
        void LoadHelpAndToolTips(String help_file_rootname, String matchingCondition);

        /// <summary>
        /// Re-read help content from disk.
        /// </summary>
        void ReloadHelpAndToolTips();
    }
}
