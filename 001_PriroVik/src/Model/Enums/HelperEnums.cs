namespace PriroVik.Helper
{
    #region Fiş listeleri

    /// <summary>
    /// Belgenin kaynağı (eTempFiche.SOURCE / eTempFicheParameters.FicheSource)
    /// </summary>
    public enum FicheSource
    {
        /// <summary>
        /// Same numbers as eDocument.eDocumentSource and eSaveTypes; Order 3 is also
        /// FicheSourceEnum.Order.
        /// </summary>
        Invoice = 1,
        Waybill = 2,
        Order = 3
    }

    /// <summary>
    /// Holds only Order, with the same value 3 as FicheSource.Order.
    /// </summary>
    public enum FicheSourceEnum
    {
        Order = 3
    }

    /// <summary>
    /// Belge listesinin açıldığı menü (SearchFicheList PageSource)
    /// </summary>
    public enum FicheListSources
    {
        Waiting = 1,
        UnTransferred = 2,
        Transferred = 3,
        CommonFiches = 4,
        DispatchStatus = 5
    }

    /// <summary>
    /// Geçici belgenin durumu (STATUS): 0 Aktif, 1 Bekleyen, 3 Aktarılan
    /// </summary>
    public enum FicheStatus
    {
        /// <summary>
        /// No member has 2; status 3 equals eFicheTransferStatus.TransferSucceed.
        /// </summary>
        Active = 0,
        Waiting = 1,
        Converted = 3
    }

    /// <summary>
    /// Aktarılan belgenin durumu (STATUS)
    /// </summary>
    public enum eFicheTransferStatus
    {
        /// <summary>
        /// Starts at 2, so default(eFicheTransferStatus) has no name.
        /// </summary>
        Approved = 2,
        TransferSucceed = 3,
        TransferFailed = 4
    }

    /// <summary>
    /// Sipariş durumu (ORDER_STATUS): 1 Öneri, 4 Sevk edilebilir
    /// </summary>
    public enum eOrderStatus
    {
        /// <summary>
        /// Values 2 and 3 have no name here, but a cast from them still compiles.
        /// </summary>
        Proposal = 1,
        Approved = 4
    }

    public enum eOrderStatusType
    {
        Proposed = 1
    }

    public enum _enum_OrdUpdStatus
    {
        /// <summary>
        /// Same codes as FicheStatus.Active and Waiting, but a separate type.
        /// </summary>
        Active = 0,
        Waiting = 1
    }

    /// <summary>
    /// Sipariş sevk durumu
    /// </summary>
    public enum DispatchStatus
    {
        Undelivered = 0
    }

    public static class eDocument
    {
        /// <summary>
        /// Nested in a static class, so it is referenced as eDocument.eDocumentSource.
        /// </summary>
        public enum eDocumentSource
        {
            Invoices = 1,
            Dispatch = 2,
            Order = 3
        }
    }

    /// <summary>
    /// Yazdırmada belge türü (SOURCE): 1 Satış (fatura), 3 Sipariş
    /// </summary>
    public enum ePriceType
    {
        SATIS = 1,
        SIPARIS = 3
    }

    #endregion

    #region Giriş / çıkış (IOCODE)

    public enum eFicheIO
    {
        Input = 1,
        Output = 4
    }

    public enum eIoCode
    {
        OTHER_OUT = 4
    }

    public enum eInvoiceTypes
    {
        DELIVERY = 4
    }

    #endregion

    #region e-Belge

    /// <summary>
    /// E_INVOICE / E_WAYBILL: 0 Kağıt, 1 e-Fatura / e-İrsaliye, 2 e-Arşiv
    /// </summary>
    public enum EDocType
    {
        Diger = 0,
        EIrsaliye = 1,
        EArsiv = 2
    }

    /// <summary>
    /// Differs from EDocType only by letter case, and C# keeps them as two types. NoEDocument
    /// equals EDocType.Diger.
    /// </summary>
    public enum eDocType
    {
        NoEDocument = 0
    }

    public enum EInvoiceSenaryo
    {
        BaseSenaryo = 1
    }

    public enum EWayBillSenaryo
    {
        EWaybillSenaryo = 1
    }

    public enum eEwaybill
    {
        Yes = 1
    }

    /// <summary>
    /// E_INVOICE: 0 Kağıt fatura
    /// </summary>
    public enum FACTURABLIGI
    {
        NOT_INVOICE = 0
    }

    /// <summary>
    /// E_WAYBILL: 0 Kağıt irsaliye
    /// </summary>
    public enum FATURAIRSALIYE
    {
        /// <summary>
        /// Same member name and value as FACTURABLIGI.NOT_INVOICE; comparing the two needs a cast
        /// to int.
        /// </summary>
        NOT_INVOICE = 0
    }

    public enum eB2BInvoice
    {
        NotSending = 0
    }

    /// <summary>
    /// Ambar fişinde irsaliye tipi: 0 Kağıt, 1 e-İrsaliye
    /// </summary>
    public enum EwaybillType
    {
        DeliveryNote = 0,
        Eirsaliye = 1
    }

    /// <summary>
    /// İrsaliye yerine geçer (INSTEADOF_DESP)
    /// </summary>
    public enum eInsteadOfDispatch
    {
        /// <summary>
        /// True and Yes are one value, so the name ToString returns for it is not defined.
        /// </summary>
        True = 1,
        Yes = 1
    }

    #endregion

    #region Sipariş teslim

    /// <summary>
    /// Teslimatta kaydedilen belge
    /// </summary>
    public enum eSaveTypes
    {
        Invoice = 1,
        Waybill = 2
    }

    /// <summary>
    /// Sipariş türü (TRCODE): 1 Satış siparişi, 4 Teslimat siparişi
    /// </summary>
    public enum eOrderDeliveryTypes
    {
        SalesOrder = 1,
        DeliveryOrder = 4
    }

    #endregion

    #region Ayarlar

    /// <summary>
    /// Ön ödeme limiti aşıldığında: 1 İzin verme, 2 Uyar
    /// </summary>
    public enum CheckStatusEnum
    {
        /// <summary>
        /// 0 has no name, so an unset CheckStatusEnum matches neither option.
        /// </summary>
        NotAllowed = 1,
        WarnButAllow = 2
    }

    /// <summary>
    /// LoginSettings.UsageType: 0 Online
    /// </summary>
    public enum UsageTypeEnum
    {
        /// <summary>
        /// Only 0 is named, while LoginSettings.UsageType also documents 1 and 2.
        /// </summary>
        Standard = 0
    }

    /// <summary>
    /// Özel kod konusu (CustomerLocalDB.SpecodeList subject): 1 Fiş başlığı, 2 Satır
    /// </summary>
    public enum CheckTypeEnum
    {
        Fiche = 1
    }

    public enum eTypeOfChangePaymentPlan
    {
        False = 0,
        True = 1
    }

    public enum eFicheCreateType
    {
        Cash = 1
    }

    /// <summary>
    /// Kullanıcı menüsü listesi (eUserMenu.MenuNumber)
    /// </summary>
    public enum eMenuType
    {
        MainMenu = 0,
        SubMenu = 1,
        Reports = 2
    }

    #endregion

    #region Sabitler

    /// <summary>
    /// Ürün arama sayfasının açıldığı yer (SearchItem Source)
    /// </summary>
    public static class Globals
    {
        public static class eItemChoosenFrom
        {
            /// <summary>
            /// Const values are copied into the code that uses them at compile time; FROM_STOCK
            /// matches eParentForm.Stock (2).
            /// </summary>
            public const int FROM_FICHE = 0;
            public const int FROM_STOCK = 2;
        }
    }

    /// <summary>
    /// Ürün arama sayfasını açan form: ambar fişi
    /// </summary>
    public static class eParentForm
    {
        public const int Stock = 2;
    }

    public static class eGlobal
    {
        /// <summary>
        /// Ambar fişi türü (TRCODE)
        /// </summary>
        public enum EnmStockFicheType
        {
            /// <summary>
            /// Only the stock fiche codes 13 and 200 are named.
            /// </summary>
            UrtimFisi = 13,
            HizliUretim = 200
        }

        /// <summary>
        /// Sipariş türü (TRCODE): 1 Satış, 2 Satınalma
        /// </summary>
        public enum EnmOrderType
        {
            /// <summary>
            /// Same numbering as eFicheTransactions; eOrderDeliveryTypes shares only SalesOrder 1.
            /// </summary>
            SalesOrder = 1,
            BuyingOrder = 2
        }
    }

    #endregion
}

namespace PriroVik.Model
{
    /// <summary>
    /// Hızlı ürün ekleme ekranının kullandığı sabitler
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// Ürünün eklendiği yer: 0 Cari hesap fişi
        /// </summary>
        public enum AddItemSource
        {
            Fiche = 0
        }

        /// <summary>
        /// Satır fiyatının dövizi (LINEEXCTYP)
        /// </summary>
        public enum stockPriceType
        {
            /// <summary>
            /// The codes skip 1 and 3.
            /// </summary>
            Local_Currency = 0,
            Transaction_Currency = 2,
            Ref_Currency = 4
        }

        /// <summary>
        /// Belge kaynağı (SOURCE): 1 Ticari satış (fatura), 2 Perakende/ticari satış (irsaliye)
        /// </summary>
        public enum interFaceValidType
        {
            TicariSatis = 1,
            PerakendeTicariSatis = 2
        }

        /// <summary>
        /// Logo işlem kodu (TRCODE)
        /// </summary>
        public enum eTransactionCode
        {
            ExpenseInvoice = 4,
            ProFormaPurchase = 5
        }

        /// <summary>
        /// Fiyat dövizi (CURRENCY): 0 yerel para
        /// </summary>
        public enum exchangeRate
        {
            TRY = 0
        }
    }
}

namespace PriroVik.Model.lorlarixProcess
{
    /// <summary>
    /// Sipariş fişi türü (TRCODE): 1 Satış siparişi, 2 Satınalma siparişi
    /// </summary>
    public enum eFicheTransactions
    {
        SalesOrderFiche = 1,
        PurchaseOrderFiche = 2
    }

    /// <summary>
    /// Seri / lot takibi (TRACKTYPE)
    /// </summary>
    public enum eStockTrackTypes
    {
        /// <summary>
        /// 0 has no name, so default(eStockTrackTypes) is neither Lot nor Serial.
        /// </summary>
        Lot = 1,
        Serial = 2
    }

    /// <summary>
    /// Satır tipi (LINETYPE): karma koli (paket) satırı
    /// </summary>
    public enum eItemLineTYPE
    {
        PalletLine = 7
    }
}
