/*
 * Builds the report screen. The constructor keeps the report parameters and an optional line
 * object. On first appearance the page loads rows through reportData and renders each row as
 * multi-line "caption : value" text in lstReport, with a total count in lblMessage. Columns come
 * from reflection over the line object's type, narrowed to properties marked with ReportAttribute
 * when any are present.
 */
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
            // The title falls back to ReportName when ReportHeader is null, empty or whitespace.
            Title = string.IsNullOrWhiteSpace(_Parameters.ReportHeader) ? _Parameters.ReportName : _Parameters.ReportHeader;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing fires again whenever the page reappears, for example on returning from
            // another page; the flag makes the report load only once per page instance.
            if (_Loaded) return;
            _Loaded = true;

            // hideIndicator comes after the try/catch, so it runs whether loading succeeded,
            // failed or threw.
            sData.showIndicator(indicator);
            try
            {
                eOperationResult<object> result = await reportData();
                // Any IEnumerable is accepted as rows. A successful result whose ReturnData is not
                // enumerable is treated like a failure.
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
                    // A blank message falls back to RecordNotFound.
                    lblMessage.Text = string.IsNullOrWhiteSpace(result.Message) ? lngCommon.RecordNotFound : result.Message;
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
            sData.hideIndicator(indicator);
        }

        /// <summary>
        /// Raporun sütunları: satır tipinin (_LineType) alanları; [Report] niteliği taşıyan alanı varsa yalnızca onlar (raporun
        /// tasarlanmış sütunları). Satır tipi satırın alanlarından hiçbirini tutmuyorsa satırın kendi alanları.
        /// </summary>
        private List<PropertyInfo> Columns(Type rowType)
        {
            // Without a line object the row's own type supplies the columns. With one, a property
            // of the line object counts only if the row has a property of the same name.
            Type lineType = _LineType == null ? rowType : _LineType.GetType();
            List<PropertyInfo> columns = lineType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(c => c.CanRead && c.GetIndexParameters().Length == 0 && PropertyOf(rowType, c.Name) != null).ToList();
            // If none of the line object's properties match the row, the row's own readable,
            // non-indexed properties are used instead.
            if (columns.Count == 0)
                columns = rowType.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(c => c.CanRead && c.GetIndexParameters().Length == 0).ToList();
            // If any column carries [Report], every unmarked column is dropped.
            if (columns.Any(c => c.GetCustomAttribute<ReportAttribute>() != null))
                columns = columns.Where(c => c.GetCustomAttribute<ReportAttribute>() != null).ToList();
            return columns;
        }

        /// <summary>Tipin adı verilen ortak alanı (gizlenen üst sınıf alanı varsa en alttaki).</summary>
        private static PropertyInfo PropertyOf(Type type, string name)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p => p.Name == name);
        }

        /// <summary>Satırın sütunlarını "Başlık : Değer" satırları olarak verir ([Report] niteliğindeki başlık, görünürlük ve biçimle).</summary>
        private string RowText(object row)
        {
            if (row == null) return "";
            // Strings and primitive values are shown as they are, with no caption.
            if (row is string || row.GetType().IsPrimitive) return row.ToString();

            List<string> parts = new List<string>();
            foreach (PropertyInfo column in Columns(row.GetType()))
            {
                PropertyInfo property = PropertyOf(row.GetType(), column.Name);
                if (property == null || !property.CanRead || property.GetIndexParameters().Length > 0) continue;
                // An attribute on the line type's property takes precedence over one on the row's
                // property.
                ReportAttribute report = column.GetCustomAttribute<ReportAttribute>() ?? property.GetCustomAttribute<ReportAttribute>();
                if (report != null && !report.IsVisible) continue;

                object value = property.GetValue(row);
                // Null values and nested collections are left out; strings are kept even though
                // they are IEnumerable.
                if (value == null || value is IEnumerable && !(value is string)) continue;

                string format = report == null ? "" : report.DisplayFormat;
                string text;
                // A DisplayFormat containing {0 is used as a composite format, and any other
                // non-empty format goes to IFormattable.ToString. Otherwise a double gets two
                // decimals with grouping, so 1234.5 becomes 1,234.50 in a culture that groups with
                // commas, and any other value uses ToString.
                if (format.Contains("{0")) text = string.Format(format, value);
                else if (!string.IsNullOrEmpty(format) && value is IFormattable formattable) text = formattable.ToString(format, null);
                else text = value is double d ? d.ToString("N2") : value.ToString();
                if (string.IsNullOrWhiteSpace(text)) continue;

                string caption = report == null || string.IsNullOrWhiteSpace(report.Caption) ? property.Name : report.Caption;
                parts.Add(caption + " : " + text);
            }
            // The parts are joined with newlines, so each list item shows one column per line. A
            // row with no shown columns gives an empty string.
            return string.Join(Environment.NewLine, parts);
        }
    }
}
