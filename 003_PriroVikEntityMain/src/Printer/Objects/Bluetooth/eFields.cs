/*
 * Lists the public property names of one of six entity types, chosen by a numeric code, as eFields
 * objects. FisFieldList creates an instance of the chosen type, reads its properties by reflection
 * and wraps each name in a new eFields, leaving FieldDetail unset. The accepted codes are 100 to
 * 103, 200 and 201, the same numbers that appear in eProcessType.ProcessList.
 */
using System.Collections.Generic;
using System.Linq;

namespace PriroVik.EntityMain.Printer.Objects.Bluetooth
{
    public class eFields
    {
        public string FieldName { get; set; }

        public string FieldDetail { get; set; }

        /// <summary>
        /// Any other Tip, including 0 or a negative value, matches no branch and yields an empty
        /// list, never null.
        /// </summary>
        public static List<eFields> FisFieldList(int Tip)
        {
            List<eFields> FFL = new List<eFields>();

            // The checks are separate ifs rather than an else chain, but the codes are distinct,
            // so at most one branch fills the list. For example, Tip 101 reads the properties of
            // eTempFicheLines.
            if (Tip == 100)
            {
                Report.FichePrint.eTempFicheHeader OFL = new Report.FichePrint.eTempFicheHeader();
                // GetProperties returns public instance and static properties, including inherited
                // ones, and the framework gives them no fixed order, so the order of the resulting
                // list should not be relied on.
                var FL = new List<string>(OFL.GetType().GetProperties().Select(x => x.Name));
                foreach (var v in FL)
                {
                    eFields NewFF = new eFields();
                    NewFF.FieldName = v;
                    FFL.Add(NewFF);
                }
            }
            if (Tip == 101)
            {
                Report.FichePrint.eTempFicheLines OFL = new Report.FichePrint.eTempFicheLines();
                var FL = new List<string>(OFL.GetType().GetProperties().Select(x => x.Name));
                foreach (var v in FL)
                {
                    eFields NewFF = new eFields();
                    NewFF.FieldName = v;
                    FFL.Add(NewFF);
                }
            }
            if (Tip == 102)
            {
                Report.FichePrint.eTempFicheVatTotals OFL = new Report.FichePrint.eTempFicheVatTotals();
                var FL = new List<string>(OFL.GetType().GetProperties().Select(x => x.Name));
                foreach (var v in FL)
                {
                    eFields NewFF = new eFields();
                    NewFF.FieldName = v;
                    FFL.Add(NewFF);
                }
            }
            if (Tip == 103)
            {
                Report.FichePrint.eTempFicheGeneralDiscount OFL = new Report.FichePrint.eTempFicheGeneralDiscount();
                var FL = new List<string>(OFL.GetType().GetProperties().Select(x => x.Name));
                foreach (var v in FL)
                {
                    eFields NewFF = new eFields();
                    NewFF.FieldName = v;
                    FFL.Add(NewFF);
                }
            }
            if (Tip == 200)
            {
                eCollectionHeader OFL = new eCollectionHeader();
                var FL = new List<string>(OFL.GetType().GetProperties().Select(x => x.Name));
                foreach (var v in FL)
                {
                    eFields NewFF = new eFields();
                    NewFF.FieldName = v;
                    FFL.Add(NewFF);
                }
            }
            if (Tip == 201)
            {
                eCollectionLine OFL = new eCollectionLine();
                var FL = new List<string>(OFL.GetType().GetProperties().Select(x => x.Name));
                foreach (var v in FL)
                {
                    eFields NewFF = new eFields();
                    NewFF.FieldName = v;
                    FFL.Add(NewFF);
                }
            }

            return FFL;
        }
    }
}
