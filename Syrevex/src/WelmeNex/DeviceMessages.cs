/*
 * Defines the numeric codes exchanged between an application and a measuring device, plus
 * enumerations for alignment methods, error kinds, collected data kinds and probe modes.
 * AppToDevice holds commands sent to the device, and DeviceToApp holds the notifications it sends
 * back.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace WelmeNex {
  namespace Protocol {
  }
  #region Enums
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.3.0.277")]
  internal enum AppToDevice {
    Connect = 1,
    Disconnect = 2,
    StartLineScan = 3,
    StopLineScan = 4,
    StartProbeSingle = 5,
    StartProbeContinuous = 6,
    StopProbe = 7,
    CreateMeshes = 8,
    Scan = 9,
    ClearScanData = 10,
    GetMultiScannerAlignInfo = 11,
    GetTurntableCalibrationInfo = 12,
    CalibrateTurntable = 13,
    AbortScanning = 14,
    ShowUI = 15,
    HideUI = 16,
    ShowSettingUI = 17,
  }
  
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.3.0.277")]
  internal enum AutoAlignType {
    BestFit = 1,
    TargetMarkers = 2,
    Turntable = 3,
  }
  
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.3.0.277")]
  internal enum DeviceToApp {
    Connected = 1,
    NotConnected = 2,
    StartingLineScan = 3,
    StoppingLineScan = 4,
    StartingScanPass = 5,
    StoppingScanPass = 6,
    StartingProbeSingle = 7,
    StartingProbeContinuous = 8,
    StoppingProbe = 9,
    StartingProbeContinuousPass = 10,
    StoppingProbeContinuousPass = 11,
    RequestStop = 12,
    Undo = 13,
    ShowAllMeshes = 14,
    HideAllMeshes = 15,
    CompletingScan = 16,
    FailedScan = 17,
    CompletingMultiScannerAlign = 18,
    FailedMultiScannerAlign = 19,
    CompletingTurntableCalibration = 20,
    FailedTurntableCalibration = 21,
    LeavingSettingUI = 22,
  }
  
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.3.0.277")]
  internal enum ErrorType {
    Other = 1,
    SoftwareNotFound = 2,
    ConnectionFailed = 3,
    InitializeFailed = 4,
    DeviceNotSupported = 5,
    MeasurementNotSupported = 6,
    Busy = 7,
    CalibrationNeeded = 8,
    HardwareFailure = 9,
  }
  
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.3.0.277")]
  internal enum MultiScannerAlignType {
    MultiScannerAlign_Sphere = 1,
    MultiScannerAlign_BestFit = 2,
    MultiScannerAlign_TargetMarkers = 3,
    MultiScannerAlign_UseLastAlignment = 4,
  }
  
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.3.0.277")]
  internal enum CollectionType {
    Nothing = 1,
    ProbeSingle = 2,
    ProbeContinuous = 3,
    ProbeMixed = 4,
    LineScan = 5,
    FileOpen = 6,
    MeshData = 7,
    GridData = 8,
  }
  
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.3.0.277")]
  internal enum ProbeType {
    Background = 1,
    Continuous = 2,
    Single = 3,
    Compensation = 4,
  }
  
  #endregion
}
