namespace PriroVik.EntityMain.Report.Customer.GPSReport
{
    /// <summary>
    /// İl (ve ilçe) merkezlerinin koordinatları (Enlem/Boylam virgüllü ondalık metin)
    /// </summary>
    public class eGpsOfCities
    {
        /// <summary>
        /// All four fields start as empty strings rather than null.
        /// </summary>
        public eGpsOfCities()
        {
            City = "";
            Town = "";
            Enlem = "";
            Boylam = "";
        }

        public string City { get; set; }
        public string Town { get; set; }
        public string Enlem { get; set; }
        public string Boylam { get; set; }
    }
}
