/*
 * Drives an application's update cycle. parseCommandline fills in the product identity and the UI
 * options from the launcher's arguments. checkForProductUpdate fetches an XML manifest for that
 * exact version and collects the patches that can be downloaded into availablePatches. A chosen
 * patch is then saved either on a worker thread that reports through callbacks, or in chunks
 * through repeated continueDownload calls. patchDestination ties these steps together: each
 * download method sets it, launchInstaller runs it elevated and reports its exit code, and
 * shutdown deletes it unless the user kept it through saveToFile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace updatemanager
{
	public class UpdateManager
	{
		/// <summary>
		/// Diagnostic writer; every log write below is skipped while it is null.
		/// </summary>
		StreamWriter log_ = null;

        /// <summary>
        /// Identity of the running product, filled by parseCommandline and used to build the
        /// manifest URL in checkForProductUpdate.
        /// </summary>
        public ProductInfo productInfo = new ProductInfo();
        public string language = "en-us";
        public List <ProductInfo> pluginList = new List<ProductInfo>();
        /// <summary>
        /// Patches that qualified in the last checkForProductUpdate call; it is cleared at the
        /// start of each call, and the download methods take an index into it.
        /// </summary>
        public List<ProductInfoPatch> availablePatches = new List<ProductInfoPatch>();
        public string applicationExe;
		public string applicationProcessName;
        /// <summary>
        /// When empty, generateDownloadName keeps the temporary path made in the constructor
        /// instead of building a name in this directory.
        /// </summary>
        public string patchDirectory = "";
		public string entitlementNumber;
        public bool showGUI = false;

        /// <summary>
        /// Cleared by saveToFile so a file the user chose is kept, and set again by
        /// startDownloadUpdate so a generated download is removed by shutdown.
        /// </summary>
        private bool deletePatchFile = true;
        public bool showInstallButton = true;
        public bool showDownloadButton = true;

		public string inimlFile;                             //!< Name of the iniml file with licensing parameters, or "0"
        public bool checkForUpdates = false;
        public int daysBetweenChecks = 3;
        public bool hasDataStore = false;
        /// <summary>
        /// Set when the show-gui argument is not an integer; checkForProductUpdate then reports no
        /// update without contacting the server.
        /// </summary>
        public bool legacyApp = false;
		
		public string patchDestination;
        public long downloadFileSize = 0;                    //!< Total bytes of download file
        public long bytesDownloaded = 0;                     //!< Number of bytes downloaded
		/// <summary>
		/// Chunked-download state shared by startSingleThreadedDownload and continueDownload; it
		/// stays null until the first of them has run.
		/// </summary>
		byte [] downloadBuffer = null;
		Stream responseStream = null;
		Stream downloadStream = null;
		#region utilities
		/// <summary>
		/// Clean up this object
		/// </summary>
		public void shutdown()
		{
			// File.Delete does not throw when the file does not exist, so this may be called
			// before any download has written the file.
			if (deletePatchFile) {
				File.Delete(patchDestination);
			}
		}

		/// <summary>
		/// ParseCommandline is called at startup to populate the 
		/// variables of the UpdateManager singleton object.
		/// 
		/// updatemanager
		/// {full-path-to-app-to-relaunch}                                    argv[1]
		/// {process-name}                                                    argv[2]
		/// {product-name}                                                    argv[3]
		/// {product-major-number}						                      argv[4]
		/// {product-minor-number}							                  argv[5]
		/// {product-sub-number}								              argv[6]
		/// {platform}										                  argv[7]
		/// {show-gui}														  argv[8]
        /// {language}                                                        argv[9]  optional.  defaults to en_us
        /// {patch_directory}                                                 argv[10] optional.   defaults to "" 
        /// {inimlFile}                                                       argv[11] optional.   defaults to 0 (not installed)
        /// {CheckForUpdates}                                                 argv[12] optional.   defaults to 0 (not enabled).  
        /// {DaysBetweenChecks}                                               argv[13] optional.   defaults to 3                 
        /// {showInstallButton}                                               argv[14] optional.   defaults to 1 (visible)
        /// {showDownloadButton}                                              argv[15] optional.   defaults to 1 (visible)
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		public bool parseCommandline (string [] args, out string errorMessage)
		{
        	// Arguments are read from index 0, so eight entries cover the required items up to
        	// show-gui at args[7]; indexes 8 to 14 are optional.
        	if (args.Length < 8) {
				errorMessage = "Too few arguments";
				return false;
			}

            try
            {
				applicationExe = args[0];
				applicationProcessName = args[1];
				productInfo.name = args[2];
                if (!Int32.TryParse(args[3], out productInfo.versionMajor))
                {
                    errorMessage = "Argument 3 (Major Version) is not a valid integer";
                    return false;
                }
                // Example: a major version argument of "13" is stored as 2012, so the manifest URL
                // uses 2012; the server's majorVersion is mapped the same way when the manifest is
                // parsed.
                if (productInfo.versionMajor == 13) productInfo.versionMajor = 2012;            //  Cover the 2013 brand change but keep compatibility with the previous version
                productInfo.versionMinor = Int32.Parse(args[4]);
                if (!Int32.TryParse(args[4], out productInfo.versionMinor))
                {
                    errorMessage = "Argument 4 (Minor Version) is not a valid integer";
                    return false;
                }
                productInfo.versionSub = Int32.Parse(args[5]);
                if (!Int32.TryParse(args[5], out productInfo.versionSub))
                {
                    errorMessage = "Argument 5 (Sub Version) is not a valid integer";
                    return false;
                }
				productInfo.platform = args[6];

                int showGuiInt;
                if (!Int32.TryParse(args[7], out showGuiInt))
                {
                    // A non-numeric show-gui value ends parsing with success, leaving every later
                    // option at its default.
                    legacyApp = true;
                    errorMessage = "";
                    return true;
                }

				// For example, "2" or "-1" also turns the GUI on.
				showGUI = (showGuiInt != 0);                        //  Any non-zero value is true

				if (args.Length>=9) {
					language = args[8];
				}

				if (args.Length>=10) {
					patchDirectory = args[9];
				}

                // The data-store and schedule arguments are read only as a group of three; with 11
                // or 12 arguments they are all ignored, inimlFile stays null and hasDataStore
                // stays false.
                if (args.Length >= 13)
                {
                    inimlFile = args[10];
                    hasDataStore = (inimlFile != "0");                  //  Valid inimlFile or "0"

                    int checkForUpdatesInt;
                    if (!Int32.TryParse(args[11], out checkForUpdatesInt))
                    {
                        errorMessage = "Argument 11 (CheckForUpdates) is not a valid integer. Should be 0 or 1";
                        return false;
                    }
                    checkForUpdates = (checkForUpdatesInt!=0);

                    if (!Int32.TryParse(args[12], out daysBetweenChecks))
                    {
                        errorMessage = "Argument 12 (DaysBetweenChecks) is not a valid integer.";
                        return false;
                    }
                }

                if (args.Length >= 14)
                {
                    int showInstallButtonInt = 1;
                    if (!Int32.TryParse(args[13], out showInstallButtonInt))
                    {
                        errorMessage = "Argument 13 (showInstallButton) is not a valid integer. Should be 0 or 1";
                        return false;
                    }
                    // The install flag sets both buttons, so with exactly 14 arguments "0" hides
                    // both; a 15th argument then overrides only the download button. Unlike
                    // show-gui, only the value 1 means visible here.
                    showDownloadButton = showInstallButton = showInstallButtonInt == 1;
                }

                if (args.Length >= 15)
                {
                    int showDownloadButtonInt = 1;
                    if (!Int32.TryParse(args[14], out showDownloadButtonInt))
                    {
                        errorMessage = "Argument 14 (showDownloadButton) is not a valid integer. Should be 0 or 1";
                        return false;
                    }
                    showDownloadButton = (showDownloadButtonInt == 1);
                }
            }
        	catch (FormatException e) {
				errorMessage = e.Message;
				return false;
			}
			catch (OverflowException e) {
				errorMessage = e.Message;
				return false;
			}
			errorMessage = "";			// no error
			return true;                
		}

		#endregion

		#region queryServerForUpdates
		public UpdateManager()
		{
            // GetTempFileName creates an empty .tmp file; ChangeExtension changes only the string,
            // so the .exe path does not exist until a download writes to it.
            patchDestination = Path.GetTempFileName();		//<< full path + exe*.tmp
			patchDestination = Path.ChangeExtension(patchDestination,".exe");
			downloadFileSize = 0;
			bytesDownloaded = 0;

        }
		
		/// <summary>
		/// Generate, at runtime, an iniml request to be sent
		/// to the server as an HTTP request.  This method creates an
		/// XML document with an IniML request element
		/// </summary>
		/// <param name="productInfo"></param>
		/// <returns></returns>
		public string writeRequestXML(ProductInfo productInfo) 
		{
			// Builds the request in memory so it can be read back as a string.
			Stream requestBodyStream = new MemoryStream();
			XmlTextWriter xmlWriter = new XmlTextWriter(requestBodyStream, Encoding.ASCII);

            // The request_id is a non-negative int from Random.Next.
            Random rnd = new System.Random();

			xmlWriter.WriteStartDocument();
				  xmlWriter.WriteStartElement("request");
						 xmlWriter.WriteElementString("request_id", XmlConvert.ToString(rnd.Next()));
						 xmlWriter.WriteStartElement("products");
								 xmlWriter.WriteStartElement("product");
								 xmlWriter.WriteElementString("name", productInfo.Name);
								 xmlWriter.WriteElementString("majorVersion", XmlConvert.ToString(productInfo.VersionMajor));
								 xmlWriter.WriteElementString("minorVersion", XmlConvert.ToString(productInfo.VersionMinor));
								 xmlWriter.WriteElementString("subVersion", XmlConvert.ToString(productInfo.VersionSub));
								 xmlWriter.WriteElementString("platform", productInfo.Platform);
						xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();
            // The three end calls close product, products and request, in that order.
            xmlWriter.WriteEndElement();
           
            // Flushes first so every buffered byte is in the memory stream before it is rewound
            // and read.
            xmlWriter.Flush();
			requestBodyStream.Position = 0;
			StreamReader reader = new StreamReader(requestBodyStream);
			string data = reader.ReadToEnd();
			// Closing the writer after reading also closes the memory stream beneath it.
			xmlWriter.Close();
			return data;
		}

        /// <summary>
        /// Check for a single product update.  If this is a legacy app, just return false
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool checkForProductUpdate(ref int errorCode, ref string errorMessage)
        {
            if (legacyApp)
            {
                errorCode = 0;
                errorMessage = "";
                return false;
            }

			// Default server base, replaced below when the override file can be read.
			string autoUpdateURL = "https://autoupdate.example";

			try {
				// The override file sits beside the application exe; its whole content, trimmed,
				// becomes the base URL, and any failure to open or read it leaves the default in
				// place.
				string updateManagerOverride = Path.GetDirectoryName(applicationExe) + @"\updateManagerOverride.ini";
				// read the server URL from the override file
				using (StreamReader updateManagerOverrideFile = new StreamReader(updateManagerOverride))
				{
					string u = updateManagerOverrideFile.ReadToEnd();
					autoUpdateURL = u.Trim();
				}
			} catch(Exception) {
			}

            
            // Example: base B and product "Foo" 2012.1.3 give B/Foo/2012/1/3/updatemanager.xml, so
            // the manifest is chosen by the exact installed version.
            string AUTOUPDATE_URL = autoUpdateURL + @"/" + productInfo.Name +
                @"/" + productInfo.VersionMajor +
				@"/" + productInfo.VersionMinor +
				@"/" + productInfo.VersionSub +
                @"/updatemanager.xml";

            // Plain GET with an empty body; the current user's default credentials are offered if
            // the server asks for authentication.
            HttpWebRequest updateRequest = (HttpWebRequest)WebRequest.Create(AUTOUPDATE_URL);
            updateRequest.ContentType = "text/xml";
            updateRequest.Credentials = CredentialCache.DefaultCredentials;
            updateRequest.Method = "GET";
            updateRequest.ContentLength = 0;
            // Five seconds, in milliseconds.
            updateRequest.Timeout = 5000;
            HttpWebResponse updateResponse = null;
            try
            {
                updateResponse = (HttpWebResponse)updateRequest.GetResponse();
            }
            catch (WebException e)
            {
				errorMessage = e.Message;
                // -1 marks a transport failure, kept apart from codes the server reports in its
                // XML.
                errorCode = -1;
                // log the web exception
                if ( log_ != null ) {
                    log_.WriteLine("WebRequest Failed = " + e.ToString());
                    if (e.Response != null)
                    {
                        log_.WriteLine("  ResponseURI = " + e.Response.ResponseUri.ToString());
                    }
                    else
                    {
                        log_.WriteLine("No Response\n");
                    }
                    log_.WriteLine("  Message = ", e.Message);
                    log_.WriteLine("  Status = ", (e.Status).ToString());
                    log_.Flush();
                }
                return false;
            }
			if (updateResponse == null) {
				errorMessage = "No response from server";
				errorCode = -1;
				return false;
			}

			Stream updateData = new MemoryStream();
			using (updateResponse) updateResponse.GetResponseStream().CopyTo(updateData);     // free the connection for the download
			updateData.Position = 0;
            XmlTextReader reader = new XmlTextReader(updateData);

            int tempIntValue = 0;                           // Top level errorCode reported by the server
            int versionValue = 0;                           // Parsed version number of the current product

            string mtString = "";
            // we can have multiple available plugin updates
            // Because updates are what we are looking for, we will build a list of them
            List<ProductInfoPatch> pluginsWithUpdates = new List<ProductInfoPatch>();


            // Current product element: values read after a product start tag go into it, and an
            // errorCode seen while it is still null is taken as the top-level code.
            ProductInfoPatch tempPatch = null;
            availablePatches.Clear();

            // The manifest is scanned as a flat stream of elements and nesting is not checked;
            // each known element name updates the most recent product.
            while (reader.Read()) 
			{
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string nextElement = reader.Name;
                    switch (nextElement)
                    {
                        case "request_id":
                            break;
                        case "product":
                            // Advances past the start tag; the product's fields arrive as their
                            // own elements on later iterations.
                            reader.Read();
                            tempPatch = new ProductInfoPatch("", 0, 0, 0, "", "");
                            pluginsWithUpdates.Add(tempPatch);
                            break;
                        case "name":
                            // Each value case reads once more to reach the text node inside the
                            // element, then takes its Value.
                            reader.Read();
                            tempPatch.Name = reader.Value;
                            break;
                        case "errorCode":
                            reader.Read();
                            if (tempPatch == null)
                            {            //  top level error reporting
                                if (!Int32.TryParse(reader.Value, out tempIntValue))
                                {
                                    errorMessage = "Invalid errorCode: " + reader.Value;
                                    errorCode = -1;
                                    return false;
                                }
                            }
                            else if (!Int32.TryParse(reader.Value, out tempPatch.errorCode))
                            {           //  product specific error
                                errorMessage = "Invalid errorCode: " + reader.Value;
                                errorCode = -1;
                                return false;
                            }
                            break;
                        case "majorVersion":             // Always have major...
                            reader.Read();
                            if (!Int32.TryParse(reader.Value, out versionValue))
                            {
                                errorMessage = "Invalid majorVersion: " + reader.Value;
                                return false;
                            }
							tempPatch.VersionMajor = versionValue;
                            if (versionValue == 13)
                            {           //  Bridge the 2013 brand change to the previous version here.
                                tempPatch.VersionMajor = 2012;
                            }
                            break;
                        case "minorVersion":             // Always have minor...
                            reader.Read();
							if (!Int32.TryParse(reader.Value, out versionValue))
                            {
                                errorMessage = "Invalid minorVersion: " + reader.Value;
                                return false;
                            }
                            tempPatch.VersionMinor = versionValue;
                            break;
                        case "subVersion":             // Always have sub...?
                            reader.Read();
                            if (!Int32.TryParse(reader.Value, out versionValue))
                            {
                                errorMessage = "Invalid subVersion: " + reader.Value;
                                return false;
                            }
                            tempPatch.VersionSub = versionValue;
                            break;
                        case "binaryPath":              // Sometimes...
                            reader.Read();
                            tempPatch.patchLocation = reader.Value;
                            break;
                        case "platform":
                            reader.Read();
                            tempPatch.Platform = reader.Value;
                            break;
                        case "releaseNotesPath":
                            reader.Read();
                            tempPatch.releaseNotesPath = reader.Value;
                            break;
                        case "update_available":
                            break;

                        default:
                            break;
                    }

                }
            }

            // Put the products that have updates into a list of patches that are available to be updated - this
            // must be done after the XML is processed, since products can be 
            // specified in any order.
            // Error value of != 0 means there is an error to report.
            tempPatch = null;

            // A product qualifies only when the top-level code is 0, a binaryPath was given and
            // its own errorCode is 0. For example, a top-level errorCode of 5 rejects every
            // product, and 5 comes back as errorCode with a false result.
            foreach (ProductInfoPatch product in pluginsWithUpdates) 
			{
                bool updateAvailable = ((tempIntValue == 0)     // tempIntValue is top level, check it first         
                    && (product.patchLocation != "")
                    && (product.errorCode == 0));
                if (updateAvailable)
                {     // We want the last one found.
                    tempPatch = product;   // tempPatch is final plugin found with patch
                    // Stores a copy of each qualifying product, including its release notes path;
                    // tempPatch ends as the last one.
                    availablePatches.Add(new ProductInfoPatch(tempPatch.Name, tempPatch.VersionMajor, tempPatch.VersionMinor,
                        tempPatch.VersionSub, tempPatch.Platform, tempPatch.patchLocation) { releaseNotesPath = tempPatch.releaseNotesPath });
                }
            }

            // On success errorCode is 0 and the message comes from the last qualifying patch.
            if (tempPatch != null)
            { 	// return available update info
                errorCode = 0;
                errorMessage = tempPatch.message;
            }
            else
            {			// return error/message info only
                errorCode = tempIntValue;               // temp info holds errorCode here
                // mtString is never changed from "", so the message is empty here.
                errorMessage = mtString;
            }
			
            return (tempPatch != null);
		}

		#endregion

		#region downloadingUpdates
        
        /// <summary>
        /// Start a single threaded download - it often leaves windows un-responsive and shows
        /// "Not responding" messages.  Use with caution, status may be lost.
        /// </summary>
        /// <param name="index"></param>
        public void startSingleThreadedDownload(int index)
        {
            // Resets the counters so a second chunked download does not report the previous
            // totals.
            downloadFileSize = 0;
            bytesDownloaded = 0;
			patchDestination = generateDownloadName( availablePatches[index] );

			DownloadInfo downloadInfo = new DownloadInfo(availablePatches[index], null, null, patchDestination);
			// Chunk size for each continueDownload call: up to 1,000,000 bytes.
			downloadBuffer = new byte[1000000];

			using (WebClient Client = new WebClient())
			{
                // This first request only learns the size; the data is read through a separate
                // WebClient stream below. Only file and HTTP(S) locations are handled, and any
                // other scheme returns with nothing opened.
                WebRequest request = WebRequest.Create(downloadInfo.productInfoPatch.patchLocation);
                try
                {
                    if (request is FileWebRequest)
                    {
                        FileWebResponse fileResponse = (FileWebResponse)request.GetResponse();
                        downloadFileSize = fileResponse.ContentLength;
                    }
                    else if (request is HttpWebRequest)
                    {
                        HttpWebRequest httpRequest = (HttpWebRequest)request;
                        httpRequest.Credentials = CredentialCache.DefaultCredentials; //give the application's credentials to the server 
                        HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
                        // For HTTP, ContentLength is -1 when the server sends no length.
                        downloadFileSize = httpResponse.ContentLength;
                        httpResponse.Close();
                    }
                    else
                    {
                        return;
                    }
                }
                catch (WebException e)
                {
                    downloadInfo.exceptionCallback(e.Message);
                    return;
                }
                catch (IOException e)
                {
                    downloadInfo.exceptionCallback(e.Message);
                    return;
                }

                // The streams are left open for continueDownload, which closes them once the
                // source is exhausted.
                responseStream = Client.OpenRead(downloadInfo.productInfoPatch.patchLocation);
				downloadStream = new FileStream(downloadInfo.patchDestination,FileMode.Create, FileAccess.Write, FileShare.None);
            }
        }

        /// <summary>
        /// Must follow startSingleThreadedDownload; the caller loops on it, reading
        /// downloadFileSize and bytesDownloaded between calls, until it returns false.
        /// </summary>
        public bool continueDownload()
        {
            int bytesRead = responseStream.Read(downloadBuffer, 0, downloadBuffer.Length);
            if (bytesRead > 0)
            {
                downloadStream.Write(downloadBuffer, 0, bytesRead);
                // Length of the file written so far, which is the running total.
                bytesDownloaded = downloadStream.Length;
                return true;                            //  There is more to download
            }
            downloadStream.Close();
            responseStream.Close();
            return false;                               //  All done
        }
        private long getDownloadFileSizeBytes()
        {
            return downloadFileSize;
        }

        private long getBytesDownloaded()
        {
            return bytesDownloaded;
        }
		/// <summary>
		/// Worker-thread body for both threaded download methods; it follows the same steps as
		/// startSingleThreadedDownload but loops by itself. All callbacks run on this thread, so a
		/// UI caller must marshal them to its own thread.
		/// </summary>
		static void downloadThreadFunction(object obj)
		{
			DownloadInfo downloadInfo = (DownloadInfo) obj;

            WebClient Client = new WebClient();

			try
            {
				Stream sourceStream;
				Stream targetStream;

				byte [] readBuffer = new byte[1000000];
				// Passed to progressCallback as the total; for HTTP it is -1 when the server sends
				// no length.
				long sourceStreamLength = 0;			//  defaults to 0 file size

                WebRequest request = WebRequest.Create(downloadInfo.productInfoPatch.patchLocation);
                try
                {
                    if (request is FileWebRequest)
                    {
                        FileWebResponse fileResponse = (FileWebResponse)request.GetResponse();
                        sourceStreamLength = fileResponse.ContentLength;
                    }
                    else if (request is HttpWebRequest)
                    {
                        HttpWebRequest httpRequest = (HttpWebRequest)request;
                        httpRequest.Credentials = CredentialCache.DefaultCredentials; //give the application's credentials to the server 
                        HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
                        sourceStreamLength = httpResponse.ContentLength;
                        httpResponse.Close();
                    }
                    else
                    {
                        return;
                    }
                }
                catch (WebException e)
                {
                    downloadInfo.exceptionCallback(e.Message);
                    return;
                }
                catch (IOException e)
                {
                    downloadInfo.exceptionCallback(e.Message);
                    return;
                }

                sourceStream = Client.OpenRead(downloadInfo.productInfoPatch.patchLocation);
				targetStream = new FileStream(downloadInfo.patchDestination,FileMode.Create, FileAccess.Write, FileShare.None);

                int bytesRead = 0;
				while ((bytesRead = sourceStream.Read(readBuffer,0,readBuffer.Length)) > 0)
				{
					targetStream.Write(readBuffer,0,bytesRead);
                    // After every chunk, reports the bytes written so far against the total.
                    downloadInfo.progressCallback(targetStream.Length, sourceStreamLength);
				}

				targetStream.Close();
				sourceStream.Close();
            }
            catch (Exception e)
            {
                // Any failure, including opening the streams, goes to exceptionCallback and does
                // not escape the thread.
                downloadInfo.exceptionCallback(e.Message);
            }
            finally
            {
                if (Client != null)
                {
                    ((IDisposable)Client).Dispose();
                }
            }
		}
		
		/// <summary>
		/// Returns the started thread so the caller can join or watch it; the file gets a generated
		/// name, and shutdown later deletes it.
		/// </summary>
		public Thread startDownloadUpdate(int index, UpdateProgessCallback progressCallback, HandleExceptionCallback exceptionCallback)
		{
            deletePatchFile = true;
			patchDestination = generateDownloadName( availablePatches[index] );

			DownloadInfo downloadInfo = new DownloadInfo(availablePatches[index], progressCallback, exceptionCallback, patchDestination);
			Thread downloadThread = new Thread(new ParameterizedThreadStart(downloadThreadFunction));
			downloadThread.Name = "download";
			downloadThread.Start(downloadInfo);

			return downloadThread;
		}
		
		/// <summary>
		/// Offers the generated name as the default. On OK the user's path becomes patchDestination
		/// and the file is kept at shutdown; on cancel nothing starts and null is returned.
		/// </summary>
		public Thread saveToFile(int index, UpdateProgessCallback progressCallback, HandleExceptionCallback exceptionCallback)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "Install File (*.exe)|*.exe";
			patchDestination = generateDownloadName( availablePatches[index] );
			saveFileDialog.FileName = patchDestination;

            if (saveFileDialog.ShowDialog() == DialogResult.OK) 
			{
                deletePatchFile = false;
				patchDestination = saveFileDialog.FileName;
				DownloadInfo downloadInfo = new DownloadInfo(availablePatches[index], progressCallback, exceptionCallback, patchDestination);
				Thread downloadThread = new Thread(new ParameterizedThreadStart(downloadThreadFunction));
				downloadThread.Name = "download";
				downloadThread.Start(downloadInfo);

				return downloadThread;
			}
			return null;
		}
		
		/// <summary>
		/// Runs the downloaded patch with the "runas" verb, which asks Windows for elevation, waits
		/// for it to finish and passes its exit code to the callback. -1 means the file was missing
		/// or the start failed, for example when elevation was declined.
		/// </summary>
		public void launchProcessThreadFunction(Object obj)
		{
			ProcessStartInfo psi = new ProcessStartInfo(patchDestination);
			psi.Verb = "runas";
			FinishedInstallCallback callback = (FinishedInstallCallback) obj;

			if (!File.Exists(patchDestination)) {
				callback(-1);
				return;
			}
			try {
		        using (Process process = Process.Start(psi))
		        {
		            process.WaitForExit();
				    callback(process.ExitCode);
		        }
			} catch (Exception) {
				callback( -1 );
			}

		}

		/// <summary>
		/// Relaunches the application from args[0]; returns false instead of throwing when it
		/// cannot start.
		/// </summary>
		public bool launchProduct()
		{
			try {
				Process.Start(applicationExe);
			} catch (Exception) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Call only after the download has finished, since the worker reads patchDestination as
		/// soon as it starts.
		/// </summary>
		public void launchInstaller(FinishedInstallCallback callback)
		{
			Thread launchProcessThread = new Thread(new ParameterizedThreadStart(launchProcessThreadFunction));
			launchProcessThread.Name = "launchInstaller";
			launchProcessThread.Start(callback);
		}
		
		/// <summary>
		/// Polls every two seconds by process name and calls the callback once no process with that
		/// name remains; it keeps waiting as long as any such process runs.
		/// </summary>
		public void checkForProcessExit(Object obj)
		{
			ProcessStoppedCallback callback = (ProcessStoppedCallback) obj;
			bool running = true;
			while (running) {
                // GetProcessesByName expects the name without the .exe extension.
                Process[] Processes = Process.GetProcessesByName(applicationProcessName);
				if (Processes.Length == 0) {
					break;
				}
				Thread.Sleep(2000);
			}
			callback();
		}

		public Thread runCheckForProcessExit(ProcessStoppedCallback callback)
		{
			Thread waitForProcess = new Thread(new ParameterizedThreadStart(checkForProcessExit));
			waitForProcess.Name = "checkForProcessExit";
			waitForProcess.Start(callback);
			return waitForProcess;
		}

		/// <summary>
		/// dumpSystemInformation will query the operating system for architecture specific information.
		/// </summary>
		private void dumpSystemInformation_()
		{
			System.OperatingSystem os = System.Environment.OSVersion;
			if ( log_ != null )
			{
				log_.WriteLine("OS = " + os.Platform.ToString());
				log_.WriteLine("Version = " + os.VersionString);
				log_.WriteLine("ServicePack =" + os.ServicePack.ToString());
				log_.Flush();
			}
		}

		public delegate void UpdateProgessCallback(long BytesRead, long TotalBytes);
		public delegate void HandleExceptionCallback(string message);
		public delegate void FinishedInstallCallback(int returnCode);
		public delegate void ProcessStoppedCallback();

		/// <summary>
		/// A count of 0 gives "", and any other count n gives "(n)".
		/// </summary>
		string makeUnique(int fileCount)
		{
			if (fileCount == 0) {
				return "";
			}
			return "(" + fileCount + ")";
		}

		/// <summary>
		/// Example: Name "Foo" with version 2012.1.3 in directory D gives D\Foo201213.exe, then
		/// D\Foo201213(1).exe, (2) and so on while the earlier names exist. Without a directory,
		/// the current patchDestination is returned unchanged.
		/// </summary>
		private string generateDownloadName(ProductInfoPatch patch)
		{
			string patchName = patchDestination;
			int fileCount = 0;
			if (patchDirectory != "") {
				do {
					patchName = patchDirectory
						+ @"\" 
						+ patch.Name
						+ patch.VersionMajor
						+ patch.VersionMinor
						+ patch.VersionSub
						+ makeUnique(fileCount)
                        + ".exe";
					fileCount++;
				} while (File.Exists(patchName));
			}
			return patchName;
		}
        /// <summary>
        /// Bundles what one download needs so it can be passed as the single object a
        /// ParameterizedThreadStart takes; the single-threaded download builds it with null
        /// callbacks.
        /// </summary>
        protected class DownloadInfo
		{
			public ProductInfoPatch productInfoPatch;					// Information about the file to download
			public UpdateProgessCallback progressCallback;
			public HandleExceptionCallback exceptionCallback;
			public string	patchDestination;
			
			public DownloadInfo(ProductInfoPatch productInfoPatch, UpdateProgessCallback progressCallback, 
				HandleExceptionCallback exceptionCallback, string patchDestination)
			{
				this.productInfoPatch = productInfoPatch;
				this.progressCallback = progressCallback;
				this.exceptionCallback = exceptionCallback;
				this.patchDestination = patchDestination;
			}
		}
        #endregion
	}
}
