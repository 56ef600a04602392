/*
 * Defines result types for a summary analysis that compute nothing themselves. eManagerAnalysis
 * joins a header of overall totals to a list of lines, eManagerCheckBondSummary holds one module
 * and status summary, and eManagerMainReport holds input and output totals. Only
 * eManagerAnalysisLines sets starting values in code; the others rely on C# defaults, 0 for
 * numbers and null for strings.
 */
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.Manager
{
    public class eManagerAnalysis
    {
        public eManagerAnalysisHeader FisBaslik { get; set; }
        public List<eManagerAnalysisLines> Hareketler { get; set; }            
    }

    /// <summary>
    /// Each total is a separate double starting at 0.0; KazancYuzdesi is stored, not derived here
    /// from the other totals, so the filling code must keep them consistent.
    /// </summary>
    public class eManagerAnalysisHeader
    {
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
        public double KazancYuzdesi { get; set; }

        /// <summary>
        /// The Cari, Envanter, Demirbas, risk, Kasa and Banka members are independent values; for
        /// example CariBakiyeToplam is not computed from CariBorcToplam and CariAlacakToplam in
        /// this class.
        /// </summary>
        public double CariBorcToplam { get; set; }
        public double CariAlacakToplam { get; set; }
        public double CariBakiyeToplam { get; set; }

        public double EnvanterToplamArti { get; set; }
        public double EnvanterToplamEksi { get; set; }
        public double EnvanterToplamGenel { get; set; }

        public double Demirbas { get; set; }

        public double MusteriCekRisk { get; set; }
        public double FirmaCekRisk { get; set; }
        public double KasaToplam { get; set; }
        public double BankaToplam { get; set; }

    }

    public class eManagerAnalysisLines
    {
        /// <summary>
        /// Sets every member to 0 or an empty string so no string is null; AlisKdvTutar and
        /// AlisKdvTutar_GecenYil are not listed, but as doubles they already start at 0.0, so all
        /// numbers begin at zero.
        /// </summary>
        public eManagerAnalysisLines()
        {
           Ay = 0;
           Yil = 0;
           Ay_Yil = "";
           Ay_GecenYil = 0;
           Yil_GecenYil = 0;
           Ay_Yil_GecenYil = "";
           IslemKodu = 0;
           IslemAdi = "";
           SatisToplamKdvHaric = 0;
           SatisKdvTutar = 0;
           SatisToplam = 0;
           SatisIadeToplam = 0;
           AlisToplamKdvHaric = 0;
           AlisToplam = 0;
           AlisIadeToplam = 0;
           MasrafToplam = 0;
           MaliyetToplam = 0;
           KazancToplam = 0;
           KazancYuzdesi = 0;
           // The _GecenYil members repeat the twelve figures above one for one, so a row holds two
           // sets side by side; a new figure needs both names declared and both set here.
           SatisToplamKdvHaric_GecenYil = 0;
           SatisKdvTutar_GecenYil = 0;
           SatisToplam_GecenYil = 0;
           SatisIadeToplam_GecenYil = 0;
           AlisToplamKdvHaric_GecenYil = 0;
           AlisToplam_GecenYil = 0;
           AlisIadeToplam_GecenYil = 0;
           MasrafToplam_GecenYil = 0;
           MaliyetToplam_GecenYil = 0;
           KazancToplam_GecenYil = 0;
           KazancYuzdesi_GecenYil = 0;
        }
	 
        /// <summary>
        /// Ay, Yil and Ay_Yil are set independently; nothing here builds Ay_Yil from Ay and Yil,
        /// and the same holds for the three _GecenYil members.
        /// </summary>
        public int Ay { get; set; }
        public int Yil { get; set; }
        public string Ay_Yil { get; set; }
        public int Ay_GecenYil { get; set; }
        public int Yil_GecenYil { get; set; }
        public string Ay_Yil_GecenYil { get; set; }
        public int IslemKodu { get; set; }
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

    /// <summary>
    /// With no constructor, ShortName and Name start null and Module, Status, Total and Amonut
    /// start at zero; Amonut is an int while Total is a double.
    /// </summary>
    public class eManagerCheckBondSummary
    {
        public int Module { get; set; }
        public int Status { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public double Total { get; set; }
        public int Amonut { get; set; }
    }

    public class eManagerMainReport
    {
        /// <summary>
        /// Only Bank and Cash have a Balance member; Check, Bond, Invoice and Order carry input and
        /// output totals only, and no balance is computed in this class.
        /// </summary>
        public double BankInputTotal { get; set; }
        public double BankOutputTotal { get; set; }
        public double BankBalance { get; set; }
        public double CashInputTotal { get; set; }
        public double CashOutputTotal { get; set; }
        public double CashBalance { get; set; }
        public double CheckInputTotal { get; set; }
        public double CheckOutputTotal { get; set; }
        public double BondInputTotal { get; set; }
        public double BondOutputTotal { get; set; }

        public double InvoiceInputTotal { get; set; }
        public double InvoiceOutputTotal { get; set; }
        public double OrderInputTotal { get; set; }
        public double OrderOutputTotal { get; set; }
    }
}
