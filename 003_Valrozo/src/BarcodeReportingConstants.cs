/// <summary>
/// Groups compile-time string constants naming the barcode library and its reporting-services
/// namespace and assembly.
/// </summary>
internal class BarcodeReportingConstants {
    public const string BarcodeLibraryName = "ValrozoBarcode";
    public const string ReportingServicesNamespace = "Valrozo.Barcodes.ReportingServices";
    public const string ReportingServicesAssemblyName = "Valrozo.Barcodes.ReportingServices";
}
