/*
 * Supplies a fixed set of process numbers with their display texts. ProcessList builds a new list
 * of 22 entries on each call, so a caller may change its copy without affecting later calls. The
 * entries from 12 to 21 come in consecutive start and end pairs. The numbers 100 to 103, 200 and
 * 201 are the codes that eFields.FisFieldList accepts.
 */
using System.Collections.Generic;

namespace PriroVik.EntityMain.Printer.Objects.Bluetooth
{
    public class eProcessType
    {
        /// <summary>
        /// The numbers are not contiguous: 9 to 11 and 22 to 99 have no entry, so a lookup by
        /// number can find nothing.
        /// </summary>
        public int ProcessNumber { get; set; }
        /// <summary>
        /// The texts are in Turkish and are returned exactly as written; nothing here localizes
        /// them.
        /// </summary>
        public string ProcessDetail { get; set; }        
        public static List<eProcessType> ProcessList()
        {
            // The list keeps the order written here, which rises by ProcessNumber; no sorting is
            // applied.
            List<eProcessType> PTL = new List<eProcessType>()
            {
                new eProcessType() { ProcessNumber = 3,ProcessDetail = "Metin Yazdırma"},
                new eProcessType() { ProcessNumber = 4,ProcessDetail = "Satır İlerleme"},
                new eProcessType() { ProcessNumber = 5,ProcessDetail ="nn No'lu Satıra İlerleme"},
                new eProcessType() { ProcessNumber = 6,ProcessDetail = "Kolon / Karekter İlerleme" },
                new eProcessType() { ProcessNumber = 7,ProcessDetail = "Fatura Genel Toplamı-Yazı ile"},
                new eProcessType() { ProcessNumber = 8,ProcessDetail = "Firma Logosu"},
                new eProcessType() { ProcessNumber = 12,ProcessDetail = "Stok Kalem Döngü Başı"},
                new eProcessType() { ProcessNumber = 13,ProcessDetail = "Stok Kalem Döngü Sonu"},
                new eProcessType() { ProcessNumber = 14,ProcessDetail = "Nakli Yekün1 Döngü Başı"},
                new eProcessType() { ProcessNumber = 15,ProcessDetail = "Nakli Yekün1 Döngü Sonu"},
                new eProcessType() { ProcessNumber = 16,ProcessDetail = "Nakli Yekün2 Döngü Başı"},
                new eProcessType() { ProcessNumber = 17,ProcessDetail = "Nakli Yekün2 Döngü Sonu"},
                new eProcessType() { ProcessNumber = 18,ProcessDetail = "Kdv Detay Döngü Başı"},
                new eProcessType() { ProcessNumber = 19,ProcessDetail = "Kdv Detay Döngü Sonu"},
                new eProcessType() { ProcessNumber = 20,ProcessDetail = "Genel İndirim Döngü Başı"},
                new eProcessType() { ProcessNumber = 21,ProcessDetail = "Genel İndirim Döngü Sonu"},
                new eProcessType() { ProcessNumber = 100,ProcessDetail = "Fiş Bilgisi"},
                new eProcessType() { ProcessNumber = 101,ProcessDetail = "Hareket Bilgisi"},
                new eProcessType() { ProcessNumber = 102,ProcessDetail = "Kdv Detay Bilgisi"},
                new eProcessType() { ProcessNumber = 103,ProcessDetail = "Genel İndirim Bilgisi"},
                new eProcessType() { ProcessNumber = 200,ProcessDetail = "Tahsilat Fiş Bilgisi"},
                new eProcessType() { ProcessNumber = 201,ProcessDetail = "Tahsilat Hareket Bilgisi"}
            };
            return PTL;
        }
    }
}
