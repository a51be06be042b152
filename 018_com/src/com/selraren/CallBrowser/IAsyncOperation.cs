/*
 * Declares a COM interop interface for setting asynchronous mode and signalling an operation's
 * start and end.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
    /// <summary>
    /// The Guid must match the native interface ID. With an IUnknown layout, methods map to vtable
    /// slots in declaration order, so they must not be reordered.
    /// </summary>
    [ComImport, Guid("3D8B0590-F691-11d2-8EA9-006097DF5BD4"),
    InterfaceType (ComInterfaceType.InterfaceIsIUnknown)]
    interface IAsyncOperation {
	    void SetAsyncMode ([In] int fDoOpAsync);
	    void GetAsyncMode (out int pfIsOpAsync);
	    void StartOperation ([In] IBindCtx pbcReserved);
	    void InOperation (out int pfInAsyncOp);
	    void EndOperation ([In] int hResult, [In] IBindCtx pbcReserved, [In] uint dwEffects);
    }
}
