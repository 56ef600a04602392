/*
 * Bundles one campaign as a company context, a single header, an array of lines and an array of
 * general discounts. All four start null and are filled later through the setters.
 */
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.i2bProcess.Fiche;

namespace PriroVik.EntityMain.Campaign
{
    public class eCampaign
    {
        public eCampaign()
        {
            Company = null;
            CampaignHeader = null;
            CampaignLine = null;
            GenDiscount = null;
        }

        public eCompanyInfo Company { get; set; }

        private eCampaignHeader _CampaignHeader;

        public eCampaignHeader CampaignHeader
        {
            get { return _CampaignHeader; }
            set { _CampaignHeader = value; }
        }

        /// <summary>
        /// The setter stores the array reference itself, so later changes made through the caller's
        /// array are seen here too.
        /// </summary>
        private eCampaignLine[] _CampaignLine;

        public eCampaignLine[] CampaignLine
        {
            get { return _CampaignLine; }
            set { _CampaignLine = value; }
        }

        private eGeneralDiscount[] _GenDiscount;

        public eGeneralDiscount[] GenDiscount
        {
            get { return _GenDiscount; }
            set { _GenDiscount = value; }
        }
    }
}
