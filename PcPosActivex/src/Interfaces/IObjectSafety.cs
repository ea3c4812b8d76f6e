/*
 * Imports the standard COM IObjectSafety interface by its fixed IID, letting a host query and set
 * option bits for each interface of a control.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PcPosActivex.Interfaces
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064")]
    internal interface IObjectSafety
    {
        /// <summary>
        /// PreserveSig hands back the HRESULT as the int result instead of turning failures into
        /// exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions);
    }
}
