using Syrevex.Vector;

using System;

namespace Syrevex
{
   
   /// <summary>
   /// Open info for scan data.
   /// </summary>
   public struct FileOpenInfo
   {
      /// <summary>
      /// Path to data.
      /// </summary>
      public string Path { get; set; }

      /// <summary>
      /// The number of meters in a unit.
      /// </summary>
      public double ToMeters { get; set; }

      /// <summary>
      /// Delete the file after it is open request.
      /// </summary>
      public bool RequestDelete { get; set; }

      /// <summary>
      /// Point to align to.
      /// </summary>
      public Vector3 ToVector { get; set; }

      /// <summary>
      /// Direction of the file's up vector.
      /// </summary>
      public Vector3 UpVector { get; set; }

      /// <summary>
      /// ID of the scan data when imported. Old way of identifying data that has been deleted
      /// It is preferred to use the watcher events which provide the instance id.
      /// </summary>
      public UInt32 ScanDataID { get; set; }
   }
}
