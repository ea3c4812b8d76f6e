/*
 * Declares an IDispatch-only set of callbacks for a COM client. Each one delivers a single result
 * object, such as a transaction, log or card-info result, except discovery, which delivers a
 * string.
 */
using PcPosActivex.Interfaces;
using System.Runtime.InteropServices;

namespace PcPosActivex.Interfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("ECA5DD1D-096E-440c-BA6A-0118D351650B")]
    public interface IComEvents
    {
        [DispId (16)]
        void OnSaleResultEvent(PcPosTransactionResult pResult);
        [DispId (17)]
        void OnBillPaymentResultEvent(PcPosTransactionResult pResult);
        [DispId(18)]
        void OnInquiriedIdentifiedResultEvent(PcPosTransactionResult pResult);
        [DispId(19)]
        void OnGovernmentInquiriedIdentifiedResultEvent(PcPosTransactionResult pResult);
        /// <summary>
        /// This is the only callback whose payload is a bare string rather than a result object.
        /// </summary>
        [DispId(20)]
        void OnPosDiscoveryEvent(string result);
        [DispId(21)]
        void OnLogResultEvent(PcPosLogResult pLogs);
        [DispId(22)]
        void OnCardInfoResultEvent(PcPosCardInfo pCardInfo);
    }
}
