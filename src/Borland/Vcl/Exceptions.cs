/*
 * Declares two exception classes. Each has a nested metaclass deriving from ClassReference, whose
 * constructor points FInstanceTypeHandle at its exception type. A public static field of the
 * metaclass's own type holds the instance that TObjectHelper.ClassType finds by reflection.
 * EOSError is built through ExceptionHelper; EMethodPropertyError is built through its metaclass's
 * CreateInstance overloads.
 */
namespace Borland.Vcl {

using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

/// <summary>
/// Raised where a call to the operating system failed; ErrorCode is its error
/// </summary>
[TUnitName("Borland.Vcl.SysUtils")]
public class EOSError : Exception {
  /// <summary>
  /// CreateFmt builds the exception through the one-string constructor, which leaves this at 0.
  /// </summary>
  public uint ErrorCode;

  [TMethod(4u)]
  public static Exception CreateFmt(EOSError.OSErrorMetaclass Self, [In] string Msg, [In] params object[] Args) {
    return ExceptionHelper.CreateFmt(Self, Msg, Args);
  }

  /// <summary>
  /// ExceptionHelper.Create calls this constructor by reflection with the formatted message, so
  /// CreateFmt fails at run time without it.
  /// </summary>
  public EOSError(string message) : base(message) {
  }

  [CLSCompliant(false), ComVisible(false)]
  public class OSErrorMetaclass : ClassReference {
    public static EOSError.OSErrorMetaclass SharedInstance = new EOSError.OSErrorMetaclass();

    public OSErrorMetaclass() : base() {
      FInstanceTypeHandle = typeof(EOSError).TypeHandle;
    }
  }
}

/// <summary>
/// The parent of the errors of method properties
/// </summary>
[TUnitName("Borland.Vcl.TypInfo")]
public class EMethodPropertyError : Exception {
  public EMethodPropertyError() : base() {
  }

  public EMethodPropertyError(string message) : base(message) {
  }

  public EMethodPropertyError(string message, Exception innerException) : base(message, innerException) {
  }

  [CLSCompliant(false), ComVisible(false)]
  public class MethodPropertyErrorMetaClass : ClassReference {
    public static EMethodPropertyError.MethodPropertyErrorMetaClass Instance = new EMethodPropertyError.MethodPropertyErrorMetaClass();

    public MethodPropertyErrorMetaClass() : base() {
      FInstanceTypeHandle = typeof(EMethodPropertyError).TypeHandle;
    }

    /// <summary>
    /// Virtual, so a derived metaclass may override these to create its own exception class.
    /// </summary>
    public virtual object CreateInstance() {
      return new EMethodPropertyError();
    }

    public virtual object CreateInstance(string message) {
      return new EMethodPropertyError(message);
    }

    public virtual object CreateInstance(string message, Exception innerException) {
      return new EMethodPropertyError(message, innerException);
    }
  }
}
}
