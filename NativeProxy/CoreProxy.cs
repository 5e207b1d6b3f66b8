/*
 * Wraps native driver calls in managed methods. Each bool-returning method passes its arguments
 * straight through, converting IntPtr values to raw pointers, and reports success only when the
 * native result equals 1. The two size getters return fixed constants. ConvertGuid turns a managed
 * Guid into a braced string, copies it into a BSTR, parses it into a native GUID the caller
 * supplies, and then frees the BSTR.
 */
using System;
using System.Runtime.InteropServices;

namespace NativeProxy
{
    public class CoreProxy
    {
        #region Driver related

        [return: MarshalAs(UnmanagedType.U1)]
        public bool OpenDriverHandle()
        {
            // Only a native result of exactly 1 maps to true. Any other value, such as 0 or 2,
            // yields false.
            return (Module1.OpenDriverHandle() == 1);
        }

        public void CloseDriverHandle()
        {
            Module1.CloseDriverHandle();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool StoreWorkstations()
        {
            return (Module1.StoreWorkstations() == 1);
        }

        public int GetDeviceDescriptorSize()
        {
            return (272);
        }

        public int GetMaxStringSize()
        {
            return (128);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RegisterNotificationEvent(IntPtr hEvent, uint flags)
        {
            return (Module1.RegisterNotificationEvent(hEvent.ToPointer(), flags) == 1);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ResetDevicesFlags(uint flags)
        {
            return (Module1.ResetDevicesFlags(flags) == 1);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ResetWorkstations()
        {
            return (Module1.ResetWorkstations() == 1);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetActiveConsoleProcesses(IntPtr pBuffer, uint size)
        {
            // The buffer pointer and its size go through unchanged, so the caller must keep
            // pBuffer valid for at least size bytes during the call.
            return (Module1.SetActiveConsoleProcesses(pBuffer.ToPointer(), size) == 1);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetDriverConfig(ulong flags)
        {
            return (Module1.SetDriverConfig(flags) == 1);
        }

        #endregion Driver related

        #region Core logic

        // Translate the '.NET world' Guid back into a native Guid 

        private unsafe _GUID* ConvertGuid(_GUID* h, System.Guid id)
        {
            // Convert the managed code GUID into a native GUID

            var bracedId = String.Format("{{{0}}}", id);
            // The default Guid format has 36 characters. The braces make 38, which is the braced
            // form that CLSIDFromString parses.
            var bstr = Marshal.StringToBSTR(bracedId);

            char* pwStr = (char*)bstr.ToPointer();

            // The parsed value is written into the caller-supplied h, which is also the method's
            // return value.
            Module1.CLSIDFromString(pwStr, h);

            // The BSTR is freed only after parsing, because pwStr points into its memory.
            Marshal.FreeBSTR(bstr);

            return (h);
        }

        #endregion Core logic
    }
}
