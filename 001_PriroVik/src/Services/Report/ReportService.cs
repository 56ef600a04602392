/*
 * Fetches the daily summary report from the server's Report/GetDailySummary endpoint. It first
 * overwrites the caller's parameters with the shared session company, then returns the server's
 * operation result, which holds a list of summary rows, without changing it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PriroVik.EntityMain.Report.DailySummary;
using PriroVik.Helper;
using PriroVik.Model;

namespace PriroVik.Services.Report
{
    public class ReportService : WorkerBase
    {
        public async Task<eOperationResult<List<eDailySummary>>> DailySummary(eDailySummarySP Parameters)
        {
            Parameters.Company = sData.Company;

            eOperationResult<List<eDailySummary>> data = new eOperationResult<List<eDailySummary>>();

            ServiceObject<List<eDailySummary>> service = new ServiceObject<List<eDailySummary>>();
            data = await service.GetData(60, "Report/GetDailySummary", Parameters);
            return data;
        }

    }
}
