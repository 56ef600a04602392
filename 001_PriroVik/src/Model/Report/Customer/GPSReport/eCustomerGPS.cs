/*
 * Describes one customer location row for a report: ID, code and name, latitude and longitude
 * stored as strings, and three address levels captioned City, Town and District.
 */
using DevExpress.Mobile.DataGrid;
namespace PriroVik.Model.Report.Customer.GPSReport
{
    public class eCustomerGPS
    {
        [Report(Caption ="ID")]
        public int ID { get; set; }
        [Report(Caption ="Code")]
        public string Kodu { get; set; }
        [Report(Caption ="Name", Width =250)]
        public string Ad { get; set; }
        [Report(Caption ="Latitude" )]
        public string Enlem { get; set; }
        [Report(Caption ="Longitude" )]
        public string Boylam { get; set; }
        [Report(Caption ="City" )]
        public string IL { get; set; }
        [Report(Caption="Town")]
        public string Ilce { get; set; }
        [Report(Caption="District")]
        public string Semt { get; set; }
    }
}
