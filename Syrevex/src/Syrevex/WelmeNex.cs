using System;
using System.IO;
using Google.ProtocolBuffers;
using System.Collections.Generic;

namespace Syrevex
{
	/// <Summary>
	/// Kinds of errors reported to the application.
	/// </Summary>
	public enum ErrorType
	{
		/// <summary>
		/// An error of an unspecified type.
		/// </summary>
		Other = 1,

		/// <summary>
		/// The managing executable could not find or execute the hardware plugin.
		/// This should never be called by the plugin itself, as the plugin is in
		/// no way guaranteed to be running when it occurs.
		/// </summary>
		SoftwareNotFound = 2,

		/// <summary>
		/// A connection to the hardware device could not be established.
		/// </summary>
		ConnectionFailed = 3,

		/// <summary>
		/// The plugin failed to perform electronic calibration steps.
		/// </summary>
		InitializeFailed = 4,

		/// <summary>
		/// User error: The the connected hardware is not supported by the plugin.
		/// </summary>
		DeviceNotSupported = 5,

		/// <summary>
		/// User error: The mode for data acquisition currently set in the system UI
		/// is not supported by the connected hardware.
		/// </summary>
		MeasurementNotSupported = 6,

		/// <summary>
		/// User error: The plugin returns this message when a scan request is received and it is busy.
		/// </summary>
		Busy = 7,

		/// <summary>
		/// User error: The system request data acquisition and needs to be calibrated before it
		/// can perform measurements.
		/// </summary>
		CalibrationNeeded = 8,

		/// <summary>
		/// An unrecoverable hardware failure has occurred.
		/// </summary>
		HardwareFailure = 9
	}

	/// <summary>
	/// Must not be null when passed to OnMultiScannerAlignInfo.
	/// </summary>
	public struct MultiScannerAlignInfo
	{
		public List<ScannerAlignInfo> Infos;
	}
	
	/// <summary>
	/// Cast by number to the wire enum in DeviceInfo, so these values must match it.
	/// </summary>
	public enum CollectionType
	{
		Invalid = 0,
		Mesh = 1,
		Grid = 2
	}

	/// <summary>
	/// Use to specify the type of data to show/allow the UI to show
	/// </summary>
	public enum DataType
	{
		/// <summary>
		/// In this state, the completed acquisition shows no data.
		/// Note that currently, this state is only using for Recipes:
		/// Use this state for Multi-scanner and Turntable Calibration Recipe
		/// for devices where the UI doesn't have a none state.
		/// </summary>
		None = 1,

		/// <summary>
		/// In this state the last ProbeData is shown in the Pane and view, and aren't actually saved until exiting the Pane.
		/// </summary>
		ProbeSingle = 2,
		/// <summary>
		/// In this state, the last ProbeData is shown in the pane and view. While aren't actually saved until exiting the Pane
		/// </summary>
		ProbeContinuous = 3,

		/// <summary>
		/// This supports both Single and Continuous Probing. Only the last ProbeData is shown in Pane and View.
		/// </summary>
		ProbeMixed = 4,

		/// <summary>
		/// This shows the Points from OnLineScan and MeshData as it is scanned.
		/// </summary>
		LineScan = 5,

		/// <summary>
		/// Only the last FileOpenInfo Data is shown in the Pane and View.
		/// </summary>
		FileOpen = 6,

		/// <summary>
		/// Only the last MeshData is shown in the Pane and View
		/// </summary>
		MeshData = 7,

		/// <summary>
		/// Only the last GridData is shown in the Pane and View
		/// </summary>
		GridData = 8
	}

	/// <summary>
	/// Cast by number from the wire value in the dispatcher. A wire value with no member here still
	/// converts, to an unnamed value.
	/// </summary>
	public enum MultiScannerAlignType
	{
		MultiScannerAlign_Sphere = 1,

		MultiScannerAlign_BestFit = 2,

		MultiScannerAlign_TargetMarkers = 3,
		MultiScannerAlign_UseLastAlignment = 4
	}

	/// <summary>
	/// Cast by number from the wire value in the dispatcher.
	/// </summary>
	public enum AutoAlignType
	{
		BestFit = 1,

		TargetMarkers = 2,
		Turntable = 3
	}

	/// <summary>
	/// Messages from plugin to C# app.
	/// </summary>
	public interface ScanLineBuilder
	{
		/// <summary>
		/// On scanners with multiple data acquisition modes, set to true if this data has been acquired during a background measurement.
		/// </summary>
		bool IsBackground { get; set; }

		/// <summary>
		/// Mesh data associated with this line.
		/// </summary>
		IList<double> Points { get; }

		/// <summary>
		/// Indicates which direction the scanner was pointing when the line was measured.
		/// </summary>
		Vector3 ToVector { get; set; }

		/// <summary>
		/// Patch up vector. Implemented only for historical compatibility; the wire format still contains this data and care should be taken to set it properly.
		/// Use of this value is no longer encouraged.
		/// </summary>
		Vector3 UpVector { get; set; }
	}

	/// <summary>
	/// Numbering starts at 1, with no member for 0.
	/// </summary>
	public enum ProbeType
	{
		Background = 1,
		Continuous = 2,
		Single = 3,
		Compensation = 4
	}

	/// <summary>
	/// Only instances from NewProbeBuilder are accepted by OnProbe.
	/// </summary>
	public interface ProbeBuilder
	{
		ProbeType Type { get; set; }
		uint NumMeasurements { get; set; }
		Vector3 Position { get; set; }
		Vector3 ToVector { get; set; }
		Vector3 UpVector { get; set; }
		float Rms { get; set; }
		Vector3 RmsXYZ { get; set; }
		Vector3 RmsSpherical { get; set; }
		float Temperature { get; set; }
		float Pressure { get; set; }
		float Humidity { get; set; }

		string Json { get; set; }
	}

	/// <summary>
	/// Passed to OnShowLastScanDataOnly, which sends every ID in list order.
	/// </summary>
	public struct ShowLastScanDataOnlyInfo
	{
		public List<uint> ScanDataIDs;
	}

	/// <summary>
	/// Passed to OnDeleteLastScanData, which sends every ID in list order.
	/// </summary>
	public struct DeleteLastScanDataInfo
	{
		public List<uint> ScanDataIDs;
	}

	public struct FailedLoadRecipeFileInfo
	{
		/// <summary>
		/// The Error Message with what failed to load
		/// </summary>
		public string ErrorMessage;
	}
}
