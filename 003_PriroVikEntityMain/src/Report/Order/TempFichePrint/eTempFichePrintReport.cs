/*
 * Bundles what one fiche print needs: the eTempFicheHeader, its lines, the KdvToplam rows, general
 * discounts, serial and lot entries and Bluetooth design rows. With no constructor, the header and
 * all five lists start null.
 */
using System.Collections.Generic;
using PriroVik.EntityMain.Report.FichePrint;
using PriroVik.EntityMain.i2bProcess;
using PriroVik.EntityMain.Printer.Objects.Bluetooth;

namespace PriroVik.EntityMain.Report.Order.TempFichePrint
{
    public class eTempFichePrintReport
    {
        public eTempFicheHeader FisBaslik { get; set; }
        public List<eTempFicheLines> Hareketler { get; set; }
        public List<eTempFicheVatTotals> KdvToplam { get; set; }
        public List<eTempFicheGeneralDiscount> GenelIndirimler { get; set; }
        public List<eStockSerialNumber> SeriLot { get; set; }
        public List<eBluetoothDesign> Design { get; set; }
    }
}
