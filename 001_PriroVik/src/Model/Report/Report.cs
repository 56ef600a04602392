/*
 * Defines an attribute that attaches grid column display settings to a model property: caption,
 * display format, visibility, width, left pinning and a total summary, using the DevExpress mobile
 * data grid enums. The settings are given as named arguments, as in [Report(Caption = "Name",
 * Width = 200)]. C# lets the "Attribute" suffix be dropped there, so [Report] and
 * [ReportAttribute] are the same attribute.
 */
using System;

namespace PriroVik.Model.Report

{
    public class ReportAttribute : Attribute

    {

        /// <summary>
        /// Any named argument left out keeps these defaults: visible, width 0, not pinned, no total
        /// summary, and summary type Count. FieldType gets no default and stays null.
        /// </summary>
        public ReportAttribute()
        {
            _FieldName = "";
            _Caption = "";
            _DisplayFormat = "";
            _isVisible = true;
            _Width = 0;
            FixedStyle = DevExpress.Mobile.DataGrid.FixedStyle.None;
            _isTotalSummary = false;
            SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Count;
        }

        private string _FieldName;
        private string _Caption;
        private string _DisplayFormat;
        private bool _isVisible;
        private double _Width;
        private DevExpress.Mobile.DataGrid.FixedStyle _FixedStyle;
        private bool _isTotalSummary;
        private DevExpress.Mobile.DataGrid.SummaryType _SummaryType;

        public string FieldName
        {
            get
            {
               // A null written to FieldName, Caption or DisplayFormat reads back as "", so these
               // three getters never return null.
               if (_FieldName !=null)
                   return _FieldName;
               else return "";
            }
            set { _FieldName = value; }
        }

        public string Caption
        {
            get
            {
                if (_Caption != null)
                    return _Caption;
                else return "";
            }
            set { _Caption = value; }
        }

        public string DisplayFormat
        {
            get
            {
                if (_DisplayFormat != null)
                    return _DisplayFormat;
                else return "";
            }
            set { _DisplayFormat = value; }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }

        public double Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        public DevExpress.Mobile.DataGrid.FixedStyle FixedStyle
        {
            get { return _FixedStyle; }
            set { _FixedStyle = value; }
        }

        public bool IsTotalSummary
        {
            get { return _isTotalSummary; }
            set { _isTotalSummary = value; }
        }

        /// <summary>
        /// Count remains the default even when IsTotalSummary is false. The stock line models set
        /// Sum together with IsTotalSummary = true, for example on Bakiye.
        /// </summary>
        public DevExpress.Mobile.DataGrid.SummaryType SummaryType
        {
            get { return _SummaryType; }
            set { _SummaryType = value; }
        }
        public string FieldType { get; set; }
        
    }
}
