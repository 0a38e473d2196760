using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using System.IO;
using System.IO.Pipes;

using WelmeNex;

namespace Syrevex
{
	/// <summary>
	/// Class providing methods and Events to interface with a Syrevex Software Application.
	/// </summary>
	public class HardwareInterface
	{
		/// <summary>
		/// Performs initial configuration.
		/// </summary>
		/// <param name="args">A list of arguments to the initialization: the name of the pipe to the application, then the name of the pipe from the application.</param>
		public void Initialize(IList<string> args)
		{
			// Checked before any pipe is created, so a short argument list leaves the object
			// without pipes or a wire, and Start would fail on a null reference.
			if(args.Count < 2)
			{
				throw new ArgumentException("Command-Line arguments: Executable name, Write pipe name, Read pipe name");
			}
			// Path.GetFileName keeps only the part after the last directory separator, so
			// "dir\name" and "name" open the same pipe.
			var exeName = Path.GetFileName(args[0]);
			var writeName = Path.GetFileName(args[1]);

			// The pipe-name-only constructor targets a pipe on the local machine, with both read
			// and write access.
			_pipeToApp = new NamedPipeClientStream(exeName);
			_pipeFromApp = new NamedPipeClientStream(writeName);

			// The wire only holds the streams. Neither pipe is connected until Start runs.
			_wire = new WireProtocol(_pipeToApp, _pipeFromApp);
		}

		/// <summary>
		/// Initiates listening to the interprocess communications pipe.
		/// </summary>
		public void Start()
		{
			// Connect blocks until the application offers the pipe. The to-app pipe is connected
			// first, so the application must be serving it before this call can move on to the
			// from-app pipe.
			_pipeToApp.Connect();
			_pipeFromApp.Connect();

			// No way to capture a broken pipe until we've tried to read or write.
			try
			{
				// The size only matters before the first message. recv resizes this array to each
				// message's exact length.
				byte[] bytes = new byte[64];
				// _terminate is read only between messages. recv blocks, so abort takes effect
				// only after one more message arrives or the pipe closes.
				while (!_terminate)
				{
					// A 1 ms pause per message puts a floor on how fast incoming messages can be
					// dispatched.
					System.Threading.Thread.Sleep(1);
					// Listen and dispatch incoming messages. Some messages will
					// be be delayed, however, because we will not service this
					// pipe while we are sending.
					_wire.recv(ref bytes);
					// Handlers run on this thread. An exception other than IOException thrown by a
					// handler ends Start and propagates to its caller.
					_dispatch(bytes);
				}
			} 
			catch (IOException)
			{
				// A closed pipe ends the loop normally after this line. The pipes are not disposed
				// here.
				Console.Error.WriteLine("Pipe was closed during listening.");
			}
		}

		/// <summary>
		/// Terminates the message loop in Start();
		/// </summary>
		public void abort()
		{
			// Only sets the flag. The loop notices it after its current recv returns.
			_terminate = true;
		}

		/// <summary>
		/// Instantiates a new LineScan wrapper.
		/// </summary>
		/// <returns>The new line scan wrapper.</returns>
		public ScanLineBuilder NewScanLineBuilder()
		{
			// OnScanLine accepts only builders created here.
			return new ProtobufScanLine();
		}

		/// <summary>
		/// Instantiates a new Probe wrapper.
		/// </summary>
		/// <returns>The new probe wrapper.</returns>
		public ProbeBuilder NewProbeBuilder()
		{
			// OnProbe accepts only builders created here.
			return new ProtobufProbe();
		}

		/// <summary>
		/// Called when new line scan data is available.
		/// </summary>
		/// <param name="line">The new scan line data.</param>
		public void OnScanLine(ScanLineBuilder line)
		{
			// Any other ScanLineBuilder implementation is rejected before anything is sent.
			var protobufLine = line as ProtobufScanLine;
			if(protobufLine != null)
			{
				var builder = DataMessage.CreateBuilder();
				builder.ScanLine = protobufLine.Protobuf;
				_sendDataMessage(builder);
			} else {
				throw new ArgumentException("Unrecognized ScanLineBuilder subclass.");
			}
		}

		/// <summary>
		/// Called when a probing point has been measured. Use a ProbeBuilder as the
		/// builder argument.
		/// </summary>
		/// <param name="builder">The new measurement.</param>
		public void OnProbe(ProbeBuilder builder)
		{
			// Any other ProbeBuilder implementation is rejected before anything is sent.
			var protobufProbe = builder as ProtobufProbe;
			if(protobufProbe != null)
			{
				var outboundBuilder = DataMessage.CreateBuilder();
				outboundBuilder.Probe = protobufProbe.Protobuf;
				_sendDataMessage(outboundBuilder);
			} else {
				throw new ArgumentException("Unrecognized ProbeBuilder subclass.");
			}
		}

		/// <summary>
		/// Called when new scan data is ready.
		/// </summary>
		/// <param name="info">The new scan data.</param>
		public void OnOpenFile(FileOpenInfo info)
		{
			var outerBuilder = DataMessage.CreateBuilder();
			var innerBuilder = WelmeNex.FileOpenInfo.CreateBuilder();

			innerBuilder.Path = info.Path;
			innerBuilder.ToMeters = info.ToMeters;
			innerBuilder.RequestDelete = info.RequestDelete;
			innerBuilder.ScanDataId = info.ScanDataID;
			// A null vector leaves the field unset in the message rather than sending a zero
			// vector.
			if(info.ToVector != null)
			{
				innerBuilder.ToVector = Converter.ConvertPoint(info.ToVector);
			}
			if(info.UpVector != null)
			{
				innerBuilder.UpVector = Converter.ConvertPoint(info.UpVector);
			}

			outerBuilder.FileOpen = innerBuilder.Build();

			_sendDataMessage(outerBuilder);
		}

		/// <summary>
		/// Points holds x,y,z per vertex and FacesVertexIndices holds three indices per face. Both
		/// arrays are copied into the message as given, and their lengths are not checked.
		/// </summary>
		public void OnMeshData(MeshDataInfo info)
		{
			var outerBuilder = DataMessage.CreateBuilder();
			var innerBuilder = WelmeNex.MeshDataInfo.CreateBuilder();
			innerBuilder.AddRangePoints(info.Points);
			innerBuilder.AddRangeFacesVertexIndices(info.FacesVertexIndices);
			innerBuilder.ToMeters = info.ToMeters;

			// Null vectors are omitted, as in OnOpenFile.
			if(info.ToVector != null)
			{
				innerBuilder.ToVector = Converter.ConvertPoint(info.ToVector);
			}
			if(info.UpVector != null)
			{
				innerBuilder.UpVector = Converter.ConvertPoint(info.UpVector);
			}

			innerBuilder.ScanDataId = info.ScanDataID;
			innerBuilder.ScanShotId = info.ScanShotID;

			outerBuilder.MeshData = innerBuilder.Build();

			_sendDataMessage(outerBuilder);
		}

		/// <summary>
		/// Points holds 3 floats per point and UVs 2 per point. For 4 points that is 12 and 8
		/// values. The lengths are not checked against each other.
		/// </summary>
		public void OnGridData(GridDataInfo info)
		{
			var outerBuilder = DataMessage.CreateBuilder();
			var innerBuilder = WelmeNex.GridDataInfo.CreateBuilder();
			innerBuilder.AddRangePoints(info.Points);
			innerBuilder.AddRangeUvs(info.UVs);
			innerBuilder.ToMeters = info.ToMeters;
			if(info.ToVector != null)
			{
				innerBuilder.ToVector = Converter.ConvertPoint(info.ToVector);
			}
			if(info.UpVector != null)
			{
				innerBuilder.UpVector = Converter.ConvertPoint(info.UpVector);
			}
			innerBuilder.ScanDataId = info.ScanDataID;
			innerBuilder.ScanShotId = info.ScanShotID;

			outerBuilder.GridData = innerBuilder.Build();

			_sendDataMessage(outerBuilder);
		}

		/// <summary>
		/// Sends the ID list as given. An empty list still sends a message.
		/// </summary>
		public void OnShowLastScanDataOnly(ShowLastScanDataOnlyInfo info)
		{
			var outerBuilder = DataMessage.CreateBuilder();
			var innerBuilder = WelmeNex.ShowLastScanDataOnlyInfo.CreateBuilder();
			innerBuilder.AddRangeScanDataIds(info.ScanDataIDs);
			outerBuilder.ShowLastData = innerBuilder.Build();
			_sendDataMessage(outerBuilder);
		}

		/// <summary>
		/// Sends the ID list as given. An empty list still sends a message.
		/// </summary>
		public void OnDeleteLastScanData(DeleteLastScanDataInfo info)
		{
			var outerBuilder = DataMessage.CreateBuilder();
			var innerBuilder = WelmeNex.DeleteLastScanDataInfo.CreateBuilder();
			innerBuilder.AddRangeScanDataIds(info.ScanDataIDs);
			outerBuilder.DeleteLastData = innerBuilder.Build();
			_sendDataMessage(outerBuilder);
		}

		public void OnFailedLoadRecipeFile(string error)
		{
			var outerBuilder = DataMessage.CreateBuilder();
			var innerBuilder = WelmeNex.FailedLoadRecipeFileInfo.CreateBuilder();

			innerBuilder.SetErrorMessage(error);

			outerBuilder.FailedLoadRecipeFile = innerBuilder.Build();
			_sendDataMessage(outerBuilder);
		}

		/// <summary>
		/// A null Infos list throws NullReferenceException before anything is sent. An empty list
		/// sends an empty set.
		/// </summary>
		public void OnMultiScannerAlignInfo(MultiScannerAlignInfo multiInfo)
		{
			var outerBuilder = DataMessage.CreateBuilder();
			var innerBuilder = MultiScannerAlignSet.CreateBuilder();

			foreach (ScannerAlignInfo info in multiInfo.Infos)
			{
				// One entry is added per scanner, in list order.
				var alignBuilder = ScannerAlign.CreateBuilder();
				alignBuilder.ScannerSerial = info.ScannerSerial;
				alignBuilder.Transform = Converter.ConvertMatrix(info.matrix);
				innerBuilder.AddAlignInfos(alignBuilder.Build());
			}

			outerBuilder.MultiScannerAlignSet = innerBuilder.Build();
			_sendDataMessage(outerBuilder);
		}

		public void OnTurntableAlignInfo(TurntableAlignInfo turntableInfo)
		{
			var outerBuilder = DataMessage.CreateBuilder();
			var innerBuilder = TurntableAlign.CreateBuilder();
			innerBuilder.Transform = Converter.ConvertMatrix(turntableInfo.matrix);
			outerBuilder.TurntableAlign = innerBuilder.Build();
			_sendDataMessage(outerBuilder);
		}

		/// <summary>
		/// The diameter is sent unchanged, with no range check.
		/// </summary>
		public void OnProbeDiameter(double diameter)
		{
			var outerBuilder = DataMessage.CreateBuilder();
			var innerBuilder = WelmeNex.ProbeInfo.CreateBuilder();
			innerBuilder.Diameter = diameter;
			outerBuilder.ProbeInfo = innerBuilder.Build();
			_sendDataMessage(outerBuilder);
		}

		/// <summary>
		/// Called when client has established connection with a scanner.
		/// </summary>
		public void Connected()
		{
			_sendControlMsg(DeviceToApp.Connected);
		}

		/// <summary>
		/// Called when client doesn't have connection with a scanner.
		/// </summary>
		public void NotConnected()
		{
			_sendControlMsg(DeviceToApp.NotConnected);
		}

		/// <summary>
		/// Called when client's scanner is ready to scan.
		/// </summary>
		public void StartingLineScan()
		{
			_sendControlMsg(DeviceToApp.StartingLineScan);
		}

		/// <summary>
		/// Called when client's scanner starts scanning.
		/// </summary>
		public void StartingScanPass()
		{
			_sendControlMsg(DeviceToApp.StartingScanPass);
		}

		/// <summary>
		/// Called when client's scanner stops scanning.
		/// </summary>
		public void StoppingScanPass()
		{
			_sendControlMsg(DeviceToApp.StoppingScanPass);
		}

		/// <summary>
		/// Called when client's scanner is finished.
		/// </summary>
		public void StoppingLineScan()
		{
			_sendControlMsg(DeviceToApp.StoppingLineScan);
		}

		/// <summary>
		/// Called when client's scanner is ready to make a single probe.
		/// </summary>
		public void StartingProbeSingle()
		{
			_sendControlMsg(DeviceToApp.StartingProbeSingle);
		}

		/// <summary>
		/// Called when client's scanner is ready to probe continuously.
		/// </summary>
		public void StartingProbeContinuous()
		{
			_sendControlMsg(DeviceToApp.StartingProbeContinuous);
		}

		/// <summary>
		/// Called when client's scanner starts to probe continuously.
		/// </summary>
		public void StartingProbeContinuousPass()
		{
			_sendControlMsg(DeviceToApp.StartingProbeContinuousPass);
		}

		/// <summary>
		/// Called when client's scanner stops probing continuously.
		/// </summary>
		public void StoppingProbeContinuousPass()
		{
			_sendControlMsg(DeviceToApp.StoppingProbeContinuousPass);
		}

		/// <summary>
		/// Called when client's scanner is finished probing.
		/// </summary>
		public void StoppingProbe()
		{
			_sendControlMsg(DeviceToApp.StoppingProbe);
		}

		/// <summary>
		/// Called when user wants to undo last scan pass.
		/// </summary>
		public void Undo()
		{
			_sendControlMsg(DeviceToApp.Undo);
		}

		/// <summary>
		/// Called when client is requested to stop any current operation.
		/// </summary>
		public void RequestStop()
		{
			_sendControlMsg(DeviceToApp.RequestStop);
		}

		/// <summary>
		/// Called when client is requested to re-display all meshes.
		/// </summary>
		public void ShowAllMeshes()
		{
			_sendControlMsg(DeviceToApp.ShowAllMeshes);
		}

		/// <summary>
		/// Called when client is requested to clear display of all meshes.
		/// </summary>
		public void HideAllMeshes()
		{
			_sendControlMsg(DeviceToApp.HideAllMeshes);
		}

		/// <summary>
		/// Called when acquisition has completely finished successfully.
		/// </summary>
		public void CompletingScan()
		{
			_sendControlMsg(DeviceToApp.CompletingScan);
		}

		/// <summary>
		/// Called when acquisition has failed.
		/// </summary>
		public void FailedScan()
		{
			_sendControlMsg(DeviceToApp.FailedScan);
		}

		/// <summary>
		/// Called when align aquisition has completely finished successfully.
		/// </summary>
		public void CompletingMultiScannerAlign()
		{
			_sendControlMsg(DeviceToApp.CompletingMultiScannerAlign);
		}

		/// <summary>
		/// Called when turntable calibration has completely finished successfully.
		/// </summary>
		public void CompletingTurntableCalibration()
		{
			_sendControlMsg(DeviceToApp.CompletingTurntableCalibration);
		}

		/// <summary>
		/// Called when multiscanner align aquisition has failed.
		/// </summary>
		public void FailedMultiScannerAlign()
		{
			_sendControlMsg(DeviceToApp.FailedMultiScannerAlign);
		}

		/// <summary>
		/// Called when turntable calibration aquisition has failed.
		/// </summary>
		public void FailedTurntableCalibration()
		{
			_sendControlMsg(DeviceToApp.FailedTurntableCalibration);
		}
		/// <summary>
		/// Sends the LeavingSettingUI control message.
		/// </summary>
		public void LeavingSettingUI()
		{
			_sendControlMsg(DeviceToApp.LeavingSettingUI);
		}

		/// <summary>
		/// Notifies the app of an error.
		/// </summary>
		/// <param name="type">The type of error.</param>
		/// <param name="message">An error message string, may be null or empty.</param>
		public void Error(ErrorType type, string message)
		{
			// Errors go in the Inbound error field directly, not wrapped in a DataMessage.
			var outerBuilder = Inbound.CreateBuilder();
			var innerBuilder = DeviceError.CreateBuilder();
			// The cast maps by number, so the values in Syrevex.ErrorType must match the wire
			// enum.
			innerBuilder.Type = (WelmeNex.ErrorType)type;
			// A null message leaves What unset. An empty string is sent as an empty string.
			if(message != null)
			{
				innerBuilder.What = message;
			}
			outerBuilder.Error = innerBuilder.Build();

			byte[] bytes = outerBuilder.Build().ToByteArray();
			_wire.send(bytes);
		}

		/// <summary>
		/// Notifies the app of an error.
		/// </summary>
		/// <param name="type">The type of error.</param>
		public void Error(ErrorType type)
		{
			// Sends an error with the What field left unset.
			var outerBuilder = Inbound.CreateBuilder();
			var innerBuilder = DeviceError.CreateBuilder();
			innerBuilder.Type = (WelmeNex.ErrorType)type;
			outerBuilder.Error = innerBuilder.Build();

			byte[] bytes = outerBuilder.Build().ToByteArray();
			_wire.send(bytes);
		}

		/// <summary>
		/// Has to be sent as the response to the query for device capabilities for the plugin to work.
		/// </summary>
		/// <param name="info">The capabilities of the device.</param>
		public void DeviceInfo(DeviceInfo info)
		{
			// Throws before any builder is made, so an invalid DeviceInfo sends nothing.
			if(info.modes == null || info.modes.Count == 0)
			{
				throw new Exception("Device info must contain at least one collection mode.");
			}

			var inboundBuilder = Inbound.CreateBuilder();
			var infoBuilder = WelmeNex.DeviceInfo.CreateBuilder();
			// One builder is reused for every mode. All three fields are overwritten on each pass,
			// so no value carries over from the previous mode.
			var modeBuilder = WelmeNex.CollectionMode.CreateBuilder();

			foreach(var mode in info.modes)
			{
				// Casts map by number, so CollectionType must match the wire enum.
				modeBuilder.ActiveType = (WelmeNex.CollectionType)mode.ActiveType;
				modeBuilder.PreviewType = (WelmeNex.CollectionType)mode.PreviewType;
				modeBuilder.NeedsTrigger = mode.NeedsTrigger;

				infoBuilder.AddCollectionModes(modeBuilder.Build());
			}
			// A null name is omitted from the message.
			if(info.name != null)
			{
				infoBuilder.Name = info.name;
			}

			inboundBuilder.DeviceInfo = infoBuilder.Build();

			byte[] bytes = inboundBuilder.Build().ToByteArray();
			_wire.send(bytes);
		}

		/// <summary>
		/// Called when a new message has been read from the wire.
		/// Converts from Protobuf serialization and dispatches the corresponding event.
		/// </summary>
		/// <param name="bytes">A byte array containing the serialized message.</param>
		private void _dispatch(byte[] bytes)
		{
			// One message may carry several parts. They are handled in this fixed order: control,
			// GUI event, transforms, removals, recipe scan, multi-scanner calibration, auto-align.
			// Each present part raises its own event.
			var msg = Outbound.ParseFrom(bytes);

			if(msg.HasControl)
			{
				switch(msg.Control)
				{
				case AppToDevice.Connect:
					Connect();
					break;
				case AppToDevice.Disconnect:
					Disconnect();
					break;
				case AppToDevice.StartLineScan:
					StartLineScan();
					break;
				case AppToDevice.StopLineScan:
					StopLineScan();
					break;
				case AppToDevice.StartProbeSingle:
					StartProbeSingle();
					break;
				case AppToDevice.StartProbeContinuous:
					StartProbeContinuous();
					break;
				case AppToDevice.StopProbe:
					StopProbe();
					break;
				case AppToDevice.CreateMeshes:
					CreateMeshes();
					break;
				case AppToDevice.Scan:
					Scan();
					break;
				case AppToDevice.ClearScanData:
					ClearScanData();
					break;
				case AppToDevice.GetMultiScannerAlignInfo:
					GetMultiScannerAlignInfo();
					break;
				case AppToDevice.GetTurntableCalibrationInfo:
					GetTurntableCalibrationInfo();
					break;
				case AppToDevice.CalibrateTurntable:
					CalibrateTurntable();
					break;
				case AppToDevice.AbortScanning:
					AbortScanning();
					break;
				case AppToDevice.ShowUI:
					ShowUI();
					break;
				case AppToDevice.HideUI:
					HideUI();
					break;
				case AppToDevice.ShowSettingUI:
					ShowSettingUI();
					break;
				// Control values with no case here are ignored.
				default:
					break;
				}
			}

			if (msg.HasGuiEvent)
			{
				var gui_event = msg.GuiEvent;
				if (gui_event.HasButtonClicked)
				{
					ButtonClicked(gui_event.ButtonClicked.Name);
				}
			}

			if (msg.HasTransformSet)
			{
				var transformSet = msg.TransformSet;
				// An empty set raises no event.
				if (transformSet.TransformInfosCount > 0)
				{
					var ScanDataTransformList = new List<ScanDataTransformInfo>();
					for (int index = 0; index < transformSet.TransformInfosCount; ++index)
					{
						var protoTransform = transformSet.GetTransformInfos (index);
						// Entries missing either field are dropped. The event can therefore still
						// fire with an empty list when every entry was incomplete.
						if (protoTransform.HasScanDataId && protoTransform.HasTransform)
						{
							var scanDataTransform = new ScanDataTransformInfo();
							scanDataTransform.ScanDataID = protoTransform.ScanDataId;
							scanDataTransform.matrix = Converter.ConvertMatrix (protoTransform.Transform);
							ScanDataTransformList.Add (scanDataTransform);
						}
					}
					UpdateScanDataTransforms(ScanDataTransformList);
				}
			}

			if (msg.HasRemoveScanDataSet)
			{
				var removeScanDataSet = msg.RemoveScanDataSet;
				// An empty removal set raises no event.
				if (removeScanDataSet.ScanDataIdsCount > 0)
				{
					var removeScanDataIDs = new List<uint>();
					for (int index = 0; index < removeScanDataSet.ScanDataIdsCount; ++index)
					{
						removeScanDataIDs.Add (removeScanDataSet.GetScanDataIds (index));
					}
					RemoveScanData(removeScanDataIDs);
				}
			}

			if (msg.HasScanWithRecipeData)
			{
				var scanWithRecipeMsg = msg.ScanWithRecipeData;
				// A recipe scan request missing the path or the name is dropped without any reply.
				if (scanWithRecipeMsg.HasRecipeFilePath && scanWithRecipeMsg.HasRecipeName)
				{
					ScanWithRecipe(scanWithRecipeMsg.RecipeFilePath, scanWithRecipeMsg.RecipeName);
				}
			}

			if (msg.HasCalibrateMultiScannerData)
			{
				var calibrateMultiScannerData = msg.CalibrateMultiScannerData;

				var data = new CalibrateMultiScannerData();
				// When AlignType is absent, data keeps its default value.
				if (calibrateMultiScannerData.HasAlignType)
				{
					// The cast maps by number onto MultiScannerAlignType.
					data.AlignType = (MultiScannerAlignType)calibrateMultiScannerData.AlignType;
				}
				CalibrateMultiScannerAlign(data);
			}

			if (msg.HasAutoAlignInfo)
			{
				var autoAlignRecipeData = msg.AutoAlignInfo;

				var autoAlignInfo = new AutoAlignInfo();
				// Each field absent from the message keeps its default value in autoAlignInfo.
				if (autoAlignRecipeData.HasUseAutoAlign)
				{
					autoAlignInfo.UseAutoAlign = autoAlignRecipeData.UseAutoAlign;
				}
				if (autoAlignRecipeData.HasAlignType)
				{
					autoAlignInfo.AlignType = (AutoAlignType)autoAlignRecipeData.AlignType;
				}
				if (autoAlignRecipeData.HasScanCountWithTurntable)
				{
					autoAlignInfo.ScanCountWithTurnTable = autoAlignRecipeData.ScanCountWithTurntable;
				}
				SetAutoAlignInfo(autoAlignInfo);
			}
		}

		/// <summary>
		/// Called to send a DataMessage to the application.
		/// </summary>
		/// <param name="builder">A DataMessage builder containing new data.</param>
		private void _sendDataMessage(DataMessage.Builder builder)
		{
			// Every data payload is wrapped in the Inbound Data field before framing.
			var outerBuilder = Inbound.CreateBuilder();
			outerBuilder.Data = builder.Build();

			byte[] bytes = outerBuilder.Build().ToByteArray();
			_wire.send(bytes);
		}

		/// <summary>
		/// Called to send a control message to the application.
		/// </summary>
		/// <param name="msg">An enum val describing the message.</param>
		private void _sendControlMsg(DeviceToApp msg)
		{
			// Control messages carry only the enum value.
			var outerBuilder = Inbound.CreateBuilder();
			outerBuilder.Control = msg;

			byte[] bytes = outerBuilder.Build().ToByteArray();
			_wire.send(bytes);
		}

		/// <summary>
		/// Event: Called when client needs to connect to a scanner.
		/// </summary>
		public event Action Connect = () => {};


		/// <summary>
		/// Event: Called when client needs to disconnect from a scanner.
		/// </summary>
		public event Action Disconnect = () => {};

		/// <summary>
		/// Event: Called when client needs to start scanning.
		/// </summary>
		public event Action StartLineScan = () => {};

		/// <summary>
		/// Event: Called when client needs to stop scanning.
		/// </summary>
		public event Action StopLineScan = () => {};

		/// <summary>
		/// Event: Called when client needs to probe a single point.
		/// </summary>
		public event Action StartProbeSingle = () => {};

		/// <summary>
		/// Event: Called when client needs to probe continuously.
		/// </summary>
		public event Action StartProbeContinuous = () => {};

		/// <summary>
		/// Event: Called when client needs to stop probing.
		/// </summary>
		public event Action StopProbe = () => {};

		/// <summary>
		/// Event: Called when client requests to create meshes
		/// </summary>
		public event Action CreateMeshes = () => {};

		/// <summary>
		/// Event: Called when client requests to scan
		/// </summary>
		public event Action Scan = () => {};

		/// <summary>
		/// Event: Called when client requests to remove activated scan data
		/// </summary>
		public event Action ClearScanData = () => {};

		/// <summary>
		/// Event: Called when client requests for multi-scanner align info
		/// </summary>
		public event Action GetMultiScannerAlignInfo = () => {};

		/// <summary>
		/// Event: Called when client requests for turntable align info
		/// </summary>
		public event Action GetTurntableCalibrationInfo = () => {};

		/// <summary>
		/// Event: Called when client wants to calibrate turntable
		/// </summary>
		public event Action CalibrateTurntable = () => {};

		/// <summary>
		/// Event: Called when client wants to abort scanning
		/// </summary>
		public event Action AbortScanning = () => {};

		/// <summary>
		/// Event: Called when client requests ShowUI
		/// </summary>
		public event Action ShowUI = () => {};

		/// <summary>
		/// Event: Called when client requests HideUI
		/// </summary>
		public event Action HideUI = () => {};

		/// <summary>
		/// Event: Called when client requests ShowSettingUI
		/// </summary>
		public event Action ShowSettingUI = () => {};

		/// <summary>
		/// Event: Called when scan data in client changes transform information
		/// </summary>
		public event Action<List<ScanDataTransformInfo>> UpdateScanDataTransforms = (a) => {};

		/// <summary>
		/// Event: Called when client requests removal of scan data
		/// </summary>
		public event Action<List<uint>> RemoveScanData = (a) => {};

		/// <summary>
		/// Event: Called when client receives recipe related auto align information
		/// </summary>
		public event Action<AutoAlignInfo> SetAutoAlignInfo = (a) => {};

		/// <summary>
		/// Event: Called when the button in UI is clicked.
		/// </summary>
		public event Action<string> ButtonClicked = (a) => {};

		/// <summary>
		/// Event: Called when a new scan has been requested with a specific Recipe.
		/// </summary>
		public event Action<string, string> ScanWithRecipe = (a,b) => {};

		/// <summary>
		/// Event: Called when calibration is requested with a specific align type.
		/// </summary>
		public event Action<CalibrateMultiScannerData> CalibrateMultiScannerAlign = (a) => {};

		/// <summary>
		/// A boolean (settable by the application) that, when true,
		/// ends the message loop in Start().
		/// </summary>
		private bool _terminate;

		/// <summary>
		/// Set only by Initialize. Start and every send method need it.
		/// </summary>
		private WireProtocol _wire;
		private NamedPipeClientStream _pipeToApp;
		private NamedPipeClientStream _pipeFromApp;

		public HardwareInterface()
		{
		}
		
	}
}
