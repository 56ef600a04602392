/*
 * Turns a receipt or collection slip into UTF-8 text bytes, returned in Result.ReturnData, and can
 * send bytes to a network printer over TCP. Both prepare methods check that a header exists, then
 * pass the header, lines and design rows to Prepare. Prepare filters and sorts the design rows.
 * WriteDesign then splits them into consecutive runs of header fields and line fields, and
 * WriteRows lays out each run in fixed columns. If no design rows remain, WritePlain lists the
 * header's simple properties and a fixed set of line properties. All values are read by reflection
 * and formatted by FormatValue.
 */
using PriroVik.EntityMain.Printer.Objects.Bluetooth;
using PriroVik.EntityMain.Report.Collection;
using PriroVik.EntityMain.Report.Order.TempFichePrint;
using PriroVik.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;

namespace PriroVik.Helper.BluetoothManager
{
    /// <summary>
    /// Fiş ve tahsilat makbuzunu yazıcıya gönderilecek düz metne (byte[]) çevirir, ağ yazıcısına (IP:Port) gönderir.
    /// Bluetooth ile gönderim BluetoothManager.PrintBluetooth ile yapılır.
    /// </summary>
    public class MobilePrinting : WorkerBase
    {
        /// <summary>
        /// Width in characters of the dashed separator used only by the plain layout.
        /// </summary>
        private const int DefaultWidth = 48;

        #region Fiş
        public void PreparePrintFicheArray(eTempFichePrintReport Params, out eOperationResult<IBluetoothManager> Result)
        {
            // A missing report or header fails with RecordNotFound before any text is built. This
            // also guarantees that Header is non-null in the layout methods.
            if (Params == null || Params.FisBaslik == null)
            {
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "Yazdır", MobileLanguages.Language.Common.lngCommon.RecordNotFound);
                return;
            }
            Prepare(Params.FisBaslik, Params.Hareketler, Params.Design, out Result);
        }
        #endregion

        #region Tahsilat
        public void PareparePrintCollectionArray(eCollectionPrintReport Params, out eOperationResult<IBluetoothManager> Result)
        {
            if (Params == null || Params.FisBaslik == null)
            {
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "Yazdır", MobileLanguages.Language.Common.lngCommon.RecordNotFound);
                return;
            }
            // Same pipeline as for receipts; only the report type that supplies header, lines and
            // design differs.
            Prepare(Params.FisBaslik, Params.Hareketler, Params.Design, out Result);
        }
        #endregion

        #region Ağ Yazıcısı
        /// <summary>
        /// Hazırlanan veriyi ağ yazıcısının ham (RAW) portuna gönderir
        /// </summary>
        public void PrintOverWifi(string IpAddress, int PortNumber, byte[] data, out eOperationResult<IBluetoothManager> Result)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // Waits at most 10 seconds for the connection. On timeout the result fails
                    // with "address:port" as its message, and the using block disposes the client.
                    if (!client.ConnectAsync(IpAddress, PortNumber).Wait(TimeSpan.FromSeconds(10)))
                    {
                        Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "Yazdır", IpAddress + ":" + PortNumber);
                        return;
                    }
                    using (NetworkStream stream = client.GetStream())
                    {
                        // The whole buffer is written and flushed before the stream and client are
                        // disposed.
                        stream.Write(data, 0, data.Length);
                        stream.Flush();
                    }
                }
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Succeeded, "Yazdır", "");
            }
            catch (Exception ex)
            {
                // A refused or faulted connection surfaces here as the AggregateException thrown
                // by Wait, and its message is reported.
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "Yazdır", ex.Message);
            }
        }
        #endregion

        #region Metin Hazırlama
        /// <summary>
        /// Tasarım satırlarına (FieldName, TextField, FieldStart, FieldLength; ProcessNumber/OrderNumber sırası) göre metni dizer.
        /// Alan başlık nesnesinde varsa bir kez, satır nesnesinde varsa her satır için yazılır. Tasarım yoksa sade bir döküm yapılır.
        /// </summary>
        private void Prepare(object Header, IEnumerable Lines, List<eBluetoothDesign> Design, out eOperationResult<IBluetoothManager> Result)
        {
            try
            {
                // Lines are copied into a list once, so they can be counted and walked again for
                // every line block.
                List<object> lineList = Lines == null ? new List<object>() : Lines.Cast<object>().ToList();
                // A row is kept if it names a field, or if it carries fixed text containing no
                // "~". Sorting by ProcessNumber, OrderNumber and then FieldStart puts the fields
                // of one printed line next to each other, left to right.
                List<eBluetoothDesign> fields = Design == null ? new List<eBluetoothDesign>()
                    : Design.Where(d => !string.IsNullOrWhiteSpace(d.FieldName) || (!string.IsNullOrWhiteSpace(d.TextField) && !d.TextField.Contains("~")))
                            .OrderBy(d => d.ProcessNumber).ThenBy(d => d.OrderNumber).ThenBy(d => d.FieldStart).ToList();

                StringBuilder text = new StringBuilder();
                if (fields.Count > 0)
                    WriteDesign(text, Header, lineList, fields);
                else
                    WritePlain(text, Header, lineList);

                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Succeeded, "Yazdır", "");
                // Bytes are set only after the text has been fully built. Any exception in the
                // layout returns Failed with no data.
                Result.ReturnData = Encoding.UTF8.GetBytes(text.ToString());
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<IBluetoothManager>(eOperationResultType.Failed, "Yazdır", ex.Message);
            }
        }

        private void WriteDesign(StringBuilder text, object Header, List<object> Lines, List<eBluetoothDesign> Fields)
        {
            // The type of the first line object stands for all lines. With no lines, every field
            // is treated as a header field.
            Type lineType = Lines.Count > 0 ? Lines[0].GetType() : null;
            int i = 0;
            while (i < Fields.Count)
            {
                // A field counts as a line field only if the line type has the property and the
                // header type does not. A name present on both prints once, from the header.
                // Fixed-text rows with no FieldName always count as header fields.
                bool isLineField = lineType != null && HasProperty(lineType, Fields[i].FieldName) && !HasProperty(Header.GetType(), Fields[i].FieldName);
                // Aynı bölümdeki (başlık ya da satır) ardışık alanları topla
                int j = i;
                // Extends j while fields stay on the same side. For example, header, header, line,
                // line, header gives three blocks: the first header rows print once, the line rows
                // repeat for each line, and the last header rows print once.
                while (j < Fields.Count && (lineType != null && HasProperty(lineType, Fields[j].FieldName) && !HasProperty(Header.GetType(), Fields[j].FieldName)) == isLineField)
                    j++;
                List<eBluetoothDesign> block = Fields.GetRange(i, j - i);
                if (isLineField)
                {
                    // Each line object writes every row of the block, so a two-row line block
                    // prints two text lines per item.
                    foreach (object line in Lines)
                        WriteRows(text, line, block);
                }
                else
                    WriteRows(text, Header, block);
                i = j;
            }
        }

        private void WriteRows(StringBuilder text, object Source, List<eBluetoothDesign> Block)
        {
            // Fields with the same ProcessNumber and OrderNumber make up one printed line. GroupBy
            // keeps the order in which each group first appears, which follows the sort done in
            // Prepare.
            foreach (var row in Block.GroupBy(b => new { b.ProcessNumber, b.OrderNumber }))
            {
                StringBuilder line = new StringBuilder();
                foreach (eBluetoothDesign field in row.OrderBy(f => f.FieldStart))
                {
                    // A row without FieldName prints its fixed text. Otherwise any TextField
                    // becomes a label in front of the formatted value. For example, "Total: " with
                    // 12.5 gives "Total: " followed by 12.5 in N2 form.
                    string value = string.IsNullOrWhiteSpace(field.FieldName) ? field.TextField
                        : (field.TextField ?? "") + FormatValue(GetValue(Source, field.FieldName));
                    // Pads with spaces up to the field's start column. If an earlier field already
                    // ran past FieldStart, no padding is added and this field follows directly.
                    if (line.Length < field.FieldStart)
                        line.Append(' ', field.FieldStart - line.Length);
                    if (field.FieldLength > 0)
                        value = value.Length > field.FieldLength ? value.Substring(0, field.FieldLength) : value.PadRight(field.FieldLength);
                    line.Append(value);
                }
                // Trailing padding is trimmed, so fixed-width fields at the end of a line add no
                // spaces.
                text.AppendLine(line.ToString().TrimEnd());
            }
        }

        private void WritePlain(StringBuilder text, object Header, List<object> Lines)
        {
            string separator = new string('-', DefaultWidth);
            // Only properties of simple types are listed, as "Name : value". Properties whose
            // formatted value is blank are skipped.
            foreach (PropertyInfo p in Header.GetType().GetProperties().Where(p => IsSimple(p.PropertyType)))
            {
                string value = FormatValue(p.GetValue(Header));
                if (!string.IsNullOrWhiteSpace(value))
                    text.AppendLine(p.Name + " : " + value);
            }
            if (Lines.Count > 0)
            {
                text.AppendLine(separator);
                foreach (object line in Lines)
                {
                    // Only these property names are printed for each line, in this order. Names
                    // the line type lacks, and blank values, are dropped, and the rest are joined
                    // with single spaces.
                    string[] names = { "StokKodu", "StokCinsi", "Miktar", "Birim", "Fiyat", "SatirToplam", "Tarih", "Aciklama", "Tutar" };
                    var values = names.Where(n => HasProperty(line.GetType(), n)).Select(n => FormatValue(GetValue(line, n))).Where(v => !string.IsNullOrWhiteSpace(v));
                    text.AppendLine(string.Join(" ", values));
                }
                text.AppendLine(separator);
            }
        }

        private static bool HasProperty(Type type, string Name)
        {
            // A blank name counts as absent. GetProperty looks up public instance members by their
            // exact name.
            return !string.IsNullOrWhiteSpace(Name) && type.GetProperty(Name) != null;
        }

        private static object GetValue(object Source, string Name)
        {
            // A null source, a blank name or an unknown property gives null, which FormatValue
            // turns into an empty string.
            PropertyInfo p = Source == null || string.IsNullOrWhiteSpace(Name) ? null : Source.GetType().GetProperty(Name);
            return p == null ? null : p.GetValue(Source);
        }

        private static bool IsSimple(Type t)
        {
            return t.IsPrimitive || t == typeof(string) || t == typeof(double) || t == typeof(decimal) || t == typeof(DateTime);
        }

        private static string FormatValue(object Value)
        {
            if (Value == null)
                return "";
            // Uses the app's number format when sData provides one, otherwise the current
            // culture's format.
            NumberFormatInfo format = sData.numberFormat ?? CultureInfo.CurrentCulture.NumberFormat;
            if (Value is double)
                return ((double)Value).ToString("N2", format);
            if (Value is decimal)
                return ((decimal)Value).ToString("N2", format);
            if (Value is DateTime)
                return ((DateTime)Value).ToString(sData.DateStringFormatForScreen());
            return Value.ToString();
        }
        #endregion
    }
}
