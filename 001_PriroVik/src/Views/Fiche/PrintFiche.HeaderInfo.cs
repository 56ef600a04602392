/*
 * Builds the header record used when printing a fiche. It starts by copying the fiche's own
 * fields, then adds names looked up in the local general database (salesman, branch, factory,
 * department, project). It then takes address, contact, delivery and balance data from the
 * customer card that the customer manager returns. Both the database and the customer manager stay
 * open for the whole call and are disposed when it returns. Currency-converted totals are worked
 * out last, so they use the local totals as they stand after every earlier step.
 */
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Department;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Project;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.FicheGeneral;
using PriroVik.EntityMain.Invoice;
using PriroVik.EntityMain.Order;
using PriroVik.EntityMain.Report.FichePrint;
using PriroVik.EntityMain.User;
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.SQLiteManager;
using PriroVik.SQLiteManager.General;
using PriroVik.Worker.Customer;
using PriroVik.Worker.Stock;
using Syncfusion.SfPdfViewer.XForms;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Fiche
{
    public partial class PrintFiche : mContentPage
    {
        /// <summary>
        /// Fills the header in stages, and later stages overwrite earlier ones. The customer card's
        /// address replaces the fiche address, and the converted total replaces the fiche's own
        /// converted net.
        /// </summary>
        private async Task<eTempFicheHeader> HeaderInfo(eTempFiche fiche)
        {
            using (var generalDB = new GeneralLocalDB())
            {
                using (var customerManager = new wCustomerManager())
                {
                    // The address, city, town and country copied here are fallbacks that stay only
                    // if the customer card has no address. Fields set to "" or 0 are never filled
                    // later in this method. The spelled-out total uses the active user's default
                    // currency code and decimal count.
                    eTempFicheHeader header = new eTempFicheHeader()
                    {
                        Aciklama1 = fiche.GEN_EXPL1,
                        Aciklama2 = fiche.GEN_EXPL2,
                        Aciklama3 = fiche.GEN_EXPL3,
                        Aciklama4 = fiche.GEN_EXPL4,
                        Aciklama5 = fiche.GEN_EXPL5,
                        Aciklama6 = fiche.GEN_EXPL6,
                        Adres1 = fiche.ADDRESS1,
                        Adres2 = fiche.ADDRESS2,
                        Adres3 = "",
                        AraToplam = fiche.SUBTOTAL,
                        CariRefNo = fiche.CUSTOMER_ID,
                        CariKodu = fiche.CUSTOMERCODE,
                        CariUnvan = fiche.CUSTOMERNAME,
                        DepoKodu = fiche.WAREHOUSE_CODE,
                        DovizKodu = fiche.TRCURRCODE,
                        DovizKuru = fiche.TRRATE,
                        DovizTarihi = sData.DateTimeFromDatabase(fiche.DATE),
                        DovizTutar = fiche.TRNET,
                        EvrakNo = fiche.DOCUMENT_NUMBER,
                        FisSaati = fiche.TIME,
                        FisTarihi = sData.DateTimeFromDatabase(fiche.DATE),
                        GenelIndirimOran = "",
                        GenelIndirimToplam = fiche.ADD_DISCONTS,
                        GenelToplam = fiche.NET_TOTAL,
                        IL = fiche.CITY,
                        Ilce = fiche.TOWN,
                        IskontolarToplam = fiche.TOTAL_DISCOUNTS,
                        KalemIskontoToplam = fiche.LINE_DISCOUNTS,
                        KdvOran = fiche.VAT_RATE,
                        KdvTutar = fiche.VAT_TOTAL,
                        MalToplam = fiche.GROSS_TOTAL,
                        MusteriSiparisNo = fiche.CUSTOMER_ORDER_NO,
                        NakliYekunToplam = 0,
                        NakliYekunTutar = 0,
                        OzelKod1 = fiche.SPECODE1,
                        OzelKod2 = "",
                        OzelKod3 = "",
                        TCKNo = fiche.TCKNUMBER,
                        TeslimTarihi = sData.DateTimeFromDatabase(fiche.DELIVERY_DATE),
                        Ulke = fiche.COUNTRY,
                        VergiDairesi = fiche.TAXOFFICE,
                        VergiNo = fiche.TAXNUMBER,
                        GenelToplamYazi = sData.NumberToText(fiche.NET_TOTAL,sData.ActiveUser.GeneralSettings.DefaultCurrencyCode, sData.ActiveUser.GeneralSettings.DefaultCurrencyDecimal), 
                        OdemePlani = fiche.PAYMENT_EXP,
                    };
                    // If no salesman matches the fiche's salesman id, the salesman code and name
                    // stay unset.
                    eSalesman salesman = generalDB.GetSalesman(fiche.SALESMAN_ID);
                    if (salesman != null)
                    {
                        header.SaticiKodu = salesman.CODE;
                        header.SaticiAdi = salesman.DEFINITION_;
                    }
                    eBranch branch = null;
                    // An exception while reading the branch list is caught and dropped. The
                    // workplace name then stays unset and the header is still built.
                    try
                    {
                        branch = generalDB.GetBranchList().FirstOrDefault(x => x.NR == fiche.BRANCH_NR);
                    }catch(Exception)
                    {

                    }                   
                    if (branch != null)
                    {
                        header.Isyeri = branch.NAME;
                    }
                    eFactory factory = null;
                    // Same pattern as the branch lookup: matched by number, and a failure leaves
                    // the factory name unset.
                    try
                    {
                        factory = generalDB.GetFactoryList().FirstOrDefault(x => x.NR == fiche.FACTORY_NR);
                    }catch(Exception)
                    {

                    }
                    if (factory != null)
                    {
                        header.Fabrika = factory.NAME;
                    }
                    eDepartment department = null;
                    // Same pattern again for the department name.
                    try
                    {
                        department = generalDB.GetDepartmentList().FirstOrDefault(x => x.NR == fiche.DEPARTMENT_NR);
                    }catch(Exception)
                    {

                    }
                    if (department != null)
                    {
                        header.Bolum = department.NAME;
                    }
                    // A project reference of zero or below means the fiche has no project, so no
                    // lookup is done.
                    if (fiche.PROJECT_REF > 0)
                    {
                        eProject project = generalDB.GetProject(fiche.PROJECT_REF);
                        if (project != null)
                        {
                            header.ProjeKodu = project.CODE;
                            header.ProjeAdi = project.NAME;
                        }
                    }
                    eCustomerCardDefination customerCardDefinition = null;
                    eCustomerAddress adress = null;

                    // The card is requested by both customer id and code. If it comes back null,
                    // every customer-derived field, including both balances, keeps its earlier or
                    // default value.
                    eCustomerCard customerCard = await customerManager.customerCardDetail(fiche.CUSTOMER_ID, fiche.CUSTOMERCODE);
                    if (customerCard != null)
                    {
                        var addressList = customerCard.Address;
                        if (addressList != null && addressList.Count > 0)
                        {
                            // The first address in the card's list becomes the main address. It
                            // overrides the fiche's own address fields, and email, phone and fax
                            // come only from here.
                            adress = addressList[0];
                            header.Adres1 = adress.ADDR1;
                            header.Adres2 = adress.ADDR2;
                            header.Email = adress.EMAILADDR;
                            header.Telefon1 = adress.TELNRS1;
                            header.Telefon2 = adress.TELNRS2;
                            header.Fax1 = adress.FAXNR;
                            header.IL = adress.CITY;
                            header.Ilce = adress.TOWN;
                            header.Ulke = adress.COUNTRY;
                            // The shipping fields are first copied from the main address. They are
                            // therefore filled even when the fiche names no ship address or that
                            // address is not found.
                            header.SevkAdres1 = header.Adres1;
                            header.SevkAdres2 = header.Adres2;
                            header.Sevk_Email = header.Email;
                            header.Sevk_Telefon1 = header.Telefon1;
                            header.Sevk_Telefon2 = header.Telefon2;
                            header.Sevk_Fax1 = header.Fax1;
                            header.Sevk_IL = header.IL;
                            header.Sevk_Ilce = header.Ilce;
                            header.Sevk_Ulke = header.Ulke;
                            if (fiche.SHIP_ADDRESS_ID > 0)
                            {
                                // The ship address is matched on LOGICALREF. If nothing matches,
                                // the copies of the main address above remain.
                                adress = addressList.Where(c => c.LOGICALREF == fiche.SHIP_ADDRESS_ID).FirstOrDefault();
                                if (adress != null)
                                {
                                    header.SevkAdres1 = adress.ADDR1;
                                    header.SevkAdres2 = adress.ADDR2;
                                    header.Sevk_Email = adress.EMAILADDR;
                                    header.Sevk_Telefon1 = adress.TELNRS1;
                                    header.Sevk_Telefon2 = adress.TELNRS2;
                                    header.Sevk_Fax1 = adress.FAXNR;
                                    header.Sevk_IL = adress.CITY;
                                    header.Sevk_Ilce = adress.TOWN;
                                    header.Sevk_Ulke = adress.COUNTRY;
                                }
                            }
                        }

                        customerCardDefinition = customerCard.CardDefination;
                        // For sales, the card balance is taken as the new balance, which already
                        // includes this fiche. The previous balance is found by backing out the
                        // fiche total. Example: a balance of 1000 and a total of 200 give a
                        // previous balance of 800 for OTHER_OUT and 1200 otherwise. If the invoice
                        // type is not found, neither balance is set.
                        if (fiche.SOURCE == (int)ePriceType.SATIS)
                        {
                            eInvoiceType invType =  generalDB.GetInvoiceType(fiche.TRCODE);
                            if(invType!= null)
                            {
                                header.YeniBakiye = customerCardDefinition.BALANCE;

                                if (invType.IOCODE == (int)eIoCode.OTHER_OUT)
                                {
                                    header.OncekiBakiye = header.YeniBakiye - header.GenelToplam;
                                }
                                else
                                {
                                    header.OncekiBakiye = header.YeniBakiye + header.GenelToplam;
                                }
                            }                               
                        }else if(fiche.SOURCE == (int)ePriceType.SIPARIS)
                        {
                            // For orders, the card balance is taken as the previous balance, and
                            // the new balance is projected from the total. Example: a balance of
                            // 1000 and a total of 200 give 1200 for OTHER_OUT and 800 otherwise.
                            // If the order type is not found, neither balance is set.
                            eOrderType orderType = generalDB.GetOrderType(fiche.TRCODE);
                            if (orderType != null)
                            {
                                header.OncekiBakiye = customerCardDefinition.BALANCE;

                                if (orderType.IOCODE == (int)eIoCode.OTHER_OUT)
                                {
                                    header.YeniBakiye = header.OncekiBakiye + header.GenelToplam;
                                }
                                else
                                {
                                    header.YeniBakiye = header.OncekiBakiye - header.GenelToplam;
                                }
                            }
                        }
                        else
                        {
                            // For any other source, only the previous balance is set from the
                            // card, and the new balance stays unset.
                            header.OncekiBakiye = customerCardDefinition.BALANCE;
                        }

                        // The web address, extra emails, contacts, carrier and delivery type come
                        // from the card definition, not from the address.
                        header.WebAdres = customerCardDefinition.WEBADDR;
                        header.Email2 = customerCardDefinition.EMAILADDR2;
                        header.Email3 = customerCardDefinition.EMAILADDR3;
                        header.Yetkili = customerCardDefinition.INCHARGE;
                        header.Yetkili2 = customerCardDefinition.INCHARGE2;
                        header.Yetkili3 = customerCardDefinition.INCHARGE3;
                        header.TasiyiciKodu = customerCardDefinition.DELIVERYFIRM_CODE;
                        header.TasiyiciAdi = customerCardDefinition.DELIVERYFIRM_NAME;
                        header.TeslimTipKodu = customerCardDefinition.DELIVERYCODE;
                        header.TeslimTipAdi = customerCardDefinition.DELIVERYNAME;
                    }
                    // Converted totals are computed only for a positive rate, which also avoids
                    // dividing by zero. With no rate, the converted fields stay unset, and the
                    // converted total keeps the TRNET value from the fiche.
                    if(header.DovizKuru > 0)
                    {
                        // Each local amount is divided by the rate and rounded to
                        // _General.TotalDecimal places. Example: a subtotal of 1000 at rate 25
                        // with 2 decimals gives 40.00.
                        header.DovizAraToplam = Math.Round(header.AraToplam / header.DovizKuru, _General.TotalDecimal);
                        header.DovizGenelIndirimToplam = Math.Round(header.GenelIndirimToplam / header.DovizKuru, _General.TotalDecimal);
                        header.DovizKalemIskontoToplam = Math.Round(header.KalemIskontoToplam / header.DovizKuru, _General.TotalDecimal);
                        header.DovizKdvTutar = Math.Round(header.KdvTutar / header.DovizKuru, _General.TotalDecimal);
                        header.DovizMalToplam = Math.Round(header.MalToplam / header.DovizKuru, _General.TotalDecimal);
                        // This replaces the TRNET value set at construction with the net total
                        // converted at the current rate.
                        header.DovizTutar = Math.Round(header.GenelToplam / header.DovizKuru, _General.TotalDecimal);
                        // The converted discount total is the sum of the two rounded converted
                        // parts, not a conversion of the local discount total. It therefore always
                        // equals the sum of the two converted discount lines on the printout.
                        header.DovizIskontolarToplam = Math.Round(header.DovizGenelIndirimToplam + header.DovizKalemIskontoToplam, _General.TotalDecimal);
                    }
                    // The returned header may still have unset salesman, branch, factory,
                    // department, project, balance or converted fields, depending on which lookups
                    // found a match.
                    return header;
                }
            }
        }
    }
}
