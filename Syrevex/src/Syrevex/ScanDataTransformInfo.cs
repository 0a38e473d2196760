using Syrevex.Polygon;

namespace Syrevex
{
   /// <summary>
   /// Transform information for scan data.
   /// </summary>
   public struct ScanDataTransformInfo
   {
      /// <summary>
      /// ID of the scan data when imported. Old way of identifying data that has been deleted
      /// It is preferred to use the watcher events which provide the instance id.
      /// </summary>
      public uint ScanDataID { get; set; }

      /// <summary>
      /// matrix of transform to be applied to the scan data
      /// </summary>
      public Matrix matrix { get; set;  }
   }
}
