/*
 * Groups what a fiche print needs: report rows as eTempFichePrintReport items, an eReportParameter
 * and a Languages value, plus eTempFicheGeneralDiscount holding a text, a rate and an amount for
 * each discount.
 */
using System.Collections.Generic;
using MobileLanguages;
using PriroVik.EntityMain.Report.Order.TempFichePrint;

namespace PriroVik.EntityMain.Report.FichePrint
{
    public class eFichePrint
    {
        /// <summary>
        /// Fatura 
        /// </summary>
        public List<eTempFichePrintReport> Fiche { get; set; }

        /// <summary>
        /// Rapor Parametreleri
        /// </summary>
        public eReportParameter Parameters { get; set; }

        /// <summary>
        /// Multi Dil
        /// </summary>
        public Languages Language { get; set; }


        public eFichePrint()
        {
            // Fiche and Parameters stay null here, so callers set them before use; Language gets
            // the enum member whose value is 0.
            Language = 0;
        }
    }

    //FATURA VE İRSALİYELERDEKİ İSKONTOLARI TUTAR.
    public class eTempFicheGeneralDiscount
    {
        public  string Aciklama { get; set; }
        public  double Oran { get; set; }
        public  double Tutar { get; set; }


        public eTempFicheGeneralDiscount()
        {
         
        }
    }
}
