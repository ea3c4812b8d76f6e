/*
 * Defines the dual COM interface that scripts and native clients use to drive a payment terminal:
 * they fill in connection and request properties, then call a transaction method. Most request
 * values travel as strings, even Amount and RetryTimeOut. Operations come in pairs: an Async
 * method returns nothing, while its Sync counterpart returns a result object directly, of the same
 * types the IComEvents callbacks carry. Property DispIds start at 0x10000000 and method DispIds at
 * 0x10000200.
 */
using System.Runtime.InteropServices;

namespace PcPosActivex.Interfaces
{

    [ComVisible(true)]

    [Guid("B4C9BF96-A2B5-4B26-8D5F-F988BAD8B827")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPcPosActivex
    {
        [DispId(0x10000000 + 2)]
        string Ip { get; set; }

        [DispId(0x10000000 + 3)]
        int Port { get; set; }

        [DispId(0x10000000 + 6)]
        string RetryTimeOut { get; set; }

        [DispId(0x10000000 + 7)]
        string Amount { get; set; }

        [DispId(0x10000000 + 9)]
        string InvoiceNumber { get; set; }

        [DispId(0x10000000 + 10)]
        string FunctionCode { get; set; }

        [DispId(0x10000000 + 20)]
        string PcPosDllVersion { get; }

        [DispId(0x10000000 + 23)]
        void SetBillInfo(string billId, string payId);

        [DispId(0x10000000 + 28)]
        string ResponseTimeout { get; set; }

        [DispId(0x10000000 + 31)]
        string SerialNo { get; set; }

        [DispId(0x10000000 + 32)]
        string ComPortName{get; set;}

        [DispId(0x10000000 + 33)]
        int ConnectionType { get; set; }

        /// <summary>
        /// The request setters SetSaleId, SetCardInfo and SetMultiMerchantsData report their
        /// outcome as a bool.
        /// </summary>
        [DispId(0x10000200 + 0)]
        bool SetSaleId(string saleId);

        [DispId(0x10000200 + 1)]
        void AsyncBillPaymentTransaction();

        [DispId(0x10000200 + 2)]
        bool SetMultiMerchantsData(string multiMerchantValue, int multiMerchantMode);

        [DispId(0x10000200 + 3)]
        void AbortOperation();
        
        [DispId(0x10000200 + 4)]
        void AsyncSaleTransaction();

        [DispId(0x10000200 + 5)]
        void PcPosSearchPos(int port, int tiemout);

        [DispId(0x10000200 + 6)]
        void NewPcPos();

        [DispId(0x10000200 + 7)]
        string GetSerialPort();

        [DispId(0x10000200 + 8)]
        void AsyncInquiriedIdentifiedTransaction();

        [DispId(0x10000200 + 9)]
        void AsyncGovernmentInquiriedIdentifiedTransaction();

        /// <summary>
        /// AsyncLastTransactions and SyncLastTransactions take the same count and type arguments,
        /// and their result is a PcPosLogResult.
        /// </summary>
        [DispId(0x10000200 + 10)]
        void AsyncLastTransactions(int count, int type);

        [DispId(0x10000200 + 11)]
        bool SetCardInfo(string cardInfo);

        [DispId(0x10000200 + 12)]
        void AsyncCardInfo();

        [DispId(0x10000200 + 13)]
        void StartGettingCardInfo();

        [DispId(0x10000200 + 14)]
        void StopGettingCardInfo();

        /// <summary>
        /// This overloads the two-argument form at 0x10000202; late-bound callers tell the two
        /// apart by DispId, here 0x10000200 + 15 = 0x1000020F.
        /// </summary>
        [DispId(0x10000200 + 15)]
        bool SetMultiMerchantsData(string terminalId, string merchantId, string multiMerchantValue, int multiMerchantMode);

        [DispId(0x10000200 + 16)]
        PcPosCardInfo SyncCardInfo();

        [DispId(0x10000200 + 17)]
        PcPosTransactionResult SyncSaleTransaction();

        [DispId(0x10000200 + 18)]
        PcPosTransactionResult SyncInquiriedIdentifiedTransaction();

        [DispId(0x10000200 + 19)]
        PcPosTransactionResult SyncGovernmentInquiriedIdentifiedTransaction();

        [DispId(0x10000200 + 20)]
        PcPosLogResult SyncLastTransactions(int count, int type);
    }
}
