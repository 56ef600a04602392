using System;
using PriroVik.EntityMain.User;
using PriroVik.EntityMain.Common.Company;

namespace PriroVik.EntityMain.Report
{
    /// <summary>
    /// Rapor parametreleri modülleri bu sınıfla gönderiliyor.
    /// </summary>
    public class eReportParameter
    {
        /// <summary>
        /// Kulanıcı
        /// </summary>
        private eUser _User;

        /// <summary>
        /// Firma
        /// </summary>
        private eCompanyInfo _Company;

        /// <summary>
        /// Faturalama Tarihi-Başlangıç
        /// </summary>
        private DateTime _Date1;

        /// <summary>
        /// Faturalama Tarihi-Bitiş
        /// </summary>
        private DateTime _Date2;

        /// <summary>
        /// Belge Tarihi
        /// </summary>
        private DateTime _ReferenceDate;

        /// <summary>
        /// Vade Tarihi
        /// </summary>
        private DateTime _TerminDate;

        /// <summary>
        /// Müşteri ID
        /// </summary>
        private int _CustomerID;


        /// <summary>
        /// Müşteri Kodu-Başlangıç
        /// </summary>
        private string _CustomerCode;

        /// <summary>
        /// Müşteri Kodu-Bitiş
        /// </summary>
        private string _CustomerCode2;

        /// <summary>
        /// Müşteri Adı
        /// </summary>
        private string _CustomerName;

        /// <summary>
        /// Döviz Raporu
        /// </summary>
        private bool _isCurrencyReport;

        /// <summary>
        /// Rapor Adı
        /// </summary>
        private string _ReportName;

        /// <summary>
        /// Email adresi
        /// </summary>
        private string _EmailAddress;

        /// <summary>
        /// Email adresi
        /// </summary>
        private string _InfoEmailAddress;

        /// <summary>
        /// Rapor başlık adı
        /// </summary>
        private string _ReportHeader;

        #region .... Özel Kodlar (Filtreleme İşlemleri) .....
        /// <summary>
        /// Müşteri Özel Kodu 1 (SPECODE)
        /// </summary>
        private string _Specode1;

        /// <summary>
        /// Müşteri Özel Kodu 2 (SPECODE2)
        /// </summary>
        private string _Specode2;

        /// <summary>
        /// Müşteri Özel Kodu 3 (SPECODE3)
        /// </summary>
        private string _Specode3;

        /// <summary>
        /// Müşteri Özel Kodu 4 (SPECODE4)
        /// </summary>
        private string _Specode4;

        /// <summary>
        /// Müşteri Özel Kodu 5 (SPECODE5)
        /// </summary>
        private string _Specode5;

        /// <summary>
        /// Satıcı ID
        /// </summary>
        private int _SalesmanID;

        /// <summary>
        /// Satıcı Kodu (SALESREP)
        /// </summary>
        private string _SalesmanCode;

        /// <summary>
        /// Stok Kodu-Başlangıç
        /// </summary>
        private string _StockCode;

        /// <summary>
        /// Stok Kodu-Bitiş
        /// </summary>
        private string _StockCode2;

        /// <summary>
        /// Stok Adı (STOK_ADI)
        /// </summary>
        private string _StockName;

        /// <summary>
        /// Stok Özel Kodu 1 (SPECODE)
        /// </summary>
        private string _SSpecode1;

        /// <summary>
        /// Stok Özel Kodu 2 (SPECODE2)
        /// </summary>
        private string _SSpecode2;

        /// <summary>
        /// Stok Özel Kodu 3 (SPECODE3)
        /// </summary>
        private string _SSpecode3;

        /// <summary>
        /// Stok Özel Kodu 4 (SPECODE4)
        /// </summary>
        private string _SSpecode4;

        /// <summary>
        /// Stok Özel Kodu 5 (SPECODE5)
        /// </summary>
        private string _SSpecode5;

        /// <summary>
        /// Depo ID
        /// </summary>
        private int _WarehouseNR;

        /// <summary>
        /// DEPO Kodu
        /// </summary>
        private string _WarehouseCode;

        /// <summary>
        /// Depo Adı
        /// </summary>
        private string _WarehouseName;

        /// <summary>
        /// Dağıtım Tipi (Son Alış Fiyatı-SAF / Birim Fiyatı-Bilanço Dönem Sonu - BDS / Ortalama Fiyat- YOA / Maliyet - YON / )
        /// </summary>
        private string _CostPrice;

        /// <summary>
        /// Rapor Numarası
        /// </summary>
        private string _GeneralCode;

        /// <summary>
        /// Dizayn Adı
        /// </summary>
        private string _DesignName;

        /// <summary>
        /// Şube ID
        /// </summary>
        private int _BranchNR;

        /// <summary>
        /// Şube Kodu
        /// </summary>
        private string _BranchCode;

        /// <summary>
        /// Yazıcı Adı
        /// </summary>
        private string _PrinterName;

        /// <summary>
        /// Kopya Sayısı
        /// </summary>
        private int _PrinterCount;

        /// <summary>
        /// Yazıcı Tipi
        /// </summary>
        private string _PrinterType;

        /// <summary>
        /// Tahsilat Referans Numarası
        /// </summary>
        private int _CollectionRefNo;

        /// <summary>
        /// Tahsilat Modülü Numarası
        /// </summary>
        private int _CollectionModuleNumber;

        /// <summary>
        /// Emaile Gönderilecek Not
        /// </summary>
        private string _EmailNote;

        /// <summary>
        /// Fiş Tipi
        /// </summary>
        private int _GCFlaq;

        /// <summary>
        /// Fiş Numarası
        /// </summary>
        private int _FicheRefNo;

        /// <summary>
        /// Emaile Gonder CheckBox görüntülenecek mi
        /// </summary>
        private bool _IsEMailVisible;

        #endregion

        #region .... Borç Alacak Durum Raporu ....
        /// <summary>
        /// Borçlu Bakiyeliler
        /// </summary>
        private bool _DebitBalance;

        /// <summary>
        /// Alacaklı Bakiyeliler
        /// </summary>
        private bool _CreditBalance;

        /// <summary>
        /// Bakiyesiz
        /// </summary>
        private bool _NoBalance;

        /// <summary>
        /// Kasa Kodları
        /// </summary>
        private string _CyphCodes;

        /// <summary>
        /// Dosya Tipi
        /// </summary>
        private string _FileType;

        /// <summary>
        /// Mail Gonderilsin mi ?
        /// </summary>
        private bool _SendEmail;

        #endregion


        /// <summary>
        /// Cari için Özel Filtreleme
        /// </summary>
        private string _CustomerCustomSql;

        /// <summary>
        /// Stok için Özel Filtreleme
        /// </summary>
        private string _StockCustomSql;

        #region .... Döviz Raporları için Kullanılanlar .....
        /// <summary>
        /// Döviz Kodu
        /// </summary>
        private string _CurrencyCode;

        /// <summary>
        ///   Currency Number
        /// </summary>
        private int _CurrencyNR;
        #endregion


        /// <summary>
        /// Sadece Kendi Fişlerini Listele.
        /// </summary>
        private bool _OnlyOwnFiches;

        /// <summary>
        /// Sadece Kendi Şube Fişlerini Listele.
        /// </summary>
        private bool _OnlyOwnBranch;

        /// <summary>
        /// Rapor Parametre Ekranından Rapor Başlatılacaksa False 
        /// </summary>
        private bool _ForReport;

        /// <summary>
        /// Belge Tipi
        /// </summary>
        private int _FicheSource;


        /// <summary>
        /// Sipariş Karşılama 
        /// </summary>
        private object _ReportData;

        /// <summary>
        /// Faturan Irsaliyeli Cari Ekstre 
        /// </summary>
        private bool _NoInvoiceWaybill;

        private bool _CurrencyValuation;


        /// <summary>
        /// Fields are set through the properties. Guarded string fields therefore hold "" from the
        /// start. ReportHeader, SalesmanID and FicheSource are not assigned here and keep their
        /// type defaults: null, 0 and 0.
        /// </summary>
        public eReportParameter()
        {
            // User and Company start null and no getter replaces them. Code reading these
            // parameters must check both before dereferencing.
            this.User = null;
            Company = null;
            CustomerID = 0;
            CustomerCode = "";
            CustomerCode2 = "";
            CustomerName = "";
            // The second .Date changes nothing. Both ends of the range default to local midnight
            // of the current day, so by default the range starts and ends on the same date.
            Date1 = DateTime.Now.Date.Date;
            Date2 = DateTime.Now.Date.Date;
            // Document and due dates also default to local midnight today. They are independent of
            // Date1 and Date2.
            ReferenceDate = DateTime.Now.Date.Date;
            TerminDate = DateTime.Now.Date.Date;
            isCurrencyReport = false;
            ReportName = "";
            EmailAddress = "";
            InfoEmailAddress = "";
        
            #region .... Özel Kodlar (Filtreleme İşlemleri) .....
            Specode1 = "";
            Specode2 = "";
            Specode3 = "";
            Specode4 = "";
            Specode5 = "";
            SalesmanCode = "";
            StockCode = "";
            StockCode2 = "";
            StockName = "";
            SSpecode1 = "";
            SSpecode2 = "";
            SSpecode3 = "";
            SSpecode4 = "";
            SSpecode5 = "";
            // Number and code fields are set independently here and in the setters. Nothing keeps
            // WarehouseNR matching WarehouseCode, or BranchNR matching BranchCode.
            WarehouseNR = 0;
            WarehouseCode = "";
            WarehouseName = "";
            // "YOA" is the cost-price default. The CostPrice getter falls back to the same literal
            // on null, so both places must change together if the default changes.
            CostPrice = "YOA";
            GeneralCode = "";
            DesignName = "";
            BranchNR = 0;
            BranchCode = "";
            PrinterName = "";
            // The copy count defaults to zero, not one. Code that prints decides how a zero count
            // is treated.
            PrinterCount = 0;
            PrinterType = "";
            CollectionModuleNumber = 0;
            CollectionRefNo = 0;
            EmailNote = "";
            // GCFlaq and FicheRefNo both start at zero.
            GCFlaq = 0;
            FicheRefNo=0;
            // The email checkbox is visible by default. Visibility is kept separate from
            // SendEmail, which is also true by default.
            IsEMailVisible = true;
            #endregion

            #region .... Borç Alacak Durum Raporu ....
            // All three balance options start true together. A caller that wants only one kind has
            // to set the other two to false.
            DebitBalance = true;
            CreditBalance = true;
            NoBalance = true;
            CyphCodes = "";
            FileType = "";
            SendEmail = true;
            #endregion

            // The custom filter strings start empty. Their getters have no null fallback, so
            // assigning null makes them return null.
            CustomerCustomSql = "";
            StockCustomSql = "";

            #region .... Döviz Raporları için Kullanılanlar .....
            // The currency code defaults to "TL" with CurrencyNR 0. Once null is assigned, the
            // CurrencyCode getter returns "" rather than "TL".
            CurrencyCode ="TL";
            CurrencyNR = 0;

            #endregion
            OnlyOwnBranch = false;
            // The own-fiche restriction is on by default and the own-branch restriction is off.
            // The two flags are independent and can both be true.
            OnlyOwnFiches = true;
            ForReport = false;
            // ReportData is typed object and starts null. Readers must cast it to the agreed type
            // and handle null.
            ReportData = null;
            NoInvoiceWaybill= false; 
            CurrencyValuation = false ;

        }

        #region .... Properties ....
        public eUser User
        {
            get
            {
                return _User;
            }

            set
            {
                _User = value;
            }
        }

        public eCompanyInfo Company
        {
            get
            {
                return _Company;
            }

            set
            {
                _Company = value;
            }
        }
       
        /// <summary>
        /// No check keeps Date1 at or before Date2. Callers are responsible for setting both ends
        /// in order.
        /// </summary>
        public DateTime Date1
        {
            get
            {
                return _Date1;
            }

            set
            {
                _Date1 = value;
            }
        }

        public DateTime Date2
        {
            get
            {
                return _Date2;
            }

            set
            {
                _Date2 = value;
            }
        }

        public DateTime ReferenceDate
        {
            get
            {
                return _ReferenceDate;
            }

            set
            {
                _ReferenceDate = value;
            }
        }

        public DateTime TerminDate
        {
            get
            {
                return _TerminDate;
            }

            set
            {
                _TerminDate = value;
            }
        }

        /// <summary>
        /// CustomerID is set independently of CustomerCode and CustomerName. Nothing here keeps
        /// them referring to the same customer.
        /// </summary>
        public int CustomerID
        {
            get
            {
                return _CustomerID;
            }

            set
            {
                _CustomerID = value;
            }
        }
        public string CustomerCode
        {
            get
            {
                // Lazy null fallback: a null assigned through the setter is replaced by "" on the
                // first read and stored back. The field is therefore null only between the
                // assignment and the next read. The other guarded string properties in this class
                // repeat this pattern.
                if (_CustomerCode == null)
                    _CustomerCode = "";

                return _CustomerCode;
            }

            set
            {
                _CustomerCode = value;
            }
        }

        public string CustomerCode2
        {
            get
            {
                if (_CustomerCode2 == null)
                    _CustomerCode2 = "";

                return _CustomerCode2;
            }

            set
            {
                _CustomerCode2 = value;
            }
        }

        public string CustomerName
        {
            get
            {
                if (_CustomerName == null)
                    _CustomerName = "";

                return _CustomerName;
            }

            set
            {
                _CustomerName = value;
            }
        }

        /// <summary>
        /// Independent of CurrencyCode and CurrencyNR. Nothing here derives one from the other.
        /// </summary>
        public bool isCurrencyReport
        {
            get
            {
                return _isCurrencyReport;
            }

            set
            {
                _isCurrencyReport = value;
            }
        }

        public string ReportName
        {
            get
            {
                if (_ReportName == null)
                    _ReportName = "";

                return _ReportName;
            }

            set
            {
                _ReportName = value;
            }
        }

        public string EmailAddress
        {
            get
            {
                if (_EmailAddress == null)
                    _EmailAddress = "";

                return _EmailAddress;
            }

            set
            {
                _EmailAddress = value;
            }
        }

        public string InfoEmailAddress
        {
            get
            {
                if (_InfoEmailAddress == null)
                    _InfoEmailAddress = "";

                return _InfoEmailAddress;
            }

            set
            {
                _InfoEmailAddress = value;
            }
        }

        public string ReportHeader
        {
            get
            {
                // The constructor never sets ReportHeader, so its field is null until it is first
                // read or assigned. The getter still never returns null.
                if (_ReportHeader == null)
                    _ReportHeader = "";

                return _ReportHeader;
            }

            set
            {
                _ReportHeader = value;
            }
        }
        #region .... Müşteri Özel Kodları ....
        /// <summary>
        /// Müşteri Özel Kodu 1 
        /// </summary>
        public string Specode1
        {
            get
            {

                if (_Specode1 == null)
                    _Specode1 = "";

                return _Specode1;
            }

            set
            {
                _Specode1 = value;
            }
        }

        /// <summary>
        /// Müşteri Özel Kodu 2 
        /// </summary>
        public string Specode2
        {
            get
            {
                if (_Specode2 == null)
                    _Specode2 = "";

                return _Specode2;
            }

            set
            {
                _Specode2 = value;
            }
        }

        /// <summary>
        /// Müşteri Özel Kodu 3 
        /// </summary>
        public string Specode3
        {
            get
            {
                if (_Specode3 == null)
                    _Specode3 = "";

                return _Specode3;
            }

            set
            {
                _Specode3 = value;
            }
        }

        /// <summary>
        /// Müşteri Özel Kodu 4 
        /// </summary>
        public string Specode4
        {
            get
            {
                if (_Specode4 == null)
                    _Specode4 = "";

                return _Specode4;
            }

            set
            {
                _Specode4 = value;
            }
        }

        /// <summary>
        /// Müşteri Özel Kodu 5 
        /// </summary>
        public string Specode5
        {
            get
            {
                if (_Specode5 == null)
                    _Specode5 = "";

                return _Specode5;
            }

            set
            {
                _Specode5 = value;
            }
        }

        /// <summary>
        /// Satıcı  
        /// </summary>
        public string SalesmanCode
        {
            get
            {
                if (_SalesmanCode == null)
                    _SalesmanCode = "";

                return _SalesmanCode;
            }

            set
            {
                _SalesmanCode = value;
            }
        }

        #region .... Stok Özel Kodları ....
        /// <summary>
        /// Stok Kodu-Başlangıç
        /// </summary>
        public string StockCode
        {
            get
            {
                if (_StockCode == null)
                    _StockCode = "";

                return _StockCode;
            }

            set
            {
                _StockCode = value;
            }
        }

        /// <summary>
        /// Stok Kodu-Bitiş
        /// </summary>
        public string StockCode2
        {
            get
            {
                if (_StockCode2 == null)
                    _StockCode2 = "";

                return _StockCode2;
            }

            set
            {
                _StockCode2 = value;
            }
        }

        /// <summary>
        /// Stok Adı 
        /// </summary>
        public string StockName
        {
            get
            {
                if (_StockName == null)
                    _StockName = "";

                return _StockName;
            }

            set
            {
                _StockName = value;
            }
        }

        /// <summary>
        /// Stok Özel Kodu 1 
        /// </summary>
        public string SSpecode1
        {
            get
            {
                if (_SSpecode1 == null)
                    _SSpecode1 = "";

                return _SSpecode1;
            }

            set
            {
                _SSpecode1 = value;
            }
        }

        /// <summary>
        /// Stok Özel Kodu 2 
        /// </summary>
        public string SSpecode2
        {
            get
            {
                if (_SSpecode2 == null)
                    _SSpecode2 = "";

                return _SSpecode2;
            }

            set
            {
                _SSpecode2 = value;
            }
        }

        /// <summary>
        /// Stok Özel Kodu 3 
        /// </summary>
        public string SSpecode3
        {
            get
            {
                if (_SSpecode3 == null)
                    _SSpecode3 = "";

                return _SSpecode3;
            }

            set
            {
                _SSpecode3 = value;
            }
        }

        /// <summary>
        /// Stok Özel Kodu 4
        /// </summary>
        public string SSpecode4
        {
            get
            {
                if (_SSpecode4 == null)
                    _SSpecode4 = "";

                return _SSpecode4;
            }

            set
            {
                _SSpecode4 = value;
            }
        }

        /// <summary>
        /// Stok Özel Kodu 5
        /// </summary>
        public string SSpecode5
        {
            get
            {
                if (_SSpecode5 == null)
                    _SSpecode5 = "";

                return _SSpecode5;
            }

            set
            {
                _SSpecode5 = value;
            }
        }

        #endregion

        /// <summary>
        /// Depo ID
        /// </summary>
        public int WarehouseNR
        {
            get
            {
                return _WarehouseNR;
            }

            set
            {
                _WarehouseNR = value;
            }
        }

        /// <summary>
        /// DEPO Kodu
        /// </summary>
        public string WarehouseCode
        {
            get
            {
                if (_WarehouseCode == null)
                    _WarehouseCode = "";

                return _WarehouseCode;
            }

            set
            {
                _WarehouseCode = value;
            }
        }

        /// <summary>
        /// Depo Adı
        /// </summary>
        public string WarehouseName
        {
            get
            {
                if (_WarehouseName == null)
                    _WarehouseName = "";

                return _WarehouseName;
            }

            set
            {
                _WarehouseName = value;
            }
        }

        /// <summary>
        /// Dağıtım Tipi (Son Alış Fiyatı-SAF / Birim Fiyatı-Bilanço Dönem Sonu - BDS / Ortalama Fiyat- YOA / Maliyet - YON / )
        /// </summary>
        public string CostPrice
        {
            get
            {

                // Null falls back to "YOA", not "", to match the constructor default. An empty
                // string assigned explicitly is stored and returned as is.
                if (_CostPrice == null)
                    _CostPrice = "YOA";

                return _CostPrice;
            }

            set
            {
                _CostPrice = value;
            }
        }

        /// <summary>
        /// Rapor Numarası
        /// </summary>
        public string GeneralCode
        {
            get
            {
                if (_GeneralCode == null)
                    _GeneralCode = "";
                
                return _GeneralCode;
            }

            set
            {
                _GeneralCode = value;
            }
        }

        /// <summary>
        /// Dizayn Adı
        /// </summary>
        public string DesignName
        {
            get
            {
                if (_DesignName == null)
                    _DesignName = "";

                return _DesignName;
            }

            set
            {
                _DesignName = value;
            }
        }

        /// <summary>
        /// Şube ID
        /// </summary>
        public int BranchNR
        {
            get
            {
                return _BranchNR;
            }

            set
            {
                _BranchNR = value;
            }
        }

        /// <summary>
        /// Şube Kodu
        /// </summary>
        public string BranchCode
        {
            get
            {
                if (_BranchCode == null)
                    _BranchCode = "";

                return _BranchCode;
            }

            set
            {
                _BranchCode = value;
            }
        }

        /// <summary>
        /// Yazıcı Adı
        /// </summary>
        public string PrinterName
        {
            get
            {
                if (_PrinterName == null)
                    _PrinterName = "";

                return _PrinterName;
            }

            set
            {
                _PrinterName = value;
            }
        }

        /// <summary>
        /// Kopya Sayısı
        /// </summary>
        public int PrinterCount
        {
            get
            {
                return _PrinterCount;
            }

            set
            {
                _PrinterCount = value;
            }
        }

        /// <summary>
        /// Yazıcı Tipi
        /// </summary>
        public string PrinterType
        {
            get
            {
                // Unlike PrinterName, PrinterType has no null fallback. A null assignment is
                // returned unchanged.
                return _PrinterType;
            }

            set
            {
                _PrinterType = value;
            }
        }

        /// <summary>
        /// Tahsilat Referans Numarası
        /// </summary>
        public int CollectionRefNo
        {
            get
            {
                return _CollectionRefNo;
            }

            set
            {
                _CollectionRefNo = value;
            }
        }

        /// <summary>
        /// Tahsilat Modülü Numarası
        /// </summary>
        public int CollectionModuleNumber
        {
            get
            {
                return _CollectionModuleNumber;
            }

            set
            {
                _CollectionModuleNumber = value;
            }
        }

        /// <summary>
        /// Emaile Gönderilecek Not
        /// </summary>
        public string EmailNote
        {
            get
            {
                if (_EmailNote == null)
                    _EmailNote = "";

                return _EmailNote;
            }

            set
            {
                _EmailNote = value;
            }
        }

        /// <summary>
        /// Fiş Tipi
        /// </summary>
        public int GCFlaq
        {
            get
            {
                return _GCFlaq;
            }

            set
            {
                _GCFlaq = value;
            }
        }

        /// <summary>
        /// Fiş Numarası
        /// </summary>
        public int FicheRefNo
        {
            get
            {
                return _FicheRefNo;
            }

            set
            {
                _FicheRefNo = value;
            }
        }

        /// <summary>
        /// Emaile Gonder CheckBox görüntülenecek mi
        /// </summary>
        public bool IsEMailVisible
        {
            get
            {
                return _IsEMailVisible;
            }

            set
            {
                _IsEMailVisible = value;
            }
        }

        #endregion

        #region .... Borç Alacak Durum Raporu ....
        /// <summary>
        /// Borçlu Bakiyeliler
        /// </summary>
        public bool DebitBalance
        {
            get
            {
                return _DebitBalance;
            }

            set
            {
                _DebitBalance = value;
            }
        }

        /// <summary>
        /// Alacaklı Bakiyeliler
        /// </summary>
        public bool CreditBalance
        {
            get
            {
                return _CreditBalance;
            }

            set
            {
                _CreditBalance = value;
            }
        }

        /// <summary>
        /// Bakiyesiz
        /// </summary>
        public bool NoBalance
        {
            get
            {
                return _NoBalance;
            }

            set
            {
                _NoBalance = value;
            }
        }

        /// <summary>
        /// Kasa Kodları
        /// </summary>
        public string CyphCodes
        {
            get
            {
                // CyphCodes and FileType return exactly what was assigned, including null. Only
                // the constructor gives them "".
                return _CyphCodes;
            }

            set
            {
                _CyphCodes = value;
            }
        }

        /// <summary>
        /// Dosya Tipi
        /// </summary>
        public string FileType
        {
            get
            {
                return _FileType;
            }

            set
            {
                _FileType = value;
            }
        }

        /// <summary>
        /// Mail Gonderilsin mi ?
        /// </summary>
        public bool SendEmail
        {
            get
            {
                // Separate from IsEMailVisible. Hiding the checkbox does not clear this flag, and
                // clearing this flag does not hide the checkbox.
                return _SendEmail;
            }

            set
            {
                _SendEmail = value;
            }
        }

        #endregion

        /// <summary>
        /// Cari için Özel Filtreleme
        /// </summary>
        public string CustomerCustomSql
        {
            get
            {
                // No null fallback. Consumers receive null if null was assigned after
                // construction.
                return _CustomerCustomSql;
            }

            set
            {
                _CustomerCustomSql = value;
            }
        }

        /// <summary>
        /// Stok için Özel Filtreleme
        /// </summary>
        public string StockCustomSql
        {
            get
            {
                return _StockCustomSql;
            }

            set
            {
                _StockCustomSql = value;
            }
        }

        #region .... Döviz Raporları için Kullanılanlar .....
        /// <summary>
        /// Döviz Kodu
        /// </summary>
        public string CurrencyCode
        {
            get
            {
                // Returns "" for null without writing it back, so the field stays null. It also
                // does not restore the constructor's "TL".
                if (_CurrencyCode == null)
                    return "";
                else
                    return _CurrencyCode;

            }

            set
            {
                _CurrencyCode = value;
            }
        }

        /// <summary>
        ///  Currency Number
        /// </summary>
        public int CurrencyNR
        {
            get
            {
                return _CurrencyNR;
            }

            set
            {
                _CurrencyNR = value;
            }
        }
        #endregion

        /// <summary>
        /// Sadece Kendi Fişlerini Listele.
        /// </summary>
        public bool OnlyOwnFiches
        {
            get
            {
                // Defaults to true in this class. eVisitSP defaults its own OnlyOwnFiches to
                // false, so the two do not share a default.
                return _OnlyOwnFiches;
            }

            set
            {
                _OnlyOwnFiches = value;
            }
        }

        /// <summary>
        /// Sadece Kendi Şube Fişlerini Listele.
        /// </summary>
        public bool OnlyOwnBranch
        {
            get
            {
                return _OnlyOwnBranch;
            }

            set
            {
                _OnlyOwnBranch = value;
            }
        }

        /// <summary>
        /// Rapor Parametre Ekranından Rapor Başlatılacaksa False 
        /// </summary>
        public bool ForReport
        {
            get
            {
                return _ForReport;
            }

            set
            {
                _ForReport = value;
            }
        }


        /// <summary>
        /// Sipariş Karşılama 
        /// </summary>
        public object ReportData
        {
            get
            {
                // Opaque payload. Nothing here checks its type, so producer and consumer must
                // agree on it.
                return _ReportData;
            }

            set
            {
                _ReportData = value;
            }
        }

        /// <summary>
        /// Satıcı ID
        /// </summary>
        public int SalesmanID
        {
            get
            {
                // Not assigned in the constructor, so it starts at 0 from the field default.
                // SalesmanCode is kept separately.
                return _SalesmanID;
            }

            set
            {
                _SalesmanID = value;
            }
        }

        /// <summary>
        /// Belge Tipi
        /// </summary>
        public int FicheSource
        {
            get
            {
                // Not assigned in the constructor, so it starts at 0 from the field default.
                return _FicheSource;
            }

            set
            {
                _FicheSource = value;
            }
        }
        #endregion

        /// <summary>
        /// Faturan Irsaliyeli Cari Ekstre 
        /// </summary>
        public bool NoInvoiceWaybill
        {
            get
            {
                return _NoInvoiceWaybill;
            }

            set
            {
                _NoInvoiceWaybill = value;
            }
        }

        /// <summary>
        /// Set to false in the constructor. The property passes the field through unchanged.
        /// </summary>
        public bool CurrencyValuation
        {
            get { return _CurrencyValuation; }
            set { _CurrencyValuation = value; }
        }

    }

}
