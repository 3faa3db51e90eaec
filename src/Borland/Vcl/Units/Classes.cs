namespace Borland.Vcl.Units {

using System;
using System.Runtime.ExceptionServices;
using System.Threading;

/// <summary>
///  Unit Classes 
///       the synchronization of threads with the main thread 
/// </summary>
public sealed class Classes {
  /// <summary>
  /// The thread priority of each TThreadPriority
  /// </summary>
  public static readonly ThreadPriority[] Priorities;

  public static object ThreadLock;

  /// <summary>
  /// The methods that threads wait to have run on the main thread, as SyncEntry
  /// </summary>
  public static TList SyncList;

  public static ManualResetEvent SyncEvent;

  /// <summary>
  /// Called when a thread has queued a method, so that the main thread may call CheckSynchronize
  /// </summary>
  public static TNotifyEvent WakeMainThread;

  public static void SignalSyncEvent() {
    SyncEvent.Set();
  }

  /// <summary>
  /// Runs on the calling (main) thread the methods that other threads queued, waiting up to
  /// Timeout milliseconds for one; true if any ran
  /// </summary>
  public static bool CheckSynchronize(int Timeout) {
    TList LocalSyncList;
    ExceptionDispatchInfo QueuedException = null;
    if (Timeout > 0)
      SyncEvent.WaitOne(Timeout, false);
    // Reset before the list is taken, so a signal for entries added after the swap survives for
    // the next call.
    SyncEvent.Reset();
    Monitor.Enter(ThreadLock);
    try {
      LocalSyncList = SyncList;
      SyncList = null;
      bool Result = LocalSyncList != null && LocalSyncList.Count > 0;
      while (Result && LocalSyncList.Count > 0) {
        SyncEntry SyncProc = (SyncEntry)LocalSyncList[0];
        LocalSyncList.Delete(0);
        // Released while the method runs, so threads adding to SyncList are not blocked.
        Monitor.Exit(ThreadLock);
        try {
          SyncProc.SyncRec.FMethod();
        } catch (Exception E) {
          // Only the first queued failure is kept and rethrown after the drain. A waiting caller
          // gets its exception on SyncRec instead.
          if (SyncProc.Queued)
            QueuedException = QueuedException ?? ExceptionDispatchInfo.Capture(E);
          else
            SyncProc.SyncRec.FSynchronizeException = E;
        } finally {
          Monitor.Enter(ThreadLock);
          // Set even after a failure, so the waiting thread is released.
          if (!SyncProc.Queued)
            SyncProc.Signal.Set();
        }
      }
      // Thrown with the lock held; the outer finally releases it.
      QueuedException?.Throw();
      return Result;
    } finally {
      Monitor.Exit(ThreadLock);
    }
  }

  static Classes() {
    // Indexed by TThreadPriority ordinal, so the order must match.
    Priorities = new ThreadPriority[] { ThreadPriority.Lowest, ThreadPriority.BelowNormal,
      ThreadPriority.Normal, ThreadPriority.AboveNormal, ThreadPriority.Highest };
    ThreadLock = new object();
    SyncEvent = new ManualResetEvent(false);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
    InitializeClasses();
  }

  public static void InitializeClasses() {}
}
}
