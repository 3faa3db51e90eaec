/*
 * Renders a bitmap on a worker thread by splitting a rectangle into quadrants again and again,
 * turning pixels on according to a rule looked up from each square's four corners, and supplies
 * the thread base class it runs on. Callers change the start corners or a rule, which raises a
 * volatile flag. The worker loop sees the flag and redraws from scratch. If no new change arrived
 * meanwhile, it records the elapsed ticks and hands the bitmap to the completion callback. The
 * base class wraps a runtime thread with counted suspension, termination by flag, and a shared
 * list through which other threads run methods on the main thread, either waiting for them or only
 * queuing them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

using Borland.Delphi;
using Borland.Vcl;

namespace CalculationThread
{
	/// <summary>
	/// Drawing uses 1-based inclusive coordinates from (1,1) to (Width,Height), and SetPoint maps
	/// them onto the 0-based bitmap. Settings written by caller threads reach Execute only through
	/// RuleChange.
	/// </summary>
	[TUnitName("CalculationThread")]
	public class TCalculationThread : TThread
	{
		/// <summary>
		/// Fixed at construction; every redraw allocates the bitmap at this size.
		/// </summary>
		internal int FWidth;
		internal int FHeight;
		/// <summary>
		/// Class reference for TCalculationThread: CreateInstance takes the same three arguments as
		/// the constructor, and the constructor records TThread's reference as the parent.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class CalculationThreadClass : TThread.ThreadClass
		{
			public static TCalculationThread.CalculationThreadClass CalculationThreadRef;
			public virtual object CreateInstance(bool CreateSuspended, int BitmapHeight, int BitmapWidth)
			{
				object result = new TCalculationThread(CreateSuspended, BitmapHeight, BitmapWidth);
				return result;
			}
			public CalculationThreadClass() : base()
			{
				FInstanceTypeHandle = typeof(TCalculationThread).TypeHandle;
				FClassParent = TThread.ThreadClass.ThreadRef;
			}
			
			/// <summary>
			/// Creates the shared reference first, then makes the runtime run TCalculationThread's
			/// static constructor.
			/// </summary>
			static CalculationThreadClass()
			{
				TCalculationThread.CalculationThreadClass.CalculationThreadRef = new TCalculationThread.CalculationThreadClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCalculationThread).TypeHandle);
			}
		}
		
		
		/// <summary>
		/// Set by UpdateStartPoints and UpdateRule on caller threads and cleared by Execute when a
		/// redraw begins. It is volatile so the polling loop and the recursion see a new value
		/// without locking.
		/// </summary>
		internal volatile bool RuleChange;
		/// <summary>
		/// Corner seeds as Execute applies them: 1 is (1,1), 2 is (Width,1), 3 is (1,Height) and 4
		/// is (Width,Height).
		/// </summary>
		internal bool StartPoint1;
		internal bool StartPoint2;
		internal bool StartPoint3;
		internal bool StartPoint4;
		internal SquareRules.TRuleSet RuleSet;
		/// <summary>
		/// Replaced by a new object on every redraw, so this loop never draws again into a bitmap
		/// already passed to the callback.
		/// </summary>
		internal System.Drawing.Bitmap Bitmap;
		internal int InitialTick;
		internal int LastTick;
		/// <summary>
		/// Holds at most one handler; see the OnCalculationComplete event.
		/// </summary>
		internal TOnCalculationComplete FOnCalculationComplete;
		static TCalculationThread()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CalculationThread.Units.CalculationThread).TypeHandle);
		}
		
		/// <summary>
		/// Fills the rectangle (x1,y1)-(x2,y2), whose corners are already decided. It looks up the
		/// rule for the corner pattern, turns on up to twelve points on the two split lines, then
		/// recurses into the four quadrants. Points are only ever turned on here, never off.
		/// </summary>
		private static void CalculateSquare([System.Runtime.InteropServices.In]TCalculationThread Self, int RuleNumber, int x1, int y1, int x2, int y2)
		{
			SquareRules.TRule WithRule = Self.RuleSet.GetRule(RuleNumber);
			// x and y end the left and top halves. For x1=1, x2=8: (8-0)/2=4, then 4+0=4, giving
			// 1..4 and 5..8. For x1=5, x2=8: (8-4)/2=2, then 2+4=6, giving 5..6 and 7..8. An odd
			// span puts the extra column on the right: x1=1, x2=7 gives x=3, so 1..3 and 4..7.
			int x = ((x2 - (x1 - 1)) / 2);
			int y = ((y2 - (y1 - 1)) / 2);
			x = (x + (x1 - 1));
			y = (y + (y1 - 1));
			// Stops once a side spans two pixels or fewer (x2-x1 of 1 or less), or as soon as
			// RuleChange is raised, so a stale drawing unwinds quickly. Example: 1..8 becomes
			// 1..4, then 1..2, which stops.
			if (!((x2 - x1 <= 1) || (y2 - y1 <= 1) || (Self.RuleChange)))
			{
				// Bit1 and Bit2 are the two middle columns of the top edge. Bit3 to Bit6 lie on
				// row y at the left edge, the two middle columns and the right edge. Bit7 to Bit10
				// lie on row y+1 at the same places. Bit11 and Bit12 are the middle columns of the
				// bottom edge.
				if (WithRule.Bit1)
					Self.SetPoint(x, y1);
				if (WithRule.Bit2)
					Self.SetPoint(x + 1, y1);
				if (WithRule.Bit3)
					Self.SetPoint(x1, y);
				if (WithRule.Bit4)
					Self.SetPoint(x, y);
				if (WithRule.Bit5)
					Self.SetPoint(x + 1, y);
				if (WithRule.Bit6)
					Self.SetPoint(x2, y);
				if (WithRule.Bit7)
					Self.SetPoint(x1, y + 1);
				if (WithRule.Bit8)
					Self.SetPoint(x, y + 1);
				if (WithRule.Bit9)
					Self.SetPoint(x + 1, y + 1);
				if (WithRule.Bit10)
					Self.SetPoint(x2, y + 1);
				if (WithRule.Bit11)
					Self.SetPoint(x, y2);
				if (WithRule.Bit12)
					Self.SetPoint(x + 1, y2);
				// Each quadrant's rule number comes from its own corners in the order top-left,
				// top-right, bottom-left, bottom-right, the same order Execute uses. The corner
				// shared with the parent comes from a RuleBit value. For the top-left quadrant
				// these are RuleBit1, then Bit1 at (x,y1), Bit3 at (x1,y) and Bit4 at (x,y).
				CalculateSquare(Self, SquareRules.Units.SquareRules.GetRuleNumber(WithRule.RuleBit1, WithRule.Bit1, WithRule.Bit3, WithRule.Bit4), x1, y1, x, y);
				CalculateSquare(Self, SquareRules.Units.SquareRules.GetRuleNumber(WithRule.Bit9, WithRule.Bit10, WithRule.Bit12, WithRule.RuleBit4), x + 1, y + 1, x2, y2);
				CalculateSquare(Self, SquareRules.Units.SquareRules.GetRuleNumber(WithRule.Bit2, WithRule.RuleBit2, WithRule.Bit5, WithRule.Bit6), x + 1, y1, x2, y);
				CalculateSquare(Self, SquareRules.Units.SquareRules.GetRuleNumber(WithRule.Bit7, WithRule.Bit8, WithRule.RuleBit3, WithRule.Bit11), x1, y + 1, x, y2);
			}
			
		}
		
		/// <summary>
		/// Polls RuleChange until Terminated without waiting between checks. A change that arrives
		/// during drawing sets the flag again, so CalculateSquare stops and the next pass here
		/// redraws.
		/// </summary>
		protected internal override void Execute()
		{
			while (! (this.Terminated))
			{
				if (RuleChange)
				{
					// Timing starts before the bitmap is allocated and cleared, so CalculationTime
					// includes that work.
					InitialTick = Environment.TickCount;
					// Cleared before the settings are read, so a setter that runs after this point
					// raises the flag again and its change is not lost.
					RuleChange = false;
					Bitmap = new System.Drawing.Bitmap(Width, Height);
					SetAllPointsOff();
					if (StartPoint1)
						SetPoint(1, 1);
					if (StartPoint2)
						SetPoint(Width, 1);
					if (StartPoint3)
						SetPoint(1, Height);
					if (StartPoint4)
						SetPoint(Width, Height);
					// The whole bitmap is the first square, and its rule number comes from the
					// four start corners just drawn.
					CalculateSquare(this, SquareRules.Units.SquareRules.GetRuleNumber(StartPoint1, StartPoint2, StartPoint3, StartPoint4), 1, 1, Width, Height);
					// Only an uninterrupted drawing is timed and reported. An interrupted one is
					// dropped, and the loop starts over because RuleChange is still set.
					if (!RuleChange)
					{
						LastTick = Environment.TickCount;
						// Environment.TickCount is in milliseconds, so 10250 minus 10000 gives
						// 250.
						CalculationTime = LastTick - InitialTick;
						// The callback runs on this worker thread, not through Synchronize.
						if (!(FOnCalculationComplete == null))
							FOnCalculationComplete(Bitmap);
					}
					
				}
				
			}
			
		}
		
		/// <summary>
		/// Milliseconds taken by the last completed drawing; an interrupted drawing leaves it
		/// unchanged.
		/// </summary>
		public int CalculationTime;
		/// <summary>
		/// This accessor and its setter lock on the instance through
		/// MethodImplOptions.Synchronized.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TOnCalculationComplete get_OnCalculationComplete()
		{
			TOnCalculationComplete result = FOnCalculationComplete;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCalculationComplete(TOnCalculationComplete Value)
		{
			FOnCalculationComplete = Value;
		}
		
		/// <summary>
		/// Keeps only one handler: add replaces whatever was there, and remove clears it only when
		/// given that same delegate reference.
		/// </summary>
		[Browsable(false)]
		public event TOnCalculationComplete OnCalculationComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCalculationComplete(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(get_OnCalculationComplete(), value))
					set_OnCalculationComplete(null);
			}
			
		}
		/// <summary>
		/// Height comes before width here. The base constructor runs Initialize before this body,
		/// so with CreateSuspended false the worker may already be polling. It draws nothing until
		/// UpdateStartPoints or UpdateRule raises RuleChange.
		/// </summary>
		public TCalculationThread(bool CreateSuspended, int BitmapHeight, int BitmapWidth):base(CreateSuspended)
		{
			RuleSet = new SquareRules.TRuleSet();
			FWidth = BitmapWidth;
			FHeight = BitmapHeight;
			RuleChange = false;
		}
		public int GetWidth()
		{
			int result = FWidth;
			return result;
		}
		
		public int GetHeight()
		{
			int result = FHeight;
			return result;
		}
		
		[Browsable(false)]
		public int Width
		{
			get
			{
				int result = GetWidth();
				return result;
			}
			
		}
		
		[Browsable(false)]
		public int Height
		{
			get
			{
				int result = GetHeight();
				return result;
			}
			
		}
		
		/// <summary>
		/// Read by the worker while drawing: SetAllPointsOff paints OffColor and SetPoint paints
		/// OnColor.
		/// </summary>
		public System.Drawing.Color OnColor;
		public System.Drawing.Color OffColor;
		/// <summary>
		/// Takes 1-based coordinates, so (1,1) becomes pixel (0,0) and (Width,Height) becomes
		/// (Width-1,Height-1). It draws into the current Bitmap, which Execute creates.
		/// </summary>
		public void SetPoint(int x, int y)
		{
			Bitmap.SetPixel(x - 1, y - 1, OnColor);
		}
		
		/// <summary>
		/// The corner flags are written before the volatile RuleChange write, so a worker that sees
		/// the flag also sees the new corners.
		/// </summary>
		public void UpdateStartPoints(bool Start1, bool Start2, bool Start3, bool Start4)
		{
			StartPoint1 = Start1;
			StartPoint2 = Start2;
			StartPoint3 = Start3;
			StartPoint4 = Start4;
			RuleChange = true;
		}
		
		/// <summary>
		/// Replaces one rule in RuleSet and requests a full redraw through RuleChange.
		/// </summary>
		public void UpdateRule(int RuleNumber, SquareRules.TRule UpdatedRule)
		{
			RuleSet.UpdateRule(RuleNumber, UpdatedRule);
			RuleChange = true;
		}
		
		/// <summary>
		/// Each loop body runs only when its upper bound is not negative, so a zero width or height
		/// paints nothing. Otherwise it paints columns 0..Width-1 for each row 0..Height-1.
		/// </summary>
		public void SetAllPointsOff()
		{
			int I;
			int J;
			{
				int _stop2 = (Height - 1);
				J = 0;
				if (J <= _stop2) do
				{
					int _stop1 = (Width - 1);
					I = 0;
					if (I <= _stop1) do 	
					{
						Bitmap.SetPixel(I, J, OffColor);
						++ I;
					}
					while (!(I > _stop1));
					
					++ J;
				}
				while (!(J > _stop2));
				
			}
			
		}
		
	}
}
namespace Borland.Vcl
{
	/// <summary>
	/// A value type: passing it copies the thread, the method and the exception slot.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	public struct TSynchronizeRecord
	{
		public object FThread;
		public TThreadMethod FMethod;
		public object FSynchronizeException;
		static TSynchronizeRecord()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		}
	}
	
	/// <summary>
	/// Wraps a System.Threading.Thread that runs Execute through a ThreadRunner. Termination is
	/// cooperative: Terminate only sets a flag that Execute must poll. Suspension is counted, so
	/// nested Suspend calls need as many Resume calls.
	/// </summary>
	[TUnitName("Borland.Vcl.Classes")]
	public abstract class TThread : System.IDisposable
	{
		internal System.Threading.Thread FHandle;
		[CLSCompliant(false), ComVisible(false)]
		public class ThreadClass : ClassReference
		{
			public static TThread.ThreadClass ThreadRef;
			public virtual object CreateInstance(bool CreateSuspended)
			{
				object result = System.Activator.CreateInstance(typeof(TThread), CreateSuspended);
				return result;
			}
			public ThreadClass() : base()
			{
				FInstanceTypeHandle = typeof(TThread).TypeHandle;
			}
			
			static ThreadClass()
			{
				TThread.ThreadClass.ThreadRef = new TThread.ThreadClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TThread).TypeHandle);
			}
		}
		
		
		internal bool FCreateSuspended;
		/// <summary>
		/// Becomes true once FHandle.Start has run, from either Initialize or Resume.
		/// </summary>
		internal bool FStarted;
		/// <summary>
		/// A thread created suspended starts at 1, so its first Resume starts it.
		/// </summary>
		internal int FSuspendCount;
		internal bool FTerminated;
		internal bool FSuspended;
		internal bool FFreeOnTerminate;
		internal bool FFinished;
		internal int FReturnValue;
		internal TNotifyEvent FOnTerminate;
		/// <summary>
		/// Reused by every instance Synchronize call.
		/// </summary>
		internal TSynchronizeRecord FSynchronize;
		internal object FFatalException;
		/// <summary>
		/// Turns a caught exception, or any other object, into an EThread whose message is
		/// formatted from a resource string with the original text. A null argument does nothing.
		/// </summary>
		internal void ThreadError(object O)
		{
			if (!(O == null))
			{
				string S;
				if (O is System.Exception)
					S = (O as System.Exception).Message;
				else
					S = O.ToString();
				throw EThread.CreateFmt(EThread.ExceptionClass.ExceptionRef, Borland.Delphi.Units.System.GetResourceString(typeof(Borland.Vcl.Units.RTLConsts), "Borland.Vcl.RTLConsts:SThreadError"), new object[]{S});
			}
			
		}
		
		internal void CallOnTerminate()
		{
			if (!(FOnTerminate == null))
				FOnTerminate(this);
		}
		
		/// <summary>
		/// Maps the runtime priority back to the enum by scanning Priorities from tpLowest to
		/// tpHighest and taking the first match. With no match the result stays tpNormal. Failures
		/// are rethrown as EThread.
		/// </summary>
		internal TThreadPriority GetPriority()
		{
			TThreadPriority result;
			System.Threading.ThreadPriority ThreadPriority;
			result = default(TThreadPriority);
			try
			{
				ThreadPriority = FHandle.Priority;
				result = TThreadPriority.tpNormal;
				for (TThreadPriority P = TThreadPriority.tpLowest; P <= TThreadPriority.tpHighest; P++)
				{
					if (Borland.Vcl.Units.Classes.Priorities[((int) P)] == ThreadPriority)
					{
						result = P;
						break;
					}
				}
				
			}
			catch (System.Exception E)
			{
				Borland.Delphi.Units.System.ThreadScratch = E;
				ThreadError(E);
				Borland.Delphi.Units.System.ThreadScratch = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Indexes Priorities by the enum's ordinal, and failures are rethrown as EThread.
		/// </summary>
		internal void SetPriority(TThreadPriority Value)
		{
			try
			{
				FHandle.Priority = Borland.Vcl.Units.Classes.Priorities[((int) Value)];
			}
			catch (System.Exception E)
			{
				Borland.Delphi.Units.System.ThreadScratch = E;
				ThreadError(E);
				Borland.Delphi.Units.System.ThreadScratch = null;
			}
			
		}
		
		/// <summary>
		/// Acts only on a change. Setting false calls Resume once, which starts or resumes the
		/// thread only when the count reaches zero.
		/// </summary>
		internal void SetSuspended(bool Value)
		{
			if (!(Value == FSuspended))
			{
				if (Value)
					Suspend();
				else
					Resume();
			}
			
		}
		
		/// <summary>
		/// Runs a record's method on the main thread. From the main thread it calls the method
		/// directly. From any other thread it appends a SyncEntry to SyncList and notifies. Unless
		/// QueueEvent is true, it then blocks until the entry's event is set and rethrows any
		/// exception recorded in the entry.
		/// </summary>
		[TMethod(4u)]
		internal static void Synchronize(TThread.ThreadClass Self, TSynchronizeRecord ASyncRec, [DefaultParameterValue(false)]bool QueueEvent)
		{
			SyncEntry SyncProc = new SyncEntry();
			if (System.Threading.Thread.CurrentThread == Borland.Delphi.Units.System.MainThread())
				ASyncRec.FMethod();
			else
			{
				// A queued entry has no event, and RemoveQueuedEvents uses the null Signal to tell
				// queued entries from waiting ones.
				if (!(QueueEvent))
					SyncProc.Signal = new ManualResetEvent(false);
				else
					SyncProc.Signal = null;
				try
				{
					Monitor.Enter(Borland.Vcl.Units.Classes.ThreadLock);
					try
					{
						SyncProc.Queued = QueueEvent;
						// Created on first use, under ThreadLock.
						if (Borland.Vcl.Units.Classes.SyncList == null)
							Borland.Vcl.Units.Classes.SyncList = new TList();
						SyncProc.SyncRec = ASyncRec;
						Monitor.Enter(Borland.Vcl.Units.Classes.SyncList);
						try
						{
							Borland.Vcl.Units.Classes.SyncList.Add(SyncProc);
						}
						finally
						{
							Monitor.Exit(Borland.Vcl.Units.Classes.SyncList);
						}
						// Notification follows the Add, so the entry is already in the list when
						// others are told.
						Borland.Vcl.Units.Classes.SignalSyncEvent();
						if (!(Borland.Vcl.Units.Classes.WakeMainThread == null))
							Borland.Vcl.Units.Classes.WakeMainThread(SyncProc.SyncRec.FThread);
						if (!(QueueEvent))
						{
							// ThreadLock is released for the wait so other threads needing it are
							// not blocked. It is retaken in finally so the outer Monitor.Exit
							// stays paired with an Enter.
							Monitor.Exit(Borland.Vcl.Units.Classes.ThreadLock);
							try
							{
								SyncProc.Signal.WaitOne();
							}
							finally
							{
								Monitor.Enter(Borland.Vcl.Units.Classes.ThreadLock);
							}
						}
						
					}
					finally
					{
						Monitor.Exit(Borland.Vcl.Units.Classes.ThreadLock);
					}
				}
				finally
				{
					// Closed whether the wait finished or threw.
					if (!(QueueEvent))
						SyncProc.Signal.Close();
				}
				// The exception is read from the entry's own copy of the record, because ASyncRec
				// was copied into it.
				if (!(QueueEvent) && !(SyncProc.SyncRec.FSynchronizeException == null))
					throw (System.Exception) SyncProc.SyncRec.FSynchronizeException;
			}
			
		}
		
		protected internal bool Disposed_;
		/// <summary>
		/// Creates the runtime thread with ThreadRunner.ThreadProc as its entry point. It starts at
		/// once unless created suspended, in which case FSuspendCount is 1.
		/// </summary>
		protected internal virtual void Initialize()
		{
			ThreadRunner Runner = new ThreadRunner(this);
			FHandle = new System.Threading.Thread(new System.Threading.ThreadStart(Runner.ThreadProc));
			if (!(FCreateSuspended))
			{
				FStarted = true;
				FHandle.Start();
			}
			else
				FSuspendCount = 1;
		}
		
		/// <summary>
		/// Runs OnTerminate on the main thread and waits for it; nothing happens when no handler is
		/// set.
		/// </summary>
		protected internal virtual void DoTerminate()
		{
			if (!(FOnTerminate == null))
				Synchronize(new TThreadMethod(CallOnTerminate));
		}
		
		/// <summary>
		/// Posts without waiting, using a local record rather than the FSynchronize field that
		/// Synchronize fills.
		/// </summary>
		protected internal void Queue(TThreadMethod AMethod)
		{
			TSynchronizeRecord SyncProc;
			SyncProc.FThread = this;
			SyncProc.FSynchronizeException = null;
			SyncProc.FMethod = AMethod;
			Synchronize(Borland.Delphi.Units.System.GetMetaTypeOf(this) as TThread.ThreadClass, SyncProc, true);
		}
		
		protected internal abstract void Execute();
		/// <summary>
		/// Fills FSynchronize and waits for the main thread. The static overload works on a copy.
		/// </summary>
		protected internal void Synchronize(TThreadMethod Method)
		{
			FSynchronize.FThread = this;
			FSynchronize.FSynchronizeException = null;
			FSynchronize.FMethod = Method;
			Synchronize(Borland.Delphi.Units.System.GetMetaTypeOf(this) as TThread.ThreadClass, FSynchronize, false);
		}
		
		protected internal int ReturnValue
		{
			get
			{
				int result = FReturnValue;
				return result;
			}
			
			set
			{
				FReturnValue = value;
			}
			
		}
		
		protected internal bool Terminated
		{
			get
			{
				bool result = FTerminated;
				return result;
			}
			
		}
		
		/// <summary>
		/// Initialize runs here, before any subclass constructor body.
		/// </summary>
		public TThread(bool CreateSuspended)
		{
			FSuspended = CreateSuspended;
			FCreateSuspended = CreateSuspended;
			Initialize();
		}
		
		/// <summary>
		/// For a started, unfinished thread: sets Terminated, then resumes until no longer
		/// suspended, since the count may exceed one. Then it waits for the thread. Called on the
		/// thread itself, it returns before any cleanup and Disposed_ stays false. Otherwise it
		/// removes this thread's queued calls, drops the handle and frees any fatal exception.
		/// Disposed_ makes later calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if ((FHandle != null) && (FStarted) && !(FFinished))
				{
					Terminate();
					while (FSuspended)
						Resume();
					if (FHandle == System.Threading.Thread.CurrentThread)
						return;
					WaitFor();
				}
				
				RemoveQueuedEvents(Borland.Delphi.Units.System.GetMetaTypeOf(this) as TThread.ThreadClass, this, null);
				FHandle = null;
				Borland.Delphi.TObjectHelper.Free(FFatalException);
				Disposed_ = true;
			}
			
		}
		
		/// <summary>
		/// Each call lowers FSuspendCount by one under a lock on this object. At zero it starts the
		/// thread the first time and resumes it afterwards. With a count already at zero it does
		/// nothing, as with a second Resume after one Suspend.
		/// </summary>
		public void Resume()
		{
			if (FSuspendCount > 0)
			{
				Monitor.Enter(this);
				try
				{
					FSuspendCount--;
					if (FSuspendCount == 0)
					{
						if (!(FStarted))
						{
							FStarted = true;
							FHandle.Start();
						}
						else
							FHandle.Resume();
						FSuspended = false;
					}
					
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			
		}
		
		/// <summary>
		/// Marks the thread suspended, suspends it and raises the count, under the same lock as
		/// Resume. If the runtime call throws, FSuspended gets its earlier value back, the count is
		/// left as it was, and the error is rethrown as EThread.
		/// </summary>
		public void Suspend()
		{
			bool WasSuspended;
			WasSuspended = FSuspended;
			try
			{
				Monitor.Enter(this);
				try
				{
					FSuspended = true;
					FHandle.Suspend();
					FSuspendCount++;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			catch (System.Exception E)
			{
				Borland.Delphi.Units.System.ThreadScratch = E;
				FSuspended = WasSuspended;
				ThreadError(E);
				Borland.Delphi.Units.System.ThreadScratch = null;
			}
			
		}
		
		public void Terminate()
		{
			FTerminated = true;
		}
		
		/// <summary>
		/// Waits with no limit and returns ReturnValue as uint, so -1 comes back as 4294967295.
		/// </summary>
		public uint WaitFor()
		{
			uint result;
			uint ReturnValue = 0;
			WaitFor(- 1, ref ReturnValue);
			result = ReturnValue;
			return result;
		}
		
		/// <summary>
		/// Returns true when the thread ended within TimeOut milliseconds, where -1 means no limit,
		/// and only then fills ReturnValue.
		/// </summary>
		public bool WaitFor(int TimeOut, ref uint ReturnValue)
		{
			bool result;
			result = false;
			try
			{
				// On the main thread with no limit, it joins in 500 ms slices. Between slices it
				// waits up to 500 ms on SyncEvent and runs CheckSynchronize when signalled, so
				// pending synchronized calls still get run while it waits.
				if ((TimeOut == - 1) && (System.Threading.Thread.CurrentThread == Borland.Delphi.Units.System.MainThread()))
				{
					while (true)
					{
						result = FHandle.Join(500);
						if (result)
						{
							ReturnValue = (uint) FReturnValue;
							Borland.Delphi.Units.System.ThreadScratch = null;
							break;
						}
						
						if (Borland.Vcl.Units.Classes.SyncEvent.WaitOne(500, true))
							Borland.Vcl.Units.Classes.CheckSynchronize(0);
					}
					
				}
				else
				{
					result = FHandle.Join(TimeOut);
					if (result)
						ReturnValue = (uint) FReturnValue;
				}
				
			}
			catch (System.Exception E)
			{
				Borland.Delphi.Units.System.ThreadScratch = E;
				ThreadError(E);
				Borland.Delphi.Units.System.ThreadScratch = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// With a thread, posts through that thread's Queue. With null, posts a record with no
		/// owner, which RemoveQueuedEvents can then match only by method.
		/// </summary>
		[TMethod(4u)]
		public static void Queue(TThread.ThreadClass Self, TThread AThread, TThreadMethod AMethod)
		{
			if (!(AThread == null))
				AThread.Queue(AMethod);
			else
			{
				TSynchronizeRecord SyncProc;
				SyncProc.FThread = null;
				SyncProc.FSynchronizeException = null;
				SyncProc.FMethod = AMethod;
				Synchronize(Self, SyncProc, true);
			}
			
		}
		
		/// <summary>
		/// Deletes queued entries, those with no Signal, whose thread equals AThread or whose
		/// method equals AMethod. Entries with a waiting caller stay. A null argument matches
		/// nothing.
		/// </summary>
		[TMethod(4u)]
		public static void RemoveQueuedEvents(TThread.ThreadClass Self, TThread AThread, TThreadMethod AMethod)
		{
			Monitor.Enter(Borland.Vcl.Units.Classes.ThreadLock);
			try
			{
				if (Borland.Vcl.Units.Classes.SyncList != null)
				{
					int I;
					{
						// Walks from the last index down so each Delete shifts only entries
						// already visited; with 3 entries it checks 2, 1, 0 and stops at -1.
						I = Borland.Vcl.Units.Classes.SyncList.Count - 1;
						if (I >= 0) do 	
						{
							SyncEntry SyncProc;
							SyncProc = (SyncEntry) Borland.Vcl.Units.Classes.SyncList[I];
							if (SyncProc.Signal == null)
							{
								if (!(AThread == null) && (AThread.Equals(SyncProc.SyncRec.FThread)) || ! (AMethod == null) && (AMethod.Equals(SyncProc.SyncRec.FMethod)))
									Borland.Vcl.Units.Classes.SyncList.Delete(I);
							}
							
							I--;
						}
						while (!(I == - 1));
						
					}
					
				}
				
			}
			finally
			{
				Monitor.Exit(Borland.Vcl.Units.Classes.ThreadLock);
			}
		}
		
		[TMethod(4u)]
		public static void StaticQueue(TThread.ThreadClass Self, TThread AThread, TThreadMethod AMethod)
		{
			Queue(Self, AThread, AMethod);
		}
		
		[Browsable(false)]
		public object FatalException
		{
			get
			{
				object result = FFatalException;
				return result;
			}
			
		}
		
		[Browsable(false)]
		public bool FreeOnTerminate
		{
			get
			{
				bool result = FFreeOnTerminate;
				return result;
			}
			
			set
			{
				FFreeOnTerminate = value;
			}
			
		}
		
		[Browsable(false)]
		public System.Threading.Thread Handle
		{
			get
			{
				System.Threading.Thread result = FHandle;
				return result;
			}
			
		}
		
		[Browsable(false)]
		public TThreadPriority Priority
		{
			get
			{
				TThreadPriority result = GetPriority();
				return result;
			}
			
			set
			{
				SetPriority(value);
			}
			
		}
		
		[Browsable(false)]
		public bool Suspended
		{
			get
			{
				bool result = FSuspended;
				return result;
			}
			
			set
			{
				SetSuspended(value);
			}
			
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnTerminate()
		{
			TNotifyEvent result = FOnTerminate;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnTerminate(TNotifyEvent Value)
		{
			FOnTerminate = Value;
		}
		
		/// <summary>
		/// Keeps only one handler: add replaces it, and remove clears it only for the same delegate
		/// reference.
		/// </summary>
		[Browsable(false)]
		public event TNotifyEvent OnTerminate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnTerminate(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(get_OnTerminate(), value))
					set_OnTerminate(null);
			}
			
		}
		/// <summary>
		/// Free and the class-level helpers below pass this object or its class reference straight
		/// to TObjectHelper.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(TThread.ThreadClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TThread.ThreadClass Self, [In]string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TThread.ThreadClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TThread.ThreadClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TThread.ThreadClass Self, ClassReference AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TThread.ThreadClass Self, [In]string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TThread.ThreadClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In]string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TThread()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		}
		
	}
	
	/// <summary>
	/// Raised by ThreadError. Its static factories build the exception through ExceptionHelper for
	/// the given class reference.
	/// </summary>
	[TUnitName("Borland.Vcl.Classes")]
	public class EThread : System.Exception
	{
		[TMethod(4u)]
		public static System.Exception CreateFmt(EThread.ExceptionClass Self, [In]string Msg, [In]params object[] Args)
		{
			return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
		
		[TMethod(4u)]
		public static System.Exception CreateHelp(EThread.ExceptionClass Self, [In]string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
		
		[TMethod(4u)]
		public static System.Exception CreateFmtHelp(EThread.ExceptionClass Self, [In]string Msg, [In]object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
		
		public new int HResult()
		{
			return ExceptionHelper.HResult(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(EThread.ExceptionClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(EThread.ExceptionClass Self, [In]string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(EThread.ExceptionClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(EThread.ExceptionClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(EThread.ExceptionClass Self, ClassReference AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(EThread.ExceptionClass Self, [In]string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(EThread.ExceptionClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In]string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		static EThread()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		}
		
		/// <summary>
		/// Class reference whose CreateInstance overloads match the three constructors.
		/// ExceptionRef is created once by its static constructor.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ExceptionClass : ClassReference
		{
			public static EThread.ExceptionClass ExceptionRef;
			public virtual object CreateInstance()
			{
				object result = new EThread();
				return result;
			}
			
			public virtual object CreateInstance(string message)
			{
				object result = new EThread(message);
				return result;
			}
			
			public virtual object CreateInstance(string message, System.Exception innerException)
			{
				object result = new EThread(message, innerException);
				return result;
			}
			
			public ExceptionClass() : base()
			{
				FInstanceTypeHandle = typeof(EThread).TypeHandle;
			}
			
			static ExceptionClass()
			{
				EThread.ExceptionClass.ExceptionRef = new EThread.ExceptionClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.EThread).TypeHandle);
			}
		}
		
		
		public EThread() : base()
		{
		}
		
		public EThread(string message):base(message)
		{
		}
		
		public EThread(string message, System.Exception innerException):base(message, innerException)
		{
		}
		
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		
	}
	/// <summary>
	/// A class, so the posting thread and the thread that works through SyncList share one object,
	/// and the waiter blocks on this object's Signal. Signal is null for queued entries.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal class SyncEntry
	{
		public TSynchronizeRecord SyncRec;
		public bool Queued;
		public ManualResetEvent Signal;
		static SyncEntry()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		}
	}
}
