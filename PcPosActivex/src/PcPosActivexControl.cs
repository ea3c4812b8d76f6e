/*
 * Exposes a COM-visible control that wraps a PcPosBusiness object for card-terminal operations and
 * a PcPosDiscovery object for finding devices. NewPcPos must run before any property or method
 * that reads _pcPos, because it creates that object and subscribes the private handlers to its
 * result events. Async methods hand the request to _pcPos; when a result arrives, the matching
 * handler copies the library's result into PcPosTransactionResult, PcPosCardInfo or PcPosLogResult
 * and raises the corresponding public event, while Sync methods return the same mapping directly.
 * Exceptions are appended to the file at LogPath: Sync methods rethrow them, Async methods and
 * handlers absorb them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using PcPosDll;
using PcPosActivex.Interfaces;
using System.IO;


namespace PcPosActivex
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients see only IPcPosActivex as the default interface,
    /// and ComSourceInterfaces publishes the members of IComEvents as connection-point events; the
    /// Guid and ProgId are the registration identity, so changing them breaks existing
    /// registrations.
    /// </summary>
    [ComVisible(true)]
    [Guid("24AF1275-4E31-4F79-AD99-80AD5945066A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("PcPosActivex.PcPosActivexControl")]
    [ComDefaultInterface(typeof(IPcPosActivex))]
    [ComSourceInterfaces(typeof(IComEvents))]
    public class PcPosActivexControl : IPcPosActivex, IObjectSafety
    {

        /// <summary>
        /// Null until NewPcPos runs; every forwarding property and method dereferences it, so
        /// calling them first throws NullReferenceException, which only some callers catch.
        /// </summary>
        private PcPosBusiness _pcPos;
        /// <summary>
        /// Replaced by a new instance on every PcPosSearchPos call, and only the newest instance is
        /// held here.
        /// </summary>
        private PcPosDiscovery _pcPosSearch;
        /// <summary>
        /// Full path of the log file that every catch block appends to; its parent folder is
        /// created by the constructor and again by NewPcPos.
        /// </summary>
        public string LogPath { get; set; }

        /// <summary>
        /// Shared by the four transaction events (sale, bill payment, and the two inquiry kinds),
        /// which all carry the same PcPosTransactionResult shape.
        /// </summary>
        public delegate void PcPosResultEvent(PcPosTransactionResult pResult);

        [ComVisible(false)]
        public delegate void PcPosCardInfoResultEvent(PcPosCardInfo pCardInfo);

        [ComVisible(false)]
        public delegate void PcPosLogResultEvent(PcPosLogResult pLogs);

        /// <summary>
        /// Discovery results reach subscribers as a JSON string rather than a typed list, which
        /// keeps the payload a plain string for COM clients.
        /// </summary>
        public delegate void PcPosDiscoveryEvent(String serialize);


        public event PcPosResultEvent OnSaleResultEvent;

        public event PcPosResultEvent OnBillPaymentResultEvent;

        public event PcPosResultEvent OnInquiriedIdentifiedResultEvent;

        public event PcPosResultEvent OnGovernmentInquiriedIdentifiedResultEvent;

        public event PcPosLogResultEvent OnLogResultEvent;

        public event PcPosDiscoveryEvent OnPosDiscoveryEvent;

        public event PcPosCardInfoResultEvent OnCardInfoResultEvent;

        /// <summary>
        /// Sets up only the data directory and the log folder; the terminal object itself is
        /// created later by NewPcPos.
        /// </summary>
        public PcPosActivexControl()
        {
            // Any |DataDirectory| token in a connection string used in this AppDomain will resolve
            // to the roaming application-data folder.
            AppDomain.CurrentDomain.SetData("DataDirectory",
                                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

            LogPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Sadad\PcPos\Log\PcPosActivexLog.Dat";
            // Appending "\..\" to the file path makes the check and the creation apply to the Log
            // folder that holds the file, not to the file name itself; CreateDirectory also builds
            // any missing parent folders.
            if (!Directory.Exists(LogPath + @"\..\"))
            {
                Directory.CreateDirectory(LogPath + @"\..\");
            }


        }

        #region [PcPos Events]

        [ComVisible(false)]
        private void OnPosDiscovery(object sender, IEnumerable<PosDevice> pcPosDeviceList)
        {
            try
            {
                // Serializes the whole device list as one JSON array; an empty list becomes "[]".
                var serialize = JsonConvert.SerializeObject(pcPosDeviceList);
                if (OnPosDiscoveryEvent != null)
                    OnPosDiscoveryEvent(new string(serialize.ToCharArray()));
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }

            }
        }


        /// <summary>
        /// Not marked ComVisible(false) like the other handlers, but it is private, so COM never
        /// sees it.
        /// </summary>
        private void OnCardInfoResult(Object sender, PosCardInfoResult e)
        {
            try
            {
                // Copies only the three card-info fields from the library's event args.
                var result = new PcPosCardInfo()
                {
                    CardInfo = e.CardInfo,
                    TerminalId = e.TerminalId,
                    PcPosStatusCode = e.PcPosStatusCode
                };
                if (OnCardInfoResultEvent != null)
                    OnCardInfoResultEvent(result);
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
                // After logging, the catch builds the same three-field result again and raises the
                // event a second time, so subscribers still receive the card info.
                var result = new PcPosCardInfo()
                {
                    CardInfo = e.CardInfo,
                    TerminalId = e.TerminalId,
                    PcPosStatusCode = e.PcPosStatusCode
                };
                if (OnCardInfoResultEvent != null)
                    OnCardInfoResultEvent(result);
            }

        }

        [ComVisible(false)]
        private void OnSaleResult(object sender, PosResult e)
        {
            try
            {
                // Int64.Parse followed by ToString strips leading zeros, e.g. "000000120000"
                // becomes "120000"; an empty, null or non-numeric amount throws and sends control
                // to the catch, so no event is raised.
                var result = new PcPosTransactionResult()
                {
                    ProcessingCode = e.ProccessingCode,
                    Amount = Int64.Parse(e.Amount).ToString(),
                    ApprovalCode = e.ApprovalCode,
                    CardNo = e.CardNo,
                    MerchantId = e.Merchant,
                    OptionalField = e.OptionalField,
                    PcPosStatusCode = e.PcPosStatusCode,
                    ResponseCode = e.ResponseCode,
                    Rrn = e.Rrn,
                    TerminalId = e.TerminalId,
                    TransactionNo = e.TransactionNo,
                    TransactionDate = e.TransactionDate,
                    TransactionTime = e.TransactionTime
                };
                if (OnSaleResultEvent != null)
                    OnSaleResultEvent(result);
                // Runs only after subscribers return without throwing; if building the result or a
                // handler throws, the catch runs and the eight fields keep their values.
                ResetFields();
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }
        }

        /// <summary>
        /// Clears the eight private Field properties on _pcPos to empty strings after a transaction
        /// result has been delivered, so values set for one transaction are not carried into the
        /// next.
        /// </summary>
        private void ResetFields()
        {
            Field1 = "";
            Field2 = "";
            Field3 = "";
            Field4 = "";
            Field5 = "";
            Field6 = "";
            Field7 = "";
            Field8 = "";
        }
        [ComVisible(false)]
        private void OnBillPaymentResult(object sender, PosResult e)
        {
            try
            {
                // Same mapping and amount normalization as the sale handler; the result goes to
                // the bill-payment event instead.
                var result = new PcPosTransactionResult()
                {
                    ProcessingCode = e.ProccessingCode,
                    Amount = Int64.Parse(e.Amount).ToString(),
                    ApprovalCode = e.ApprovalCode,
                    CardNo = e.CardNo,
                    MerchantId = e.Merchant,
                    OptionalField = e.OptionalField,
                    PcPosStatusCode = e.PcPosStatusCode,
                    ResponseCode = e.ResponseCode,
                    Rrn = e.Rrn,
                    TerminalId = e.TerminalId,
                    TransactionNo = e.TransactionNo,
                    TransactionDate = e.TransactionDate,
                    TransactionTime = e.TransactionTime
                };
                if (OnBillPaymentResultEvent != null)
                    OnBillPaymentResultEvent(result);
                ResetFields();
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }
        }
        [ComVisible(false)]
        private void OnInquiriedIdentifiedResult(object sender, PosResult e)
        {
            try
            {
                // Same mapping as the sale handler, raised on the inquiry event; note the library
                // event is named OnInquiriedIdentifiedSaleResult.
                var result = new PcPosTransactionResult()
               {
                   ProcessingCode = e.ProccessingCode,
                   Amount = Int64.Parse(e.Amount).ToString(),
                   ApprovalCode = e.ApprovalCode,
                   CardNo = e.CardNo,
                   MerchantId = e.Merchant,
                   OptionalField = e.OptionalField,
                   PcPosStatusCode = e.PcPosStatusCode,
                   ResponseCode = e.ResponseCode,
                   Rrn = e.Rrn,
                   TerminalId = e.TerminalId,
                   TransactionNo = e.TransactionNo,
                   TransactionDate = e.TransactionDate,
                   TransactionTime = e.TransactionTime
               };
                if (OnInquiriedIdentifiedResultEvent != null)
                    OnInquiriedIdentifiedResultEvent(result);
                ResetFields();
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }
        }
        [ComVisible(false)]
        private void OnGovernmentInquiriedIdentifiedResult(object sender, PosResult e)
        {
            try
            {
                // Fed by the library's OnOrganizationInquiriedIdentifiedSaleResult event and
                // re-published under the Government name.
                var result = new PcPosTransactionResult()
               {
                   ProcessingCode = e.ProccessingCode,
                   Amount = Int64.Parse(e.Amount).ToString(),
                   ApprovalCode = e.ApprovalCode,
                   CardNo = e.CardNo,
                   MerchantId = e.Merchant,
                   OptionalField = e.OptionalField,
                   PcPosStatusCode = e.PcPosStatusCode,
                   ResponseCode = e.ResponseCode,
                   Rrn = e.Rrn,
                   TerminalId = e.TerminalId,
                   TransactionNo = e.TransactionNo,
                   TransactionDate = e.TransactionDate,
                   TransactionTime = e.TransactionTime
               };
                if (OnGovernmentInquiriedIdentifiedResultEvent != null)
                    OnGovernmentInquiriedIdentifiedResultEvent(result);
                ResetFields();
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }
        }
        private void OnLogResult(object sender, PosLogsResult e)
        {
            try
            {
                // Converts every log item, stripping leading zeros from each amount; one
                // unparsable amount aborts the whole conversion and sends control to the catch.
                var result = new PcPosLogResult(e.Items.ConvertAll(l => new PcPosLog()
                {
                    Amount = Int64.Parse(l.Amount).ToString(),
                    CardNo = l.CardNo,
                    ResponseCode = l.ResponseCode,
                    Rrn = l.Rrn,
                    TransactionNo = l.TransactionNo,
                    TransactionDate = l.TransactionDate,
                    TransactionTime = l.TransactionTime,
                    TransactionType = l.TransactionType
                }).ToArray()) { PcPosStatusCode = e.PcPosStatusCode };
                if (OnLogResultEvent != null)
                    OnLogResultEvent(result);
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
                // Fallback result holds a single empty PcPosLog plus the original status code, so
                // subscribers still get a callback when conversion fails.
                var result = new PcPosLogResult(new[] { new PcPosLog() }) { PcPosStatusCode = e.PcPosStatusCode };
                if (OnLogResultEvent != null)
                    OnLogResultEvent(result);
            }
        }

        #endregion

        #region [PcPos Fields]

        /// <summary>
        /// Internal and private forwarding properties such as this one are not part of the COM
        /// interface and are reachable only from inside this assembly or class.
        /// </summary>
        internal string Psp
        {
            get { return _pcPos.Psp; }
            set { _pcPos.Psp = value; }
        }

        public string ComPortName
        {
            get { return _pcPos.ComPortName; }
            set { _pcPos.ComPortName = value; }
        }
        public int ConnectionType
        {
            // Maps the library enum to integers for COM: Com reads as 0 and any other connection
            // type reads as 1.
            get { return _pcPos.ConnectionType == PcPosConnectionType.Com ? 0 : 1; }
            set
            {
                // Only 0 (Com) and 1 (Tcpip) change the setting; any other integer is ignored and
                // the previous connection type stays.
                if (value == 0)
                {
                    _pcPos.ConnectionType = PcPosConnectionType.Com;
                    return;
                }
                if (value == 1)
                {
                    _pcPos.ConnectionType = PcPosConnectionType.Tcpip;
                }
            }
        }

        public string Ip
        {
            get { return _pcPos.Ip; }
            set { _pcPos.Ip = value; }
        }

        public int Port
        {
            get { return _pcPos.Port; }
            set { _pcPos.Port = value; }
        }

        public string SerialNo
        {
            get { return _pcPos.SerialNo; }
            set { _pcPos.SerialNo = value; }
        }

        /// <summary>
        /// Exposes the library's int array as a comma-separated string, e.g. {3000,4000,5000} reads
        /// as "3000,4000,5000".
        /// </summary>
        public string RetryTimeOut
        {
            get
            {
                try
                {
                    // Array.ConvertAll throws on a null array, which is what sends control to the
                    // default below.
                    return String.Join(",", Array.ConvertAll(_pcPos.RetryTimeOut, IntArrayToStringArray));
                }
                catch (Exception)
                {
                    // Unlike ResponseTimeout, this getter returns the default without writing to
                    // the log.
                    return "5000,5000,5000";
                }
            }
            set
            {
                try
                {
                    // Split keeps empty entries and ArrayStringToIntArray turns them into 0, e.g.
                    // "3000,,x" becomes {3000,0,0}; the entry count is whatever the caller passes.
                    var val = value.Split(',');
                    _pcPos.RetryTimeOut = Array.ConvertAll(val, ArrayStringToIntArray);
                }
                catch (Exception ex)
                {
                    using (var w = File.AppendText(LogPath))
                    {
                        Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                    }
                    // A null value makes Split throw, which lands here and installs three 5000 ms
                    // entries.
                    _pcPos.RetryTimeOut = new[] { 5000, 5000, 5000 };
                }
            }
        }

        public string ResponseTimeout
        {
            get
            {
                try
                {
                    // Same comma-joined format as RetryTimeOut; the default here differs only in
                    // its first entry.
                    return String.Join(",", Array.ConvertAll(_pcPos.ResponseTimeout, IntArrayToStringArray));
                }
                catch (Exception ex)
                {

                    using (var w = File.AppendText(LogPath))
                    {
                        Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                    }
                    return "180000,5000,5000";
                }
            }
            set
            {
                try
                {
                    // Parsed the same way as RetryTimeOut, so "120000, 5000" becomes {120000,5000}
                    // because Trim removes the space.
                    var val = value.Split(',');
                    _pcPos.ResponseTimeout = Array.ConvertAll(val, ArrayStringToIntArray);
                }
                catch (Exception ex)
                {

                    using (var w = File.AppendText(LogPath))
                    {
                        Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                    }
                    // Fallback used when value is null or the assignment throws.
                    _pcPos.ResponseTimeout = new[] { 180000, 5000, 5000 };
                }
            }
        }

        public string Amount
        {
            get { return _pcPos.Amount; }
            set { _pcPos.Amount = value; }
        }

        /// <summary>
        /// Private, so COM clients cannot set the processing code through this control.
        /// </summary>
        private string ProccesingCode
        {
            get { return _pcPos.ProccesingCode; }
            set { _pcPos.ProccesingCode = value; }
        }

        public string InvoiceNumber
        {
            get { return _pcPos.InvoiceNumber; }
            set { _pcPos.InvoiceNumber = value; }
        }

        public string FunctionCode
        {
            get { return _pcPos.FunctionCode; }
            set { _pcPos.FunctionCode = value; }
        }
        private string MessageType
        {
            get { return _pcPos.MessageType; }
            set { _pcPos.MessageType = value; }
        }

        private string Field1
        {
            get { return _pcPos.Field1; }
            set { _pcPos.Field1 = value; }
        }

        private string Field2
        {
            get { return _pcPos.Field2; }
            set { _pcPos.Field2 = value; }
        }

        private string Field3
        {
            get { return _pcPos.Field3; }
            set { _pcPos.Field3 = value; }
        }

        private string Field4
        {
            get { return _pcPos.Field4; }
            set { _pcPos.Field4 = value; }
        }

        private string Field5
        {
            get { return _pcPos.Field5; }
            set { _pcPos.Field5 = value; }
        }

        private string Field6
        {
            get { return _pcPos.Field6; }
            set { _pcPos.Field6 = value; }
        }

        private string Field7
        {
            get { return _pcPos.Field7; }
            set { _pcPos.Field7 = value; }
        }

        private string Field8
        {
            get { return _pcPos.Field8; }
            set { _pcPos.Field8 = value; }
        }

        /// <summary>
        /// Static on PcPosBusiness, so it can be read before NewPcPos has created _pcPos.
        /// </summary>
        public string PcPosDllVersion
        {
            get { return PcPosBusiness.PcPosDllVersion; }
        }

        #endregion

        #region [PcPos Methods]

        /// <summary>
        /// Passes the library's bool straight back; unlike the multi-merchant setters, exceptions
        /// are not caught here.
        /// </summary>
        public bool SetSaleId(string saleId)
        {
            return _pcPos.SetSaleId(saleId);
        }

        public bool SetCardInfo(string cardInfo)
        {
            return _pcPos.SetCardInfo(cardInfo);
        }

        /// <summary>
        /// No return value and no exception handling, so failures surface to the COM caller.
        /// </summary>
        public void SetBillInfo(string billId, string payId)
        {
            _pcPos.SetBillInfo(billId, payId);
        }

        /// <summary>
        /// Expects "index:value" pairs separated by commas, e.g. "1:50000,2:30000" yields two
        /// entries with Index 1 and 2 and Values "50000" and "30000".
        /// </summary>
        public bool SetMultiMerchantsData(string multiMerchantValue, int multiMerchantMode)
        {
            try
            {
                var values = multiMerchantValue.Split(',');
                var multiMerchants = new List<MultiMerchantPosDevider>();
                foreach (var item in values)
                {
                    // An entry without a colon throws IndexOutOfRangeException and a non-integer
                    // index throws FormatException; either aborts the whole call and returns
                    // false.
                    var multiMerchant = new MultiMerchantPosDevider
                    {
                        Index = int.Parse(item.Split(':')[0]),
                        Value = item.Split(':')[1]
                    };
                    multiMerchants.Add(multiMerchant);
                }
                // The integer mode is cast to MultiMerchantMode without a range check, so an
                // undefined number is passed through as is.
                return _pcPos.SetMultiMerchantsData(multiMerchants, (MultiMerchantMode)multiMerchantMode);
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
                return false;
            }
        }

        /// <summary>
        /// Same comma and colon format as the other overload, but the part before the colon is kept
        /// as a string Iban instead of being parsed as an index, e.g. "IR01:500".
        /// </summary>
        public bool SetMultiMerchantsData(string terminalId, string merchantId, string multiMerchantValue, int multiMerchantMode)
        {
            try
            {
                var values = multiMerchantValue.Split(',');
                var multiMerchants = new List<MultiMerchantPosDeviderEx>();
                foreach (var item in values)
                {
                    var multiMerchant = new MultiMerchantPosDeviderEx
                    {
                        Iban = item.Split(':')[0],
                        Value = item.Split(':')[1]
                    };
                    multiMerchants.Add(multiMerchant);
                }
                return _pcPos.SetMultiMerchantsData(terminalId, merchantId, multiMerchants, (MultiMerchantMode)multiMerchantMode);
            }
            catch (Exception ex)
            {

                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
                return false;
            }
        }

        /// <summary>
        /// Forwards directly with no exception handling.
        /// </summary>
        public void AbortOperation()
        {
            _pcPos.AbortPcPosOperation();
        }

        /// <summary>
        /// Blocks on the library call and returns its three card fields; errors are logged and
        /// rethrown to the caller.
        /// </summary>
        public PcPosCardInfo SyncCardInfo()
        {
            try
            {
                var result = _pcPos.SyncCardInfo();
                return new PcPosCardInfo
                 {
                     CardInfo = result.CardInfo,
                     TerminalId = result.TerminalId,
                     PcPosStatusCode = result.PcPosStatusCode
                 };
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
                throw;
            }
        }

        /// <summary>
        /// Results arrive later through OnCardInfoResult and OnCardInfoResultEvent; a failure to
        /// start is only logged.
        /// </summary>
        public void AsyncCardInfo()
        {
            try
            {
                _pcPos.AsyncCardInfo();
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }
        }

        /// <summary>
        /// Start and stop are forwarded as separate calls; any card info that arrives in between is
        /// delivered by the library's OnCardInfoResult event.
        /// </summary>
        public void StartGettingCardInfo()
        {
            try
            {
                _pcPos.StartGettingCardInfo();
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }
        }

        public void StopGettingCardInfo()
        {
            try
            {
                _pcPos.StopGettingCardInfo();
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }
        }
        public PcPosTransactionResult SyncSaleTransaction()
        {
            try
            {
                var result = _pcPos.SyncSaleTransaction();
                // Uses the same mapping as OnSaleResult, but unlike the handler it does not call
                // ResetFields afterwards.
                return new PcPosTransactionResult
                {
                    ProcessingCode = result.ProccessingCode,
                    Amount = Int64.Parse(result.Amount).ToString(),
                    ApprovalCode = result.ApprovalCode,
                    CardNo = result.CardNo,
                    MerchantId = result.Merchant,
                    OptionalField = result.OptionalField,
                    PcPosStatusCode = result.PcPosStatusCode,
                    ResponseCode = result.ResponseCode,
                    Rrn = result.Rrn,
                    TerminalId = result.TerminalId,
                    TransactionNo = result.TransactionNo,
                    TransactionDate = result.TransactionDate,
                    TransactionTime = result.TransactionTime
                };
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
                // throw; rethrows the original exception with its stack trace after logging.
                throw;
            }

        }

        /// <summary>
        /// The outcome comes back through OnSaleResult, which raises OnSaleResultEvent and then
        /// clears the fields.
        /// </summary>
        public void AsyncSaleTransaction()
        {
            try
            {
                _pcPos.AsyncSaleTransaction();
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }

        }

        public PcPosTransactionResult SyncBillPaymentTransaction()
        {
            try
            {
                var result = _pcPos.SyncBillPaymentTransaction();
                return new PcPosTransactionResult
                {
                    ProcessingCode = result.ProccessingCode,
                    Amount = Int64.Parse(result.Amount).ToString(),
                    ApprovalCode = result.ApprovalCode,
                    CardNo = result.CardNo,
                    MerchantId = result.Merchant,
                    OptionalField = result.OptionalField,
                    PcPosStatusCode = result.PcPosStatusCode,
                    ResponseCode = result.ResponseCode,
                    Rrn = result.Rrn,
                    TerminalId = result.TerminalId,
                    TransactionNo = result.TransactionNo,
                    TransactionDate = result.TransactionDate,
                    TransactionTime = result.TransactionTime
                };
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
                throw;
            }
        }

        public void AsyncBillPaymentTransaction()
        {
            try
            {
                _pcPos.AsyncBillPaymentTransaction();
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }
        }

        public PcPosTransactionResult SyncInquiriedIdentifiedTransaction()
        {
            try
            {
                var result = _pcPos.SyncInquiriedIdentifiedTransaction();
                return new PcPosTransactionResult
                {
                    ProcessingCode = result.ProccessingCode,
                    Amount = Int64.Parse(result.Amount).ToString(),
                    ApprovalCode = result.ApprovalCode,
                    CardNo = result.CardNo,
                    MerchantId = result.Merchant,
                    OptionalField = result.OptionalField,
                    PcPosStatusCode = result.PcPosStatusCode,
                    ResponseCode = result.ResponseCode,
                    Rrn = result.Rrn,
                    TerminalId = result.TerminalId,
                    TransactionNo = result.TransactionNo,
                    TransactionDate = result.TransactionDate,
                    TransactionTime = result.TransactionTime
                };
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
                throw;
            }

        }

        public void AsyncInquiriedIdentifiedTransaction()
        {
            try
            {
                _pcPos.AsyncInquiriedIdentifiedTransaction();
            }
            catch (Exception ex)
            {

                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }
        }

        public PcPosTransactionResult SyncGovernmentInquiriedIdentifiedTransaction()
        {
            try
            {
                var result = _pcPos.SyncGovernmentInquiriedIdentifiedTransaction();
                return new PcPosTransactionResult
                {
                    ProcessingCode = result.ProccessingCode,
                    Amount = Int64.Parse(result.Amount).ToString(),
                    ApprovalCode = result.ApprovalCode,
                    CardNo = result.CardNo,
                    MerchantId = result.Merchant,
                    OptionalField = result.OptionalField,
                    PcPosStatusCode = result.PcPosStatusCode,
                    ResponseCode = result.ResponseCode,
                    Rrn = result.Rrn,
                    TerminalId = result.TerminalId,
                    TransactionNo = result.TransactionNo,
                    TransactionDate = result.TransactionDate,
                    TransactionTime = result.TransactionTime
                };
            }
            catch (Exception ex)
            {

                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
                throw;
            }
        }

        public void AsyncGovernmentInquiriedIdentifiedTransaction()
        {
            try
            {
                _pcPos.AsyncGovernmentInquiriedIdentifiedTransaction();
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }
        }

        /// <summary>
        /// Sets the count and type on _pcPos before the blocking call, so these values remain on
        /// the object for later calls.
        /// </summary>
        public PcPosLogResult SyncLastTransactions(int count, int type)
        {            
            try
            {
                _pcPos.LastTransactionCount = count.ToString();
                // Enum.GetName returns null for an integer with no matching member, so an
                // undefined type falls back to LogTransactionType.PcPos.
                var name = Enum.GetName(typeof(LogTransactionType), type);
                if (string.IsNullOrEmpty(name))
                {
                    name = LogTransactionType.PcPos.ToString();
                }
                // Parsing the name back gives the enum value; a defined input such as a member's
                // own number round-trips to that same member.
                _pcPos.LastTransactionType = (LogTransactionType)Enum.Parse(typeof(LogTransactionType), name, true);
                var result = _pcPos.SyncLastTransactions();
                // Uses the same conversion as OnLogResult, but here a bad amount is logged and
                // rethrown instead of replaced by a placeholder entry.
                return new PcPosLogResult(result.Items.ConvertAll(l => new PcPosLog()
                {
                    Amount = Int64.Parse(l.Amount).ToString(),
                    CardNo = l.CardNo,
                    ResponseCode = l.ResponseCode,
                    Rrn = l.Rrn,
                    TransactionNo = l.TransactionNo,
                    TransactionDate = l.TransactionDate,
                    TransactionTime = l.TransactionTime,
                    TransactionType = l.TransactionType
                }).ToArray()) { PcPosStatusCode = result.PcPosStatusCode };
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
                throw;
            }
        }
        public void AsyncLastTransactions(int count, int type)
        {
            try
            {
                // Same count and type handling as SyncLastTransactions; the result is delivered
                // through OnLogResult.
                _pcPos.LastTransactionCount = count.ToString();
                var name = Enum.GetName(typeof(LogTransactionType), type);
                if (string.IsNullOrEmpty(name))
                {
                    name = LogTransactionType.PcPos.ToString();
                }
                _pcPos.LastTransactionType = (LogTransactionType)Enum.Parse(typeof(LogTransactionType), name, true);
                _pcPos.AsyncLastTransactions();
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }
        }

        /// <summary>
        /// Zero means use a default: port 0 becomes 100 and timeout 0 becomes 1000, e.g. (0, 0)
        /// searches with (100, 1000).
        /// </summary>
        public void PcPosSearchPos(int port, int timeout)
        {
            try
            {


                // A fresh discovery object is created and subscribed on each call, so results from
                // this search go to OnPosDiscovery.
                _pcPosSearch = new PcPosDiscovery();
                _pcPosSearch.OnSearchPcPos += OnPosDiscovery;
                _pcPosSearch.SearchPcPos(port == 0 ? 100 : port, timeout == 0 ? 1000 : timeout);
            }
            catch (Exception ex)
            {
                using (var w = File.AppendText(LogPath))
                {
                    Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                }
            }
        }
        /// <summary>
        /// Must be called before the forwarding members; calling it again replaces _pcPos with a
        /// new instance, and only the new one is subscribed from here.
        /// </summary>
        public void NewPcPos()
        {
            try
            {
                AppDomain.CurrentDomain.SetData("DataDirectory",
                                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

                // Recomputes LogPath to a file in the same Log folder, overriding the value set by
                // the constructor or a COM client.
                LogPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Sadad\PcPos\Log\PcPosActiveLog.Dat";
                if (!Directory.Exists(LogPath + @"\..\"))
                {
                    Directory.CreateDirectory(LogPath + @"\..\");
                }

                // Subscribing the six handlers right after construction is what links the
                // library's results to this control's public events.
                _pcPos = new PcPosBusiness();
                _pcPos.OnSaleResult += OnSaleResult;
                _pcPos.OnBillPaymentResult += OnBillPaymentResult;
                _pcPos.OnInquiriedIdentifiedSaleResult += OnInquiriedIdentifiedResult;
                _pcPos.OnOrganizationInquiriedIdentifiedSaleResult += OnGovernmentInquiriedIdentifiedResult;
                _pcPos.OnLogResult += OnLogResult;
                _pcPos.OnCardInfoResult += OnCardInfoResult;
            }
            catch (Exception ex)
            {
                // The inner try ignores logging failures so the message box is still shown.
                try
                {
                    using (var w = File.AppendText(LogPath))
                    {
                        Utility.LogPcPos("Exception Message : " + ex.Message + "\r" + ex.StackTrace, w);
                    }
                }
                catch
                {
                }
                // Shows a fixed message box to the user and then returns normally, so the COM
                // caller gets no exception.
                MessageBox.Show("انتخاب پورت سریال ارتباطی   مورد نظر الزامیست.");
            }
        }
        /// <summary>
        /// Returns the port names as one comma-separated string, e.g. "COM1,COM3", or an empty
        /// string for an empty list.
        /// </summary>
        public string GetSerialPort()
        {
            return String.Join(",", _pcPos.GetSerialPort().ToArray());
        }

        #endregion

        /// <summary>
        /// Used by the timeout setters: trims each entry and maps anything int.TryParse rejects to
        /// 0, e.g. " 4000 " gives 4000 and "abc" gives 0.
        /// </summary>
        private static int ArrayStringToIntArray(string input)
        {
            int val;
            if (!int.TryParse(input.Trim(), out val))
            {
                return 0;
            }
            return val;
        }

        /// <summary>
        /// Instance method used as the converter for the timeout getters.
        /// </summary>
        private string IntArrayToStringArray(int input)
        {
            return input.ToString();
        }

        /// <summary>
        /// Bit flags for the IObjectSafety calls; values are powers of two so they combine with
        /// bitwise OR.
        /// </summary>
        [Serializable]
        [ComVisible(true), Flags()]
        public enum ObjectSafetyOptions
        {
            InterfacesafeForUntrustedCaller = 1,
            InterfacesafeForUntrustedData = 2,
            InterfaceUsesDispex = 4,
            InterfaceUsesSecurityManager = 8
        }

        /// <summary>
        /// Ignores riid and reports the same options for every interface: 1 | 2 = 3 is written to
        /// both the supported and enabled outputs, and 0 is returned.
        /// </summary>
        public int GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions)
        {
            var result = ObjectSafetyOptions.InterfacesafeForUntrustedCaller | ObjectSafetyOptions.InterfacesafeForUntrustedData;
            pdwSupportedOptions = (int)result;
            pdwEnabledOptions = (int)result;
            return 0;
        }

        /// <summary>
        /// Returns 0 for any requested mask without storing it, so the options reported by
        /// GetInterfaceSafetyOptions never change.
        /// </summary>
        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            return 0;
        }

    }
}
