/*
 * Pairs one Languages value with a header text, defaulting to Languages.TURKISH and "", and serves
 * as the element type of eAdvancedVisitDefinition.HeaderList.
 */
using MobileLanguages;

namespace PriroVik.EntityMain.Root_VisitEntity.Visit
{
    public class eAdvancedVisitHeader
    {
        private Languages _Language;

        private string _HeaderText;

        public eAdvancedVisitHeader()
        {
            this.Language = Languages.TURKISH;
            this.HeaderText = "";
        }

        public Languages Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        public string HeaderText
        {
            get { return _HeaderText; }
            set { _HeaderText = value; }
        }
    }
}
