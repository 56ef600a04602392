// The PriroVik service replacement: the print server and the e-mail of documents (Printer/*, SendEmail/Send*Email).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MobileLanguages;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Report;
using PriroVik.Model;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region Print

        /// <summary>
        /// Printer/PrintCollection (eCollectionPrint {Collection: [{FisBaslik, Hareketler}], Parameters}): the receipt
        /// made from its data with the design Parameters.DesignName on the printer whose path is Parameters.PrinterName,
        /// PrinterCount copies; written to Output/Printer/{printer name}.
        /// </summary>
        [Call("Printer/PrintCollection")]
        private eOperationResult<object> PrintCollection(string body)
        {
            var company = CompanyOf(body, out JObject o);
            return PrintDocuments(company, LanguageOf(body), o, "Collection");
        }

        /// <summary>Printer/PrintFiche (eFichePrint {Fiche: [{FisBaslik, Hareketler}], Parameters}): as PrintCollection, for a document or stock fiche.</summary>
        [Call("Printer/PrintFiche")]
        private eOperationResult<object> PrintFiche(string body)
        {
            var company = CompanyOf(body, out JObject o);
            return PrintDocuments(company, LanguageOf(body), o, "Fiche");
        }

        /// <summary>
        /// SendEmail/SendCollectionEmail (eCollectionPrint): the receipt as PDF. SendEmail: mailed to EmailAddress (and
        /// InfoEmailAddress), the mail and its attachment written to Output/Mail; otherwise the PDF is answered base64
        /// (the app shares or shows it).
        /// </summary>
        [Call("SendEmail/SendCollectionEmail")]
        private eOperationResult<object> SendCollectionEmail(string body)
        {
            var company = CompanyOf(body, out JObject o);
            return MailDocuments(company, LanguageOf(body), o, "Collection");
        }

        /// <summary>SendEmail/SendFicheEmail (eFichePrint): as SendCollectionEmail, for a document or stock fiche.</summary>
        [Call("SendEmail/SendFicheEmail")]
        private eOperationResult<object> SendFicheEmail(string body)
        {
            var company = CompanyOf(body, out JObject o);
            return MailDocuments(company, LanguageOf(body), o, "Fiche");
        }

        private eOperationResult<object> PrintDocuments(eCompanyInfo company, Languages lang, JObject o, string docsField)
        {
            var p = o["Parameters"]?.ToObject<eReportParameter>();
            var docs = o[docsField] as JArray;
            if (p == null || docs == null || docs.Count == 0)
                return Failed(Messages.BadRequest(lang));
            var printer = _store.Printers(company).FirstOrDefault(x => x.PrinterPath == p.PrinterName);
            if (printer == null)
                return Failed(PrintMessages.PrinterNotFound(lang, p.PrinterName));
            if (!_store.Designs(company).Any(d => d.DesignName == p.DesignName))
                return Failed(PrintMessages.DesignNotFound(lang, p.DesignName));

            var copies = Math.Max(1, p.PrinterCount);
            var page = string.Join("\n", Document(p, docs));
            var text = string.Join("\n\f", Enumerable.Repeat(page, copies)) + "\n";
            _store.WriteOutput(_store.OutputFolder("Printer", printer.PrinterName), DocumentName(p, docs), ".txt", Encoding.UTF8.GetBytes(text));
            return Ok(null, PrintMessages.Printed(lang, printer.PrinterName, copies));
        }

        private eOperationResult<object> MailDocuments(eCompanyInfo company, Languages lang, JObject o, string docsField)
        {
            var p = o["Parameters"]?.ToObject<eReportParameter>();
            var docs = o[docsField] as JArray;
            if (p == null || docs == null || docs.Count == 0)
                return Failed(Messages.BadRequest(lang));
            if (!_store.Designs(company).Any(d => d.DesignName.Split('.')[0] == p.DesignName))
                return Failed(PrintMessages.DesignNotFound(lang, p.DesignName));

            var pdf = Pdf(Document(p, docs));
            if (!p.SendEmail)
                return Ok(Convert.ToBase64String(pdf), "OK");

            var to = new[] { p.EmailAddress, p.InfoEmailAddress }.Where(a => !string.IsNullOrWhiteSpace(a)).Select(a => a.Trim()).ToList();
            if (to.Count == 0)
                return Failed(PrintMessages.EmailEmpty(lang));
            if (to.Any(a => !a.Contains("@")))
                return Failed(PrintMessages.EmailInvalid(lang, to.First(a => !a.Contains("@"))));
            var folder = _store.OutputFolder("Mail");
            var name = DocumentName(p, docs);
            var attachment = _store.WriteOutput(folder, name, ".pdf", pdf);
            var mail = "To: " + string.Join(", ", to) + "\nSubject: " + company.CompanyName + " - " + name
                       + "\nAttachment: " + System.IO.Path.GetFileName(attachment) + "\n\n" + (p.EmailNote ?? "") + "\n";
            _store.WriteOutput(folder, name, ".eml.txt", Encoding.UTF8.GetBytes(mail));
            return Ok(null, PrintMessages.Mailed(lang, string.Join(", ", to)));
        }

        /// <summary>The file name of a document: its header (ReportHeader or design) and document number.</summary>
        private static string DocumentName(eReportParameter p, JArray docs)
        {
            var number = (string)docs[0]?["FisBaslik"]?["EvrakNo"] ?? (string)docs[0]?["FisBaslik"]?["FisNo"] ?? "";
            return ((string.IsNullOrWhiteSpace(p.ReportHeader) ? p.DesignName : p.ReportHeader).Split('.')[0] + " " + number).Trim();
        }

        /// <summary>
        /// The document as text lines, made from its data: the design's name, then for each document its header's
        /// filled fields ("Name : value") and its lines, one row a line with the line's filled fields.
        /// </summary>
        private static List<string> Document(eReportParameter p, JArray docs)
        {
            var lines = new List<string> { (string.IsNullOrWhiteSpace(p.ReportHeader) ? p.DesignName : p.ReportHeader).Split('.')[0], "" };
            foreach (var doc in docs.OfType<JObject>())
            {
                if (doc["FisBaslik"] is JObject header)
                    foreach (var f in header.Properties())
                    {
                        var v = Value(f.Value);
                        if (v != "")
                            lines.Add(f.Name + " : " + v);
                    }
                lines.Add(new string('-', 60));
                foreach (var line in (doc["Hareketler"] as JArray ?? new JArray()).OfType<JObject>())
                    lines.Add(string.Join(" | ", line.Properties().Select(f => Value(f.Value)).Where(v => v != "")));
                lines.Add(new string('-', 60));
            }
            return lines;
        }

        private static readonly CultureInfo Turkish = new CultureInfo("tr-TR");

        private static string Value(JToken t)
        {
            switch (t.Type)
            {
                case JTokenType.String: return ((string)t).Trim();
                case JTokenType.Float: return ((double)t).ToString("N2", Turkish);
                case JTokenType.Integer: return ((long)t) == 0 ? "" : ((long)t).ToString(Turkish);
                case JTokenType.Date:
                    var d = (DateTime)t;
                    return d.Year <= 1900 ? "" : d.ToString("dd.MM.yyyy", Turkish);
                default: return "";
            }
        }

        /// <summary>A plain PDF (A4, Helvetica 10 pt, 66 lines a page) of the text lines; letters outside Latin-1 are written as their Latin look-alikes.</summary>
        public static byte[] Pdf(IList<string> lines)
        {
            const int perPage = 66;
            var pages = Enumerable.Range(0, Math.Max(1, (lines.Count + perPage - 1) / perPage)).Select(i => lines.Skip(i * perPage).Take(perPage).ToList()).ToList();
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((_, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };
            for (int i = 0; i < pages.Count; i++)
            {
                var content = new StringBuilder("BT /F1 10 Tf 12 TL 40 800 Td\n");
                foreach (var l in pages[i])
                    content.Append('(').Append(PdfText(l)).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            var xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (var off in offsets)
                pdf.Append(off.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.Latin1.GetBytes(pdf.ToString());
        }

        private static string PdfText(string s)
        {
            var sb = new StringBuilder();
            foreach (var ch in s)
            {
                var c = ch switch { 'ş' => 's', 'Ş' => 'S', 'ğ' => 'g', 'Ğ' => 'G', 'ı' => 'i', 'İ' => 'I', _ => ch };
                if (c == '(' || c == ')' || c == '\\')
                    sb.Append('\\');
                sb.Append(c > 255 ? '?' : c);
            }
            return sb.ToString();
        }

        #endregion
    }

    public static class PrintMessages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string Printed(Languages l, string printer, int copies) => Pick(l, "Belge yazıcıya gönderildi: ", "The document was sent to the printer: ") + printer + " (" + copies + ")";
        public static string PrinterNotFound(Languages l, string printer) => Pick(l, "Yazıcı bulunamadı: ", "Printer not found: ") + printer;
        public static string DesignNotFound(Languages l, string design) => Pick(l, "Dizayn bulunamadı: ", "Design not found: ") + design;
        public static string Mailed(Languages l, string to) => Pick(l, "E-posta gönderildi: ", "The e-mail was sent: ") + to;
        public static string EmailEmpty(Languages l) => Pick(l, "E-posta adresi boş olamaz.", "The e-mail address cannot be empty");
        public static string EmailInvalid(Languages l, string address) => Pick(l, "E-posta adresi geçersiz: ", "Invalid e-mail address: ") + address;
    }
}
