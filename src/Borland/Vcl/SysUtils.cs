/*
 * Wraps System.Threading.ReaderWriterLock in a synchronizer that lets many readers or one writer
 * in at a time, and declares a tree of variant exceptions rooted at EVariantError. The
 * synchronizer and each exception carry a nested metaclass whose SharedInstance records the
 * runtime type handle, may link to a parent metaclass, and builds fresh instances through
 * CreateInstance. Object-model calls such as ClassName or Free do no work here: they pass the
 * instance or metaclass to TObjectHelper, and the formatted-creation calls pass it to
 * ExceptionHelper. Each synchronizer keeps all of its locking state in the one lock it owns, so
 * every Begin call needs a matching End call on the same thread.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Reflection;
using Borland.Delphi;
using System.ComponentModel;

namespace Borland.Vcl
{
/// <summary>
/// Each instance owns its own lock, so two synchronizers never exclude each other. Readers may
/// overlap with other readers, while a writer excludes readers and other writers.
/// </summary>
[TUnitName("Borland.Vcl.SysUtils")] public class TMultiReadExclusiveWriteSynchronizer : IReadWriteSync
{
    /// <summary>
    /// Created once in the constructor and not reassigned here. It is internal, so other code in
    /// the assembly can reach the lock directly without going through the Begin/End pairs.
    /// </summary>
    internal ReaderWriterLock FReaderWriterLock;
    
    
    /// <summary>
    /// WriterSeqNum goes up each time any thread acquires the writer lock. Example: a reader
    /// records 5 and releases its lock, then later sees 7, so it knows two writer acquisitions
    /// happened in between and data it cached under the earlier lock may be stale.
    /// </summary>
    internal int GetRevisionLevel()
    {
        int Result;
        Result = FReaderWriterLock.WriterSeqNum;
        return Result;
    }
    
    /// <summary>
    /// The lock is built here rather than on first use, so the Begin and End methods never see a
    /// null field on a constructed instance.
    /// </summary>
    public TMultiReadExclusiveWriteSynchronizer ()
    {
        FReaderWriterLock = new ReaderWriterLock();
    }
    
    /// <summary>
    /// A timeout of -1 waits without limit. ReaderWriterLock counts nested acquisitions per thread,
    /// so a thread that calls BeginRead twice must call EndRead twice before a writer can get in.
    /// </summary>
    public void BeginRead()
    {
        FReaderWriterLock.AcquireReaderLock(-1);
    }
    
    /// <summary>
    /// Must run on the thread that called BeginRead, because releasing a reader lock the thread
    /// does not hold throws ApplicationException. Calling it from a finally block keeps an
    /// exception between the two calls from leaving writers blocked.
    /// </summary>
    public void EndRead()
    {
        FReaderWriterLock.ReleaseReaderLock();
    }
    
    /// <summary>
    /// Waits without limit for exclusive access. With an infinite timeout the acquire returns only
    /// once the writer lock is held, so a normal return reports true. A thread that still holds a
    /// reader lock and calls this blocks on its own lock and never returns.
    /// </summary>
    public bool BeginWrite()
    {
        bool Result;
        FReaderWriterLock.AcquireWriterLock(-1);
        Result = FReaderWriterLock.IsWriterLockHeld;
        return Result;
    }
    
    /// <summary>
    /// Releases one level of writer ownership. Nested BeginWrite calls on the same thread need the
    /// same number of EndWrite calls, and calling this without holding the writer lock throws
    /// ApplicationException.
    /// </summary>
    public void EndWrite()
    {
        FReaderWriterLock.ReleaseWriterLock();
    }
    
    /// <summary>
    /// Browsable(false) hides the property from design-time property browsers; code can still read
    /// it.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public int RevisionLevel
    {
        get
        {
            int Result;
            Result = GetRevisionLevel();
            return Result;
        }
    }
    
    /// <summary>
    /// Passes this instance to TObjectHelper. Any disposal behavior lives there; nothing in this
    /// class releases the lock object.
    /// </summary>
    public void Free()
    {
        TObjectHelper.Free(this);
    }
    
    /// <summary>
    /// TObjectHelper resolves the class reference from this instance.
    /// </summary>
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
        return TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// Static class methods take the metaclass explicitly as Self, because that object stands in
    /// for the class. For example, pass
    /// MultiReadExclusiveWriteSynchronizerMetaclass.SharedInstance.
    /// </summary>
    [TMethodAttribute(4)]
    public static string ClassName(MultiReadExclusiveWriteSynchronizerMetaclass Self)
    {
        return TObjectHelper.ClassName(Self);
    }
    
    /// <summary>
    /// TObjectHelper does the whole name comparison; this wrapper adds no matching rules of its
    /// own.
    /// </summary>
    [TMethodAttribute(4)]
    public static bool ClassNameIs(MultiReadExclusiveWriteSynchronizerMetaclass Self, [In] string Name)
    {
        return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    /// <summary>
    /// This metaclass never assigns FClassParent itself, so the result rests on TObjectHelper and
    /// on whatever ClassReference holds.
    /// </summary>
    [TMethodAttribute(4)] [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(MultiReadExclusiveWriteSynchronizerMetaclass Self)
    {
        return TObjectHelper.ClassParent(Self);
    }
    
    /// <summary>
    /// Returns a System.Type for reflection, resolved from Self by TObjectHelper.
    /// </summary>
    [TMethodAttribute(4)]
    public static System.Type ClassInfo(MultiReadExclusiveWriteSynchronizerMetaclass Self)
    {
        return TObjectHelper.ClassInfo(Self);
    }
    
    [TMethodAttribute(4)]
    public static bool InheritsFrom(MultiReadExclusiveWriteSynchronizerMetaclass Self, ClassReference AClass)
    {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    /// <summary>
    /// Looks a method up by name and returns its MemberInfo. MethodName does the reverse, mapping a
    /// MemberInfo back to a name.
    /// </summary>
    [TMethodAttribute(4)]
    public static MemberInfo MethodAddress(MultiReadExclusiveWriteSynchronizerMetaclass Self, [In] string AName)
    {
        return TObjectHelper.MethodAddress(Self, AName);
    }
    
    [TMethodAttribute(4)]
    public static string MethodName(MultiReadExclusiveWriteSynchronizerMetaclass Self, MemberInfo ACode)
    {
        return TObjectHelper.MethodName(Self, ACode);
    }
    
    /// <summary>
    /// Returns an object rather than a raw address; TObjectHelper looks the field up by name on
    /// this instance.
    /// </summary>
    public object FieldAddress([In] string AName)
    {
        return TObjectHelper.FieldAddress(this, AName);
    }
    
    /// <summary>
    /// Message is passed by reference, so if TObjectHelper assigns a replacement object the caller
    /// sees it.
    /// </summary>
    public void Dispatch(ref object Message)
    {
        TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Excluded from CLS compliance checks and from COM exposure. Stands for the synchronizer class
    /// itself: its handle identifies the type, and CreateInstance builds a new synchronizer with
    /// its own lock.
    /// </summary>
    [CLSCompliant(false)] [ComVisible(false)]
    public class MultiReadExclusiveWriteSynchronizerMetaclass : ClassReference
    {
        /// <summary>
        /// Created when this metaclass type is first used, giving one shared object to pass as Self
        /// to the static class methods.
        /// </summary>
        static public MultiReadExclusiveWriteSynchronizerMetaclass SharedInstance = new MultiReadExclusiveWriteSynchronizerMetaclass();
        
        public MultiReadExclusiveWriteSynchronizerMetaclass ()
        {
            // Records which runtime type this metaclass describes; no parent link is set.
            FInstanceTypeHandle = typeof(TMultiReadExclusiveWriteSynchronizer).TypeHandle;
        }
        
        /// <summary>
        /// Virtual, so a derived metaclass can build its own type. Here it returns a new, unshared
        /// synchronizer typed as object, so callers must cast it.
        /// </summary>
        public virtual object CreateInstance()
        {
            object Result;
            Result = new TMultiReadExclusiveWriteSynchronizer();
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Sits under EVariantTypeCastError, so a handler for that type or for EVariantError also catches
/// it. Adds no state; the three constructors only pass the message and inner exception down to the
/// base.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantTypeCastOverflowError : EVariantTypeCastError
{
    public EVariantTypeCastOverflowError () {}
    
    public EVariantTypeCastOverflowError (string message) : base(message)
        {}
    
    public EVariantTypeCastOverflowError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    /// <summary>
    /// Derives from the parent's metaclass, so it is accepted wherever a
    /// VariantTypeCastErrorMetaclass or VariantErrorMetaclass is expected as Self, such as in
    /// EVariantError.ClassName.
    /// </summary>
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantTypeCastOverflowErrorMetaclass : EVariantTypeCastError.VariantTypeCastErrorMetaclass
    {
        /// <summary>
        /// The new modifier hides the base SharedInstance instead of replacing it.
        /// VariantTypeCastOverflowErrorMetaclass.SharedInstance and
        /// VariantTypeCastErrorMetaclass.SharedInstance are different objects, and which one a call
        /// gets depends on the type name written.
        /// </summary>
        static public new VariantTypeCastOverflowErrorMetaclass SharedInstance = new VariantTypeCastOverflowErrorMetaclass();
        
        /// <summary>
        /// Base constructors run first and set FInstanceTypeHandle and FClassParent for their own
        /// types. These assignments come after them, so the last writes win: the handle names
        /// EVariantTypeCastOverflowError and the link points at the cast-error metaclass.
        /// </summary>
        public VariantTypeCastOverflowErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantTypeCastOverflowError).TypeHandle;
            // Reading the parent's SharedInstance runs that metaclass's static initialization
            // first, so the link points at a built object rather than null.
            FClassParent = EVariantTypeCastError.VariantTypeCastErrorMetaclass.SharedInstance;
        }
        
        /// <summary>
        /// Overrides the virtual factory, so calling CreateInstance through a VariantErrorMetaclass
        /// reference that holds this metaclass still yields EVariantTypeCastOverflowError, returned
        /// as object.
        /// </summary>
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantTypeCastOverflowError();
            return Result;
        }
        
        /// <summary>
        /// Example: VariantTypeCastOverflowErrorMetaclass.SharedInstance.CreateInstance("too big")
        /// returns an exception whose Message is "too big".
        /// </summary>
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantTypeCastOverflowError(message);
            return Result;
        }
        
        /// <summary>
        /// Keeps innerException as the new exception's InnerException, so the original failure
        /// stays reachable from the wrapper.
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantTypeCastOverflowError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Parent of EVariantTypeCastOverflowError and EVariantTypeNullCastError, so catching it catches
/// both; an EVariantError handler catches it in turn.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantTypeCastError : EVariantError
{
    public EVariantTypeCastError () {}
    
    public EVariantTypeCastError (string message) : base(message)
        {}
    
    public EVariantTypeCastError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    /// <summary>
    /// Its constructor links to the EVariantError metaclass, making it the middle step between the
    /// two cast-error subclasses' metaclasses and the root.
    /// </summary>
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantTypeCastErrorMetaclass : EVariantError.VariantErrorMetaclass
    {
        /// <summary>
        /// Hides VariantErrorMetaclass.SharedInstance. The cast-error subclasses' metaclasses point
        /// their FClassParent at this object.
        /// </summary>
        static public new VariantTypeCastErrorMetaclass SharedInstance = new VariantTypeCastErrorMetaclass();
        
        public VariantTypeCastErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantTypeCastError).TypeHandle;
            FClassParent = EVariantError.VariantErrorMetaclass.SharedInstance;
        }
        
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantTypeCastError();
            return Result;
        }
        
        /// <summary>
        /// Passes the message to the EVariantTypeCastError constructor, which hands it on to
        /// EVariantError and then to System.Exception.
        /// </summary>
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantTypeCastError(message);
            return Result;
        }
        
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantTypeCastError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Root of the variant exceptions, deriving directly from System.Exception. Only it declares the
/// object-model forwarding methods, and every subclass inherits them.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantError : System.Exception
{
    /// <summary>
    /// params lets callers write format arguments inline. Self is passed unchanged to
    /// ExceptionHelper, and the result comes back typed as System.Exception.
    /// </summary>
    [TMethodAttribute(4)]
    public static System.Exception CreateFmt(VariantErrorMetaclass Self, [In] string Msg, [In] params object[] Args)
    {
        return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }
    
    /// <summary>
    /// AHelpContext goes to ExceptionHelper unchanged along with the message; no format arguments
    /// are involved.
    /// </summary>
    [TMethodAttribute(4)]
    public static System.Exception CreateHelp(VariantErrorMetaclass Self, [In] string Msg, int AHelpContext)
    {
        return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }
    
    /// <summary>
    /// Unlike CreateFmt, Args here is a plain array rather than params, because AHelpContext
    /// follows it; callers must build the array themselves.
    /// </summary>
    [TMethodAttribute(4)]
    public static System.Exception CreateFmtHelp(VariantErrorMetaclass Self, [In] string Msg, [In] object[] Args, 
        int AHelpContext)
    {
        return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
    }
    
    /// <summary>
    /// The new modifier hides the inherited Exception.HResult property with a method of the same
    /// name. Through an EVariantError-typed reference HResult must be called as a method, while a
    /// System.Exception-typed reference still reaches the base property.
    /// </summary>
    public new int HResult()
    {
        return ExceptionHelper.HResult(this);
    }
    
    /// <summary>
    /// Subclasses inherit this method and the forwarding methods after it, so TObjectHelper
    /// receives the actual derived exception object.
    /// </summary>
    public void Free()
    {
        TObjectHelper.Free(this);
    }
    
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
        return TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// Accepts any variant error metaclass as Self, since each inherits VariantErrorMetaclass. For
    /// example,
    /// EVariantError.ClassName(EVariantIsEmptyError.VariantIsEmptyErrorMetaclass.SharedInstance)
    /// compiles.
    /// </summary>
    [TMethodAttribute(4)]
    public static string ClassName(VariantErrorMetaclass Self)
    {
        return TObjectHelper.ClassName(Self);
    }
    
    [TMethodAttribute(4)]
    public static bool ClassNameIs(VariantErrorMetaclass Self, [In] string Name)
    {
        return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    /// <summary>
    /// The derived metaclasses link to their parents through FClassParent in their constructors;
    /// the root metaclass below sets no link itself.
    /// </summary>
    [TMethodAttribute(4)] [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(VariantErrorMetaclass Self)
    {
        return TObjectHelper.ClassParent(Self);
    }
    
    [TMethodAttribute(4)]
    public static System.Type ClassInfo(VariantErrorMetaclass Self)
    {
        return TObjectHelper.ClassInfo(Self);
    }
    
    [TMethodAttribute(4)]
    public static bool InheritsFrom(VariantErrorMetaclass Self, ClassReference AClass)
    {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    [TMethodAttribute(4)]
    public static MemberInfo MethodAddress(VariantErrorMetaclass Self, [In] string AName)
    {
        return TObjectHelper.MethodAddress(Self, AName);
    }
    
    [TMethodAttribute(4)]
    public static string MethodName(VariantErrorMetaclass Self, MemberInfo ACode)
    {
        return TObjectHelper.MethodName(Self, ACode);
    }
    
    public object FieldAddress([In] string AName)
    {
        return TObjectHelper.FieldAddress(this, AName);
    }
    
    /// <summary>
    /// Forwards by reference, the same way the synchronizer's Dispatch does.
    /// </summary>
    public void Dispatch(ref object Message)
    {
        TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// These three constructors mirror System.Exception's, and every subclass repeats the pattern.
    /// </summary>
    public EVariantError () {}
    
    public EVariantError (string message) : base(message)
        {}
    
    public EVariantError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    /// <summary>
    /// Root of the exception metaclass tree. Its three CreateInstance overloads are virtual, and
    /// each subclass metaclass overrides all three.
    /// </summary>
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantErrorMetaclass : ClassReference
    {
        /// <summary>
        /// Has no new modifier because it hides nothing; the subclass fields of the same name hide
        /// this one.
        /// </summary>
        static public VariantErrorMetaclass SharedInstance = new VariantErrorMetaclass();
        
        /// <summary>
        /// Sets only the type handle. FClassParent is not assigned here, so the parent links of the
        /// exception metaclasses end at this object.
        /// </summary>
        public VariantErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantError).TypeHandle;
        }
        
        public virtual object CreateInstance()
        {
            object Result;
            Result = new EVariantError();
            return Result;
        }
        
        public virtual object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantError(message);
            return Result;
        }
        
        /// <summary>
        /// Passes both arguments straight to the EVariantError constructor; a null innerException
        /// leaves InnerException null.
        /// </summary>
        public virtual object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Parent of EVariantInvalidNullOpError and EVariantInvalidInvokeError, so one handler for this
/// type catches both.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantInvalidOpError : EVariantError
{
    public EVariantInvalidOpError () {}
    
    public EVariantInvalidOpError (string message) : base(message)
        {}
    
    public EVariantInvalidOpError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantInvalidOpErrorMetaclass : EVariantError.VariantErrorMetaclass
    {
        /// <summary>
        /// The metaclasses of the null-op and invoke errors point their FClassParent at this
        /// object.
        /// </summary>
        static public new VariantInvalidOpErrorMetaclass SharedInstance = new VariantInvalidOpErrorMetaclass();
        
        public VariantInvalidOpErrorMetaclass ()
        {
            // Overwrites the handle the VariantErrorMetaclass constructor has just set. After
            // construction FInstanceTypeHandle names EVariantInvalidOpError, not EVariantError.
            FInstanceTypeHandle = typeof(EVariantInvalidOpError).TypeHandle;
            FClassParent = EVariantError.VariantErrorMetaclass.SharedInstance;
        }
        
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantInvalidOpError();
            return Result;
        }
        
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantInvalidOpError(message);
            return Result;
        }
        
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantInvalidOpError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Two levels below EVariantError, so handlers for EVariantInvalidOpError and for EVariantError
/// both catch it.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantInvalidNullOpError : 
    EVariantInvalidOpError
{
    public EVariantInvalidNullOpError () {}
    
    public EVariantInvalidNullOpError (string message) : base(message)
        {}
    
    public EVariantInvalidNullOpError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantInvalidNullOpErrorMetaclass : EVariantInvalidOpError.VariantInvalidOpErrorMetaclass
    {
        static public new VariantInvalidNullOpErrorMetaclass SharedInstance = new VariantInvalidNullOpErrorMetaclass();
        
        /// <summary>
        /// Three constructors run in order: the root, then the invalid-op one, then this one. Each
        /// overwrites the handle and the lower two set FClassParent, so the handle ends up naming
        /// this type and the link points at the invalid-op metaclass.
        /// </summary>
        public VariantInvalidNullOpErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantInvalidNullOpError).TypeHandle;
            FClassParent = EVariantInvalidOpError.VariantInvalidOpErrorMetaclass.SharedInstance;
        }
        
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantInvalidNullOpError();
            return Result;
        }
        
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantInvalidNullOpError(message);
            return Result;
        }
        
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantInvalidNullOpError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Sibling of EVariantInvalidNullOpError under EVariantInvalidOpError; a handler for one does not
/// catch the other.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantInvalidInvokeError : 
    EVariantInvalidOpError
{
    public EVariantInvalidInvokeError () {}
    
    public EVariantInvalidInvokeError (string message) : base(message)
        {}
    
    public EVariantInvalidInvokeError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantInvalidInvokeErrorMetaclass : EVariantInvalidOpError.VariantInvalidOpErrorMetaclass
    {
        static public new VariantInvalidInvokeErrorMetaclass SharedInstance = new VariantInvalidInvokeErrorMetaclass();
        
        public VariantInvalidInvokeErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantInvalidInvokeError).TypeHandle;
            FClassParent = EVariantInvalidOpError.VariantInvalidOpErrorMetaclass.SharedInstance;
        }
        
        /// <summary>
        /// Returned as object, so it must be cast to Exception before it can be thrown.
        /// </summary>
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantInvalidInvokeError();
            return Result;
        }
        
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantInvalidInvokeError(message);
            return Result;
        }
        
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantInvalidInvokeError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Direct child of EVariantError; an EVariantInvalidOpError handler does not catch it.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantInvalidArgError : EVariantError
{
    public EVariantInvalidArgError () {}
    
    public EVariantInvalidArgError (string message) : base(message)
        {}
    
    public EVariantInvalidArgError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantInvalidArgErrorMetaclass : EVariantError.VariantErrorMetaclass
    {
        static public new VariantInvalidArgErrorMetaclass SharedInstance = new VariantInvalidArgErrorMetaclass();
        
        public VariantInvalidArgErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantInvalidArgError).TypeHandle;
            FClassParent = EVariantError.VariantErrorMetaclass.SharedInstance;
        }
        
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantInvalidArgError();
            return Result;
        }
        
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantInvalidArgError(message);
            return Result;
        }
        
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantInvalidArgError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Direct child of EVariantError, outside the cast-error branch, so an EVariantTypeCastError
/// handler does not catch it.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantInvalidVarTypeError : 
    EVariantError
{
    public EVariantInvalidVarTypeError () {}
    
    public EVariantInvalidVarTypeError (string message) : base(message)
        {}
    
    public EVariantInvalidVarTypeError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantInvalidVarTypeErrorMetaclass : EVariantError.VariantErrorMetaclass
    {
        static public new VariantInvalidVarTypeErrorMetaclass SharedInstance = new VariantInvalidVarTypeErrorMetaclass();
        
        public VariantInvalidVarTypeErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantInvalidVarTypeError).TypeHandle;
            FClassParent = EVariantError.VariantErrorMetaclass.SharedInstance;
        }
        
        /// <summary>
        /// Each call builds a new object; the metaclass keeps no reference to what it creates.
        /// </summary>
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantInvalidVarTypeError();
            return Result;
        }
        
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantInvalidVarTypeError(message);
            return Result;
        }
        
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantInvalidVarTypeError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Second child of EVariantTypeCastError, next to the overflow error; a handler for one does not
/// catch the other.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantTypeNullCastError : 
    EVariantTypeCastError
{
    public EVariantTypeNullCastError () {}
    
    public EVariantTypeNullCastError (string message) : base(message)
        {}
    
    public EVariantTypeNullCastError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantTypeNullCastErrorMetaclass : EVariantTypeCastError.VariantTypeCastErrorMetaclass
    {
        static public new VariantTypeNullCastErrorMetaclass SharedInstance = new VariantTypeNullCastErrorMetaclass();
        
        public VariantTypeNullCastErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantTypeNullCastError).TypeHandle;
            // Same link as in the overflow error's metaclass, so both cast-error metaclasses share
            // one parent object.
            FClassParent = EVariantTypeCastError.VariantTypeCastErrorMetaclass.SharedInstance;
        }
        
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantTypeNullCastError();
            return Result;
        }
        
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantTypeNullCastError(message);
            return Result;
        }
        
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantTypeNullCastError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Direct child of EVariantError, outside both the invalid-op and the array branches.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantIsEmptyError : EVariantError
{
    public EVariantIsEmptyError () {}
    
    public EVariantIsEmptyError (string message) : base(message)
        {}
    
    public EVariantIsEmptyError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantIsEmptyErrorMetaclass : EVariantError.VariantErrorMetaclass
    {
        /// <summary>
        /// Static initialization creates one shared instance on first use of this metaclass type.
        /// </summary>
        static public new VariantIsEmptyErrorMetaclass SharedInstance = new VariantIsEmptyErrorMetaclass();
        
        public VariantIsEmptyErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantIsEmptyError).TypeHandle;
            FClassParent = EVariantError.VariantErrorMetaclass.SharedInstance;
        }
        
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantIsEmptyError();
            return Result;
        }
        
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantIsEmptyError(message);
            return Result;
        }
        
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantIsEmptyError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Child of EVariantArrayError, which is declared later. C# allows the base class to appear later
/// in the source, so this order has no effect.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantNotAnArrayError : 
    EVariantArrayError
{
    public EVariantNotAnArrayError () {}
    
    public EVariantNotAnArrayError (string message) : base(message)
        {}
    
    public EVariantNotAnArrayError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantNotAnArrayErrorMetaclass : EVariantArrayError.VariantArrayErrorMetaclass
    {
        /// <summary>
        /// Its constructor reads the EVariantArrayError metaclass's SharedInstance, which the
        /// runtime initializes first even though that class is declared further down.
        /// </summary>
        static public new VariantNotAnArrayErrorMetaclass SharedInstance = new VariantNotAnArrayErrorMetaclass();
        
        public VariantNotAnArrayErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantNotAnArrayError).TypeHandle;
            FClassParent = EVariantArrayError.VariantArrayErrorMetaclass.SharedInstance;
        }
        
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantNotAnArrayError();
            return Result;
        }
        
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantNotAnArrayError(message);
            return Result;
        }
        
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantNotAnArrayError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Middle of the array branch: parent of the not-an-array, is-an-array, array-create and
/// invalid-dimension errors, so one handler for it catches all four.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantArrayError : EVariantError
{
    public EVariantArrayError () {}
    
    public EVariantArrayError (string message) : base(message)
        {}
    
    public EVariantArrayError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantArrayErrorMetaclass : EVariantError.VariantErrorMetaclass
    {
        /// <summary>
        /// The four array-error metaclasses point their FClassParent at this object.
        /// </summary>
        static public new VariantArrayErrorMetaclass SharedInstance = new VariantArrayErrorMetaclass();
        
        public VariantArrayErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantArrayError).TypeHandle;
            FClassParent = EVariantError.VariantErrorMetaclass.SharedInstance;
        }
        
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantArrayError();
            return Result;
        }
        
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantArrayError(message);
            return Result;
        }
        
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantArrayError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Sits under the same parent as EVariantNotAnArrayError, so an EVariantArrayError handler catches
/// both.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantIsAnArrayError : 
    EVariantArrayError
{
    public EVariantIsAnArrayError () {}
    
    public EVariantIsAnArrayError (string message) : base(message)
        {}
    
    public EVariantIsAnArrayError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantIsAnArrayErrorMetaclass : EVariantArrayError.VariantArrayErrorMetaclass
    {
        static public new VariantIsAnArrayErrorMetaclass SharedInstance = new VariantIsAnArrayErrorMetaclass();
        
        public VariantIsAnArrayErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantIsAnArrayError).TypeHandle;
            FClassParent = EVariantArrayError.VariantArrayErrorMetaclass.SharedInstance;
        }
        
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantIsAnArrayError();
            return Result;
        }
        
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantIsAnArrayError(message);
            return Result;
        }
        
        /// <summary>
        /// Passes both arguments through; a null message lets System.Exception supply its default
        /// text.
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantIsAnArrayError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Child of EVariantArrayError that adds no fields, so handlers can tell it apart only by its type.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantArrayCreateError : 
    EVariantArrayError
{
    public EVariantArrayCreateError () {}
    
    public EVariantArrayCreateError (string message) : base(message)
        {}
    
    public EVariantArrayCreateError (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantArrayCreateErrorMetaclass : EVariantArrayError.VariantArrayErrorMetaclass
    {
        static public new VariantArrayCreateErrorMetaclass SharedInstance = new VariantArrayCreateErrorMetaclass();
        
        /// <summary>
        /// After the VariantErrorMetaclass and VariantArrayErrorMetaclass constructors run, the
        /// handle names EVariantArrayError and FClassParent points at the root metaclass. The two
        /// lines below replace both.
        /// </summary>
        public VariantArrayCreateErrorMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantArrayCreateError).TypeHandle;
            FClassParent = EVariantArrayError.VariantArrayErrorMetaclass.SharedInstance;
        }
        
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantArrayCreateError();
            return Result;
        }
        
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantArrayCreateError(message);
            return Result;
        }
        
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantArrayCreateError(message, innerException);
            return Result;
        }
    }
}
}
namespace Borland.Vcl
{
/// <summary>
/// Child of EVariantArrayError. Its name lacks the Error suffix its siblings carry, so any code
/// that matches exception names as strings needs this exact spelling.
/// </summary>
[TUnitName("Borland.Vcl.Variants")] public class EVariantArrayInvalidDim : 
    EVariantArrayError
{
    public EVariantArrayInvalidDim () {}
    
    public EVariantArrayInvalidDim (string message) : base(message)
        {}
    
    public EVariantArrayInvalidDim (string message, System.Exception innerException) : 
        base(message, innerException)
        {}
    
    [CLSCompliant(false)] [ComVisible(false)]
    public class VariantArrayInvalidDimMetaclass : EVariantArrayError.VariantArrayErrorMetaclass
    {
        static public new VariantArrayInvalidDimMetaclass SharedInstance = new VariantArrayInvalidDimMetaclass();
        
        public VariantArrayInvalidDimMetaclass ()
        {
            FInstanceTypeHandle = typeof(EVariantArrayInvalidDim).TypeHandle;
            FClassParent = EVariantArrayError.VariantArrayErrorMetaclass.SharedInstance;
        }
        
        /// <summary>
        /// Parameterless overload, so the exception gets System.Exception's default message.
        /// </summary>
        public override object CreateInstance()
        {
            object Result;
            Result = new EVariantArrayInvalidDim();
            return Result;
        }
        
        public override object CreateInstance(string message)
        {
            object Result;
            Result = new EVariantArrayInvalidDim(message);
            return Result;
        }
        
        /// <summary>
        /// Like every override above it, this one returns a new exception typed as object.
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object Result;
            Result = new EVariantArrayInvalidDim(message, innerException);
            return Result;
        }
    }
}
}
