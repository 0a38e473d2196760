using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;

using Syrevex.Apps.Generic.CommonResources;

using Syrevex.Shared.Core.ComponentServices;

using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Interop.Services.Wpf;
using Syrevex.Shared.Interop.Services.WpfGui;

using Syrevex.Shared.Themes.GeoTheme;

using Syrevex.Shared.UI.WPF;
using Syrevex.Shared.UI.WPF.Addins;
using Syrevex.Utilities;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.Apps.Generic.ADPUtils
{
	/// <summary>
	/// Initializes common assets (gaml, ribbon, etc) that function across applications.
	/// </summary>
	class CommonInitService : ICommonInitService
	{
		/// <summary>
		/// Indicates if this service has initialized once
		/// </summary>
		static bool _initialized = false;

		/// <summary>
		/// Tells us if we are loading a user customized gaml or not
		/// </summary>
		bool _usingCustomGaml = false;

		/// <summary>
		/// The path to the in use gaml. Either the standard one,
		/// or the user customized one
		/// </summary>
		string _inUseGamlPath = "";

		/// <summary>
		/// The path to the standard GAML file.
		/// </summary>
		string _standardGamlPath = "";

		StringItem _title;
		IntItem _busyState;
		VoidItem _exitState;
		StringItem _guiThemeStringItem;

		List<string> _galleries;

		/// <summary>
		/// Initializes common assets (gaml, ribbon, etc) that function across applications.
		/// </summary>
		public void Initialize(string assemblyName, string applicationName, string rootNamespace, List<string> commands, List<string> galleries)
		{
			try
			{
				// The flag is static, so only the first call on any instance does the work. It is
				// set only after every step succeeds, so a failed start can be retried, and steps
				// that already ran will run again.
				if (!_initialized)
				{
					// The order matters. The title item must exist before the ribbon load, which
					// may append the viewer-mode suffix to it. Galleries are restored after the
					// ribbon has created them.
					DetermineStandardGamlPath();

					InitializeDataStoreItems();

					InstantiateCommands(commands);

					LoadRibbonLayout(assemblyName, rootNamespace, applicationName);

					InitializeMainWindowEventHandlers();

					InitializeDockManager();

					InitializeGalleries(galleries);

					InitializeCSharpApi();

					InitializeAddins();

					_initialized = true;					
				}
			}
			catch (Exception ex)
			{
				// Any failure in the steps is wrapped in a single exception that carries the
				// application name, and the original exception is kept as the inner exception.
				string message = I18n.Value("%1: - An error occurred during initialization.\nPlease reinstall the application.\n\nIf the problem persists, contact support.", applicationName);
				Exception e = new Exception(message, ex);

				throw (e);
			}
		}

		private void InitializeAddins()
		{
			IProductService svc = Svc<IProductService>.Value;
			AddinManager mgr = AddinManager.GetInstance();

			// Add our add-in folders to the addin manager
			string localData =
				FileSystem.GetFolderPath(FileSystem.SpecialFolder.LocalApplicationData,
				FileSystem.SpecialFolderOption.DoNotVerify);

			// The per-user add-in folder is keyed by the product's full name and major version, so
			// each major version keeps its own add-ins.
			string prefFile = System.IO.Path.Combine(
				localData,
				"Syrevex",
				svc.FullName + " " + svc.MajorVersion,
				"Addins");

			string commonLocalAppFolder = System.IO.Path.Combine(
				FileSystem.GetFolderPath(FileSystem.SpecialFolder.CommonApplicationData),
				"Syrevex",
				svc.FullName + " " + svc.MajorVersion,
				"Addins");

			string localAppFolder =
				FileSystem.GetFolderPath(FileSystem.SpecialFolder.ApplicationData);

			string commonFolder =
				System.IO.Path.Combine(
				localAppFolder,
				"Syrevex"
				, "Common"
				, "Addins");

			// All three folders are registered before Start, so add-ins in any of them are loaded
			// in that one start.
			mgr.AddFolderPath(prefFile);
			mgr.AddFolderPath(commonLocalAppFolder);
			mgr.AddFolderPath(commonFolder);

			mgr.Start();
		}

		private void InitializeCSharpApi()
		{
			Api.V3.IScriptRunner r = CommonScriptRunner.GetInstance();
			Api.V3.GeoApi.Initialize(r);
		}

		/// <summary>
		/// True if the in use gaml was not the standard gaml
		/// </summary>
		public bool UsingCustomGaml
		{
			get { return _usingCustomGaml; }
		}

		/// <summary>
		/// The file system path to the gaml file that is in use at runtime.
		/// </summary>
		public string InUseGamlPath
		{
			get { return _inUseGamlPath; }
		}

		/// <summary>
		/// The file system path to the gaml file that is the default
		/// gaml file when run normally.
		/// </summary>
		public string StandardGamlPath
		{
			get { return _standardGamlPath; }
		}

		/// <summary>
		/// Generate the path to the standard gamlfile
		/// </summary>
		void DetermineStandardGamlPath()
		{
            DirectoryInfo configDir = DirectoryFinder.findDir("config");

            IGAMLCustomizationService gcs = Svc<IGAMLCustomizationService>.Value;

            _standardGamlPath = Path.Combine(gcs.RootFolderPath, gcs.MainFileName);
		}

		/// <summary>
		/// Only initialize our non-hardcoded items (stuff that is outside the application)
		/// </summary>
		void InitializeDataStoreItems()
		{
			//---Title-->
			_title = new StringItem("GUI/Main Window Title");
			_title.OnValueChanged += new StringDelegate(OnMainWindowTitleChanged);
			// This is called once by hand so the window gets the stored title now, without waiting
			// for the first change.
			OnMainWindowTitleChanged(_title.RefName, _title.Value);

			//----Cursor/MouseState-->
			_busyState = new IntItem("Cursors/Busy State");
			_busyState.OnValueChanged += new IntDelegate(OnBusyStateChanged);

			//---Exiting App---------------->
			_exitState = new VoidItem("General/Exiting App");
			_exitState.OnValueChanged += new VoidDelegate(OnApplicationExit);

			//--Theme---->
			IWellKnownObjectService wok = Svc<IWellKnownObjectService>.Value;
			StringTheme s = (StringTheme) wok.GetObject("Theme");

			_guiThemeStringItem = new StringItem("Themes/GuiTheme");
			_guiThemeStringItem.OnValueChanged += s.SubjectChanged;
			// The stored theme is pushed to the theme object at once, and later changes follow
			// through the handler.
			s.Value = _guiThemeStringItem.Value;

			//---Product versioning information----->
			IProductService svc = Svc<IProductService>.Value;
			IAppRegistry reg = Svc<IAppRegistry>.Value;
			reg.Add("PRODUCT_INFO/productName", svc.Name);
			reg.Add("PRODUCT_INFO/Build Number", svc.Version);
			reg.Add("PRODUCT_INFO/Build Date", svc.BuildDate);
			reg.Add("PRODUCT_INFO/internalVersion", svc.InternalVersion);
		}

		/// <summary>
		/// Instantiate the common commands and those supplied by clients.
		/// </summary>
		/// <param name="commands"></param>
		void InstantiateCommands(List<string> commands)
		{
			//Instantiate the command

			if (commands == null)
			{
				commands = new List<string>();
			}

			// The built-in commands are appended to the caller's list, so the list passed in is
			// changed. A null list becomes just these four commands.
			commands.Add("Undo");
			commands.Add("Redo");
			commands.Add("Toggle All Datums");
			commands.Add("Toggle Transparency");

			foreach (string command in commands)
			{
				IGUICommandFactory factory = Svc<IGUICommandFactory>.Value;
				IGuiCommand cmd = factory.newCommand(command);
				// Each command is tagged with the name it was created from.
				cmd.RefName = command;
			}
		}

		/// <summary>
		/// Read the ribbon layout: the override gaml if one is set,
		/// otherwise the user's gaml, falling back to the standard one.
		/// </summary>
		void LoadRibbonLayout(string assemblyName, string rootNamespace, string applicationName)
		{
			//Find the executing assembly?
			IList<Assembly> asms = ComponentManagerAccess.ComponentManager.LoadedAssemblies;
			Assembly asm = null;

			foreach (Assembly a in asms)
			{
				if (a.GetName().Name == assemblyName)
				{
					asm = a;
					break;
				}
			}

			// If the application assembly is not loaded, no ribbon is read at all and start-up
			// carries on.
			if (asm == null)
			{
				string message = I18n.Value("Could not locate the application assembly. Please reinstall the application.");
				string captionApplicationName = applicationName;
				MessageBox.Show(message, captionApplicationName);
				return;
			}

			IGAMLCustomizationService gcs = Svc<IGAMLCustomizationService>.Value;

			// can the app be customized
			bool appIsCustomizable = !gcs.IsEmbedded;

			TrialLicenseInfo trialLicenseInfo = new TrialLicenseInfo();

			// overwrite title for viewer mode
			if (trialLicenseInfo.IsViewerMode)
			{
				// The suffix is appended to the stored title value. The handler is also called
				// directly so the window shows the change at once.
				_title.Value = _title.Value + " (Viewer Mode)";

				OnMainWindowTitleChanged(_title.RefName, _title.Value);

				EmbeddedGAML.ReadSingleFile(gcs.NoLicenseFileName, rootNamespace, asm);
			}
			else
			{
				string gamlToRead = string.Empty;
				bool useGamlOveride = false;

				StringItem gamlOverride = new StringItem("General/GAML Override");
				StringItem gaml = new StringItem("General/GAML Name");

				string gamlOverrideVal = gamlOverride.Value;
				// The override is used only when customization is allowed and the value is
				// non-empty. A path that does not exist leaves gamlToRead empty, so the standard
				// layout is loaded silently.
				if (appIsCustomizable && gamlOverrideVal != null && gamlOverrideVal != "")
				{
					useGamlOveride = true;

					string gamlOverridePath = Path.GetFullPath(gamlOverrideVal);
					if (File.Exists(gamlOverridePath))
					{
						gamlToRead = gamlOverridePath;
					}
				}
				else
				{
					_usingCustomGaml = false;
					_inUseGamlPath = _standardGamlPath;

					gamlToRead = gaml.Value;
				}

				if (appIsCustomizable &&
					File.Exists(gamlToRead))
				{
					try
					{
						// These are set before reading, so the catch block below must reset them
						// when the file fails to load.
						_usingCustomGaml = true;
						_inUseGamlPath = gamlToRead;
						GAMLReader gamlReader = new GAMLReader();
						gamlReader.Execute(gamlToRead, asm, false);
					}
					catch (Exception)
					{
						//User gaml file is broken.
						//read in the original and save their file as
						//<file-name>-Error.gaml
						//tell them about it

						if (!useGamlOveride)
						{
							string gamlNewName = gamlToRead.Substring(0, gamlToRead.LastIndexOf("."));
							gamlNewName += "-Error.gaml";

							if (File.Exists(gamlNewName))
							{
								File.Delete(gamlNewName);
							}

							File.Move(gamlToRead, gamlNewName);

							string message = I18n.Value(
								"There are errors in your custom ribbon layout. " +
								"The file has been moved to \"" + gamlNewName + "\"." +
								"\n\nLoading the standard ribbon layout.");

							string captionApplicationName = applicationName;

							MessageBox.Show(message, captionApplicationName);

							// Clearing the stored name stops the broken layout from being retried
							// at the next start.
							gaml.Value = "";
						}
						else
						{
							string message = I18n.Value(
								"There are errors in your custom ribbon layout. \n\n" + 
								"Loading the standard ribbon layout.");

							string captionApplicationName = applicationName;

							MessageBox.Show(message, captionApplicationName);
						}

						//Read in the stock layout
						_usingCustomGaml = false;
						_inUseGamlPath = _standardGamlPath;

						GAMLReader gamlReader = new GAMLReader();

						if (gcs.IsEmbedded)
						{
							gamlReader.Execute(gcs.EmbeddedResourcePath + gcs.MainFileName, asm, true);
						}
						else
						{
							// Null arguments load the standard layout when it is not embedded.
							gamlReader.Execute(null, null, false);
						}
					}
				}
				else
				{
					// An empty name means no layout was chosen, so the standard layout loads
					// without a message.
					if (gamlToRead != "")
					{
						//Doesn't exist show dialog
						string message = "";

						try
						{
							// If the path has no dot after its last backslash, Substring throws,
							// and the generic message is shown instead.
							int i = gamlToRead.LastIndexOf("\\");
							string subname = gamlToRead.Substring(i + 1);
							int j = subname.LastIndexOf(".");
							subname = subname.Substring(0, j);

							message = I18n.Value(
								"The previously specified ribbon layout \"" + gamlToRead + "\" was not found." +
								"\n\nLoading the standard ribbon layout.");
						}
						catch
						{
							message = I18n.Value(
								"The previously specified ribbon layout was not found." +
								"\n\nLoading the standard ribbon layout.");
						}

						string captionApplicationName = applicationName;

						MessageBox.Show(message, captionApplicationName);
					}

					if (!useGamlOveride)
					{
						// The override setting is kept, and only the stale user layout name is
						// cleared.
						gaml.Value = "";
					}

					// using the standard gaml
					GAMLReader gamlReader = new GAMLReader();

					if (gcs.IsEmbedded)
					{
						gamlReader.Execute(gcs.EmbeddedResourcePath + gcs.MainFileName, asm, true);
					}
					else
					{
						gamlReader.Execute(null, null, false);
					}
				}
			}

			ICaptureTabService captureTabSvc = Svc<ICaptureTabService>.Value;
		}

		/// <summary>
		/// Put the code in here to customize the main window event handlers
		/// </summary>
		void InitializeMainWindowEventHandlers()
		{
			Window w = Svc<ILayoutService>.Value.MainWindow;

			//Do some work now that the gaml is loaded
			w.Activated += new System.EventHandler(OnMainWindowActivated);
			w.Deactivated += new System.EventHandler(OnMainWindowDeactivated);
		}

		/// <summary>
		/// Do housekeeping with the dockmanager
		/// </summary>
		void InitializeDockManager()
		{
			IGuiDlgHostService dlgSvc = Svc<IGuiDlgHostService>.Value;
			
			IDockManager dockMgr = Svc<IDockManager>.Value;

			ContentControl contentControl = dockMgr.FindTile("dialog tile") as ContentControl;
			// Modeless dialogs are hosted in the "dialog tile". If that tile is missing or is not
			// a ContentControl, the host becomes null.
			dlgSvc.NonModalHost = contentControl;

			//Load state
			DirectoryInfo config = DirectoryFinder.findDir("userconfig");
			// The saved panel layout is restored from the user config folder before the panel
			// check boxes are built.
			dockMgr.LoadState(config.FullName);
			// On exit the layout is saved there again, unless Reset Panels has turned saving off.
			Application.Current.Exit += delegate
			{
				if (new BoolDsItem { Ref = "General/Save Dock State" }.Value)
				{
					dockMgr.SaveState(config.FullName);
				}
			};
			dockMgr.AddDynamicCheckBoxControls("ShownPanels");
			MainWindowState.restore();
		}

		void InitializeGalleries(List<string> galleries)
		{
			// restore gallery state
			try
			{
				// The list is kept so the same galleries are saved on exit, even when loading
				// fails below.
				_galleries = galleries;
				
				DirectoryInfo userConfig = DirectoryFinder.findDir("userconfig");
				string userGalXmlPath = userConfig + "\\Galleries.xml";

				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(userGalXmlPath);

				IGalleryService galSvc = Svc<IGalleryService>.Value;

				foreach (string galleryName in galleries)
				{
					// The gallery name is placed inside single quotes in the XPath, so a name
					// containing a quote makes the query fail. That failure, like a missing file
					// or a non-numeric order entry, ends the restore for all galleries that
					// follow.
					XmlNode galleryNode = doc.SelectSingleNode("/Galleries/Gallery[@Name='" + galleryName + "']");
					if (galleryNode != null)
					{
						foreach (XmlAttribute attribute in galleryNode.Attributes)
						{
							if (attribute.Name == "Order")
							{
								string orderValues = attribute.Value;
								// For example, "2, 0, 1" gives [2, 0, 1], because Convert.ToInt32
								// accepts the spaces around each number.
								string[] orderValuesList = orderValues.Split(new Char[] {','});

								List<int> newOrder = new List<int>();

								foreach (string aValue in orderValuesList)
								{
									newOrder.Add(Convert.ToInt32(aValue));
								}

								IGuiGallery gallery = galSvc[galleryName];

								if (gallery != null) 
								{
									gallery.Order = newOrder;
								}
							}
						}
					}
				}
			}
			catch
			{
				// if something fails, we don't want to prevent initialization
			}
		}

		void SaveGalleryState()
		{
			try
			{
				XmlDocument doc = new XmlDocument();

				XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "utf-8", null);
				XmlElement root = doc.CreateElement("Galleries");

				doc.InsertBefore(declaration, doc.DocumentElement);
				doc.AppendChild(root);

				IGalleryService galSvc = Svc<IGalleryService>.Value;

				foreach (string galleryName in _galleries)
				{
					IGuiGallery gallery = galSvc[galleryName];

					if (gallery != null)
					{
						List<int> order = gallery.Order;
						string orderStr = "";

						foreach (int index in order)
						{
							orderStr += index + ", ";
						}

						if (orderStr != "")
						{
							// This drops the trailing ", ", so [2, 0, 1] is written as "2, 0, 1".
							// Galleries with an empty order are not written.
							orderStr = orderStr.Remove(orderStr.Length - 2);

							XmlNode galleryNode = doc.CreateElement("Gallery");

							XmlAttribute nameAttribute = doc.CreateAttribute("Name");
							nameAttribute.Value = galleryName;
							galleryNode.Attributes.Append(nameAttribute);

							XmlAttribute orderAttribute = doc.CreateAttribute("Order");
							orderAttribute.Value = orderStr;
							galleryNode.Attributes.Append(orderAttribute);

							root.AppendChild(galleryNode);
						}
					}
				}

				DirectoryInfo userConfig = DirectoryFinder.findDir("userconfig");
				string userGalXmlPath = userConfig + "\\Galleries.xml";

				// This overwrites the whole file, so galleries not in the list lose their saved
				// order. Errors are swallowed so that exiting is never blocked.
				doc.Save(userGalXmlPath);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Update the window title when the datastore has changed
		/// </summary>
		/// <param name="item"></param>
		/// <param name="s"></param>
		private void OnMainWindowTitleChanged(string item, string s)
		{
			ILayoutService svc = Svc<ILayoutService>.Value;
			svc.MainWindow.Title = s;
		}

		private void OnBusyStateChanged(string item, int busyState)
		{
			ComponentManager cm = ComponentManager.GetInstance();
			ICursorProvider cp = (ICursorProvider)cm.ServicesRegistry.GetServiceFor(typeof(ICursorProvider));
			// 0 means busy, which shows the wait cursor, and 1 restores the normal cursor. Any
			// other value leaves the cursor unchanged.
			if (busyState == 0)
			{
				Mouse.OverrideCursor = cp.getCursor("Wait");
			}
			else if (busyState == 1)
			{
				Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// Remove all addins before closing up
		/// </summary>
		/// <param name="item"></param>
		void OnApplicationExit(string item)
		{
			AddinManager mgr = AddinManager.GetInstance();
			// Add-ins are stopped and galleries saved before Shutdown, which ends the application.
			mgr.Stop();

			// save gallery state
			SaveGalleryState();

			Application.Current.Shutdown();
		}

		/// <summary>
		/// The main window has become the active window in the app.
		/// </summary>
		void OnMainWindowActivated(object sender, EventArgs e)
		{
			IGfxFocusIdentifier mouse = Svc<IGfxFocusIdentifier>.Value;
			// The focus service may be missing, so it is checked for null each time.
			if (mouse != null)
			{
				mouse["MainWindowActive"] = true;
			}
		}

		/// <summary>
		/// The main window is deactivated, some other window has focus.
		/// </summary>
		void OnMainWindowDeactivated(object sender, EventArgs e)
		{
			IGfxFocusIdentifier mouse = Svc<IGfxFocusIdentifier>.Value;
			if (mouse != null)
			{
				mouse["MainWindowActive"] = false;
			}
		}
	}
}
