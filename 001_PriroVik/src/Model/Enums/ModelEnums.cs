namespace PriroVik.Model
{
    #region Fiş durumu ve satır tipleri

    /// <summary>
    /// Geçici fişin durumu (eTempFiche.STATUS)
    /// </summary>
    public enum eTempFicheStatus
    {
        Active = 0,         // Üzerinde çalışılıyor
        WillBeSaved = 2     // Kaydedildi, gönderilmeyi bekliyor (1 Bekleyen, 3 Aktarılan)
    }

    /// <summary>
    /// Geçici ambar fişinin durumu (eTempStockFiche.STATUS)
    /// </summary>
    public enum eFicheStatus
    {
        Open = 0,
        WillBeSaved = 2,    // Kaydedildi, gönderilmeyi bekliyor
        Confimed = 3        // Aktarıldı
    }

    /// <summary>
    /// Logo satır tipi (LINETYPE)
    /// </summary>
    public enum eLogoItemLineType
    {
        NormalLine = 0,
        AutomaticLine = 1,  // Promosyon (otomatik) satırı
        PackageLine = 7     // Karma koli paket satırı
    }

    /// <summary>
    /// Satır tipi (LINETYPE): normal malzeme / promosyon
    /// </summary>
    public enum eTempLineType
    {
        Normal = 0,
        Promotion = 1
    }

    /// <summary>
    /// Logo satır tipi: hizmet satırı
    /// </summary>
    public enum eFicheLineType
    {
        ServiceLine = 4
    }

    /// <summary>
    /// Malzeme kart tipi (CARDTYPE)
    /// </summary>
    public enum eStockCardType
    {
        NormalStock = 1,    // Ticari mal
        PrimaryKit = 2      // Karma koli
    }

    #endregion

    #region Seri / lot takibi (TRACKTYPE)

    public enum eUsingSLorTRACKING
    {
        UsingLOTNumber = 1,
        UsingSerialNumber = 2
    }

    public enum eTrackingType
    {
        Lots = 1,
        Serials = 2
    }

    public enum eTempTrackType
    {
        LotNumberRecord = 1,
        EachSerialNumberRecord = 2
    }

    #endregion

    #region e-Belge

    /// <summary>
    /// E_INVOICE / E_WAYBILL: 0 Kağıt, 1 e-Fatura / e-İrsaliye, 2 e-Arşiv
    /// </summary>
    public enum eDocumentGenerationTransactionType
    {
        Default = 0,
        eInvoice = 1,
        eWaybill = 1,
        eArchiveInvoice = 2
    }

    /// <summary>
    /// e-Fatura senaryosu (E_INVOICE_SENARYO)
    /// </summary>
    public enum eEinvoice
    {
        Unknown = 0,
        eEInovice_Temmeluname = 1   // Temel fatura
    }

    /// <summary>
    /// e-Arşiv faturanın senaryosu (E_INVOICE_SENARYO)
    /// </summary>
    public enum eEInvoice_WayBill
    {
        eArchiveInvoice = 1
    }

    /// <summary>
    /// e-İrsaliye senaryosu (E_WAYBILL_SENARYO)
    /// </summary>
    public enum eEWayBill
    {
        _Unknown = 0,
        _Despatch = 1
    }

    #endregion

    #region Ambar fişi

    /// <summary>
    /// Ambar fişi türü (TRCODE)
    /// </summary>
    public enum eWarehouseFicheType
    {
        Sevk = 25   // Ambar (sevk) fişi
    }

    /// <summary>
    /// Fiyatın depo fiyat tipine göre alındığı ambar fişleri (TRCODE)
    /// </summary>
    public enum FicheTypes
    {
        PosSlip = 25,
        Retail = 12,
        Wholesale = 13,
        Orders = 200
    }

    #endregion

    #region Çalışma şekli (LoginSettings.UsageType)

    public enum eUsageType
    {
        Server = 0,
        Local = 1,
        Hybrid = 2
    }

    public enum eAPIConnectionType
    {
        Server = 0,
        Local = 1,
        Hibrit = 2
    }

    #endregion

    #region Stok kartı sorgusu

    /// <summary>
    /// Fişin giriş/çıkış kodu (IOCODE)
    /// </summary>
    public enum InputOutput_
    {
        input = 1
    }

    /// <summary>
    /// Malzeme fiyat seçimi (eStockCardSP.PriceType): StockService giriş fişinde SalesPrice1 (1), diğerlerinde PurchPrice1 (2) gönderir;
    /// yerel StockLocalDBManager'daki seçimle (giriş fişi 1, diğerleri 2) aynı sonucu verir
    /// </summary>
    public enum BasePriceSelection
    {
        SalesPrice1 = 1,
        PurchPrice1 = 2
    }

    /// <summary>
    /// Hizmet fiyat tipi (eStockCardSP.PriceType): 1 Alış, 2 Satış
    /// </summary>
    public enum ServiceBasePriceSelection
    {
        PurchPriceList = 1,
        SalesPriceList = 2
    }

    /// <summary>
    /// Stok kartı sorgusunun yapıldığı modül (eStockCardSP.ActiveModule); aktif fiş yoksa tanımsız
    /// </summary>
    public enum TransactionAction
    {
        UndefinedProcess = 0
    }

    /// <summary>
    /// Ürün arama sayfasının açıldığı yer (SearchItem Source)
    /// </summary>
    public enum eStockRequestSource
    {
        Fiche = 0,
        StockFicheLine = 2
    }

    /// <summary>
    /// Satış koşulu kart tipi
    /// </summary>
    public enum eConditionCardType
    {
        Stock = 1,
        Current = 2,
        Payment = 3
    }

    /// <summary>
    /// Özel kod tipi (SPECODETYPE): malzeme
    /// </summary>
    public enum eSpecodeType
    {
        Item = 1
    }

    #endregion
}

namespace PriroVik.Model.lorlarixProcess.Fiche
{
    /// <summary>
    /// Fişin kaynağı (eTempFicheParameters.FicheSource / eTempFiche.SOURCE)
    /// </summary>
    public enum eFicheSource
    {
        Invoice = 1,
        Fiche = 1,
        FROMFICHE = 1,
        Waybill = 2,
        FROMDISPATCH = 2,
        Order = 3,
        FROMORDER = 3,
        FastDocumentEntry = 4
    }

    /// <summary>
    /// Fiş türü: belge (1 Fatura, 2 İrsaliye, 3 Sipariş) ya da ambar fişi TRCODE'u
    /// </summary>
    public enum eFicheType
    {
        Invoice = 1,
        Waybill = 2,
        Order = 3,
        ConsumptionVoucher = 12,    // Sarf fişi
        Production = 13,            // Üretimden giriş
        VirementFiche = 25,         // Ambar fişi
        FreePriceProduction = 200   // Hızlı üretim
    }
}
