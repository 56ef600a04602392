/*
 * Six members numbered from 0 in declaration order, Metin_TekSatir first.
 */
namespace PriroVik.EntityMain.Root_VisitEntity.Visit
{
    public enum vDataType
    {
        Metin_TekSatir, Metin_CoktanSecmeli, Sayisal, Tarih, Mantiksal, Metin_CokSatir
    }
}
