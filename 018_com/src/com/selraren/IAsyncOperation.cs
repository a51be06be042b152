/*
 * Declares an IUnknown-based COM interface through which a data transfer can be switched into
 * asynchronous mode and bracketed by start and end calls. The method order must match the native
 * vtable slots.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace com.selraren
{
    [ComImport]
    [Guid("3D8B0590-F691-11d2-8EA9-006097DF5BD4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IAsyncOperation
    {
        /// <summary>
        /// Int flags carry BOOL values, where nonzero means true.
        /// </summary>
        void SetAsyncMode(
            [In]    int fDoOpAsync);

        void GetAsyncMode(
            out int pfIsOpAsync);

        void StartOperation(
            [In]    System.Runtime.InteropServices.ComTypes.IBindCtx pbcReserved);

        void InOperation(
            out int pfInAsyncOp);

        void EndOperation(
            [In]    int hResult,
            [In]    System.Runtime.InteropServices.ComTypes.IBindCtx pbcReserved,
            [In]    UInt32 dwEffects);
    }


}
