/*
 * Defines protocol-independent value types for alignment, mesh, grid and auto-align data, and a
 * DeviceInfo that lists the collection modes a device supports. Internal adapters translate
 * between the library's Vector3 and Matrix types and the WelmeNex protobuf messages.
 * ProtobufScanLine and ProtobufProbe each wrap one mutable WelmeNex builder. Their property
 * setters convert values and write them into that builder, and their getters read back and convert
 * fresh copies. Reading their Protobuf property builds a message from whatever the builder holds
 * at that moment, so every setter meant to count must run before that read.
 */
using Google.ProtocolBuffers;
using System;
using System.Collections.Generic;

namespace Syrevex
{
    //--------------------------------------------------------------------------
    // A protocol-independent representation of an matrix for the Align interface.
    //--------------------------------------------------------------------------
    public struct TurntableAlignInfo
    {
        /// <summary>
        /// The matrix is stored as given, and ConvertMatrix below is how a WelmeNex.Matrix turns
        /// into this type.
        /// </summary>
        public Matrix matrix { get; set; }
    };

    //--------------------------------------------------------------------------
    // A protocol-independent representation of an matrix for the CalibrateMultiScanner interface.
    //--------------------------------------------------------------------------
    public struct ScannerAlignInfo
    {
        /// <summary>
        /// In a default-constructed struct the serial is null and the matrix is the default Matrix
        /// value, so a filled instance needs both set.
        /// </summary>
        public string ScannerSerial { get; set; }

        public Matrix matrix { get; set; }
    };

    //--------------------------------------------------------------------------
    // A protocol-independent representation of the mesh.
    //--------------------------------------------------------------------------
    public struct MeshDataInfo
    {
        /// <summary>
        /// Points and FacesVertexIndices are public fields rather than properties, so they are null
        /// in a default struct and must be assigned before use. Copying the struct copies only the
        /// list references, so both copies share and change the same lists.
        /// </summary>
        public List<float> Points;
        public List<uint> FacesVertexIndices;
        public double ToMeters { get; set; }
        public Vector3 ToVector { get; set; }
        public Vector3 UpVector { get; set; }
        public uint ScanDataID { get; set; }
        public uint ScanShotID { get; set; }
    };

    //--------------------------------------------------------------------------
    // A protocol-independent representation of the Grid Data.
    //--------------------------------------------------------------------------
    public struct GridDataInfo
    {
        /// <summary>
        /// Like the mesh lists, Points and UVs start out null in a default struct, and struct
        /// copies share the same list objects.
        /// </summary>
        public List<float> Points;
        public List<uint> UVs;
        public double ToMeters { get; set; }
        public Vector3 ToVector { get; set; }
        public Vector3 UpVector { get; set; }
        public uint ScanDataID { get; set; }
        public uint ScanShotID { get; set; }
    };

    //--------------------------------------------------------------------------
    // A protocol-independent representation of the Auto Align Info for the BeginScan interface.
    //--------------------------------------------------------------------------
    public struct AutoAlignInfo
    {
        /// <summary>
        /// UseAutoAlign defaults to false, and AlignType and ScanCountWithTurnTable are stored
        /// whatever the flag says; nothing here checks the three against each other.
        /// </summary>
        public bool UseAutoAlign { get; set; }
        public AutoAlignType AlignType { get; set; }
        public uint ScanCountWithTurnTable { get; set; }
    };

    //--------------------------------------------------------------------------
    // A protocol-independent representation of the Calibrate Multi Scanner Data for the CalibrateMultiScanner interface.
    //--------------------------------------------------------------------------
    public struct CalibrateMultiScannerData
    {
        public MultiScannerAlignType AlignType { get; set; }
    };
    //--------------------------------------------------------------------------
    // Defines the mode of operation supported by a scanning device like
    // ActiveType and PreviewType.
    //--------------------------------------------------------------------------
    public struct CollectionMode
    {
        /// <summary>
        /// Sets all three fields. A default CollectionMode instead has zero-valued DataType fields
        /// and NeedsTrigger set to false.
        /// </summary>
        public CollectionMode(DataType active, DataType preview, bool trigger)
        {
            ActiveType = active;
            PreviewType = preview;
            NeedsTrigger = trigger;
        }

        public DataType ActiveType;

        public DataType PreviewType;

        public bool NeedsTrigger;
    };

    //--------------------------------------------------------------------------
    // Defines the capabilities of the scanning device.
    //--------------------------------------------------------------------------
    public class DeviceInfo
    {
        public DeviceInfo() { }

        /// <summary>
        /// Appends without checking for duplicates, so adding the same triple twice lists it twice,
        /// and the list keeps the order of the calls.
        /// </summary>
        public void addMode(DataType active,
                            DataType preview, bool trigger)
        {
            modes.Add(new CollectionMode(active, preview, trigger));
        }

        /// <summary>
        /// Starts as an empty string, not null, so callers can read it without a null check.
        /// </summary>
        public string name = "";

        /// <summary>
        /// This is a public field initialised once per instance, so callers can clear or replace it
        /// directly without going through addMode.
        /// </summary>
        public IList<CollectionMode> modes = new List<CollectionMode>();
    };

    /// <summary>
    /// Static helpers whose overloads are picked by argument type, one direction each way between
    /// local and WelmeNex types.
    /// </summary>
    internal class Converter
    {
        /// <summary>
        /// Copies x, y and z into a fresh builder and builds a new message, so every call returns a
        /// separate Point.
        /// </summary>
        public static WelmeNex.Point ConvertPoint(Vector3 vector)
        {
            WelmeNex.Point.Builder builder = WelmeNex.Point.CreateBuilder();
            builder.X = vector.x;
            builder.Y = vector.y;
            builder.Z = vector.z;
            return builder.Build();
        }

        /// <summary>
        /// Constructs a new Vector3 each time, so changing the result never reaches the message it
        /// came from.
        /// </summary>
        public static Vector3 ConvertPoint(WelmeNex.Point point)
        {
            return new Vector3(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// Copies element by element in row-major order, with field M&lt;row&gt;&lt;col&gt; going
        /// to mat[row, col] and no transpose. For example, M03 lands in mat[0, 3] (row 0, column 3)
        /// and M30 lands in mat[3, 0].
        /// </summary>
        public static Matrix ConvertMatrix(WelmeNex.Matrix matrix)
        {
            Matrix m = new Matrix();
            m.mat[0, 0] = matrix.M00;
            m.mat[0, 1] = matrix.M01;
            m.mat[0, 2] = matrix.M02;
            m.mat[0, 3] = matrix.M03;
            m.mat[1, 0] = matrix.M10;
            m.mat[1, 1] = matrix.M11;
            m.mat[1, 2] = matrix.M12;
            m.mat[1, 3] = matrix.M13;
            m.mat[2, 0] = matrix.M20;
            m.mat[2, 1] = matrix.M21;
            m.mat[2, 2] = matrix.M22;
            m.mat[2, 3] = matrix.M23;
            m.mat[3, 0] = matrix.M30;
            m.mat[3, 1] = matrix.M31;
            m.mat[3, 2] = matrix.M32;
            m.mat[3, 3] = matrix.M33;
            return m;
        }
        /// <summary>
        /// Mirrors the mapping in the other overload, so converting a matrix there and back returns
        /// the same 16 values in the same cells.
        /// </summary>
        public static WelmeNex.Matrix ConvertMatrix(Matrix matrix)
        {
            WelmeNex.Matrix.Builder builder = WelmeNex.Matrix.CreateBuilder();
            builder.M00 = matrix.mat[0, 0];
            builder.M01 = matrix.mat[0, 1];
            builder.M02 = matrix.mat[0, 2];
            builder.M03 = matrix.mat[0, 3];
            builder.M10 = matrix.mat[1, 0];
            builder.M11 = matrix.mat[1, 1];
            builder.M12 = matrix.mat[1, 2];
            builder.M13 = matrix.mat[1, 3];
            builder.M20 = matrix.mat[2, 0];
            builder.M21 = matrix.mat[2, 1];
            builder.M22 = matrix.mat[2, 2];
            builder.M23 = matrix.mat[2, 3];
            builder.M30 = matrix.mat[3, 0];
            builder.M31 = matrix.mat[3, 1];
            builder.M32 = matrix.mat[3, 2];
            builder.M33 = matrix.mat[3, 3];
            return builder.Build();
        }
    }

    //----------------------------------------------------------------------
    // Protobuf implementation of ScanLine.
    //----------------------------------------------------------------------
    internal class ProtobufScanLine : ScanLineBuilder
    {
        /// <summary>
        /// Maps a bool onto two values of the enum. The getter is true only for Background, so any
        /// other type reads as false, and setting false always writes Continuous.
        /// </summary>
        public bool IsBackground
        {
            get
            {
                return lineBuilder.Type == WelmeNex.ScanLine.Types.Type.Background;
            }
            set
            {
                if (value) lineBuilder.Type = WelmeNex.ScanLine.Types.Type.Background;
                else lineBuilder.Type = WelmeNex.ScanLine.Types.Type.Continuous;
            }
        }

        /// <summary>
        /// The setter appends with AddRangePoints instead of replacing. Assigning [1, 2] and then
        /// [3] leaves [1, 2, 3], so the list must be set once per line. The getter hands back the
        /// builder's own list.
        /// </summary>
        public IList<double> Points
        {
            get
            {
                return lineBuilder.PointsList;
            }
            set
            {
                lineBuilder.AddRangePoints(value);
            }
        }


        /// <summary>
        /// Each get converts the stored point into a new Vector3, so changing the returned value
        /// does not update the builder; assign the property to change it.
        /// </summary>
        public Vector3 ToVector
        {
            get
            {
                return Converter.ConvertPoint(lineBuilder.ToVector);
            }
            set
            {
                lineBuilder.ToVector = Converter.ConvertPoint(value);
            }
        }


        /// <summary>
        /// Follows the same convert-on-every-access pattern as ToVector.
        /// </summary>
        public Vector3 UpVector
        {
            get
            {
                return Converter.ConvertPoint(lineBuilder.UpVector);
            }
            set
            {
                lineBuilder.UpVector = Converter.ConvertPoint(value);
            }
        }

        /// <summary>
        /// Builds a WelmeNex.ScanLine from the builder's current contents, so any setter run after
        /// this read is not in the returned message.
        /// </summary>
        public WelmeNex.ScanLine Protobuf
        {
            get
            {
                return lineBuilder.Build();
            }
        }

        /// <summary>
        /// Holds all the scan-line state, and every property reads and writes through it.
        /// </summary>
        private WelmeNex.ScanLine.Builder lineBuilder = WelmeNex.ScanLine.CreateBuilder();

        private WelmeNex.Point.Builder pointBuilder = WelmeNex.Point.CreateBuilder();
    }

    //----------------------------------------------------------------------
    // Protobuf implementation of Probe.
    //----------------------------------------------------------------------
    internal class ProtobufProbe : ProbeBuilder
    {
        public ProbeType Type
        {
            get
            {
                // Plain numeric cast between the two enums: it relies on ProbeType and
                // WelmeNex.ProbeType sharing the same underlying values, so reordering or
                // renumbering either enum silently maps probes to the wrong type.
                return (ProbeType)MyProbeBuilder.Type;
            }
            set
            {
                MyProbeBuilder.Type = (WelmeNex.ProbeType)value;
            }
        }

        /// <summary>
        /// Position and the vector properties after it go through Converter in each direction, so a
        /// get always returns a newly built Vector3.
        /// </summary>
        public Vector3 Position
        {
            get
            {
                return Converter.ConvertPoint(MyProbeBuilder.Position);
            }
            set
            {
                MyProbeBuilder.Position = Converter.ConvertPoint(value);
            }
        }

        public Vector3 ToVector
        {
            get
            {
                return Converter.ConvertPoint(MyProbeBuilder.ToVector);
            }
            set
            {
                MyProbeBuilder.ToVector = Converter.ConvertPoint(value);
            }
        }

        public Vector3 UpVector
        {
            get
            {
                return Converter.ConvertPoint(MyProbeBuilder.UpVector);
            }
            set
            {
                MyProbeBuilder.UpVector = Converter.ConvertPoint(value);
            }
        }

        /// <summary>
        /// The scalar properties copy the value to and from the builder without conversion or range
        /// checks.
        /// </summary>
        public float Rms
        {
            get
            {
                return MyProbeBuilder.Rms;
            }
            set
            {
                MyProbeBuilder.Rms = value;
            }
        }

        /// <summary>
        /// RmsXYZ and RmsSpherical each reuse the three-component Point message, and the builder
        /// fields are named RmsXyz and RmsSpherical.
        /// </summary>
        public Vector3 RmsXYZ
        {
            get
            {
                return Converter.ConvertPoint(MyProbeBuilder.RmsXyz);
            }
            set
            {
                MyProbeBuilder.RmsXyz = Converter.ConvertPoint(value);
            }
        }

        public Vector3 RmsSpherical
        {
            get
            {
                return Converter.ConvertPoint(MyProbeBuilder.RmsSpherical);
            }
            set
            {
                MyProbeBuilder.RmsSpherical = Converter.ConvertPoint(value);
            }
        }

        /// <summary>
        /// Stored as an unsigned integer, so a measurement count below zero cannot be represented.
        /// </summary>
        public uint NumMeasurements
        {
            get
            {
                return MyProbeBuilder.NumMeasurements;
            }
            set
            {
                MyProbeBuilder.NumMeasurements = value;
            }
        }

        /// <summary>
        /// Temperature, Pressure and Humidity pass through unchanged as floats, and nothing here
        /// converts units.
        /// </summary>
        public float Temperature
        {
            get
            {
                return MyProbeBuilder.Temperature;
            }
            set
            {
                MyProbeBuilder.Temperature = value;
            }
        }

        public float Pressure
        {
            get
            {
                return MyProbeBuilder.Pressure;
            }
            set
            {
                MyProbeBuilder.Pressure = value;
            }
        }

        public float Humidity
        {
            get
            {
                return MyProbeBuilder.Humidity;
            }
            set
            {
                MyProbeBuilder.Humidity = value;
            }
        }

        /// <summary>
        /// The string is stored as given, and it is not parsed or validated as JSON here.
        /// </summary>
        public string Json
        {
            get
            {
                return MyProbeBuilder.Json;
            }
            set
            {
                MyProbeBuilder.Json = value;
            }
        }

        /// <summary>
        /// Builds a WelmeNex.Probe from whatever the setters have written to the builder so far.
        /// </summary>
        public WelmeNex.Probe Protobuf
        {
            get
            {
                return MyProbeBuilder.Build();
            }
        }

        /// <summary>
        /// Holds all the probe state behind the properties above.
        /// </summary>
        private WelmeNex.Probe.Builder MyProbeBuilder = WelmeNex.Probe.CreateBuilder();

        private WelmeNex.Point.Builder MyPointBuilder = WelmeNex.Point.CreateBuilder();
    }
}
