/*
 * Carries the outcome of a service call: a success flag, header, message and process name, a
 * payload held as object in ReturnData, document references, and a separate warning flag and text.
 * The three constructors fill these differently. The parameterless one presets the document fields
 * and both flags. The two taking an eOperationResultType first reset the text through Init and
 * then derive IsSucceeded from the type.
 */
using DevExpress.Mobile.DataGrid;
using PriroVik.Helper;

namespace PriroVik.Model
{
    /// <summary>
    /// The type parameter T appears in no member; the payload lives in ReturnData, typed object, so
    /// callers cast it themselves.
    /// </summary>
    public class eOperationResult<T>
    {
        /// <summary>
        /// Init is not called here, so Header, Message and ProcessName stay null; only the document
        /// fields and both flags get values.
        /// </summary>
        public eOperationResult()
        {
            this.LogoRecNo = 0;
            this.DocumentNumber = "";
            this.IsWarning = false;
            this.IsSucceeded = false;
        }

        public eOperationResult(eOperationResultType OperationResultType, string ProcessName, string Message)
        {
            // Init runs first so Header and Message are empty strings rather than null before the
            // arguments overwrite them; in this path LogoRecNo stays 0 and DocumentNumber stays
            // null.
            Init();

            // A type matching neither case leaves IsSucceeded false, as Init set it.
            switch (OperationResultType)
            {
                case eOperationResultType.Succeeded:
                    this.IsSucceeded = true;
                    break;
                case eOperationResultType.Failed:
                    this.IsSucceeded = false;
                    break;
            }

            this.ProcessName = ProcessName;
            this.Message = Message;
            this.IsWarning = false;
        }

        public eOperationResult(eOperationResultType OperationResultType, string Message)
        {
            Init();

            // Unlike the three-argument constructor, this one also picks a fixed Header per case
            // and leaves ProcessName null; with a type matching neither case Header stays the
            // empty string from Init.
            switch (OperationResultType)
            {
                case eOperationResultType.Succeeded:
                    this.IsSucceeded = true;
                    this.Header = "Bildiri !";
                    break;
                case eOperationResultType.Failed:
                    this.IsSucceeded = false;
                    this.Header = "Hata !";
                    break;
            }

            this.IsWarning = false;
            this.Message = Message;
        }

        private bool _IsSucceeded;
        public bool IsSucceeded { get { return _IsSucceeded; } set { _IsSucceeded = value; } }



        private string _Header;
        public string Header
        {
            get { return _Header; }
            set { _Header = value; }
        }

        private string _Message;
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        private string _ProcessName;
        public string ProcessName
        {
            get { return _ProcessName; }
            set { _ProcessName = value; }
        }

        /// <summary>
        /// Shared reset for the typed constructors; it does not touch ProcessName, LogoRecNo,
        /// DocumentNumber or the warning fields.
        /// </summary>
        private void Init()
        {
            this.IsSucceeded = false;
            this.Header = "";
            this.Message = "";
        }







        //jenerik
        private object _ReturnData;
        public object ReturnData
        {
            get { return _ReturnData; }
            set { _ReturnData = value; }
        }

        //Eğer fiş kesilmiş bir sipariş üzerinde değişiklik yapılacaksa ilgili alana value set edilir.
        //eğer DocumentStatus - Active olarak gösteriliyorsa; Belge numarası - DocumentNumber
        //Eğer DocumentStatus - Inactive olarak gösteriliyorsa; Geçici belge numarası - TemporaryDocumentNumber
        private string _DocumentNumber;
        public string DocumentNumber
        {
            get { return _DocumentNumber; }
            set { _DocumentNumber = value; }
        }

        //Eğer sipariş kesilmiş ise;
        //DocumentStatus- Active; LogicalRef number 
        //DocumentStatus - Inactive; Logicalref number
        //Eðer belge kesilmiþse logo ref numberý ya da prirovik ref numberý

        private int _LogoRecNo;
        public int LogoRecNo
        {
            get { return _LogoRecNo; }
            set { _LogoRecNo = value; }
        }

        private bool _IsWarning;
        public bool IsWarning
        {
            get { return _IsWarning; }
            set { _IsWarning = value; }
        }

        private string _WarningMessage;
        public string WarningMessage
        {
            get { return _WarningMessage; }
            set { _WarningMessage = value; }
        }
    }

}
