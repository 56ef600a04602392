namespace PriroVik.Model.Report.Manager
{
    /// <summary>
    /// Each row holds current figures and, under the same names suffixed _GecenYil, the prior-year
    /// ones. Nothing here fills or checks one side from the other.
    /// </summary>
    public class eManagerAnalysisLines
    {

        /// <summary>
        /// Strings start as "" rather than null. SatisIadeToplam, AlisKdvTutar, AlisIadeToplam and
        /// their _GecenYil twins are not listed, but as doubles they still start at 0.
        /// </summary>
        public eManagerAnalysisLines()
        {
            Ay = 0;
            Yil = 0;
            // Set independently of Ay and Yil. Changing either does not rebuild this text.
            Ay_Yil = "";                           //(Ay + Yıl)
            // Nothing keeps Ay_GecenYil and Yil_GecenYil in step with Ay and Yil. Both stay 0
            // until set.
            Ay_GecenYil = 0;                       //(Geçen yıl ayı)
            Yil_GecenYil = 0;                      //(Geçen yıl yılı)
            Ay_Yil_GecenYil = "";                  //(Geçen yıl Ay + Yıl)
            IslemKodu = 0;
            IslemAdi = "";

            SatisToplamKdvHaric = 0;        //Satış Toplam Miktarı
            SatisKdvTutar = 0;             //Satış Toplam KDV
            SatisToplam = 0;               //Satış Genel Toplam Miktarı
            AlisToplamKdvHaric = 0;              //Alış Toplam Miktarı
            AlisToplam = 0;                //Alış Genel Toplam Miktarı
            MasrafToplam = 0;              //Masraf Toplamı
            MaliyetToplam = 0;             //Maliyet Toplamı
            KazancToplam = 0;              //Kazanç Toplamı
            KazancYuzdesi = 0;             //Kazanç / Satış Yüzdesi

            SatisToplamKdvHaric_GecenYil = 0;        //Geçen Yıl Satış Toplam Miktarı
            SatisKdvTutar_GecenYil = 0;              //Geçen Yıl Satış Toplam KDV
            SatisToplam_GecenYil = 0;                //Geçen Yıl Satış Genel Toplam Miktarı
            AlisToplamKdvHaric_GecenYil = 0;               //Geçen Yıl Alış Toplam Miktarı
            AlisToplam_GecenYil = 0;                 //Geçen Yılı Alış Genel Toplam Miktarı
            MasrafToplam_GecenYil = 0;               //Geçen Yılı Masraf Toplamı
            MaliyetToplam_GecenYil = 0;              //Geçen Yılı Maliyet Toplamı
            KazancToplam_GecenYil = 0;               //Geçen Yılı Kazanç Toplamı
            KazancYuzdesi_GecenYil = 0;              //Geçen Yılı Kazanç / Satış Yüzdesi
        }

        /// <summary>
        /// No range check. The value is 0 until set, and any int passes through.
        /// </summary>
        public int Ay { get; set; }
        /// <summary>
        /// Yılı temsil eder.
        /// </summary>
        public int Yil { get; set; }
        /// <summary>
        /// Ayı ve Yılı Temsil eder.
        /// </summary>
        public string Ay_Yil { get; set; }
        /// <summary>
        /// Geçen yılın ayını temsil eder
        /// </summary>
        public int Ay_GecenYil { get; set; }
        /// <summary>
        /// Geçen yılın yılını temsil eder
        /// </summary>
        public int Yil_GecenYil { get; set; }
        /// <summary>
        /// Geçen yılın yıl ve ayını temsil eder
        /// </summary>
        public string Ay_Yil_GecenYil { get; set; }
        /// <summary>
        /// 0 until set. No code here ties it to IslemAdi.
        /// </summary>
        public int IslemKodu { get; set; }
        /// <summary>
        /// Dataların tuttuğu işlemin adı
        /// </summary>
        public string IslemAdi { get; set; }
        public double SatisToplamKdvHaric { get; set; }
        public double SatisKdvTutar { get; set; }
        public double SatisToplam { get; set; }
        public double SatisIadeToplam { get; set; }
        public double AlisToplamKdvHaric { get; set; }
        public double AlisKdvTutar { get; set; }
        public double AlisToplam { get; set; }
        public double AlisIadeToplam { get; set; }
        public double MasrafToplam { get; set; }
        public double MaliyetToplam { get; set; }
        public double KazancToplam { get; set; }
        /// <summary>
        /// Stored, not computed. Updating KazancToplam or SatisToplam leaves it unchanged.
        /// </summary>
        public double KazancYuzdesi { get; set; }
        public double SatisToplamKdvHaric_GecenYil { get; set; }
        public double SatisKdvTutar_GecenYil { get; set; }
        public double SatisToplam_GecenYil { get; set; }
        public double SatisIadeToplam_GecenYil { get; set; }
        public double AlisToplamKdvHaric_GecenYil { get; set; }
        public double AlisKdvTutar_GecenYil { get; set; }
        public double AlisToplam_GecenYil { get; set; }
        public double AlisIadeToplam_GecenYil { get; set; }
        public double MasrafToplam_GecenYil { get; set; }
        public double MaliyetToplam_GecenYil { get; set; }
        public double KazancToplam_GecenYil { get; set; }
        public double KazancYuzdesi_GecenYil { get; set; }
    }
}
