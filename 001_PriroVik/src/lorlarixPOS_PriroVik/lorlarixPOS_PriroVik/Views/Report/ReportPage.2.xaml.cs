using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PriroVik.EntityMain.Report;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.Report;
using MobileLanguages.Language.Common;

namespace PriroVik.Views.Report
{
    public partial class ReportPage
    {
        #region Fields
        private eReportParameter _Parameters;
        private object _LineType;
        private bool _Loaded = false;
        #endregion

        public ReportPage(eReportParameter Parameters, object LineType)
        {
            _Parameters = Parameters;
            _LineType = LineType;
            InitializeComponent();
            Title = string.IsNullOrWhiteSpace(_Parameters.ReportHeader) ? _Parameters.ReportName : _Parameters.ReportHeader;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (_Loaded) return;
            _Loaded = true;

            sData.showIndicator(indicator);
            try
            {
                eOperationResult<object> result = await reportData();
                if (result.IsSucceeded && result.ReturnData is IEnumerable rows)
                {
                    //Rapor satırları: her satır doldurulmuş alanlarıyla bir liste öğesi
                    List<string> lines = rows.Cast<object>().Select(RowText).ToList();
                    lstReport.ItemsSource = lines;
                    lblMessage.Text = lngCommon.Total + " " + lines.Count.ToString();
                }
                else
                {
                    lstReport.ItemsSource = null;
                    lblMessage.Text = string.IsNullOrWhiteSpace(result.Message) ? lngCommon.RecordNotFound : result.Message;
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
            sData.hideIndicator(indicator);
        }

        /// <summary>Satırın alanlarını "Başlık : Değer" satırları olarak verir ([Report] niteliğindeki başlık, görünürlük ve biçimle).</summary>
        private static string RowText(object row)
        {
            if (row == null) return "";
            if (row is string || row.GetType().IsPrimitive) return row.ToString();

            List<string> parts = new List<string>();
            foreach (PropertyInfo property in row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0) continue;
                ReportAttribute report = property.GetCustomAttribute<ReportAttribute>();
                if (report != null && !report.IsVisible) continue;

                object value = property.GetValue(row);
                if (value == null || value is IEnumerable && !(value is string)) continue;

                string format = report == null ? "" : report.DisplayFormat;
                string text;
                if (format.Contains("{0")) text = string.Format(format, value);
                else if (!string.IsNullOrEmpty(format) && value is IFormattable formattable) text = formattable.ToString(format, null);
                else text = value is double d ? d.ToString("N2") : value.ToString();
                if (string.IsNullOrWhiteSpace(text)) continue;

                string caption = report == null || string.IsNullOrWhiteSpace(report.Caption) ? property.Name : report.Caption;
                parts.Add(caption + " : " + text);
            }
            return string.Join(Environment.NewLine, parts);
        }
    }
}
