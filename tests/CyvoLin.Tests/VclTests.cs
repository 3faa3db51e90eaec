/*
 * xUnit tests for the Borland.Vcl port: thread lifecycle, the hand-off of Synchronize and Queue
 * calls to whichever thread calls Classes.CheckSynchronize, the multi-read exclusive-write
 * synchronizer, SysUtils conversions, formatting, culture settings and OS errors, StrUtils, and
 * unit constants. WorkerThread runs a lambda as its Execute, so each test writes the thread body
 * inline. PumpUntilEnded drives the pending-method list from the test thread while the worker
 * runs. Classes.SyncList and the SysUtils format settings are global, so the tests expect an empty
 * list at the start and put the culture back when they finish.
 */
using System;
using System.Globalization;
using System.Threading;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Xunit;

// Borland.Vcl: TThread and its synchronization, the synchronizer, SysUtils' conversions and
// settings, OS errors (through the Windows API stand-in), StrUtils and the units' initialization
public class VclTests
{
    /// <summary>
    /// Exposes TThread's protected members (Terminated, ReturnValue, Synchronize, Queue) so lambdas
    /// outside the subclass can use them.
    /// </summary>
    internal class WorkerThread : TThread
    {
        /// <summary>
        /// Every test creates the thread suspended, so Work is already set when Execute first runs.
        /// </summary>
        public Action<WorkerThread> Work;
        /// <summary>
        /// Incremented on the worker thread and polled by the test thread.
        /// </summary>
        public int Loops;

        public WorkerThread(bool CreateSuspended, Action<WorkerThread> AWork) : base(CreateSuspended)
        {
            Work = AWork;
        }

        protected override void Execute()
        {
            Work(this);
        }

        public bool IsTerminated { get { return Terminated; } }
        public void SetReturnValue(int Value) { ReturnValue = Value; }
        public void RunSynchronized(TThreadMethod Method) { Synchronize(Method); }
        public void RunQueued(TThreadMethod Method) { Queue(Method); }
    }

    // Runs the methods that the thread hands to the main thread until it has ended
    internal static void PumpUntilEnded(TThread Thread)
    {
        // Handle is joined for at most 10 ms at a time, and pending methods are run in between. A
        // worker blocked in Synchronize waits for this thread, so joining without pumping could
        // wait forever.
        while (!Thread.Handle.Join(10))
            Classes.CheckSynchronize(10);
        // A final pass runs anything queued just before the thread ended, such as the OnTerminate
        // handler.
        Classes.CheckSynchronize(0);
    }

    // Counts its loops until it is terminated
    internal static void LoopUntilTerminated(WorkerThread Self)
    {
        while (!Self.IsTerminated)
        {
            Self.Loops++;
            // Sleeping keeps the loop from spinning and gives the test thread time to call
            // Terminate.
            System.Threading.Thread.Sleep(1);
        }
    }

    [Fact]
    public void ThreadRunsWhenResumedAndEndsWhenTerminated()
    {
        // The value 7 set after the loop ends is what WaitFor returns, as 7u.
        var Thread = new WorkerThread(true, Self =>
        {
            LoopUntilTerminated(Self);
            Self.SetReturnValue(7);
        });
        Assert.True(Thread.Suspended);
        // While the thread is suspended, Loops stays at zero even after 50 ms.
        System.Threading.Thread.Sleep(50);
        Assert.Equal(0, Thread.Loops);

        Thread.Priority = TThreadPriority.tpHigher;
        Assert.Equal(TThreadPriority.tpHigher, Thread.Priority);

        Thread.Resume();
        Assert.False(Thread.Suspended);
        // Waiting for the first loop proves Execute has started before Terminate is called.
        while (Thread.Loops == 0)
            System.Threading.Thread.Sleep(1);
        Thread.Terminate();
        Assert.Equal(7u, Thread.WaitFor());
        Assert.Null(Thread.FatalException);
        Thread.Free();
        Assert.Null(Thread.Handle);
    }

    [Fact]
    public void ThreadSuspendedAgainResumesAndIsEndedByFree()
    {
        var Thread = new WorkerThread(true, LoopUntilTerminated);
        Thread.Resume();
        Thread.Suspend();
        Thread.Resume();
        Thread.Suspend();
        Thread.Suspend();
        Assert.True(Thread.Suspended);
        var Handle = Thread.Handle;
        // Free runs on a task with a 10 s limit, so a hang fails the test instead of blocking it.
        // Handle is read first because Free sets it to null.
        var Freeing = System.Threading.Tasks.Task.Run(() => Thread.Free());
        Assert.True(Freeing.Wait(10000));
        Assert.False(Handle.IsAlive);
    }

    [Fact]
    public void ExecuteThatThrowsLeavesItsFatalException()
    {
        // The exception ends Execute; WaitFor still returns, and the exception is kept in
        // FatalException.
        var Thread = new WorkerThread(true, Self => { throw new InvalidOperationException("failed"); });
        Thread.Resume();
        Thread.WaitFor();
        Assert.Equal("failed", Assert.IsType<InvalidOperationException>(Thread.FatalException).Message);

        // A synchronized method's exception is raised again in the thread that asked for it
        Thread = new WorkerThread(true, Self => Self.RunSynchronized(() => { throw new InvalidOperationException("synchronized"); }));
        Thread.Resume();
        // Pumping is needed because Synchronize waits for this thread. The exception does not
        // leave CheckSynchronize, or PumpUntilEnded would throw here.
        PumpUntilEnded(Thread);
        Assert.Equal("synchronized", Assert.IsType<InvalidOperationException>(Thread.FatalException).Message);
    }

    [Fact]
    public void SynchronizeAndQueueRunOnTheThreadThatChecksSynchronize()
    {
        var Pumping = System.Threading.Thread.CurrentThread;
        System.Threading.Thread Synchronized = null, Queued = null, Terminated = null;
        var Thread = new WorkerThread(true, Self =>
        {
            Self.RunSynchronized(() => Synchronized = System.Threading.Thread.CurrentThread);
            Self.RunQueued(() => Queued = System.Threading.Thread.CurrentThread);
        });
        Thread.OnTerminate += Sender => Terminated = System.Threading.Thread.CurrentThread;
        // Returns false when nothing was pending, which assumes no earlier test left methods
        // behind.
        Assert.False(Classes.CheckSynchronize(0));
        Thread.Resume();
        PumpUntilEnded(Thread);

        Assert.Same(Pumping, Synchronized);
        Assert.Same(Pumping, Queued);
        // The OnTerminate handler also runs on the pumping thread.
        Assert.Same(Pumping, Terminated);
        Assert.False(Classes.CheckSynchronize(0));
    }

    [Fact]
    public void AQueuedMethodThatThrowsLetsTheMethodsAfterItRun()
    {
        bool Ran = false;
        var Thread = new WorkerThread(true, Self =>
        {
            Self.RunQueued(() => { throw new InvalidOperationException("queued"); });
            Self.RunSynchronized(() => Ran = true);
        });
        Thread.Resume();
        // The test waits until both the queued method and the synchronized one are pending; the
        // worker stays blocked inside Synchronize.
        while (Classes.SyncList == null || Classes.SyncList.Count < 2)
            System.Threading.Thread.Sleep(1);
        // One CheckSynchronize call runs both methods and rethrows the queued method's exception
        // only after the synchronized method has run, as Ran shows.
        Assert.Equal("queued", Assert.Throws<InvalidOperationException>(() => Classes.CheckSynchronize(0)).Message);
        Assert.True(Ran);
        uint Code = 0;
        // The timed WaitFor returns true when the thread ended within 10 s, and puts the return
        // value in Code.
        Assert.True(Thread.WaitFor(10000, ref Code));
    }

    [Fact]
    public void QueuedMethodsOfAFreedThreadAreRemoved()
    {
        bool Ran = false;
        var Thread = new WorkerThread(true, Self => Self.RunQueued(() => Ran = true));
        Thread.Resume();
        // Queue does not wait, so after the thread ends its method is still pending: one entry.
        while (Thread.Handle.IsAlive)
            System.Threading.Thread.Sleep(1);
        Assert.Equal(1, Classes.SyncList.Count);
        // Freeing the thread removes its queued entry, so the next CheckSynchronize never runs it.
        Thread.Free();
        Classes.CheckSynchronize(0);
        Assert.False(Ran);
    }

    [Fact]
    public void SynchronizerLetsReadersShareAndAWriterWaitForThem()
    {
        var Sync = new TMultiReadExclusiveWriteSynchronizer();
        int Revision = Sync.RevisionLevel;
        // The read lock held here keeps the writer out. Joining for 200 ms then fails, and Written
        // stays false.
        Sync.BeginRead();
        bool Written = false;
        var Writer = new System.Threading.Thread(() =>
        {
            Assert.True(Sync.BeginWrite());
            Written = true;
            Sync.EndWrite();
        });
        Writer.Start();
        var Reader = new System.Threading.Thread(() => { Sync.BeginRead(); Sync.EndRead(); });
        Reader.Start();
        Assert.False(Writer.Join(200));
        Assert.False(Written);
        // Releasing the last read lock lets BeginWrite return, and the finished write changes
        // RevisionLevel.
        Sync.EndRead();
        Assert.True(Writer.Join(5000));
        Assert.True(Written);
        Assert.True(Reader.Join(5000));
        Assert.NotEqual(Revision, Sync.RevisionLevel);
    }

    [Fact]
    public void BooleansConvertFromTextAndNumbersAndBack()
    {
        // Word forms match in any letter case. "-1" reads as true and "0" as false.
        Assert.True(SysUtils.StrToBool("True", false));
        Assert.True(SysUtils.StrToBool("t", false));
        Assert.False(SysUtils.StrToBool("FALSE", false));
        Assert.True(SysUtils.StrToBool("-1", false));
        Assert.False(SysUtils.StrToBool("0", false));
        // With these arguments, "1" is rejected.
        Assert.False(SysUtils.TryStrToBool("1", out _, true));
        var Error = Assert.Throws<EConvertError>(() => SysUtils.StrToBool("yes", false));
        Assert.Equal("'yes' is not a valid boolean value", Error.Message);

        // A false second argument gives the numbers "-1" and "0", and true gives the words.
        Assert.Equal("-1", SysUtils.BoolToStr(true, false));
        Assert.Equal("0", SysUtils.BoolToStr(false, false));
        Assert.Equal("True", SysUtils.BoolToStr(true, true));
        Assert.Equal("False", SysUtils.BoolToStr(false, true));
    }

    [Fact]
    public void IntegersParseFromDecimalAndHexText()
    {
        // Leading blanks and zeros are accepted. Hex takes a "0x" or "$" prefix, but not after a
        // minus sign. Trailing letters fail.
        Assert.True(SysUtils.TryStrToInt(" -012", out int Value));
        Assert.Equal(-12, Value);
        Assert.True(SysUtils.TryStrToInt("-0", out Value));
        Assert.Equal(0, Value);
        Assert.True(SysUtils.TryStrToInt("0x1F", out Value));
        Assert.Equal(31, Value);
        Assert.False(SysUtils.TryStrToInt("-0x1F", out _));
        Assert.False(SysUtils.TryStrToInt("-$1F", out _));
        Assert.False(SysUtils.TryStrToInt("12a", out _));

        // Past 64 bits is an error, not a value wrapped around
        Assert.True(SysUtils.TryStrToUInt64("$FFFFFFFFFFFFFFFF", out ulong Unsigned));
        Assert.Equal(ulong.MaxValue, Unsigned);
        // 17 hex digits, and 30000000000000000000 (above 18446744073709551615), do not fit in a
        // ulong. 25000000000000000000 is above long's 9223372036854775807.
        Assert.False(SysUtils.TryStrToUInt64("$1FFFFFFFFFFFFFFFF", out _));
        Assert.False(SysUtils.TryStrToUInt64("30000000000000000000", out _));
        Assert.False(SysUtils.TryStrToInt64("25000000000000000000", out _));
    }

    [Fact]
    public void FormatFollowsDelphisSpecifiers()
    {
        // "%%" gives one literal percent sign.
        Assert.Equal("list has 3 items, 100%", SysUtils.Format("%s has %d items, 100%%", "list", 3));
        // A width of 5 pads on the left, "-" pads on the right, and %x writes lowercase hex.
        Assert.Equal("[   42][42   ][ff]", SysUtils.Format("[%5d][%-5d][%x]", 42, 42, 255));
        // "1:" takes the argument at index 1, so arguments can be reordered.
        Assert.Equal("b a", SysUtils.Format("%1:s %0:s", "a", "b"));
        // "*" takes the width, 3, from the arguments before the value 7.
        Assert.Equal("[  7]", SysUtils.Format("[%*d]", 3, 7));
        var Error = Assert.Throws<FormatException>(() => SysUtils.Format("%k", 1));
        Assert.Equal("Invalid format string", Error.Message);
    }

    [Fact]
    public void FloatToStrFRoundsToItsPrecisionAndDigits()
    {
        // The expected strings reflect the separators and currency symbol of the
        // RuntimeTests.Numbers provider.
        var Provider = RuntimeTests.Numbers();
        Assert.Equal("1234.57", SysUtils.FloatToStrF(1234.5678, TFloatFormat.ffFixed, 15, 2, Provider));
        Assert.Equal("1,234.57", SysUtils.FloatToStrF(1234.5678, TFloatFormat.ffNumber, 15, 2, Provider));
        Assert.Equal("1234.5678", SysUtils.FloatToStrF(1234.5678, TFloatFormat.ffGeneral, 15, 0, Provider));
        // Precision 4 keeps four significant digits, so 1234.5678 becomes 1235.
        Assert.Equal("1235", SysUtils.FloatToStrF(1234.5678, TFloatFormat.ffGeneral, 4, 0, Provider));
        // Precision 15 gives 15 significant digits, and Digits 3 pads the exponent to "+003".
        Assert.Equal("1.23456780000000E+003", SysUtils.FloatToStrF(1234.5678, TFloatFormat.ffExponent, 15, 3, Provider));
        Assert.Equal("-$1,234.57", SysUtils.FloatToStrF(-1234.5678, TFloatFormat.ffCurrency, 15, 2, Provider));
        Assert.Equal("2.5000", SysUtils.FloatToStrF(2.5, TFloatFormat.ffFixed, 15, 4, Provider));
        // With precision 3 the four integer digits cannot be shown as fixed, so the result falls
        // back to exponent form.
        Assert.Equal("1.23E3", SysUtils.FloatToStrF(1234.5678, TFloatFormat.ffFixed, 3, 2, Provider));
    }

    [Fact]
    public void FormatSettingsAreReadFromTheCulture()
    {
        var Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        try
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            // GetFormatSettings re-reads the global settings from the current culture; changing
            // the culture alone is not enough.
            SysUtils.GetFormatSettings();
            Assert.Equal(",", SysUtils.DecimalSeparator);
            Assert.Equal(".", SysUtils.ThousandSeparator);
            // The name arrays are zero-based, so index 0 is January and Sunday.
            Assert.Equal("Januar", SysUtils.LongMonthNames[0]);
            Assert.Equal("Sonntag", SysUtils.LongDayNames[0]);
            Assert.Equal("dd.MM.yyyy", SysUtils.ShortDateFormat);
            // Format uses the global DecimalSeparator that was just read.
            Assert.Equal("1,5", SysUtils.Format("%.1f", 1.5));
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = Culture;
            // Resetting in finally keeps the German settings out of other tests.
            SysUtils.GetFormatSettings();
        }
    }

    [Fact]
    public void RaiseLastOSErrorGivesTheCodeAndTheSystemsText()
    {
        Assert.Equal(2, SysUtils.Win32Platform);
        Assert.Equal(Environment.OSVersion.Version.Major, SysUtils.Win32MajorVersion);
        Assert.Equal("No such file or directory", SysUtils.SysErrorMessage(2));

        var Error = Assert.Throws<EOSError>(() => SysUtils.RaiseLastOSError(2));
        Assert.Equal(2u, Error.ErrorCode);
        // The message is "System Error.  Code: N." then a newline and the system text.
        Assert.Equal("System Error.  Code: 2.\nNo such file or directory", Error.Message);

        var Unknown = Assert.Throws<EOSError>(() => SysUtils.RaiseLastOSError(0));
        // Code 0 gives a generic message with no code.
        Assert.Equal("A call to an OS function failed", Unknown.Message);
    }

    [Fact]
    public void SoundexCodesSimilarSoundingWords()
    {
        // The first letter is kept and the following consonants are coded. "h" does not split the
        // two code-2 letters "s" and "c" in "Ashcraft". Zeros pad the result to the length, so
        // "Lee" becomes L000.
        Assert.Equal("R163", StrUtils.Soundex("Robert", (TSoundexLength)4u));
        Assert.Equal("A261", StrUtils.Soundex("Ashcraft", (TSoundexLength)4u));
        Assert.Equal("L000", StrUtils.Soundex("Lee", (TSoundexLength)4u));
        Assert.Equal("R1", StrUtils.Soundex("Robert", (TSoundexLength)2u));
        // "Rupert" also codes as R163, while "Rubin" codes as R150.
        Assert.True(StrUtils.ResemblesProc("Robert", "Rupert"));
        Assert.False(StrUtils.ResemblesProc("Robert", "Rubin"));

        Assert.True(StrUtils.StartsStr("Sq", "Squares"));
        // A null string gives false instead of throwing.
        Assert.False(StrUtils.StartsStr("Sq", null));
        Assert.True(StrUtils.EndsStr("res", "Squares"));
        Assert.Equal("ababab", StrUtils.DupeString("ab", 3));
        // A count of zero or less gives an empty string.
        Assert.Equal("", StrUtils.DupeString("ab", 0));
        Assert.Equal("", StrUtils.DupeString("ab", -1));
    }

    [Fact]
    public void UnitsInitializeTheirConstants()
    {
        WinUtils.Initialize();
        // The window class is a non-public static field, so it is read by reflection after
        // Initialize has set it.
        var WindowClass = (tagWNDCLASS)typeof(WinUtils).GetField("UtilWindowClass",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        Assert.Equal("TPUtilWindow", WindowClass.lpszClassName);
        Assert.NotNull(WindowClass.lpfnWndProc);

        // Each minimum is positive and halves to zero, so it is the smallest positive value of its
        // type.
        Assert.True(Borland.Vcl.Units.Math.MinSingle > 0 && Borland.Vcl.Units.Math.MinSingle / 2 == 0);
        Assert.True(Borland.Vcl.Units.Math.MinDouble > 0 && Borland.Vcl.Units.Math.MinDouble / 2 == 0);
        Assert.True(Borland.Vcl.Units.Math.MinExtended > 0 && Borland.Vcl.Units.Math.MinExtended / 2 == 0);
        // The four sides of EmptyRect sum to zero.
        Assert.Equal(0, Types.EmptyRect.Left + Types.EmptyRect.Top + Types.EmptyRect.Right + Types.EmptyRect.Bottom);
    }
}
