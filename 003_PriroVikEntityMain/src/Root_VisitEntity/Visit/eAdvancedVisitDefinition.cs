/*
 * Describes one definition entry as plain data: a byte payload, a vDataType, header text both as
 * one string and as a list of eAdvancedVisitHeader items, a ValueList string, and changeable and
 * required flags.
 */
using System.Collections.Generic;

namespace PriroVik.EntityMain.Root_VisitEntity.Visit
{
    public class eAdvancedVisitDefinition
    {
        private byte[] _Content;

        private bool _isChangeable;

        private vDataType _DataType;

        private string _HeaderTextValue;

        private List<eAdvancedVisitHeader> _HeaderList;

        private string _ValueList;

        private bool _isRequiredField;

        private string _KeyCode;

        /// <summary>
        /// A new definition starts changeable and not required, with Metin_TekSatir as its type.
        /// Content and HeaderList start null.
        /// </summary>
        public eAdvancedVisitDefinition()
        {
            this.IsChangeable = true;
            this.Content = null;
            this.DataType = vDataType.Metin_TekSatir;
            this.HeaderTextValue = "";
            this.HeaderList = null;
            this.ValueList = "";
            this.IsRequiredField = false;
            this.KeyCode = "";
        }

        public byte[] Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        /// <summary>
        /// The getters of both flags return the stored bool as is, so the constructor values true
        /// and false hold until changed.
        /// </summary>
        public bool IsChangeable
        {
            get { return _isChangeable; }
            set { _isChangeable = value; }
        }

        public vDataType DataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }

        public string HeaderTextValue
        {
            get { return _HeaderTextValue; }
            set { _HeaderTextValue = value; }
        }

        /// <summary>
        /// Each entry pairs a Language with a text. Nothing here stops two entries from sharing a
        /// Language, and the list stays null until assigned.
        /// </summary>
        public List<eAdvancedVisitHeader> HeaderList
        {
            get { return _HeaderList; }
            set { _HeaderList = value; }
        }

        public string ValueList
        {
            get { return _ValueList; }
            set { _ValueList = value; }
        }

        public bool IsRequiredField
        {
            get { return _isRequiredField; }
            set { _isRequiredField = value; }
        }

        public string KeyCode
        {
            get { return _KeyCode; }
            set { _KeyCode = value; }
        }
    }
}
