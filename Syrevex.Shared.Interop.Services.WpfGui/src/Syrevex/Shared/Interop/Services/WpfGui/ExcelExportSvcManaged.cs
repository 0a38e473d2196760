namespace Syrevex.Shared.Interop.Services.WpfGui
{
    /// <summary>
    /// Managed side of the table's Excel export service, held by the native export service through a GCHandle slot
    /// (Module1.AllocExcelExportService).
    /// </summary>
    internal class ExcelExportSvcManaged
    {
    }
}
