/*
 * Carries the data for printing collections: one request holds a list of report payloads (each
 * with a header, lines and Bluetooth design rows), the report parameters and the output language.
 */
using System.Collections.Generic;
using PriroVik.EntityMain.Printer.Objects;
using PriroVik.EntityMain.Printer.Objects.Bluetooth;
using MobileLanguages;

namespace PriroVik.EntityMain.Report.Collection
{
    public class eCollectionPrint
    {
        public eCollectionPrint()
        {
            // Language is the only member given a value, Turkish; Collection and Parameters stay
            // null until the caller sets them.
            this.Language = Languages.TURKISH;
        }
        public List<eCollectionPrintReport> Collection { get; set; }
        public eReportParameter Parameters { get; set; }

        public Languages Language { get; set; }
    }

    public class eCollectionPrintReport
    {
        public eCollectionHeader FisBaslik { get; set; }
        public List<eCollectionLine> Hareketler { get; set; }
        public List<eBluetoothDesign> Design { get; set; }
    }

    public class eCollectionReportParameter
    {
        public string ActiveCompany { get; set; }
        public int RefNo { get; set; }
        public int ModuleNumber { get; set; }
    }
}
