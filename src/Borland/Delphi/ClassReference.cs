namespace Borland.Delphi {

using System;

/// <summary>
/// The meta type of a .NET type: the class that it stands for
/// </summary>
public class MetaTypeBase {
  protected internal RuntimeTypeHandle FInstanceTypeHandle;

  public MetaTypeBase() {
  }

  public MetaTypeBase(RuntimeTypeHandle ATypeHandle) {
    FInstanceTypeHandle = ATypeHandle;
  }

  public void SetInstanceType(RuntimeTypeHandle ATypeHandle) {
    FInstanceTypeHandle = ATypeHandle;
  }
}

/// <summary>
/// A Delphi class reference (metaclass); every metaclass derives from it
/// </summary>
public class ClassReference : MetaTypeBase {
  protected internal ClassReference FClassParent;
}

/// <summary>
/// The method record (code and data) of a Delphi method pointer
/// </summary>
public struct TMethod {
}

/// <summary>
/// The base of class helpers: the instance that the helper serves
/// </summary>
public class TClassHelperBase {
  public object FInstance;
}

/// <summary>
/// The root instance that the System unit creates
/// </summary>
public class RootObject {
}
}
