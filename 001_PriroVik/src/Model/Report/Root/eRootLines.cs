/*
 * Row type for the Root report grid, holding a date, a sequence number, PlasiyerKodu/Adi,
 * CariKodu/Adi and a completion flag. Each is a private field behind a get/set property tagged
 * with a ReportAttribute caption.
 */
using System;

namespace PriroVik.Model.Report.Root
{
    public class eRootLines
    {
        private DateTime _Tarih;
        /// <summary>
        /// Pinned left with the dd-MM-yyyy format; an unassigned Tarih is DateTime.MinValue.
        /// </summary>
        [ReportAttribute(Caption = "Date", FixedStyle = DevExpress.Mobile.DataGrid.FixedStyle.Left, DisplayFormat = "dd-MM-yyyy")]
        public DateTime Tarih
        {
            get { return _Tarih; }
            set { _Tarih = value; }
        }

        private int _SiraNo;
        /// <summary>
        /// SiraNo is a plain int that defaults to 0; nothing here keeps it unique or in order.
        /// </summary>
        [ReportAttribute(Caption = "RowNumber")]
        public int SiraNo
        {
            get { return _SiraNo; }
            set { _SiraNo = value; }
        }

        private string _PlasiyerKodu;
        [ReportAttribute(Caption = "SalesmanCode")]
        public string PlasiyerKodu
        {
            get { return _PlasiyerKodu; }
            set { _PlasiyerKodu = value; }
        }

        private string _PlasiyerAdi;
        [ReportAttribute(Caption = "SalesmanName")]
        public string PlasiyerAdi
        {
            get { return _PlasiyerAdi; }
            set { _PlasiyerAdi = value; }
        }

        private string _CariKodu;
        [ReportAttribute(Caption = "CustomerCode")]
        public string CariKodu
        {
            get { return _CariKodu; }
            set { _CariKodu = value; }
        }

        private string _CariAdi;
        [ReportAttribute(Caption = "CustomerName")]
        public string CariAdi
        {
            get { return _CariAdi; }
            set { _CariAdi = value; }
        }

        private bool _TamamlandiMi;
        /// <summary>
        /// A bool column; rows where it is never assigned read false.
        /// </summary>
        [ReportAttribute(Caption = "OK")]
        public bool TamamlandiMi
        {
            get { return _TamamlandiMi; }
            set { _TamamlandiMi = value; }
        }
    }
}
