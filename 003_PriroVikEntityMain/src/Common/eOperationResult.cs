/*
 * Reports the outcome of an operation: a success flag, a header, a message, a process name, an
 * optional payload object, and a separate warning flag with its own text. The two typed
 * constructors first call Init to clear all flags and texts, then set IsSucceeded from the result
 * type. The parameterless constructor skips Init, so its strings start null.
 */
namespace PriroVik.EntityMain.Common
{
    public class eOperationResult
    {
        public eOperationResult() { }

        private void Init()
        {
            IsSucceeded = false;
            IsWarning = false;
            Header = "";
            Message = "";
            WarningMessage = "";
        }

        public eOperationResult(eOperationResultType OperationResultType, string ProcessName, string Message)
        {
            Init();
            // Any result type other than Succeeded or Failed falls to the default branch and keeps
            // the false IsSucceeded set by Init.
            switch (OperationResultType)
            {
                case eOperationResultType.Succeeded:
                    IsSucceeded = true;
                    break;
                case eOperationResultType.Failed:
                    IsSucceeded = false;
                    break;
                default:
                    break;
            }
            // This overload never sets Header, so Header stays the empty string from Init. The
            // two-argument overload sets Header instead but leaves ProcessName null.
            this.ProcessName = ProcessName;
            this.Message = Message;
        }

        public eOperationResult(eOperationResultType OperationResultType, string Message)
        {
            Init();
            switch (OperationResultType)
            {
                case eOperationResultType.Succeeded:
                    IsSucceeded = true;
                    // The header text is chosen per result type; through the default branch,
                    // Header stays empty.
                    Header = "Bildiri !";
                    break;
                case eOperationResultType.Failed:
                    IsSucceeded = false;
                    Header = "Hata !";
                    break;
                default:
                    break;
            }
            this.Message = Message;
        }

        private bool _IsSucceeded;
        public bool IsSucceeded
        {
            get { return _IsSucceeded; }
            set { _IsSucceeded = value; }
        }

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
        /// No constructor sets ReturnData, so it stays null until a caller stores a payload. Its
        /// type is object, so readers must cast it.
        /// </summary>
        private object _ReturnData;
        public object ReturnData
        {
            get { return _ReturnData; }
            set { _ReturnData = value; }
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
