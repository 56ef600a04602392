/*
 * Holds a visit report: a header with the Tarih1 and Tarih2 dates and a list of eVisit records
 * from the Root_VisitEntity.Visit namespace.
 */
using System;
using System.Collections.Generic;
using PriroVik.EntityMain.Root_VisitEntity.Visit;

namespace PriroVik.EntityMain.Report.OtherReport.VisitReport
{
    public class eVisitReport
    {
        public eVisitReportHeader  FisBaslik { get; set; }
        public List<PriroVik.EntityMain.Root_VisitEntity.Visit.eVisit> Hareketler { get; set; }
    }

    public class eVisitReportHeader
    {
        public DateTime Tarih1 { get; set; }
        public DateTime Tarih2 { get; set; }
    }

}
