using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Builds ribbon and quick access toolbar tooltips from a .thm help map and registers each
    /// context's help URL with HelpService. The "General/ShowToolTips" setting decides whether
    /// tooltips are assigned or cleared.
    /// </summary>
    public class ToolTipService : IGuiTreeVisitor, IToolTipService
    {
        #region private

        private string _helpAuthor;
        private string _cachedRootname = "";
        private string _matchingCondition = "";
        IntItem _showToolTips = new IntItem("General/ShowToolTips");
        string _defaultToolTipFooter = I18n.Value("Press F1 for more help");

        class VisitorData
        {
            public ICommandDictionary Commands;
            public IGuiRibbon Ribbon;
            public IDictionary<string, string> Bindings;
            public Dictionary<string, ToolTipContent> ToolTipDictionary;
        }


        class ToolTipContent
        {
            public string Content;
            public string Url;
        }

        public ToolTipService()
        {
            _showToolTips.OnValueChanged += _showToolTips_OnValueChanged;
        }


        private void WriteFileError(List<HelpFileError> errors)
        {
            System.Console.WriteLine("File read failed, trying files:");
            foreach (var error in errors)
            {
                System.Console.WriteLine(string.Format("   File Name: {0}", error.FileName));
                System.Console.WriteLine(string.Format("   Error Message: {0}", error.Message));
            }
            
        }
        /// <summary>
        /// Given an help file rootname, e.g. help_file_rootname = "frdialog",
        /// the file will be found in the MatrixApp directory with the path "help/frdialog.thm".
        /// Using the .thm file, a dictionary is created for tooltips and help urls.
        /// </summary>
        /// <param name="help_file_rootname"></param>
        public void LoadHelpAndToolTips(string help_file_rootname, string matchingCondition)
        {
            //load in language or else default to english
            CStringItem localeString = new CStringItem("Fonts and Languages/Language");

            //this language in the ini is stored as en-US, s-CHS when we want en_US, and s_CHS
            string lang = localeString.Value.Replace('-', '_');
            _cachedRootname = help_file_rootname;
            _matchingCondition = matchingCondition;
            var entryPath = Assembly.GetEntryAssembly().Location;
            var helpDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(entryPath), "help");

            // HELP_AUTHOR environment variable defined iff help authoring is wanted
            _helpAuthor = System.Environment.GetEnvironmentVariable("HELP_AUTHOR");


            // Files are tried most specific first. For "frdialog" with language "en_US" the order
            // is frdialog_en_US.thm, then frdialog_en.thm, then frdialog.thm.
            string path = System.IO.Path.Combine(helpDir, help_file_rootname + "_" + lang + ".thm");
            List<HelpFileError> errors = new List<HelpFileError>();
            
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // With no resolver, loading never fetches external DTDs or entities that the help file
            // refers to.
            doc.XmlResolver = null;
            try
            {
                doc.Load(@path);
            }
            catch (System.Exception ex)
            {
                errors.Add(new HelpFileError(path,ex.Message));
                try
                {
                     // Substring(0, 2) throws if the language setting is shorter than two
                     // characters; that exception escapes this inner catch and lands in the next
                     // one.
                     path = System.IO.Path.Combine(helpDir, help_file_rootname + "_" + lang.Substring(0, 2) + ".thm");
                    doc.Load(@path);
                }
                catch (Exception ex2)
                {
                    errors.Add(new HelpFileError(path, ex2.Message));
                    try
                    {
                         path = System.IO.Path.Combine(helpDir, help_file_rootname + ".thm");
                        doc.Load(@path);
                    }
                    catch (System.Exception ex3)
                    {
                        errors.Add(new HelpFileError(path, ex3.Message));
                        WriteFileError(errors);
                        // When HELP_AUTHOR is set, processing carries on with an empty document.
                        // Every control then gets an ID-only header, so authors can see which IDs
                        // still need help topics.
                        if (_helpAuthor == null)
                            return;
                    }
                }
            }

            Console.WriteLine(String.Format("Successfully loaded Help File: {0}",path));
            Dictionary<string, ToolTipContent> toolTipDictionary = new Dictionary<string, ToolTipContent>();
            // Help URLs are cleared before the new file is read, so contexts missing from it lose
            // their old URL.
            HelpService.Reset();
            

            // each topic as it's own node (<topic>) in this xml file.  grab the top level node 
            // (that's a split word, so looking for helpmap/topic IS correct) to see each node/topic
            System.Xml.XmlNodeList topics = doc.SelectNodes("/helpmap/topic");
            foreach (System.Xml.XmlNode topic in topics)
            {
                System.Xml.XmlNode matchedToolTipNode = null;
                //a node may have more than one tooltip, e.g. have two different states
                System.Xml.XmlNodeList tooltipNodes = topic.SelectNodes("tooltip");
                // The first tooltip with no condition, or with a condition equal to the app's,
                // wins. Order in the file matters: an unconditioned tooltip placed first hides
                // every conditional one after it.
                foreach (System.Xml.XmlNode node in tooltipNodes)
                {
                    string condition = null;
                    foreach (System.Xml.XmlAttribute xmlAttribute in node.Attributes)
                    {
                        if (xmlAttribute.Name == "condition")
                        {
                            condition = xmlAttribute.Value;
                        }
                    }
                    //if the tooltip has no condition, it will be the default tooltip for the node
                    if (condition == null)
                    {
                        matchedToolTipNode = node;
                        break;
                    }
                    //if the condition of the tooltip matches the matching condition to use provided by the app,
                    //then this is the tooltip to use and we can stop there
                    if (condition == _matchingCondition)
                    {
                        matchedToolTipNode = node;
                        break;
                    }
                }
                //get the help url and the context it should be associated with
                System.Xml.XmlNode helpUrl = topic.SelectSingleNode("help_url");
                
                foreach (System.Xml.XmlNode context in topic.SelectNodes("context"))
                {
                    // A context is only recorded if it has a non-empty tooltip or a non-empty help
                    // URL.
                    if (matchedToolTipNode != null || helpUrl != null)
                    {
                        string contextText = context.InnerText;
                        string tooltipText = matchedToolTipNode != null ? matchedToolTipNode.InnerText : "";
                        string helpText = helpUrl != null ? helpUrl.InnerText : "";

                        //check whether text or not of tooltips or help url.
                        if (contextText.Length > 0)
                        {
                            if (tooltipText.Length > 0 || helpText.Length > 0)
                            {
                                var content = new ToolTipContent();
                                content.Content = tooltipText;
                                content.Url = helpText;

                                // If two topics share a context, the first one in the file wins
                                // and later duplicates are ignored.
                                if (!toolTipDictionary.ContainsKey(contextText))
                                {
                                    toolTipDictionary.Add(contextText, content);
                                    HelpService.SetHelpUrl(contextText, helpText);
                                }
                            }
                        }
                    }
                }

            }

            // The file is still parsed and help URLs are still registered even when tooltips are
            // turned off.
            if(_showToolTips.Value == 1)
            {
                _assignToolTips(toolTipDictionary);

            }

        }

        /// <summary>
        /// Walks the ribbon tree with this object as the visitor, then handles the quick access
        /// toolbar separately, because its controls are not reached by the tree walk.
        /// </summary>
        void _assignToolTips(Dictionary<string, ToolTipContent> tooltipDictionary)
        {
            //Construct visitor object
            VisitorData data = new VisitorData();
            data.Commands = Svc<ICommandDictionary>.Value;
            data.Ribbon = Svc<IGuiRibbon>.Value;
            data.Bindings = KeyBindings();
            data.ToolTipDictionary = tooltipDictionary;

            // Visit the ribbon tree building ribbon tabs.
            IGuiTreeHelper treeHelper = Svc<IGuiTreeHelper>.Value;
            treeHelper.Visitor = this;
            treeHelper.Visit(data);

            //Show help in the QAT
            buildQATToolTips(data);
        }

        /// <summary>
        /// Does nothing until LoadHelpAndToolTips has run at least once with a non-empty root name.
        /// </summary>
        public void ReloadHelpAndToolTips()
        {
            if (!string.IsNullOrEmpty(_cachedRootname))
            {
                LoadHelpAndToolTips(_cachedRootname, _matchingCondition);
            }
            return;
        }

        /// <summary>
        /// Removes all the screen tips from the ribbon.  This has the effect of 
        /// showing help in the status bar instead of a popup.
        /// </summary>
        public void RemoveToolTips()
        {
            // An empty dictionary makes every control fall through to the binding-only or cleared
            // branch.
            _assignToolTips(new Dictionary<string, ToolTipContent>());
        }

        private void _showToolTips_OnValueChanged(string @ref, int val)
        {
            if (val == 1)
            {
                ReloadHelpAndToolTips();
            }
            else
            {
                RemoveToolTips();
            }

        }

        #region Tooltip Headers
        /// <summary>
        /// Build the header for the tool tip, which is the command's Text
        /// appended with its ID if the user has enabled help authorship and
        /// with its binding if one has been assigned.
        /// </summary>
        /// <param name="ttid">The tool tip ID</param>
        /// <param name="commands">The dictionary of ADP commands</param>
        /// <param name="helpAuthor">true if help authorship is enabled</param>
        /// <param name="bindings">An optional dictionary of key bindings</param>
        /// <param name="altString">An optional additional tooltip name</param>
        /// <returns></returns>
        private string buildHeader(string ttid, ICommandDictionary commands, string helpAuthor,
                                   IDictionary<string, string> bindings, string altString)
        {
            // Known commands get "Name     Ctrl+X  [id]". Unknown IDs get "alt   [id]". With no
            // alt string and no author mode, the header is empty.
            if (commands.ContainsKey(ttid))
            {
                IGeoCommand cmd = commands[ttid];
                string huh = altString != null ? altString : cmd.CommandName;
                StringBuilder header;
                header = new StringBuilder(huh);

                if (bindings.ContainsKey(ttid))
                {
                    header.Append("     ");
                    header.Append(bindings[ttid]);
                }

                if (helpAuthor != null)
                {
                    header.Append("  [");
                    header.Append(ttid);
                    header.Append("]");
                }
                return header.ToString();
            }
            else
            {
                StringBuilder header = new StringBuilder();

                if (altString != null)
                {
                    header.Append(altString);
                    header.Append("   ");
                }

                if (helpAuthor != null)
                {
                    header.Append("[");
                    header.Append(ttid);
                    header.Append("]");
                }

                return header.ToString();
            }
        }

        #endregion

        /// <summary>
        /// Gets the app's key bindings as a dictionary indexed by
        /// command ref name.
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, string> KeyBindings()
        {
            //Get the main application window
            Window mainWindow = Svc<ILayoutService>.Value.MainWindow;

            //Create the dictionary
            IDictionary<string, string> dict = new Dictionary<string, string>();

            //Loop over the input bindings
            KeyGestureConverter kgc = new KeyGestureConverter();
            // Only key bindings whose command is an IGeoCommand are kept. If a command has several
            // gestures, the last one wins.
            foreach (InputBinding binding in mainWindow.InputBindings)
            {
                //Cast the binding to a key binding.  If it succeeds,
                //look up its command ref to determine whether it's
                //used by an APD command.
                KeyBinding kb = binding as KeyBinding;
                if (kb != null)
                {
                    IGeoCommand geoCommand = kb.Command as IGeoCommand;
                    if (geoCommand != null)
                    {
                        string commandRef = geoCommand.RefName;
                        string gestureString = kgc.ConvertToString(kb.Gesture);
                        dict[commandRef] = gestureString;
                    }
                }
            }

            return dict;
        }

        private void CreateScreenTip(IGuiControl control, object data)
        {
            VisitorData visitorData = data as VisitorData;
            if (control is IGuiToolTipable)
            {
                IGuiToolTipable guiToolTip = (IGuiToolTipable)control;
                string ttid = guiToolTip.ToolTipId;

                ToolTipContent content;

                // Some commands like "to_do_list" are not here because NOT EVERY
                // command has state tooltips created for it yet - "{" field has not been
                // created. Those are coming soon...
                string altString = null;
                if ((control is IGuiCaptionable))
                {
                    IGuiCaptionable captioned = control as IGuiCaptionable;
                    altString = captioned.HelpCaption;
                }

                if (ttid != null)
                {
                    // In author mode every control gets a header showing its ID. Matched help
                    // content later overwrites the header and content.
                    if (_helpAuthor != null)
                    {
                        guiToolTip.ToolTipHeader = buildHeader(ttid, visitorData.Commands,
                                                               _helpAuthor, visitorData.Bindings,altString);
                        // Miserable hack to make second and third parts of the tooltip be
                        // a little gap so they are easy to select
                        guiToolTip.ToolTipContent = " ";

                        // And now the little footer line which tells people they can hit F1 for details.
                        guiToolTip.ToolTipFooter = " ";
                    }

                    visitorData.ToolTipDictionary.TryGetValue(ttid, out content);
                    if (content != null)
                    {
                        // If this is a IGuiHelpProvider, set the Url
                        IGuiHelpProvider helpProvider = guiToolTip as IGuiHelpProvider;
                        if (helpProvider != null)
                        {
                            helpProvider.HelpURL = content.Url;
                        }

                        if (content.Content.Length > 0)
                        {
                            // For the top part of the tooltip...
                            // Either the command ID or if we have one the command name and
                            //  the command's key bindings
                            guiToolTip.ToolTipHeader = buildHeader(ttid, visitorData.Commands,
                                                                   _helpAuthor, visitorData.Bindings,altString);

                            // Then for the main part of the tooltip, actual content...
                            guiToolTip.ToolTipContent = content.Content.Trim();

                            // And now the little footer line which tells people they can hit F1 for details.
                            if (content.Url != null)
                                guiToolTip.ToolTipFooter = _defaultToolTipFooter;
                            else
                                guiToolTip.ToolTipFooter = " ";
                        }
                    }
                    else
                    {
                        // Use just the command name and key bindings so the user still sees where
                        // they need to go...
                        if (visitorData.Bindings.ContainsKey(ttid) && _helpAuthor == null)
                        {
                            guiToolTip.ToolTipHeader = buildHeader(ttid, visitorData.Commands,
                                                                   _helpAuthor, visitorData.Bindings, altString);
                            guiToolTip.ToolTipContent = " ";
                            guiToolTip.ToolTipFooter = " ";
                        }
                        else
                        {
                            // Clear out any old stuff in case the user just reloaded help tooltips
                            // and removed the help for this one.
                            guiToolTip.ToolTipHeader = "";
                            guiToolTip.ToolTipContent = "";
                            guiToolTip.ToolTipFooter = "";
                        }
                    }

                    System.Windows.Controls.Control ui = control.Control;
                    System.Windows.Controls.ToolTip tt = ui.ToolTip as System.Windows.Controls.ToolTip;
                    // Handlers are added again on every load or reload, so repeated reloads stack
                    // up duplicate subscriptions.
                    if (tt != null)
                    {
                        tt.Opened += HelpService.guiControl_ToolTipOpening;
                        tt.Closed += HelpService.guiControl_ToolTipClosing;
                    }
                }
            }

        }

        private void buildQATToolTips(VisitorData data)
        {
            //Build screen tips for the QAT Widgets
            IGuiRibbon ribbon = Svc<IGuiRibbon>.Value;
            foreach (IGuiControl widget in ribbon.QATControls)
            {
                CreateScreenTip(widget, data);
            }
        }
        #endregion

        #region IGuiTreeVisitor Members

        public bool Visit(IGuiControl control, object data)
        {
            CreateScreenTip(control, data);
            // Returns false from every visit.
            return false;
        }

        public bool Visit(IGuiTabGroup tabGroup, object data)
        {
            CreateScreenTip(tabGroup, data);
            return false;
        }

        public bool Visit(IGuiTab tab, object data)
        {
            return false;
        }

        public bool Visit(IGuiRibbon ribbon, object data)
        {
            return false;
        }

        public bool Visit(IGuiAppMenu menu, object data)
        {
            return false;
        }
        #endregion
    }
}
