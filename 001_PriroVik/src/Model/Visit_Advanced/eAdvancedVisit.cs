using DevExpress.Mobile.DataGrid;
using PriroVik.Helper;
using PriroVik.Model.Report;
using MobileLanguages;
using SQLite;
using System;
using System.Collections.Generic;
using vDataType = PriroVik.EntityMain.Root_VisitEntity.Visit.vDataType;
namespace PriroVik.Model.Visit_Advanced
{
    /// <summary>
    /// Local SQLite row for a visit form. The page itself is kept zipped in Content, and the custom
    /// fields live in CustomDefinedAreas, which is not stored.
    /// </summary>
    public class eAdvancedVisit
    {
        public eAdvancedVisit()
        {
            // This is the enum's zero value, not an explicit language as in eVisit.
            Language = default(Languages);
            ID = 0;
            // A new form starts with Status 0. The field comment and EVisitStatus both define what
            // 0 and 1 mean, so check both before adding a value.
            Status = 0;
            StartDate = DateTime.Now.Date.ToString(sData.DateStringFormatForDatabase());
            EndDate = DateTime.Now.Date.ToString(sData.DateStringFormatForDatabase());
            CompanyID = 0;
            SalesmanID = 0;
            SalesmanName = "";
            CustomerCode = "";
            StartTime = "";
            EndTime = "";
            CustomerName = "";
            Address = "";
            Latitude = "";
            Longtitude = "";
            Attacments = "";
            UpdateInfo = "";
            UpdateLocation = "";
            // Content, CustomDefinedAreas, RootUserCode and the route flags are not set here. A
            // new object has null Content and a null list.
            KeyCode = "";
        }

        /// <summary>
        /// Visit ID
        /// </summary>
        private int _ID;
        /// <summary>
        /// Unlike eVisit, the ID is shown in the grid. N0 prints it as a whole number with group
        /// separators. sqlite-net fills it on insert while it is 0.
        /// </summary>
        [Report(IsVisible = true, Caption = "ID", DisplayFormat = "N0"), PrimaryKey, AutoIncrement]
        public int ID { get { return _ID; } set { _ID = value; } }

        /// <summary>
        /// Visit Dil Bilgisi
        /// </summary>
        private Languages _Language;
        [Report(IsVisible = false)]
        public Languages Language { get { return _Language; } set { _Language = value; } }


        /// <summary>
        /// Visit Sayfası Zip'lenmiş olarak saklanıyor.
        /// </summary>
        private byte[] _Content;
        /// <summary>
        /// Null until a zipped page is assigned. Readers must check for null before unzipping.
        /// </summary>
        [Report(IsVisible = false)]
        public byte[] Content { get { return _Content; } set { _Content = value; } }

        /// <summary>
        /// Formun Statüsü (Kaydedilecek ise = 0, Updateleneceek ise = 1)
        /// </summary>
        private int _Status;
        [Report(IsVisible = false)]
        public int Status { get { return _Status; } set { _Status = value; } }

        /// <summary>
        /// Başlangıç Tarihi
        /// </summary>
        private string _StartDate;
        /// <summary>
        /// No ?? fallback on the dates, so a null StartDate or EndDate is returned as null.
        /// </summary>
        [Report(Caption = "StartingDate", FixedStyle = FixedStyle.Left, DisplayFormat = "dd-MM-yyyy")]
        public string StartDate { get { return _StartDate; } set { _StartDate = value; } }

        private string _StartTime;
        /// <summary>
        /// ?? "" keeps the same rule as eVisit: stored nulls read back as empty strings.
        /// </summary>
        [Report(Caption = "StartingTime")]
        public string StartTime { get { return _StartTime ?? ""; } set { _StartTime = value; } }

        /// <summary>
        /// Bitiş Tarihi
        /// </summary>
        private string _EndDate;
        [Report(Caption = "EndDate", DisplayFormat = "dd-MM-yyyy")]
        public string EndDate { get { return _EndDate; } set { _EndDate = value; } }


        private string _EndTime;
        [Report(Caption = "EndTime")]
        public string EndTime { get { return _EndTime ?? ""; } set { _EndTime = value; } }

        /// <summary>
        /// Firma ID
        /// </summary>
        private int _CompanyID;
        [Report(IsVisible = false)]
        public int CompanyID { get { return _CompanyID; } set { _CompanyID = value; } }

        /// <summary>
        /// Visit Yapan Kullanıcı ID
        /// </summary>
        private int _SalesmanID;
        [Report(IsVisible = false)]
        public int SalesmanID { get { return _SalesmanID; } set { _SalesmanID = value; } }

        /// <summary>
        /// Visit Yapan Kullanıcı Adı
        /// </summary>
        private string _SalesmanName;
        [Report(Caption = "SalesmanCode")]
        public string SalesmanName { get { return _SalesmanName ?? ""; } set { _SalesmanName = value; } }


        /// <summary>
        /// Visit Yapılan Müşteri Kodu
        /// </summary>
        private string _CustomerCode;
        [Report(Caption = "Code")]
        public string CustomerCode { get { return _CustomerCode ?? ""; } set { _CustomerCode = value; } }


        /// <summary>
        /// Visit Yapılan Müşterinin Adı
        /// </summary>
        private string _CustomerName;
        [Report(Caption = "Name", Width = 200)]
        public string CustomerName { get { return _CustomerName ?? ""; } set { _CustomerName = value; } }

        /// <summary>
        /// Visit Yapılan Müşterinin Adresi
        /// </summary>
        private string _Address;
        [Report(IsVisible = false)]
        public string Address { get { return _Address ?? ""; } set { _Address = value; } }

        /// <summary>
        /// Visitlen Yapıldığı Müşterinin Latitude Bilgisi
        /// </summary>
        private string _Latitude;
        [Report(IsVisible = false)]
        public string Latitude { get { return _Latitude ?? ""; } set { _Latitude = value; } }

        /// <summary>
        /// Visitlen Yapıldığı Müşterinin Longitude Bilgisi
        /// </summary>
        private string _Longtitude;
        [Report(IsVisible = false)]
        public string Longtitude { get { return _Longtitude ?? ""; } set { _Longtitude = value; } }

        /// <summary>
        /// Visit Ekleri
        /// </summary>
        private string _Attacments;
        [Report(IsVisible = false)]
        public string Attacments { get { return _Attacments ?? ""; } set { _Attacments = value; } }

        /// <summary>
        /// Root Bilgisi Aktif Mi ?
        /// </summary>
        private bool _RootEnable;
        [Report(IsVisible = false)]
        public bool RootEnable { get { return _RootEnable; } set { _RootEnable = value; } }

        /// <summary>
        /// Sipariş Root Bilgisi Aktif Mi ?
        /// </summary>
        private bool _RootOrderEnable;
        [Report(IsVisible = false)]
        public bool RootOrderEnable { get { return _RootOrderEnable; } set { _RootOrderEnable = value; } }

        /// <summary>
        /// Root Bilgisinden Sonra Oluşan Sipariş Varsa ise Sipariş Numarası
        /// </summary>
        private int _RootOrderNumber;
        [Report(IsVisible = false)]
        public int RootOrderNumber { get { return _RootOrderNumber; } set { _RootOrderNumber = value; } }

        /// <summary>
        /// Root Oluşturan Kullanıcı Kodu
        /// </summary>
        private string _RootUserCode;
        /// <summary>
        /// No ?? fallback, so this can be null on new and loaded rows.
        /// </summary>
        [Report(IsVisible = false)]
        public string RootUserCode { get { return _RootUserCode; } set { _RootUserCode = value; } }

        /// <summary>
        /// Müşteri GPS bilgisi update edildi ise; update edilen gps bilgisi. Diğer durumlarda boş gelir.
        /// </summary>
        private string _UpdateInfo;
        [Report(IsVisible = false)]
        public string UpdateInfo { get { return _UpdateInfo ?? ""; } set { _UpdateInfo = value; } }

        /// <summary>
        /// Müşteri GPS bilgisi update edildi ise; update edilen gps bilgisi. Diğer durumlarda boş gelir.
        /// </summary>
        private string _UpdateLocation;
        [Report(IsVisible = false)]
        public string UpdateLocation { get { return _UpdateLocation ?? ""; } set { _UpdateLocation = value; } }
        /// <summary>
        /// Visit Detayının Müşteri Kartındaki Hangi Butondan Geldiği. Prim Table' daki  KeyCode'a karþýlýk geliyor. Bu alan kullanýcýya gösterilmiyor.
        /// </summary>
        private string _KeyCode;
        [Report(IsVisible = false)]
        public string KeyCode { get { return _KeyCode ?? ""; } set { _KeyCode = value; } }

        /// <summary>
        /// Visit Detayýndaki Özel Alanlar Listesi
        /// </summary>
        private List<eAdvancedVisitCustomArea> _CustomDefinedAreas;
        /// <summary>
        /// SQLite.Ignore keeps the list out of the table. After loading a row it is null until
        /// something fills it.
        /// </summary>
        [Report(IsVisible = false), SQLite.Ignore]
        public List<eAdvancedVisitCustomArea> CustomDefinedAreas { get { return _CustomDefinedAreas; } set { _CustomDefinedAreas = value; } }


    }

    //Visit Detayýndaki Key,Value'lardan oluþan liste
    public class eAdvancedVisitCustomArea
    {
        /// <summary>
        /// Each custom field starts empty as single-line text. The getters have no null guards, so
        /// a null assigned later is returned as null.
        /// </summary>
        public eAdvancedVisitCustomArea()
        {
            KeyCode = "";
            Header = "";
            Value = "";
            DataType = vDataType.Metin_TekSatir;
        }
        /// <summary>
        /// Visit Custom Defined Alanýndaki unique KeyCode.
        /// </summary>
        private string _KeyCode;
        public string KeyCode { get { return _KeyCode; } set { _KeyCode = value; } }

        /// <summary>
        /// Visit Custom Defined Alanýndaki Baþlýðý
        /// </summary>
        private string _Header;
        public string Header { get { return _Header; } set { _Header = value; } }

        /// <summary>
        /// Visit Custom Defined Alanýndaki KeyCode'a Karþýlýk Gelen Deðer
        /// </summary>
        private string _Value;
        public string Value { get { return _Value; } set { _Value = value; } }

        /// <summary>
        /// Visit Detaylarýndaki Veri tipi
        /// </summary>
        private vDataType _DataType;
        public vDataType DataType { get { return _DataType; } set { _DataType = value; } }
    }
}
