// Stand-in for the native module whose exports talk to the driver, a device these machines
// lack, and for the system's CLSIDFromString. It only keeps whether the driver handle is open.
using System;

namespace NativeProxy
{
    internal unsafe struct _GUID
    {
        public uint Data1;
        public ushort Data2;
        public ushort Data3;
        public fixed byte Data4[8];
    }

    internal static unsafe class Module1
    {
        private static bool open;

        public static int OpenDriverHandle()
        {
            open = true;
            return (1);
        }

        public static void CloseDriverHandle()
        {
            open = false;
        }

        public static int StoreWorkstations()
        {
            return (open ? 1 : 0);
        }

        public static int ResetWorkstations()
        {
            return (open ? 1 : 0);
        }

        public static int RegisterNotificationEvent(void* hEvent, uint flags)
        {
            return (open && hEvent != null ? 1 : 0);
        }

        public static int ResetDevicesFlags(uint flags)
        {
            return (open ? 1 : 0);
        }

        public static int SetActiveConsoleProcesses(void* pBuffer, uint size)
        {
            return (open && pBuffer != null ? 1 : 0);
        }

        public static int SetDriverConfig(ulong flags)
        {
            return (open ? 1 : 0);
        }

        public static int CLSIDFromString(char* lpsz, _GUID* pclsid)
        {
            // Guid has the same 16-byte layout as the native GUID.
            *(Guid*)pclsid = Guid.Parse(new string(lpsz));
            return (0);
        }
    }
}
