using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Xunit.Sdk;

[assembly: POS.Tests.FinalizerGate]

namespace POS.Tests
{
    /// <summary>
    /// Holds Mono's finalizer thread while a test runs. A font that is finalized there is deleted by
    /// libgdiplus while the test's thread draws text through pango, and the two corrupt the heap (the run
    /// dies with "double free or corruption"). Between tests the pending finalizers run while the test's
    /// thread waits for them; Mono also notices ended child processes (the stand-ins' servers) only on
    /// that thread.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class FinalizerGate : BeforeAfterTestAttribute
    {
        private static readonly ManualResetEvent mHeld = new ManualResetEvent(false);
        private static readonly ManualResetEvent mRelease = new ManualResetEvent(false);

        /// <summary>Its finalizer keeps the finalizer thread until the test is over.</summary>
        private sealed class Holder
        {
            ~Holder() { mHeld.Set(); mRelease.WaitOne(); }
        }

        public override void Before(MethodInfo methodUnderTest)
        {
            mHeld.Reset();
            mRelease.Reset();
            NewHolder();
            // the finalizers queued ahead of the holder run now, while this thread waits for it
            for (int i = 0; ; i++)
            {
                GC.Collect();
                if (mHeld.WaitOne(100)) return;
                if (i == 100) throw new InvalidOperationException("the finalizer thread did not reach the gate");
            }
        }

        public override void After(MethodInfo methodUnderTest)
        {
            mRelease.Set();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void NewHolder() { new Holder(); }
    }
}
