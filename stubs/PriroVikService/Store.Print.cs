// The PriroVik service replacement: the print server's printers and designs, and its output folder (printed documents, sent e-mails).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Printer.Objects.Local;

namespace PriroVikService
{
    public partial class Store
    {
        /// <summary>The printers of the print server (lorlarix.db3, as the app downloads them).</summary>
        public List<ePrinter> Printers(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "lorlarix"))
                    return LocalSchema.Read<ePrinter>(db);
        }

        /// <summary>The report designs of the print server (lorlarix.db3).</summary>
        public List<eDesign> Designs(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "lorlarix"))
                    return LocalSchema.Read<eDesign>(db);
        }

        /// <summary>Output/Printer/{printer}, Output/Mail: where printed documents and sent e-mails are written.</summary>
        public string OutputFolder(params string[] parts)
        {
            var folder = Path.Combine(new[] { DataFolder, "Output" }.Concat(parts.Select(Safe)).ToArray());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Writes a file of the output folder under a name made of the time and the given words.</summary>
        public string WriteOutput(string folder, string name, string extension, byte[] data)
        {
            lock (_lock)
            {
                var file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + " " + Safe(name) + extension);
                File.WriteAllBytes(file, data);
                return file;
            }
        }

        private static string Safe(string name)
        {
            var bad = Path.GetInvalidFileNameChars();
            return new string((name ?? "").Select(ch => bad.Contains(ch) ? '_' : ch).ToArray()).Trim();
        }

        /// <summary>The files written to an output folder, oldest first.</summary>
        public List<string> OutputFiles(params string[] parts)
        {
            var folder = Path.Combine(new[] { DataFolder, "Output" }.Concat(parts.Select(Safe)).ToArray());
            return Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).ToList() : new List<string>();
        }
    }
}
