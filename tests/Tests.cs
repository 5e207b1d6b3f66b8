/*
 * Checks that skin info is rebuilt on each read, that every proxy driver call succeeds only
 * between OpenDriverHandle and CloseDriverHandle, and that two buffer sizes are fixed.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using DevExpress.UserSkins;
using NativeProxy;
using Xunit;

public class Tests
{
    [Fact]
    public void SkinInfoIsNewOnEveryCall()
    {
        var skin = new MfSkin();
        // Changing the returned array must not reach the next read, so each access to SkinInfo1
        // has to yield a new array.
        skin.SkinInfo1[0] = "changed";
        Assert.Equal(new[] { "MiniFrame", "miniframe." }, skin.SkinInfo1);
    }

    [Fact]
    public void DriverCallsSucceedOnlyWhileTheHandleIsOpen()
    {
        var proxy = new CoreProxy();
        using (var ev = new ManualResetEvent(false))
        {
            var buffer = Marshal.AllocHGlobal(4);
            // The lambda reruns all six calls, so the same set is checked before opening, while
            // open, and after closing.
            Func<bool[]> calls = () => new[]
            {
                proxy.StoreWorkstations(), proxy.ResetWorkstations(),
                proxy.RegisterNotificationEvent(ev.SafeWaitHandle.DangerousGetHandle(), 1),
                proxy.ResetDevicesFlags(1), proxy.SetActiveConsoleProcesses(buffer, 4), proxy.SetDriverConfig(1)
            };
            Assert.DoesNotContain(true, calls());
            Assert.True(proxy.OpenDriverHandle());
            Assert.DoesNotContain(false, calls());
            proxy.CloseDriverHandle();
            Assert.DoesNotContain(true, calls());
            Marshal.FreeHGlobal(buffer);
        }
    }

    [Fact]
    public void BufferSizesAreFixed()
    {
        var proxy = new CoreProxy();
        Assert.Equal(272, proxy.GetDeviceDescriptorSize());
        Assert.Equal(128, proxy.GetMaxStringSize());
    }
}
