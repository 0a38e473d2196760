/*
 * Protocol-buffer message classes for a link in which this side only decodes Outbound trees and
 * only encodes Inbound trees. Decoding goes through MergeField overrides keyed by field number.
 * Encoding goes through Builders that fill a message's fields and WriteFields overrides that hand
 * them on in field-number order. Unset scalars are held as nullable values and unset sub-messages
 * as null references, which is how the Has properties tell an absent field from one set to its
 * default. Repeated fields are Lists that grow on each occurrence, and messages with lists
 * override Copy to give the copy its own lists. Matrix alone is both read and written.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace WelmeNex {
  #region Messages
  // The messages of the device protocol, with the members the device side uses: it reads Outbound
  // and what Outbound holds, and builds Inbound and what Inbound holds. All fields are optional or
  // repeated (proto2); field numbers follow the order of the fields in each message, from 1.

  /// <summary>
  /// Host to device. Any number of the fields may be set.
  /// </summary>
  internal sealed partial class Outbound : pb::AbstractMessage {
    /// <summary>
    /// The enum field is nullable so HasControl can tell a message with no control field from one
    /// whose control is the fallback value.
    /// </summary>
    private AppToDevice? control_;
    /// <summary>
    /// Sub-message fields are plain references that stay null until their field number is read;
    /// each Has property below is just a null test.
    /// </summary>
    private GuiEvent guiEvent_;
    private TransformSet transformSet_;
    private RemoveScanDataSet removeScanDataSet_;
    private ScanWithRecipeData scanWithRecipeData_;
    private CalibrateMultiScannerData calibrateMultiScannerData_;
    private AutoAlignInfo autoAlignInfo_;

    public bool HasControl { get { return control_.HasValue; } }
    /// <summary>
    /// With no control field this returns AppToDevice.Connect, exactly as if Connect had been sent,
    /// so code that must tell the two apart checks HasControl first.
    /// </summary>
    public AppToDevice Control { get { return control_ ?? AppToDevice.Connect; } }
    public bool HasGuiEvent { get { return guiEvent_ != null; } }
    public GuiEvent GuiEvent { get { return guiEvent_; } }
    public bool HasTransformSet { get { return transformSet_ != null; } }
    public TransformSet TransformSet { get { return transformSet_; } }
    public bool HasRemoveScanDataSet { get { return removeScanDataSet_ != null; } }
    public RemoveScanDataSet RemoveScanDataSet { get { return removeScanDataSet_; } }
    public bool HasScanWithRecipeData { get { return scanWithRecipeData_ != null; } }
    public ScanWithRecipeData ScanWithRecipeData { get { return scanWithRecipeData_; } }
    public bool HasCalibrateMultiScannerData { get { return calibrateMultiScannerData_ != null; } }
    public CalibrateMultiScannerData CalibrateMultiScannerData { get { return calibrateMultiScannerData_; } }
    public bool HasAutoAlignInfo { get { return autoAlignInfo_ != null; } }
    public AutoAlignInfo AutoAlignInfo { get { return autoAlignInfo_; } }

    /// <summary>
    /// Convenience entry for a complete encoded Outbound; the values of the fields it meets are
    /// taken by the MergeField override below, by field number.
    /// </summary>
    public static Outbound ParseFrom(byte[] data) { return ParseFrom<Outbound>(data); }

    /// <summary>
    /// Each case reads one value of its field's type and assigns it, so a field that occurs twice
    /// keeps the later value; for sub-messages the later one replaces the earlier one whole, with
    /// no merging of their fields.
    /// </summary>
    protected override void MergeField(pb::CodedInputStream input, int fieldNumber) {
      switch (fieldNumber) {
        // The int from ReadEnum is cast without a range check, so a number that AppToDevice does
        // not define is kept as that raw value and HasControl is true.
        case 1: control_ = (AppToDevice)input.ReadEnum(); break;
        case 2: guiEvent_ = input.ReadMessage<GuiEvent>(); break;
        case 3: transformSet_ = input.ReadMessage<TransformSet>(); break;
        case 4: removeScanDataSet_ = input.ReadMessage<RemoveScanDataSet>(); break;
        case 5: scanWithRecipeData_ = input.ReadMessage<ScanWithRecipeData>(); break;
        case 6: calibrateMultiScannerData_ = input.ReadMessage<CalibrateMultiScannerData>(); break;
        case 7: autoAlignInfo_ = input.ReadMessage<AutoAlignInfo>(); break;
        // Field numbers with no case, such as 8 or above, are handed to the base class to deal
        // with.
        default: base.MergeField(input, fieldNumber); break;
      }
    }
  }

  internal sealed partial class GuiEvent : pb::AbstractMessage {
    private ButtonClicked buttonClicked_;

    public bool HasButtonClicked { get { return buttonClicked_ != null; } }
    public ButtonClicked ButtonClicked { get { return buttonClicked_; } }

    protected override void MergeField(pb::CodedInputStream input, int fieldNumber) {
      // Field 1 is the only one known; a second field 1 replaces the first button.
      if (fieldNumber == 1) buttonClicked_ = input.ReadMessage<ButtonClicked>();
      else base.MergeField(input, fieldNumber);
    }
  }

  internal sealed partial class ButtonClicked : pb::AbstractMessage {
    private string name_;

    /// <summary>
    /// An absent name reads as the empty string, never null, so callers can compare the text
    /// without a null check.
    /// </summary>
    public string Name { get { return name_ ?? ""; } }

    protected override void MergeField(pb::CodedInputStream input, int fieldNumber) {
      if (fieldNumber == 1) name_ = input.ReadString();
      else base.MergeField(input, fieldNumber);
    }
  }

  internal sealed partial class TransformSet : pb::AbstractMessage {
    /// <summary>
    /// Starts empty rather than null, so TransformInfosCount is 0 for a TransformSet with no
    /// entries.
    /// </summary>
    private scg::List<ScanDataTransform> transformInfos_ = new scg::List<ScanDataTransform>();

    public int TransformInfosCount { get { return transformInfos_.Count; } }
    /// <summary>
    /// No bounds check here; an index outside 0 to TransformInfosCount - 1 throws from the List
    /// indexer.
    /// </summary>
    public ScanDataTransform GetTransformInfos(int index) { return transformInfos_[index]; }

    protected override void MergeField(pb::CodedInputStream input, int fieldNumber) {
      // Repeated field: every occurrence of field 1 appends one transform, so the list order is
      // the order in which they arrived.
      if (fieldNumber == 1) transformInfos_.Add(input.ReadMessage<ScanDataTransform>());
      else base.MergeField(input, fieldNumber);
    }
  }

  internal sealed partial class ScanDataTransform : pb::AbstractMessage {
    private uint? scanDataId_;
    private Matrix transform_;

    public bool HasScanDataId { get { return scanDataId_.HasValue; } }
    /// <summary>
    /// An absent id reads as 0, the same as a sent 0; HasScanDataId is the only way to tell them
    /// apart.
    /// </summary>
    public uint ScanDataId { get { return scanDataId_ ?? 0; } }
    public bool HasTransform { get { return transform_ != null; } }
    /// <summary>
    /// Null when field 2 was not sent; unlike the scalar getters, there is no fallback instance.
    /// </summary>
    public Matrix Transform { get { return transform_; } }

    protected override void MergeField(pb::CodedInputStream input, int fieldNumber) {
      switch (fieldNumber) {
        case 1: scanDataId_ = input.ReadUInt32(); break;
        case 2: transform_ = input.ReadMessage<Matrix>(); break;
        default: base.MergeField(input, fieldNumber); break;
      }
    }
  }

  internal sealed partial class RemoveScanDataSet : pb::AbstractMessage {
    private scg::List<uint> scanDataIds_ = new scg::List<uint>();

    public int ScanDataIdsCount { get { return scanDataIds_.Count; } }
    public uint GetScanDataIds(int index) { return scanDataIds_[index]; }

    protected override void MergeField(pb::CodedInputStream input, int fieldNumber) {
      // Each field-1 entry adds one id, so two ids take two entries; duplicates are kept as they
      // come.
      if (fieldNumber == 1) scanDataIds_.Add(input.ReadUInt32());
      else base.MergeField(input, fieldNumber);
    }
  }

  internal sealed partial class ScanWithRecipeData : pb::AbstractMessage {
    private string recipeFilePath_;
    private string recipeName_;

    public bool HasRecipeFilePath { get { return recipeFilePath_ != null; } }
    /// <summary>
    /// Both strings read as empty when absent; the Has properties test the stored reference for
    /// null.
    /// </summary>
    public string RecipeFilePath { get { return recipeFilePath_ ?? ""; } }
    public bool HasRecipeName { get { return recipeName_ != null; } }
    public string RecipeName { get { return recipeName_ ?? ""; } }

    protected override void MergeField(pb::CodedInputStream input, int fieldNumber) {
      switch (fieldNumber) {
        case 1: recipeFilePath_ = input.ReadString(); break;
        case 2: recipeName_ = input.ReadString(); break;
        default: base.MergeField(input, fieldNumber); break;
      }
    }
  }

  internal sealed partial class CalibrateMultiScannerData : pb::AbstractMessage {
    private MultiScannerAlignType? alignType_;

    public bool HasAlignType { get { return alignType_.HasValue; } }
    /// <summary>
    /// An absent align type reads as MultiScannerAlign_Sphere.
    /// </summary>
    public MultiScannerAlignType AlignType { get { return alignType_ ?? MultiScannerAlignType.MultiScannerAlign_Sphere; } }

    protected override void MergeField(pb::CodedInputStream input, int fieldNumber) {
      if (fieldNumber == 1) alignType_ = (MultiScannerAlignType)input.ReadEnum();
      else base.MergeField(input, fieldNumber);
    }
  }

  internal sealed partial class AutoAlignInfo : pb::AbstractMessage {
    private bool? useAutoAlign_;
    private AutoAlignType? alignType_;
    private uint? scanCountWithTurntable_;

    public bool HasUseAutoAlign { get { return useAutoAlign_.HasValue; } }
    /// <summary>
    /// Unset reads as false, the same as an explicit false; HasUseAutoAlign tells them apart.
    /// </summary>
    public bool UseAutoAlign { get { return useAutoAlign_ ?? false; } }
    public bool HasAlignType { get { return alignType_.HasValue; } }
    /// <summary>
    /// Falls back to BestFit, and ScanCountWithTurntable falls back to 0, when those fields were
    /// not sent.
    /// </summary>
    public AutoAlignType AlignType { get { return alignType_ ?? AutoAlignType.BestFit; } }
    public bool HasScanCountWithTurntable { get { return scanCountWithTurntable_.HasValue; } }
    public uint ScanCountWithTurntable { get { return scanCountWithTurntable_ ?? 0; } }

    protected override void MergeField(pb::CodedInputStream input, int fieldNumber) {
      switch (fieldNumber) {
        case 1: useAutoAlign_ = input.ReadBool(); break;
        case 2: alignType_ = (AutoAlignType)input.ReadEnum(); break;
        case 3: scanCountWithTurntable_ = input.ReadUInt32(); break;
        default: base.MergeField(input, fieldNumber); break;
      }
    }
  }

  /// <summary>
  /// Device to host. The device sets one field per message.
  /// </summary>
  internal sealed partial class Inbound : pb::AbstractMessage {
    /// <summary>
    /// Nullable or null fields mark what the device has not set; only the Builder below fills them.
    /// </summary>
    private DeviceToApp? control_;
    private DataMessage data_;
    private DeviceError error_;
    private DeviceInfo deviceInfo_;

    /// <summary>
    /// Each call gives a new Builder, whose setters store into the message held in result.
    /// </summary>
    public static Builder CreateBuilder() { return new Builder(); }

    /// <summary>
    /// All four slots go to the writer in field-number order whether set or not; the enum is passed
    /// as a nullable int, so an unset control stays distinct from any enum value.
    /// </summary>
    protected override void WriteFields(pb::CodedOutputStream output) {
      output.WriteEnum(1, (int?)control_);
      output.WriteMessage(2, data_);
      output.WriteMessage(3, error_);
      output.WriteMessage(4, deviceInfo_);
    }

    public sealed class Builder : Builder<Inbound> {
      /// <summary>
      /// Write-only properties: a value set here cannot be read back through the Builder, and
      /// setting one twice keeps the second.
      /// </summary>
      public DeviceToApp Control { set { result.control_ = value; } }
      public DataMessage Data { set { result.data_ = value; } }
      public DeviceError Error { set { result.error_ = value; } }
      public DeviceInfo DeviceInfo { set { result.deviceInfo_ = value; } }
    }
  }

  internal sealed partial class DeviceError : pb::AbstractMessage {
    private ErrorType? type_;
    private string what_;

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      // Same pattern as Inbound: the error type goes as a nullable int under field 1 and the text
      // under field 2.
      output.WriteEnum(1, (int?)type_);
      output.WriteString(2, what_);
    }

    public sealed class Builder : Builder<DeviceError> {
      public ErrorType Type { set { result.type_ = value; } }
      /// <summary>
      /// Setting What to null leaves the text field in the same state as never setting it.
      /// </summary>
      public string What { set { result.what_ = value; } }
    }
  }

  internal sealed partial class DeviceInfo : pb::AbstractMessage {
    private scg::List<CollectionMode> collectionModes_ = new scg::List<CollectionMode>();
    private string name_;

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      // Each collection mode goes out as its own field-1 entry in list order, and then the name
      // goes out as field 2.
      foreach (var mode in collectionModes_) output.WriteMessage(1, mode);
      output.WriteString(2, name_);
    }

    protected override pb::AbstractMessage Copy() {
      var copy = (DeviceInfo)base.Copy();
      // The copy gets a list of its own, so adding a mode to one message later leaves the other
      // unchanged; the CollectionMode objects in both lists are still the same instances.
      copy.collectionModes_ = new scg::List<CollectionMode>(collectionModes_);
      return copy;
    }

    public sealed class Builder : Builder<DeviceInfo> {
      /// <summary>
      /// Appends to the message under construction; calling it again adds another mode rather than
      /// replacing the first.
      /// </summary>
      public void AddCollectionModes(CollectionMode value) { result.collectionModes_.Add(value); }
      public string Name { set { result.name_ = value; } }
    }
  }

  internal sealed partial class CollectionMode : pb::AbstractMessage {
    private CollectionType? activeType_;
    private CollectionType? previewType_;
    /// <summary>
    /// Nullable bool, so that a false trigger flag and an absent one stay different when written.
    /// </summary>
    private bool? needsTrigger_;

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      output.WriteEnum(1, (int?)activeType_);
      output.WriteEnum(2, (int?)previewType_);
      output.WriteBool(3, needsTrigger_);
    }

    public sealed class Builder : Builder<CollectionMode> {
      public CollectionType ActiveType { set { result.activeType_ = value; } }
      public CollectionType PreviewType { set { result.previewType_ = value; } }
      public bool NeedsTrigger { set { result.needsTrigger_ = value; } }
    }
  }

  internal sealed partial class DataMessage : pb::AbstractMessage {
    private ScanLine scanLine_;
    private Probe probe_;
    private FileOpenInfo fileOpen_;
    private MeshDataInfo meshData_;
    private GridDataInfo gridData_;
    private ShowLastScanDataOnlyInfo showLastData_;
    private DeleteLastScanDataInfo deleteLastData_;
    private FailedLoadRecipeFileInfo failedLoadRecipeFile_;
    private MultiScannerAlignSet multiScannerAlignSet_;
    private TurntableAlign turntableAlign_;
    private ProbeInfo probeInfo_;

    public static Builder CreateBuilder() { return new Builder(); }

    /// <summary>
    /// All eleven sub-message slots are passed to the writer in number order, set or null.
    /// </summary>
    protected override void WriteFields(pb::CodedOutputStream output) {
      output.WriteMessage(1, scanLine_);
      output.WriteMessage(2, probe_);
      output.WriteMessage(3, fileOpen_);
      output.WriteMessage(4, meshData_);
      output.WriteMessage(5, gridData_);
      output.WriteMessage(6, showLastData_);
      output.WriteMessage(7, deleteLastData_);
      output.WriteMessage(8, failedLoadRecipeFile_);
      output.WriteMessage(9, multiScannerAlignSet_);
      output.WriteMessage(10, turntableAlign_);
      output.WriteMessage(11, probeInfo_);
    }

    public sealed class Builder : Builder<DataMessage> {
      public ScanLine ScanLine { set { result.scanLine_ = value; } }
      public Probe Probe { set { result.probe_ = value; } }
      public FileOpenInfo FileOpen { set { result.fileOpen_ = value; } }
      public MeshDataInfo MeshData { set { result.meshData_ = value; } }
      public GridDataInfo GridData { set { result.gridData_ = value; } }
      public ShowLastScanDataOnlyInfo ShowLastData { set { result.showLastData_ = value; } }
      public DeleteLastScanDataInfo DeleteLastData { set { result.deleteLastData_ = value; } }
      public FailedLoadRecipeFileInfo FailedLoadRecipeFile { set { result.failedLoadRecipeFile_ = value; } }
      public MultiScannerAlignSet MultiScannerAlignSet { set { result.multiScannerAlignSet_ = value; } }
      public TurntableAlign TurntableAlign { set { result.turntableAlign_ = value; } }
      public ProbeInfo ProbeInfo { set { result.probeInfo_ = value; } }
    }
  }

  internal sealed partial class ScanLine : pb::AbstractMessage {
    /// <summary>
    /// Nullable nested enum; the enum values start at 1, so no defined Type equals default(Type).
    /// </summary>
    private Types.Type? type_;
    private scg::List<double> points_ = new scg::List<double>();
    private Point toVector_;
    private Point upVector_;

    public static class Types {
      internal enum Type {
        Background = 1,
        Continuous = 2,
      }
    }

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      output.WriteEnum(1, (int?)type_);
      // Points form one flat list of doubles, each double written as a separate field-2 entry; how
      // they group into coordinates is left to the caller that fills the list.
      foreach (var point in points_) output.WriteDouble(2, point);
      output.WriteMessage(3, toVector_);
      output.WriteMessage(4, upVector_);
    }

    protected override pb::AbstractMessage Copy() {
      var copy = (ScanLine)base.Copy();
      // A fresh list for the copy, so points added to either message later stay in that message
      // only.
      copy.points_ = new scg::List<double>(points_);
      return copy;
    }

    public sealed class Builder : Builder<ScanLine> {
      /// <summary>
      /// Unset reads as Background, so reading Type back cannot tell an unset line from a
      /// background one.
      /// </summary>
      public Types.Type Type { get { return result.type_ ?? Types.Type.Background; } set { result.type_ = value; } }
      /// <summary>
      /// This is the live list of the message being built, so adding to it here is the same as
      /// calling AddRangePoints.
      /// </summary>
      public scg::IList<double> PointsList { get { return result.points_; } }
      public void AddRangePoints(scg::IEnumerable<double> values) { result.points_.AddRange(values); }
      /// <summary>
      /// When unset, each read returns a new empty Point that is not stored in the message, so the
      /// field stays absent until the property is assigned.
      /// </summary>
      public Point ToVector { get { return result.toVector_ ?? new Point(); } set { result.toVector_ = value; } }
      public Point UpVector { get { return result.upVector_ ?? new Point(); } set { result.upVector_ = value; } }
    }
  }

  internal sealed partial class Probe : pb::AbstractMessage {
    private ProbeType? type_;
    private uint? numMeasurements_;
    private Point position_;
    private Point toVector_;
    private Point upVector_;
    private Point rmsXyz_;
    private Point rmsSpherical_;
    /// <summary>
    /// Nullable floats, so an unset reading stays distinct from a measured 0.
    /// </summary>
    private float? rms_;
    private float? temperature_;
    private float? pressure_;
    private float? humidity_;
    private string json_;

    public static Builder CreateBuilder() { return new Builder(); }

    /// <summary>
    /// Twelve fields, written in number order: the enum, the count, five Point sub-messages, four
    /// floats and the JSON text.
    /// </summary>
    protected override void WriteFields(pb::CodedOutputStream output) {
      output.WriteEnum(1, (int?)type_);
      output.WriteUInt32(2, numMeasurements_);
      output.WriteMessage(3, position_);
      output.WriteMessage(4, toVector_);
      output.WriteMessage(5, upVector_);
      output.WriteMessage(6, rmsXyz_);
      output.WriteMessage(7, rmsSpherical_);
      output.WriteFloat(8, rms_);
      output.WriteFloat(9, temperature_);
      output.WriteFloat(10, pressure_);
      output.WriteFloat(11, humidity_);
      output.WriteString(12, json_);
    }

    public sealed class Builder : Builder<Probe> {
      /// <summary>
      /// Each getter here falls back to Background, 0, a new unstored Point or the empty string
      /// when its field is unset, so reads alone never make a field present.
      /// </summary>
      public ProbeType Type { get { return result.type_ ?? ProbeType.Background; } set { result.type_ = value; } }
      public uint NumMeasurements { get { return result.numMeasurements_ ?? 0; } set { result.numMeasurements_ = value; } }
      public Point Position { get { return result.position_ ?? new Point(); } set { result.position_ = value; } }
      public Point ToVector { get { return result.toVector_ ?? new Point(); } set { result.toVector_ = value; } }
      public Point UpVector { get { return result.upVector_ ?? new Point(); } set { result.upVector_ = value; } }
      public Point RmsXyz { get { return result.rmsXyz_ ?? new Point(); } set { result.rmsXyz_ = value; } }
      public Point RmsSpherical { get { return result.rmsSpherical_ ?? new Point(); } set { result.rmsSpherical_ = value; } }
      public float Rms { get { return result.rms_ ?? 0F; } set { result.rms_ = value; } }
      public float Temperature { get { return result.temperature_ ?? 0F; } set { result.temperature_ = value; } }
      public float Pressure { get { return result.pressure_ ?? 0F; } set { result.pressure_ = value; } }
      public float Humidity { get { return result.humidity_ ?? 0F; } set { result.humidity_ = value; } }
      public string Json { get { return result.json_ ?? ""; } set { result.json_ = value; } }
    }
  }

  internal sealed partial class FileOpenInfo : pb::AbstractMessage {
    private string path_;
    /// <summary>
    /// Nullable double, so an unset value is kept apart from 0.0.
    /// </summary>
    private double? toMeters_;
    private bool? requestDelete_;
    private uint? scanDataId_;
    private Point toVector_;
    private Point upVector_;

    public static Builder CreateBuilder() { return new Builder(); }

    /// <summary>
    /// Path, scale, delete flag, id and the two vectors go out as fields 1 to 6; each scalar is
    /// passed as a nullable, so unset ones stay distinct from false or 0.
    /// </summary>
    protected override void WriteFields(pb::CodedOutputStream output) {
      output.WriteString(1, path_);
      output.WriteDouble(2, toMeters_);
      output.WriteBool(3, requestDelete_);
      output.WriteUInt32(4, scanDataId_);
      output.WriteMessage(5, toVector_);
      output.WriteMessage(6, upVector_);
    }

    public sealed class Builder : Builder<FileOpenInfo> {
      public string Path { set { result.path_ = value; } }
      public double ToMeters { set { result.toMeters_ = value; } }
      public bool RequestDelete { set { result.requestDelete_ = value; } }
      public uint ScanDataId { set { result.scanDataId_ = value; } }
      public Point ToVector { set { result.toVector_ = value; } }
      public Point UpVector { set { result.upVector_ = value; } }
    }
  }

  internal sealed partial class MeshDataInfo : pb::AbstractMessage {
    /// <summary>
    /// Repeated fields start as empty lists, so a MeshDataInfo built with no points writes no
    /// field-1 or field-2 entries.
    /// </summary>
    private scg::List<float> points_ = new scg::List<float>();
    private scg::List<uint> facesVertexIndices_ = new scg::List<uint>();
    private double? toMeters_;
    private Point toVector_;
    private Point upVector_;
    /// <summary>
    /// The ids are nullable uints, so 0 can be sent as an id and still be told apart from an unset
    /// one.
    /// </summary>
    private uint? scanDataId_;
    private uint? scanShotId_;

    public static Builder CreateBuilder() { return new Builder(); }

    /// <summary>
    /// Every point float becomes its own field-1 entry and every face index its own field-2 entry;
    /// the lists come first, then the scalars and vectors in number order.
    /// </summary>
    protected override void WriteFields(pb::CodedOutputStream output) {
      foreach (var point in points_) output.WriteFloat(1, point);
      foreach (var index in facesVertexIndices_) output.WriteUInt32(2, index);
      output.WriteDouble(3, toMeters_);
      output.WriteMessage(4, toVector_);
      output.WriteMessage(5, upVector_);
      output.WriteUInt32(6, scanDataId_);
      output.WriteUInt32(7, scanShotId_);
    }

    protected override pb::AbstractMessage Copy() {
      var copy = (MeshDataInfo)base.Copy();
      // Both lists are copied, so the copy's points and indices can grow apart from this
      // message's.
      copy.points_ = new scg::List<float>(points_);
      copy.facesVertexIndices_ = new scg::List<uint>(facesVertexIndices_);
      return copy;
    }

    public sealed class Builder : Builder<MeshDataInfo> {
      public void AddRangePoints(scg::IEnumerable<float> values) { result.points_.AddRange(values); }
      /// <summary>
      /// Appends in the order given, after any indices already added; repeated calls build one
      /// longer list.
      /// </summary>
      public void AddRangeFacesVertexIndices(scg::IEnumerable<uint> values) { result.facesVertexIndices_.AddRange(values); }
      public double ToMeters { set { result.toMeters_ = value; } }
      public Point ToVector { set { result.toVector_ = value; } }
      public Point UpVector { set { result.upVector_ = value; } }
      public uint ScanDataId { set { result.scanDataId_ = value; } }
      public uint ScanShotId { set { result.scanShotId_ = value; } }
    }
  }

  internal sealed partial class GridDataInfo : pb::AbstractMessage {
    private scg::List<float> points_ = new scg::List<float>();
    private scg::List<uint> uvs_ = new scg::List<uint>();
    private double? toMeters_;
    private Point toVector_;
    private Point upVector_;
    private uint? scanDataId_;
    private uint? scanShotId_;

    public static Builder CreateBuilder() { return new Builder(); }

    /// <summary>
    /// Same layout as MeshDataInfo, with the uvs list in place of the face indices as field 2.
    /// </summary>
    protected override void WriteFields(pb::CodedOutputStream output) {
      foreach (var point in points_) output.WriteFloat(1, point);
      foreach (var uv in uvs_) output.WriteUInt32(2, uv);
      output.WriteDouble(3, toMeters_);
      output.WriteMessage(4, toVector_);
      output.WriteMessage(5, upVector_);
      output.WriteUInt32(6, scanDataId_);
      output.WriteUInt32(7, scanShotId_);
    }

    protected override pb::AbstractMessage Copy() {
      var copy = (GridDataInfo)base.Copy();
      copy.points_ = new scg::List<float>(points_);
      // The copy gets its own copies of both lists.
      copy.uvs_ = new scg::List<uint>(uvs_);
      return copy;
    }

    public sealed class Builder : Builder<GridDataInfo> {
      public void AddRangePoints(scg::IEnumerable<float> values) { result.points_.AddRange(values); }
      public void AddRangeUvs(scg::IEnumerable<uint> values) { result.uvs_.AddRange(values); }
      public double ToMeters { set { result.toMeters_ = value; } }
      public Point ToVector { set { result.toVector_ = value; } }
      public Point UpVector { set { result.upVector_ = value; } }
      public uint ScanDataId { set { result.scanDataId_ = value; } }
      public uint ScanShotId { set { result.scanShotId_ = value; } }
    }
  }

  internal sealed partial class ShowLastScanDataOnlyInfo : pb::AbstractMessage {
    private scg::List<uint> scanDataIds_ = new scg::List<uint>();

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      // Each id is its own field-1 entry; an empty list writes no entries at all.
      foreach (var id in scanDataIds_) output.WriteUInt32(1, id);
    }

    protected override pb::AbstractMessage Copy() {
      var copy = (ShowLastScanDataOnlyInfo)base.Copy();
      // A fresh list, so ids added later stay in one message only.
      copy.scanDataIds_ = new scg::List<uint>(scanDataIds_);
      return copy;
    }

    public sealed class Builder : Builder<ShowLastScanDataOnlyInfo> {
      public void AddRangeScanDataIds(scg::IEnumerable<uint> values) { result.scanDataIds_.AddRange(values); }
    }
  }

  internal sealed partial class DeleteLastScanDataInfo : pb::AbstractMessage {
    private scg::List<uint> scanDataIds_ = new scg::List<uint>();

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      // Same shape as ShowLastScanDataOnlyInfo: one field-1 entry per id, and none for an empty
      // list.
      foreach (var id in scanDataIds_) output.WriteUInt32(1, id);
    }

    protected override pb::AbstractMessage Copy() {
      var copy = (DeleteLastScanDataInfo)base.Copy();
      copy.scanDataIds_ = new scg::List<uint>(scanDataIds_);
      return copy;
    }

    public sealed class Builder : Builder<DeleteLastScanDataInfo> {
      public void AddRangeScanDataIds(scg::IEnumerable<uint> values) { result.scanDataIds_.AddRange(values); }
    }
  }

  internal sealed partial class FailedLoadRecipeFileInfo : pb::AbstractMessage {
    private string errorMessage_;

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      output.WriteString(1, errorMessage_);
    }

    public sealed class Builder : Builder<FailedLoadRecipeFileInfo> {
      /// <summary>
      /// Unlike the property setters of the other builders, this returns the Builder itself, so
      /// calls can be chained.
      /// </summary>
      public Builder SetErrorMessage(string value) { result.errorMessage_ = value; return this; }
    }
  }

  internal sealed partial class MultiScannerAlignSet : pb::AbstractMessage {
    private scg::List<ScannerAlign> alignInfos_ = new scg::List<ScannerAlign>();

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      // One field-1 entry per scanner alignment, in the order in which AddAlignInfos was called.
      foreach (var align in alignInfos_) output.WriteMessage(1, align);
    }

    protected override pb::AbstractMessage Copy() {
      var copy = (MultiScannerAlignSet)base.Copy();
      // The copy gets its own list; the ScannerAlign objects in it are shared with this message.
      copy.alignInfos_ = new scg::List<ScannerAlign>(alignInfos_);
      return copy;
    }

    public sealed class Builder : Builder<MultiScannerAlignSet> {
      public void AddAlignInfos(ScannerAlign value) { result.alignInfos_.Add(value); }
    }
  }

  internal sealed partial class ScannerAlign : pb::AbstractMessage {
    private string scannerSerial_;
    /// <summary>
    /// Null until the Builder's Transform is set.
    /// </summary>
    private Matrix transform_;

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      // The serial text goes as field 1 and its Matrix as field 2.
      output.WriteString(1, scannerSerial_);
      output.WriteMessage(2, transform_);
    }

    public sealed class Builder : Builder<ScannerAlign> {
      public string ScannerSerial { set { result.scannerSerial_ = value; } }
      public Matrix Transform { set { result.transform_ = value; } }
    }
  }

  internal sealed partial class TurntableAlign : pb::AbstractMessage {
    private Matrix transform_;

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      output.WriteMessage(1, transform_);
    }

    public sealed class Builder : Builder<TurntableAlign> {
      public Matrix Transform { set { result.transform_ = value; } }
    }
  }

  internal sealed partial class ProbeInfo : pb::AbstractMessage {
    private double? diameter_;

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      // The diameter goes as a nullable double under field 1.
      output.WriteDouble(1, diameter_);
    }

    public sealed class Builder : Builder<ProbeInfo> {
      public double Diameter { set { result.diameter_ = value; } }
    }
  }

  internal sealed partial class Point : pb::AbstractMessage {
    private double? x_;
    private double? y_;
    private double? z_;

    /// <summary>
    /// Each coordinate reads as 0 when its field is absent, so a Point built with only X set reads
    /// Y and Z as 0.
    /// </summary>
    public double X { get { return x_ ?? 0D; } }
    public double Y { get { return y_ ?? 0D; } }
    public double Z { get { return z_ ?? 0D; } }

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      // The coordinates are fields 1 to 3, each passed as a nullable double.
      output.WriteDouble(1, x_);
      output.WriteDouble(2, y_);
      output.WriteDouble(3, z_);
    }

    public sealed class Builder : Builder<Point> {
      /// <summary>
      /// The coordinates are set one at a time; any left unset stays null.
      /// </summary>
      public double X { set { result.x_ = value; } }
      public double Y { set { result.y_ = value; } }
      public double Z { set { result.z_ = value; } }
    }
  }

  /// <summary>
  /// A 4x4 matrix, field Mrc for row r and column c, numbered row by row (M00 is 1, M33 is 16).
  /// </summary>
  internal sealed partial class Matrix : pb::AbstractMessage {
    /// <summary>
    /// Sixteen nullable slots in row-major order at index 4 * row + column, so M12 sits at m_[6]
    /// and travels as field 7.
    /// </summary>
    private double?[] m_ = new double?[16];

    public double M00 { get { return m_[0] ?? 0D; } }
    public double M01 { get { return m_[1] ?? 0D; } }
    public double M02 { get { return m_[2] ?? 0D; } }
    public double M03 { get { return m_[3] ?? 0D; } }
    public double M10 { get { return m_[4] ?? 0D; } }
    public double M11 { get { return m_[5] ?? 0D; } }
    public double M12 { get { return m_[6] ?? 0D; } }
    public double M13 { get { return m_[7] ?? 0D; } }
    public double M20 { get { return m_[8] ?? 0D; } }
    public double M21 { get { return m_[9] ?? 0D; } }
    public double M22 { get { return m_[10] ?? 0D; } }
    public double M23 { get { return m_[11] ?? 0D; } }
    public double M30 { get { return m_[12] ?? 0D; } }
    public double M31 { get { return m_[13] ?? 0D; } }
    public double M32 { get { return m_[14] ?? 0D; } }
    public double M33 { get { return m_[15] ?? 0D; } }

    public static Builder CreateBuilder() { return new Builder(); }

    protected override void WriteFields(pb::CodedOutputStream output) {
      // The field number is index + 1: M23 at m_[11] goes out as field 12.
      for (int i = 0; i < 16; ++i) output.WriteDouble(i + 1, m_[i]);
    }

    protected override void MergeField(pb::CodedInputStream input, int fieldNumber) {
      // Fields 1 to 16 map back to m_[fieldNumber - 1]; 0, or 17 and above, go to the base.
      // Elements never sent stay null and read as 0, so a matrix with no fields reads as all
      // zeros, not the identity.
      if (fieldNumber >= 1 && fieldNumber <= 16) m_[fieldNumber - 1] = input.ReadDouble();
      else base.MergeField(input, fieldNumber);
    }

    protected override pb::AbstractMessage Copy() {
      var copy = (Matrix)base.Copy();
      // Cloning a double?[] copies the element values, so setting an element on one matrix leaves
      // the other as it was.
      copy.m_ = (double?[])m_.Clone();
      return copy;
    }

    public sealed class Builder : Builder<Matrix> {
      /// <summary>
      /// Each setter fills the slot its getter reads, by the same 4 * row + column index.
      /// </summary>
      public double M00 { set { result.m_[0] = value; } }
      public double M01 { set { result.m_[1] = value; } }
      public double M02 { set { result.m_[2] = value; } }
      public double M03 { set { result.m_[3] = value; } }
      public double M10 { set { result.m_[4] = value; } }
      public double M11 { set { result.m_[5] = value; } }
      public double M12 { set { result.m_[6] = value; } }
      public double M13 { set { result.m_[7] = value; } }
      public double M20 { set { result.m_[8] = value; } }
      public double M21 { set { result.m_[9] = value; } }
      public double M22 { set { result.m_[10] = value; } }
      public double M23 { set { result.m_[11] = value; } }
      public double M30 { set { result.m_[12] = value; } }
      public double M31 { set { result.m_[13] = value; } }
      public double M32 { set { result.m_[14] = value; } }
      public double M33 { set { result.m_[15] = value; } }
    }
  }

  #endregion
}
