/*
 * Runs each of the proxy's driver calls once and prints its result. It first opens the handle,
 * then passes an unsignaled event and a buffer holding this process id. Finally it closes the
 * handle and repeats one call to show its result without the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using DevExpress.UserSkins;
using NativeProxy;

Console.WriteLine(String.Join(" ", new MfSkin().SkinInfo1));
var proxy = new CoreProxy();
Console.WriteLine("OpenDriverHandle: " + proxy.OpenDriverHandle());
using (var ev = new ManualResetEvent(false))
{
    // The buffer holds exactly one 4-byte int, which matches the sizeof(int) size passed with it.
    var buffer = Marshal.AllocHGlobal(sizeof(int));
    Marshal.WriteInt32(buffer, Environment.ProcessId);
    Console.WriteLine("StoreWorkstations: " + proxy.StoreWorkstations());
    Console.WriteLine("RegisterNotificationEvent: " + proxy.RegisterNotificationEvent(ev.SafeWaitHandle.DangerousGetHandle(), 1));
    Console.WriteLine("ResetDevicesFlags: " + proxy.ResetDevicesFlags(1));
    Console.WriteLine("SetActiveConsoleProcesses: " + proxy.SetActiveConsoleProcesses(buffer, sizeof(int)));
    Console.WriteLine("SetDriverConfig: " + proxy.SetDriverConfig(1));
    Console.WriteLine("ResetWorkstations: " + proxy.ResetWorkstations());
    Marshal.FreeHGlobal(buffer);
}
proxy.CloseDriverHandle();
Console.WriteLine("StoreWorkstations after CloseDriverHandle: " + proxy.StoreWorkstations());
