/*
 * Stores one row of printer and camera settings in SQLite. The constructor picks "Local" as the
 * printer type and leaves the Bluetooth strings empty, IpAddress null and the port 0. The camera
 * flags keep false and the zoom values keep 0.
 */
using SQLite;

namespace PriroVik.Model.LocalDB
{
    /// <summary>
    /// Yazıcı ve kamera ayarları (LoginDB/PrinterSettings.db3)
    /// </summary>
    public class PrinterSettings
    {
        public PrinterSettings()
        {
            ID = 0;
            PrinterType = "Local";
            BluetoothType = "";
            BtPrinterName = "";
            BtPrinterMacAddress = "";
            IpAddress = null;
            PortNumber = 0;
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        #region Yazıcı
        /// <summary>
        /// Local, Bluetooth
        /// </summary>
        public string PrinterType { get; set; }
        public string BluetoothType { get; set; }
        public string BtPrinterName { get; set; }
        public string BtPrinterMacAddress { get; set; }
        /// <summary>
        /// Unlike the other strings, this one starts null, so code that reads it must handle null
        /// before use.
        /// </summary>
        public string IpAddress { get; set; }
        public int PortNumber { get; set; }
        #endregion

        #region Kamera
        public bool UseOtherCamera { get; set; }
        public double CameraZoom { get; set; }
        public double ZoomIncrement { get; set; }
        public bool IsExistFlash { get; set; }
        public bool IsExistVibrate { get; set; }
        public bool IsExistCompatibilityMode { get; set; }
        #endregion
    }
}
