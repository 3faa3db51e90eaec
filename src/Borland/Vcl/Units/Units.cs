/*
 * Each unit class here makes sure the System unit is set up before itself. On first use, its
 * static constructor runs System's class constructor and then its own Initialize method, which
 * holds no statements.
 */
namespace Borland.Vcl.Units {

/// <summary>
///  Unit RTLConsts 
/// </summary>
public sealed class RTLConsts {
  static RTLConsts() {
    // RunClassConstructor runs System's static constructor at most once, even when another unit
    // triggered it already. So every unit may call it without setting System up twice.
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    InitializeRTLConsts();
  }
  public static void InitializeRTLConsts() {}
}

/// <summary>
///  Unit Messages 
/// </summary>
public sealed class Messages {
  static Messages() {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    InitializeMessages();
  }
  public static void InitializeMessages() {}
}

/// <summary>
///  Unit ActiveX 
/// </summary>
public sealed class ActiveX {
  static ActiveX() {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    InitializeActiveX();
  }
  public static void InitializeActiveX() {}
}

/// <summary>
///  Unit TypInfo 
/// </summary>
public sealed class TypInfo {
  static TypInfo() {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    InitializeTypInfo();
  }
  public static void InitializeTypInfo() {}
}
}
