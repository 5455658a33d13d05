/*
 * Renders a barcode as an image for a Reporting Services custom report item. On first use of the
 * type, it also looks for a license file next to the assembly and in each installed report
 * server's bin folder. The static constructor runs that license search under a lock. Each instance
 * owns one barcode object, which both report-item callbacks configure from the item's size and
 * custom properties. GenerateReportItemDefinition declares the item as an image.
 * EvaluateReportItemInstance draws the barcode into a memory stream and copies its bytes, MIME
 * type, bookmark and tooltip into the image instance. A nested property store lets
 * BarcodePropertyMapper read the item's custom properties as text.
 */
namespace Valrozo.Barcodes.ReportingServices
{
    using Microsoft.ReportingServices.OnDemandReportRendering;
    using Microsoft.Win32;
    using LicenseValidator = global::LicenseLoader;
    using System;
    using System.Collections.Generic;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Reflection;
    using System.Threading;

    public class BarcodeCustomReportItem : ICustomReportItem, IDisposable
    {
        /// <summary>
        /// Serialises the license search so that two threads cannot run it at once; it is created
        /// before the search starts, which is why the assignment comes first.
        /// </summary>
        private static object lockObject;
        static BarcodeCustomReportItem()
        {
            lockObject = new object();
            // Failures are only logged, so an error in the search does not become a
            // type-initialization exception that would break every later use of the class.
            try
            {
                tryLookupLicenseFiles();
            }
            catch (Exception exception)
            {
                if (DiagnosticLog<LibraryNameProvider>.IsEnabled())
                {
                    DiagnosticLog<LibraryNameProvider>.Write("{64F9E630-C161-47A7-B13D-210A07F7179A}", "cctr", exception);
                }
            }
        }

        /// <summary>
        /// Uses a double-checked search: a cheap licensed check outside the lock, then the same
        /// check inside it, so a thread that waited for the lock skips the work if another thread
        /// already loaded a license. Candidate folders are tried in order, the assembly's own
        /// location first, then each report server bin folder. The search stops at the first folder
        /// that makes the validator report licensed; if none does, validation runs once with no
        /// file.
        /// </summary>
        private static void tryLookupLicenseFiles()
        {
            if (LicenseValidator.IsLicensed())
                return;

            bool lockTaken = false;
            try
            {
                // The ref overload sets lockTaken only once the lock is held, so the finally block
                // releases it exactly when it was acquired.
                Monitor.Enter(lockObject, ref lockTaken);
                if (LicenseValidator.IsLicensed())
                    return;

                List<string> pathsList = new List<string>();
                Assembly assembly = typeof(BarcodeCustomReportItem).Assembly;
                string assemblyName = assembly.GetName().Name;

                // This is the full assembly file path; lookupAndLoadLic cuts it at the last
                // backslash, so the file name is dropped and its folder is searched.
                pathsList.Add(assembly.Location);

                // Registry errors are logged and skipped, so the assembly's own folder is still
                // searched.
                try
                {
                    // Each value under this key holds an id that the loop then uses as a subkey
                    // name under the SQL Server key.
                    RegistryKey instanceNamesKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server\\Instance Names\\RS", false);
                    if (instanceNamesKey != null)
                    {
                        try
                        {
                            foreach (string valueName in instanceNamesKey.GetValueNames())
                            {
                                object instanceId = instanceNamesKey.GetValue(valueName);
                                if (instanceId == null)
                                    continue;

                                RegistryKey instanceKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server\\" + instanceId.ToString(), false);
                                if (instanceKey == null)
                                    continue;

                                RegistryKey setupKey = instanceKey.OpenSubKey("Setup", false);
                                // The instance key is closed as soon as Setup is opened, because
                                // only Setup is read from here on.
                                instanceKey.Close();
                                if (setupKey == null)
                                    continue;

                                object sqlPath = setupKey.GetValue("SQLPath");
                                setupKey.Close();
                                if (!string.IsNullOrEmpty(sqlPath.ToString()))
                                {
                                    // The trailing backslash makes the cut in lookupAndLoadLic
                                    // keep the whole bin folder: D:\RS plus the suffix gives
                                    // D:\RS\ReportServer\bin\, which is cut back to
                                    // D:\RS\ReportServer\bin.
                                    pathsList.Add(string.Concat(sqlPath, "\\ReportServer\\bin\\"));
                                }
                            }
                        }
                        finally
                        {
                            // Closed in finally so the handle is released even if reading one
                            // instance throws.
                            instanceNamesKey.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    if (DiagnosticLog<LibraryNameProvider>.IsEnabled())
                    {
                        DiagnosticLog<LibraryNameProvider>.Write("{64F9E630-C161-47A7-B13D-210A07F7179A}", "tsl", exception);
                    }
                }

                foreach (string path in pathsList)
                {
                    lookupAndLoadLic(path, assemblyName);
                    if (LicenseValidator.IsLicensed())
                        return;
                }

                // Reached only when no candidate folder produced a license; validation is then
                // attempted without a file path.
                if (!LicenseValidator.IsLicensed())
                {
                    new LicenseManager().ValidateLicense();
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }

        /// <summary>
        /// Builds folder\assemblyName.lic by dropping everything after the path's last backslash,
        /// and validates that file only if it exists. Validation errors are logged rather than
        /// thrown, so the caller goes on to the next folder.
        /// </summary>
        private static void lookupAndLoadLic(string path, string assemblyName)
        {
            string directory = path.Substring(0, path.LastIndexOf('\\'));
            string licPath = Path.Combine(directory, assemblyName) + ".lic";

            if (File.Exists(licPath))
            {
                try
                {
                    new LicenseManager().ValidateLicense(licPath);
                }
                catch (Exception exception)
                {
                    if (DiagnosticLog<LibraryNameProvider>.IsEnabled())
                    {
                        DiagnosticLog<LibraryNameProvider>.Write("{64F9E630-C161-47A7-B13D-210A07F7179A}", "tsl", exception);
                    }
                }
            }
        }

        /// <summary>
        /// Owned by this instance and reused for every evaluation; released in Dispose.
        /// </summary>
        private BarcodeObject barcodeObject;
        /// <summary>
        /// Chooses the encoding that EvaluateReportItemInstance passes to createPngMemoryStream.
        /// </summary>
        private ValueKind imageFormat = BarcodeDefaults2.DefaultValueKind;
        private string barcodeValue = "";

        public BarcodeCustomReportItem()
        {
            barcodeObject = BarcodeDefaults2.CreateBarcode(false);
        }

        /// <summary>
        /// At 0 and 180 degrees, the item's height and width map straight onto the image. Any other
        /// rotation swaps them: an item 3 inches wide and 1 inch high at 90 degrees gets ImageWidth
        /// 1 and ImageHeight 3.
        /// </summary>
        private void applyReportItemProperties(CustomReportItem reportItem, BarcodeObject barcode)
        {
            if (barcode.BarcodeStyle.RotationAngle == RotationAngle.Degree180 || barcode.BarcodeStyle.RotationAngle == RotationAngle.Degree0)
            {
                barcode.BarcodeStyle.ImageHeight = (float)reportItem.Height.ToInches();
                barcode.BarcodeStyle.ImageWidth = (float)reportItem.Width.ToInches();
            }
            else
            {
                barcode.BarcodeStyle.ImageWidth = (float)reportItem.Height.ToInches();
                barcode.BarcodeStyle.ImageHeight = (float)reportItem.Width.ToInches();
            }

            // Runs after the size is set; the nested provider exposes the item's custom properties
            // to the mapper.
            if (reportItem.CustomProperties != null)
            {
                BarcodePropertyMapper.LoadFromBarcode(new ReportItemPropertyProvider(reportItem), barcode);
            }
        }

        /// <summary>
        /// Encodes the image into a new stream and reports the matching MIME type, falling back to
        /// PNG for unlisted formats. If Save throws, the failure is logged and the stream is
        /// returned anyway, possibly empty or partial, with the MIME type still image/png.
        /// </summary>
        private MemoryStream createPngMemoryStream(BarcodeImage image, ValueKind format, out string mimeType)
        {
            mimeType = "image/png";
            MemoryStream memoryStream = new MemoryStream();

            try
            {
                switch (format)
                {
                    case ValueKind.Jpeg:
                        image.Save(memoryStream, ImageFormat.Jpeg);
                        mimeType = "image/jpeg";
                        break;

                    case ValueKind.Bmp:
                        image.Save(memoryStream, ImageFormat.Bmp);
                        mimeType = "image/bmp";
                        break;

                    case ValueKind.Gif:
                        image.Save(memoryStream, ImageFormat.Gif);
                        mimeType = "image/gif";
                        break;

                    case ValueKind.Png:
                    default:
                        image.Save(memoryStream, ImageFormat.Png);
                        mimeType = "image/png";
                        break;
                }
            }
            catch (Exception interrupt)
            {
                if (DiagnosticLog<LibraryNameProvider>.IsEnabled())
                {
                    DiagnosticLog<LibraryNameProvider>.Write("{64F9E630-C161-47A7-B13D-210A07F7179A}", "129", interrupt);
                }
            }
            return memoryStream;
        }

        /// <summary>
        /// Returns the evaluated instance value for an expression property, or the literal value
        /// otherwise. It returns defaultValue when the collection is null or empty, or when the
        /// lookup yields null.
        /// </summary>
        private object GetCustomPropertyBarcodeDataPropertyValue(CustomPropertyCollection properties, string name, object defaultValue)
        {
            CustomProperty property;

            if (properties != null && properties.Count != 0)
            {
                property = properties[name];
                if (property != null)
                {
                    return property.Value.IsExpression ? property.Instance.Value : property.Value.Value;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Works like the custom-property version but reads only the first cell of the row.
        /// </summary>
        private object GetDataRowBarcodeDataPropertyValue(DataRow row, string name, object defaultValue)
        {
            DataValue barcodeDataPropertyValue;

            if (row != null && row[0].DataValues.Count != 0)
            {
                barcodeDataPropertyValue = row[0].DataValues[name];
                if (barcodeDataPropertyValue != null)
                {
                    return barcodeDataPropertyValue.Value.IsExpression ? barcodeDataPropertyValue.Instance.Value : barcodeDataPropertyValue.Value.Value;
                }
            }
            return defaultValue;
        }

        public void GenerateReportItemDefinition(CustomReportItem cri)
        {
            // Makes the generated item an image; the cast then throws if GeneratedReportItem is
            // some other type.
            cri.CreateCriImageDefinition();

            _ = (Image)cri.GeneratedReportItem;

            applyReportItemProperties(cri, barcodeObject);
        }

        public void EvaluateReportItemInstance(CustomReportItem cri)
        {
            // Settings are read again from this item before each rendering, so the shared barcode
            // object matches the item being evaluated.
            applyReportItemProperties(cri, barcodeObject);

            Image image = (Image)cri.GeneratedReportItem;

            using (MemoryStream imageMemoryStream = createPngMemoryStream(new BarcodeImage(barcodeObject), this.imageFormat, out string mimeType))
            {
                // Errors while copying are logged, which can leave the image instance only partly
                // filled.
                try
                {
                    // The stream is rewound because Save leaves its position at the end. The int
                    // cast limits the copy to streams under 2 GB.
                    image.ImageInstance.ImageData = new byte[imageMemoryStream.Length];
                    imageMemoryStream.Seek(0L, SeekOrigin.Begin);
                    imageMemoryStream.Read(image.ImageInstance.ImageData, 0, (int)imageMemoryStream.Length);
                    image.ImageInstance.MIMEType = mimeType;
                    image.ImageInstance.Bookmark = cri.Name;
                    image.ImageInstance.ToolTip = cri.ToolTip.Value;
                }
                catch (Exception interrupt)
                {
                    if (DiagnosticLog<LibraryNameProvider>.IsEnabled())
                    {
                        DiagnosticLog<LibraryNameProvider>.Write("{64F9E630-C161-47A7-B13D-210A07F7179A}", "224", interrupt);
                    }
                }
            }
        }

        /// <summary>
        /// Releases the barcode object and stops the finalizer from running for this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both the explicit path and the finalizer path dispose the barcode object; setting it to
        /// null makes repeated calls do nothing.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (barcodeObject != null)
            {
                barcodeObject.Dispose();
                barcodeObject = null;
            }
        }

        ~BarcodeCustomReportItem()
        {
            Dispose(false);
        }

        /// <summary>
        /// Adapts a report item's custom properties to the store that BarcodePropertyMapper reads.
        /// It is read-only, since SetText throws.
        /// </summary>
        [DefaultMember("Item")]
        internal class ReportItemPropertyProvider : CustomPropertyStore
        {
            private CustomReportItem reportItem;

            public ReportItemPropertyProvider(CustomReportItem reportItem)
            {
                this.reportItem = reportItem;
            }

            public object GetProperty(string name)
            {
                return reportItem.CustomProperties[name];
            }

            internal override bool TryGetText(string name, out string value)
            {
                value = null;
                // A null lookup gives false and a null value; a found property is turned into text
                // by the mapper.
                object property = reportItem.CustomProperties[name];
                if (property != null)
                {
                    value = BarcodePropertyMapper.GetCustomPropertyText((CustomProperty)property);
                    return true;
                }
                return false;
            }

            internal override void SetText(string name, string value)
            {
                throw new NotSupportedException();
            }
        }
    }
}
