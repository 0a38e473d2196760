/*
 * Saves and restores the ribbon's Quick Access Toolbar contents as an XML list of tool ids and
 * types. Load reads the file, or falls back to Open, Save, Undo and Redo when there is none. It
 * turns the four known ids into command buttons through the ribbon proxy and every other id into a
 * placeholder tool, then waits for a LayoutUpdated pass in which each standard tool id can be
 * found on the ribbon before adding them to the toolbar. Save copies the live toolbar back into
 * the shared Items list and writes it only when the toolbar is marked as changed and differs from
 * the four-item default.
 */
namespace Syrevex.CustomGuiService
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Windows;

    using Syrevex.Shared.UI.WPF.IFGuiService;
    using Syrevex.Shared.UI.WPF.GAMLInterfaces;
    using Syrevex.Shared.UI.WPF.GuiInterfaces;
    using Syrevex.Shared.UI.WPF.Framework;

    using Syrevex.Shared.Core;
    using Syrevex.Shared.Core.ComponentServices;
    using MainWindow = Syrevex.Shared.UI.WPF.IFGuiService.MainWindow;
    using Infragistics.Windows.Ribbon;

    using System.Xml.Serialization;
    using System.Xml;
    using System.IO;

    /// <summary>
    /// Load and Save share the Items list: Load fills it from the file, and Save clears it and
    /// refills it from the toolbar before serializing.
    /// </summary>
    class QATPersistence : IQATPersistenceService
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public QATPersistence()
        {
            // The ribbon is reached through the layout service's main window, so the main window
            // must already exist when this service is constructed.
            MainWindow mw = (MainWindow)Svc<ILayoutService>.Value.MainWindow;
            ribbon = mw.Ribbon;
            qat = ribbon.QuickAccessToolbar;
            // The as-cast leaves ribbonProxy null unless the registered ribbon service is a
            // RibbonProxy, and _MakeTool adds its buttons through it.
            ribbonProxy = Svc<IGuiRibbon>.Value as RibbonProxy;
        }
        #endregion

        void OnQatItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or move on the toolbar items marks the layout as custom, so the next
            // Save considers writing it.
            IsCustomConfigured = true;
        }

        #region implementation
        /// <summary>
        /// Replaces whatever Load put in Items with the toolbar's current contents in display
        /// order; every toolbar item must be a QatPlaceholderTool, or the foreach cast throws.
        /// </summary>
        void ReadQATItems()
        {
            Items.PersistantQATItem.Clear();
            foreach (QatPlaceholderTool tool in qat.Items)
                Items.PersistantQATItem.Add(new PersistantQATItem(tool));
        }

        /// <summary>
        /// Checks the Name of every group on every tab; this serves group placeholders, whose
        /// target id is not found by GetToolById.
        /// </summary>
        bool haveGroupNamed(string name)
        {
            foreach (RibbonTabItem tab in ribbon.Tabs)
            {
                foreach (RibbonGroup grp in tab.RibbonGroups)
                {
                    if (name == grp.Name)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the toolbar from the loaded items: the four known ids become fresh command
        /// buttons at once, while every other id becomes a placeholder queued in customToolsToAdd
        /// for the layout handler in Load.
        /// </summary>
        void BuildPersistedQATItems()
        {
            qat.Items.Clear();
            foreach (PersistantQATItem p in Items.PersistantQATItem)
            {
                try
                {
                    string idStr = p.ToolId;
                    // The continue after each known id skips the placeholder path, so those ids
                    // are never queued a second time.
                    switch (idStr)
                    {
                        case "Undo": _MakeTool("Undo", "Undo", "resource:undo");
                            continue;
                        case "Redo": _MakeTool("Redo", "Redo", "resource:redo");
                            continue;
                        case "OpenToolQat": _MakeTool("OpenToolQat", "Open", "resource:fileopen_qat");
                            continue;
                        case "SaveToolQat": _MakeTool("SaveToolQat", "Save", "resource:filesave_qat");
                            continue;
                    }
                    
                    QatPlaceholderTool t = p.getQatPlaceholderTool();
                    customToolsToAdd.Add(t);
                }
                catch (Exception)                
                {
                    // An item that cannot be rebuilt is dropped, and marking the toolbar custom
                    // makes the next Save rewrite the file without it.
                    this.IsCustomConfigured = true;
                }
            }
        }
        #endregion

        #region IQATPersistenceService Members and associated
        public void Save(string filename)
        {
            // No action necessary, the default
            // QAT has not been changed
            if (!IsCustomConfigured)
                return;

            // Items now mirrors the live toolbar, so the comparison below checks exactly what
            // would be written.
            ReadQATItems();
            // An exact match with Open, Save, Undo, Redo (the order Load creates when no file
            // exists) counts as unchanged and returns without touching any existing file.
            if (Items.PersistantQATItem.Count == 4)
            {
                if (1 == 1
                    && Items.PersistantQATItem[0].ToolId == "OpenToolQat"
                    && Items.PersistantQATItem[1].ToolId == "SaveToolQat"
                    && Items.PersistantQATItem[2].ToolId == "Undo"
                    && Items.PersistantQATItem[3].ToolId == "Redo"
                    ) return;
            }

            // Mapping the empty prefix to the empty namespace keeps the serializer from adding its
            // xsi and xsd declarations to the root element.
            System.Xml.Serialization.XmlSerializerNamespaces qns = new XmlSerializerNamespaces();
            qns.Add("", "");

            XmlSerializer xs = new XmlSerializer(typeof(QATItems));
            TextWriter tw = new StreamWriter(filename);
            xs.Serialize(tw, Items, qns);

            tw.Close();
        }

        /// <summary>
        /// Builds a command button from the button service, sets its id and command ref name,
        /// attaches the image, and hands it to the ribbon proxy; the id goes into toolsToAdd so the
        /// layout handler can put a toolbar reference to it once the ribbon resolves it. Returns
        /// true on every path.
        /// </summary>
        bool _MakeTool(string name, string refName, string imageRef)
        {
            IGuiButton but = Svc<IGuiButton>.Value;
            but.Id = name;
            but.Command = refName;

            if (imageRef != null)
            {
                // If the image ref is from another assembly (CmdManager...)
                System.Reflection.Assembly assembly = null;
                System.Windows.Media.ImageSource umb = utils.GetImage(imageRef, assembly);
                but.Image = umb;
            }
            this.ribbonProxy.AddQatControl(but);
            toolsToAdd.Add(name);
            return true;
        }

        /// <summary>
        /// Adds a placeholder only when the ribbon already resolves toolId; otherwise it returns
        /// false and leaves the toolbar unchanged.
        /// </summary>
        bool _AddToolRef(string toolId)
        {
            if (null == this.ribbon.GetToolById(toolId))
                return false;

            QatPlaceholderTool tt = new QatPlaceholderTool(toolId);
            this.qat.Items.Add(tt);
            return true;
        }

        /// <summary>
        /// Restores the QAT using the known value.
        /// </summary>
        /// <param name="filename"></param>
        public void Load(string filename)
        {
            // Without a file, the four default buttons are created in the order that Save
            // recognises as the default.
            if (System.IO.File.Exists(filename))
            {
                XmlDocument x = new XmlDocument();
                // A null resolver stops XmlDocument from fetching external DTDs or entities that
                // the file refers to.
                x.XmlResolver = null;

                TextReader tr = new StreamReader(filename);
                try
                {
                    x.Load(tr);
                }
                finally
                {
                    tr.Close();
                }

                // Each child of the root element becomes one item and only ToolId and Type are
                // read; any Type value other than Tool is read as Group.
                foreach (XmlNode n in x.DocumentElement)
                {
                    PersistantQATItem p = new PersistantQATItem();
                    foreach (XmlAttribute a in n.Attributes)
                    {
                        switch (a.Name)
                        {
                            case "ToolId":
                                p.ToolId = a.Value;
                                break;
                            case "Type":
                                if (a.Value == "Tool") p.Type = QatPlaceholderToolType.Tool;
                                else p.Type = QatPlaceholderToolType.Group;
                                break;
                        }
                    }
                    Items.PersistantQATItem.Add(p);
                }
                BuildPersistedQATItems();

            }
            else
            {
                _MakeTool("OpenToolQat", "Open", "resource:fileopen_qat");
                _MakeTool("SaveToolQat", "Save", "resource:filesave_qat");
                _MakeTool("Undo", "Undo", "resource:undo");
                _MakeTool("Redo", "Redo", "resource:redo");
            }
            // The handler is declared before it is assigned so the lambda can refer to itself when
            // it unsubscribes.
            EventHandler delayedItemAdd = null;
            delayedItemAdd = (s, e) =>
            {
                //
                // NOTE:   1) it is possible that the GetToolById will not be able to find the tool requested, especially if
                //         the default app's QAT was modified.
                //
                //         The code here first ensures that each item in the toolsToAdd list exists (is non-null).
                //         If not it will bail, and hopefully this code will be retried on another layoutupdated event..
                //         until the UI is laid out with the correct visiblity.  The only result should be the
                //         QAT not being loaded properly.
                //
                //         2)  this eventHandler uses a different (unfortunately) modality for loading the ribbon QAT
                //              standard tools, since the LayoutUpdated event may have PlaceholderTool type items..   The
                //              reason is that the GroupId will be null if they were created as placeholders from the 
                //              normal Ribbon group configuration.
                //
                foreach (string id in toolsToAdd)
                {
                    // If not fully realized yet, wait for the next layout pass
                    if (null == ribbon.GetToolById(id))
                        return;
                }
                // Standard tools go in first, in the order _MakeTool recorded them, and the custom
                // placeholders follow; for example, a file ordered Save, MyTool, Undo yields Save,
                // Undo, MyTool.
                foreach (string id in toolsToAdd)
                {
                    QatPlaceholderTool tt = new QatPlaceholderTool(id);
                    qat.Items.Add(tt);
                }
                foreach (QatPlaceholderTool ptt in customToolsToAdd)
                {
                    string trgtId = ptt.TargetId;
                    toolsToAdd.Add(trgtId);
                    // A placeholder is kept when its target resolves as a tool or, for a group
                    // placeholder, when a ribbon group with that name exists; otherwise it is
                    // dropped without notice.
                    if (null != ribbon.GetToolById(trgtId))
                        qat.Items.Add(ptt);
                    else
                    {
                        if (
                            ptt.TargetType == QatPlaceholderToolType.Group
                            && haveGroupNamed(trgtId)
                            )
                        {
                            qat.Items.Add(ptt);
                        }
                    }
                }
                // Unsubscribe when finished
                ribbon.LayoutUpdated -= delayedItemAdd;
            };
            // Both subscriptions are attached before the first layout pass, so the handler's own
            // additions raise CollectionChanged and mark the toolbar custom; Save's default-order
            // check is what then avoids writing an unchanged default toolbar.
            this.ribbon.LayoutUpdated += delayedItemAdd;
            ((INotifyCollectionChanged)qat.Items).CollectionChanged += new NotifyCollectionChangedEventHandler(OnQatItemsChanged);
        }
        #endregion

        #region members and associated data
        private QATItems Items = new QATItems();
        private QuickAccessToolbar qat;
        private XamRibbon ribbon;
        /// <summary>
        /// Holds the ids of buttons made by _MakeTool; the layout handler waits until every one of
        /// them resolves on the ribbon.
        /// </summary>
        private List<string> toolsToAdd = new List<string>();
        /// <summary>
        /// Holds placeholders for non-standard ids read from the file; the layout handler adds each
        /// one only if its target still exists.
        /// </summary>
        private List<QatPlaceholderTool> customToolsToAdd = new List<QatPlaceholderTool>();
        /// <summary>
        /// Set by toolbar changes or by an item that fails in Load; while it is false, Save writes
        /// nothing.
        /// </summary>
        private bool IsCustomConfigured;
        private IGAMLUtils utils = Svc<IGAMLUtils>.Value;
        private RibbonProxy ribbonProxy;
        #endregion
    }
}
