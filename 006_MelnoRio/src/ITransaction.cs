/*
 * Imported COM interface, bound by its GUID, through which a caller votes to abort or complete a
 * transaction by dispatch ID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MelnoRio
{
    [Guid("29EF7D8B-5A30-49BB-928F-2A5C3A2D99DA"), ComImport, TypeLibType((short) 4160)]
    public interface ITransaction
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void SetAbort();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void SetComplete();
    }
}
