namespace PriroVik.Model.Report.Manager
{
    /// <summary>
    /// Holds totals only. There is no constructor, so every value is 0 until set, and nothing here
    /// derives one value from another. KazancToplam and KazancYuzdesi hold whatever the caller
    /// stores, and KazancYuzdesi is not recomputed when SatisToplam or KazancToplam changes.
    /// </summary>
    public class eManagerAnalysisHeader
    {
        public double SatisToplamKdvHaric { get; set; } //Satış Toplam Miktarı
        public double SatisKdvTutar { get; set; } //Satış Toplam KDV
        public double SatisToplam { get; set; } //Satış Genel Toplam Miktarı
        public double SatisIadeToplam { get; set; } //Satış İade Toplam Miktarı

        public double AlisToplamKdvHaric { get; set; } //Alış Toplam Miktarı
        public double AlisKdvTutar { get; set; } //Alış Toplam KDV
        public double AlisToplam { get; set; } // Alış Genel Toplam Miktarı
        public double AlisIadeToplam { get; set; } // Alış İade Toplam Miktarı    

        public double MasrafToplam { get; set; } // Masraf Toplamı
        public double MaliyetToplam { get; set; } // Maliyet Toplamı
        public double KazancToplam { get; set; } // Kazanç Toplamı
        public double KazancYuzdesi { get; set; } // Kazanç / Satış Yüzdesi

        public double CariBorcToplam { get; set; } // Cari Borç Toplam
        public double CariAlacakToplam { get; set; } // Cari Alacak Toplam
        public double CariBakiyeToplam { get; set; } // Cari Bakiye Toplam

        public double EnvanterToplamArti { get; set; } // Envanter Artı Toplam
        public double EnvanterToplamEksi { get; set; } // Envanter Eksi Toplam
        public double EnvanterToplamGenel { get; set; } // Envanter Genel Toplam

        public double Demirbas { get; set; } // Demirbaş

        public double MusteriCekRisk { get; set; } // Müşteri Çek Belge Portföy Risk

        public double FirmaCekRisk { get; set; } // Firma Çek Belge Portföy Risk

        public double KasaToplam { get; set; } // Kasa Toplam
        public double BankaToplam { get; set; } // Banka Toplam

    }
}
