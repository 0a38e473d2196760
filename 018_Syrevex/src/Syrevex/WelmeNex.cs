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
	/// Utility class for the specification of a scan data transform. (Does not implement message passing.)
	/// </summary>
	public struct ScanDataTransformInfo
	{
		/// <summary>
		/// Copying the struct copies the Matrix reference, not the array inside it.
		/// </summary>
		public uint ScanDataID;

		public Matrix matrix;
	}

	/// <summary>
	/// Both fields are sent: the serial as given and the matrix through the converter.
	/// </summary>
	public struct ScannerAlignInfo
	{
		public Matrix matrix;

		public string ScannerSerial;
	}	

	/// <summary>
	/// Must not be null when passed to OnMultiScannerAlignInfo.
	/// </summary>
	public struct MultiScannerAlignInfo
	{
		public List<ScannerAlignInfo> Infos;
	}
	
	public struct TurntableAlignInfo
	{
		public Matrix matrix;
	}

	public struct FileOpenInfo
	{
		/// <summary>
		/// Path to the file to open as scan data.
		/// </summary>
		public string Path;

		/// <summary>
		/// Use to convert to meters.
		/// </summary>
		public Double ToMeters;
		
		/// <summary>
		/// Indicates the direction that scan data is pointing (this indicates the direction that the scan was oriented in).
		/// </summary>
		public Vector3 ToVector;

		/// <summary>
		/// Indicates the direction that is considered UP.
		/// </summary>
		public Vector3 UpVector;

		/// <summary>
		/// Used to determine if the plugin should delete the file from the device after transfer of the file to Syrevex.
		/// </summary>
		public Boolean RequestDelete;

		/// <summary>
		/// An identifier for the scan that is being opened.
		/// </summary>
		public uint ScanDataID;
	}

	/// <summary>
	/// A face count of n needs 3n indices. Two triangles take 6 ints.
	/// </summary>
	public struct MeshDataInfo
	{
		/// <summary>
		/// The vertex indices for each face, flattened into an array so that the ith face is
		/// <c>idxs[i*3+0], idxs[i*3+1], idxs[i*3+2]</c>.
		/// </summary>
		public int[] FacesVertexIndices;

		/// <summary>
		/// The coordinates of the vertices of the mesh; laid out flat so that the ith point has
		/// x at p[i*3+0], y at p[i*3+1], z at p[i*3+2].
		/// </summary>
		public double[] Points;

		/// <summary>
		/// Use to convert to meters.
		/// </summary>
		public Double ToMeters;
		
		/// <summary>
		/// Indicates the direction that scan data is pointing (this indicates the direction that the scan was oriented in).
		/// </summary>
		public Vector3 ToVector;

		/// <summary>
		/// Indicates the direction that is considered UP.
		/// </summary>
		public Vector3 UpVector;

		/// <summary>
		/// An identifier for the scan that is being opened.
		/// </summary>
		public uint ScanDataID;

		/// <summary>
		/// An identifier for the shot taken for the scan data.
		/// </summary>
		public uint ScanShotID;
	}

	/// <summary>
	/// Float precision, unlike the double Points of MeshDataInfo.
	/// </summary>
	public struct GridDataInfo
	{
		/// <summary>
		/// The coordinates of the vertices of the mesh; laid out flat so that the ith point has
		/// x at points[i*3+0], y at points[i*3+1], z at points[i*3+2].
		/// </summary>
		public float[] Points;

		/// <summary>
		/// The UVs for each point, flattened into an array so that the ith UV is
		/// uvs[i*2+0], uvs[i*2+1].
		/// </summary>
		public float[] UVs;

		/// <summary>
		/// Use to convert to meters.
		/// </summary>
		public Double ToMeters;
		
		/// <summary>
		/// Indicates the direction that scan data is pointing (this indicates the direction that the scan was oriented in).
		/// </summary>
		public Vector3 ToVector;

		/// <summary>
		/// Indicates the direction that is considered UP.
		/// </summary>
		public Vector3 UpVector;

		/// <summary>
		/// An identifier for the scan that is being opened.
		/// </summary>
		public uint ScanDataID;

		/// <summary>
		/// An identifier for the shot taken for the scan data.
		/// </summary>
		public uint ScanShotID;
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
	/// DeviceInfo sends all three fields of every mode.
	/// </summary>
	public struct CollectionMode
	{
		public CollectionType ActiveType;

		public CollectionType PreviewType;

		public Boolean NeedsTrigger;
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
	/// Use to give device compatibility with Syrevex solutions, and get access to device parameters.
	/// </summary>
	public struct DeviceInfo
	{
		/// <summary>
		/// Device's type(s) of Collection Modality : Mesh, Grid, Both
		/// </summary>
		public List<CollectionMode> modes;

		/// <summary>
		/// Device name or part number
		/// </summary>
		public string name;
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
