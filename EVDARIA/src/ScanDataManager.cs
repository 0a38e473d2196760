using System.Collections.Generic;
using System.Linq;
using Syrevex;
using Syrevex.MeshOperation;

namespace EVDARIA
{
    /// <summary>
    /// The scan data this program has taken, by ID, in groups (a single shot, or the shots of one 360
    /// scan). New grids are sent to the host through the scanner; the host may remove data.
    /// </summary>
    public class ScanDataManager
    {
        private static readonly ScanDataManager instance_ = new ScanDataManager();
        private readonly List<List<uint>> groups_ = new List<List<uint>>();
        private readonly Dictionary<uint, Matrix> transforms_ = new Dictionary<uint, Matrix>();
        private uint nextID_ = 1;
        private EVDARIAScanner scanner_;

        public static ScanDataManager Instance()
        {
            return instance_;
        }

        public void SetScanner(EVDARIAScanner scanner)
        {
            scanner_ = scanner;
        }

        /// <summary>
        /// Keeps the grid under a new ID, in a new group or in the last one, and sends it to the host.
        /// </summary>
        public uint Add(GridData grid, bool newGroup)
        {
            uint id;
            lock (groups_)
            {
                id = nextID_++;
                if (newGroup || groups_.Count == 0)
                    groups_.Add(new List<uint>());
                groups_[groups_.Count - 1].Add(id);
            }
            scanner_.Send(h => h.OnGridData(new GridDataInfo { Points = grid.arrPoints, UVs = grid.arrUVs, ToMeters = 1.0, ScanDataID = id, ScanShotID = id }));
            return id;
        }

        /// <summary>
        /// Forgets the data the host removed; a group left empty goes too.
        /// </summary>
        public void Remove(IEnumerable<uint> ids)
        {
            lock (groups_)
            {
                foreach (var group in groups_)
                    group.RemoveAll(ids.Contains);
                groups_.RemoveAll(group => group.Count == 0);
                foreach (uint id in ids)
                    transforms_.Remove(id);
            }
        }

        /// <summary>
        /// Forgets all scan data, as the host asks when it clears its scans.
        /// </summary>
        public void Clear()
        {
            lock (groups_)
            {
                groups_.Clear();
                transforms_.Clear();
            }
        }

        /// <summary>
        /// Keeps where the host has placed scan data this program holds.
        /// </summary>
        public void SetTransforms(IEnumerable<ScanDataTransformInfo> transforms)
        {
            lock (groups_)
            {
                foreach (var transform in transforms)
                    if (groups_.Any(group => group.Contains(transform.ScanDataID)))
                        transforms_[transform.ScanDataID] = transform.matrix;
            }
        }

        /// <summary>
        /// Deletes the last scan data taken and asks the host to do the same.
        /// </summary>
        public void DeleteLastScanData()
        {
            uint id;
            lock (groups_)
            {
                if (groups_.Count == 0)
                    return;
                var last = groups_[groups_.Count - 1];
                id = last[last.Count - 1];
            }
            Remove(new[] { id });
            scanner_.Send(h => h.OnDeleteLastScanData(new DeleteLastScanDataInfo { ScanDataIDs = new List<uint> { id } }));
        }

        /// <summary>
        /// Asks the host to show only the last scan data, or all of the last group.
        /// </summary>
        public void ShowLastScanDataOnly(bool wholeGroup)
        {
            var ids = new List<uint>();
            lock (groups_)
            {
                if (groups_.Count > 0)
                {
                    var last = groups_[groups_.Count - 1];
                    ids.AddRange(wholeGroup ? last : last.Skip(last.Count - 1));
                }
            }
            scanner_.Send(h => h.OnShowLastScanDataOnly(new ShowLastScanDataOnlyInfo { ScanDataIDs = ids }));
        }
    }
}
