/*
 * Runs a TThread's work on the worker thread and then carries out its shutdown. ThreadProc skips
 * the work if the thread was already terminated; otherwise it calls the Initialize hook and then
 * Execute, and stores any escaping exception on the thread instead of letting it leave. In every
 * case it then runs DoTerminate, marks the thread finished, signals the sync event and frees the
 * thread if that was asked. ThreadRunnerClass is the class reference that creates a runner bound
 * to a given thread.
 */
namespace Borland.Vcl
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal class ThreadRunner
    {
        /// <summary>
        /// The thread whose Execute, termination flags and fatal-exception slot ThreadProc reads
        /// and writes; the constructor sets it once.
        /// </summary>
        public TThread FThread;
        
        public ThreadRunner(TThread AThread)
        {
            this.FThread = AThread;
        }
        
        /// <summary>
        /// Entry point for the worker thread; the outer try/finally makes the shutdown steps run
        /// even when the thread was already terminated and Execute never ran.
        /// </summary>
        public void ThreadProc()
        {
            bool FreeThread;
            try {
                if (!this.FThread.Terminated)
                {
                    try
                    {
                        // Initialize runs inside the same try as Execute, so an exception from
                        // either one ends up in FFatalException.
                        this.Initialize();
                        this.FThread.Execute();
                    }
                    catch (Exception exception)
                    {
                        // ThreadScratch holds the exception only while it is stored in
                        // FFatalException and is cleared right after; the exception is kept on the
                        // thread rather than rethrown.
                        Borland.Delphi.Units.System.ThreadScratch = exception;
                        this.FThread.FFatalException = exception;
                        Borland.Delphi.Units.System.ThreadScratch = null;
                    }
                }
            }
            finally
            {
                // The flag is read before DoTerminate, so the free decision uses its value at this
                // point, and Free below can be the very last step.
                FreeThread = this.FThread.FFreeOnTerminate;
                this.FThread.DoTerminate();
                // FFinished is set and the sync event signalled only after DoTerminate, so
                // anything waiting on them sees the terminate handling already done.
                this.FThread.FFinished = true;
                Borland.Vcl.Units.Classes.SignalSyncEvent();
                if (FreeThread)
                    this.FThread.Free();
            }
        }
        
        /// <summary>
        /// Empty hook for subclasses; it runs on the worker thread just before Execute.
        /// </summary>
        public virtual void Initialize()
        {
        }
        
        public void Free()
        {
            // Passes the runner to TObjectHelper.Free; the thread is freed separately, by
            // ThreadProc when FFreeOnTerminate was set.
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.ClassReference))]
        public Borland.Delphi.ClassReference ClassType()
        {
            Borland.Delphi.ClassReference Result = Borland.Delphi.TObjectHelper.ClassType(this);
            return Result;
        }
        
        /// <summary>
        /// Class-level methods receive the ThreadRunnerClass reference as Self and forward it to
        /// TObjectHelper unchanged.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static string ClassName(ThreadRunnerClass Self)
        {
            string Result = Borland.Delphi.TObjectHelper.ClassName(Self);
            return Result;
        }
        
        [Borland.Delphi.TMethod(4u)]
        public static bool ClassNameIs(ThreadRunnerClass Self, [In]string Name)
        {
            bool Result = Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }
        
        [Borland.Delphi.TMethod(4u)]
        [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.ClassReference))]
        public static Borland.Delphi.ClassReference ClassParent(ThreadRunnerClass Self)
        {
            Borland.Delphi.ClassReference Result = Borland.Delphi.TObjectHelper.ClassParent(Self);
            return Result;
        }
        
        [Borland.Delphi.TMethod(4u)]
        public static Type ClassInfo(ThreadRunnerClass Self)
        {
            Type Result = Borland.Delphi.TObjectHelper.ClassInfo(Self);
            return Result;
        }
        
        [Borland.Delphi.TMethod(4u)]
        public static bool InheritsFrom(ThreadRunnerClass Self, Borland.Delphi.ClassReference AClass)
        {
            bool Result = Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }
        
        [Borland.Delphi.TMethod(4u)]
        public static MemberInfo MethodAddress(ThreadRunnerClass Self, [In]string AName)
        {
            MemberInfo Result = Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }
        
        [Borland.Delphi.TMethod(4u)]
        public static string MethodName(ThreadRunnerClass Self, MemberInfo ACode)
        {
            string Result = Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
            return Result;
        }
        
        public object FieldAddress([In]string AName)
        {
            object Result = Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
        
        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static ThreadRunner()
        {
            // Forces the Classes unit's class constructor to run before this type is used.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
        }
        
        #region Nested type: ThreadRunnerClass
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        protected internal class ThreadRunnerClass : Borland.Delphi.ClassReference
        {
            public static ThreadRunnerClass Instance;
            
            public ThreadRunnerClass()
            {
                base.FInstanceTypeHandle = typeof(ThreadRunner).TypeHandle;
            }
            
            static ThreadRunnerClass()
            {
                // Creates the shared Instance before forcing ThreadRunner's own static
                // initialization.
                Instance = new ThreadRunnerClass();
                RuntimeHelpers.RunClassConstructor(typeof(ThreadRunner).TypeHandle);
            }
            
            /// <summary>
            /// Builds a runner bound to AThread, returned as object.
            /// </summary>
            public virtual object CreateInstance(TThread AThread)
            {
                object Result = new ThreadRunner(AThread);
                return Result;
            }
        }
        #endregion
    }
}
