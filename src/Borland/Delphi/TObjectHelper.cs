namespace Borland.Delphi {

using System;
using System.Reflection;
using DelphiSystem = Borland.Delphi.Units.System;

/// <summary>
/// The methods of Delphi's TObject, for any instance or metaclass
/// </summary>
public sealed class TObjectHelper {
  internal const BindingFlags AllMembers = BindingFlags.Public | BindingFlags.NonPublic
    | BindingFlags.Instance | BindingFlags.Static;

  public static void Free(object Obj) {
    if (Obj is IDisposable)
      (Obj as IDisposable).Dispose();
  }

  /// <summary>
  /// The metaclass of an instance: the one that its class declares
  /// </summary>
  public static ClassReference ClassType(object Obj) {
    Type T = Obj.GetType();
    foreach (Type Meta in T.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
      if (Meta.IsSubclassOf(typeof(ClassReference)))
        foreach (FieldInfo Field in Meta.GetFields(BindingFlags.Public | BindingFlags.Static))
          if (Field.FieldType == Meta) {
            ClassReference Result = Field.GetValue(null) as ClassReference;
            if (Result != null && Result.FInstanceTypeHandle.Equals(T.TypeHandle))
              return Result;
          }
    return null;
  }

  public static string ClassName(ClassReference Self) {
    Type T = ClassInfo(Self);
    return DelphiSystem.TraditionalClassNames ? T.Name : T.FullName;
  }

  public static bool ClassNameIs(ClassReference Self, string Name) {
    return string.Compare(ClassName(Self), Name, true) == 0;
  }

  public static ClassReference ClassParent(ClassReference Self) {
    return Self.FClassParent;
  }

  public static Type ClassInfo(ClassReference Self) {
    return Type.GetTypeFromHandle(Self.FInstanceTypeHandle);
  }

  public static bool InheritsFrom(ClassReference Self, ClassReference AClass) {
    return AClass != null && ClassInfo(AClass).IsAssignableFrom(ClassInfo(Self));
  }

  public static MemberInfo MethodAddress(ClassReference Self, string AName) {
    MemberInfo[] Methods = ClassInfo(Self).GetMember(AName, MemberTypes.Method, AllMembers);
    return Methods.Length > 0 ? Methods[0] : null;
  }

  public static string MethodName(ClassReference Self, MemberInfo ACode) {
    if (ACode != null && ACode.DeclaringType.IsAssignableFrom(ClassInfo(Self)))
      return ACode.Name;
    return "";
  }

  /// <summary>
  /// What the named field of an instance holds, or null where it has none
  /// </summary>
  public static object FieldAddress(object Obj, string AName) {
    FieldInfo Field = Obj.GetType().GetField(AName, AllMembers);
    return Field?.GetValue(Obj);
  }

  /// <summary>
  /// Delphi passes a message to the class's handler for its ID, else to DefaultHandler;
  /// no class of this program declares a message handler, and TObject's DefaultHandler does nothing
  /// </summary>
  public static void Dispatch(object Obj, ref object Message) {
  }
}

/// <summary>
/// The constructors and methods of Delphi's Exception, for any exception metaclass
/// </summary>
public sealed class ExceptionHelper {
  internal static Exception Create(ClassReference Self, string Msg) {
    return Activator.CreateInstance(TObjectHelper.ClassInfo(Self), new object[] { Msg }) as Exception;
  }

  public static Exception CreateFmt(ClassReference Self, string Msg, params object[] Args) {
    return Create(Self, Borland.Vcl.Units.SysUtils.Format(Msg, Args));
  }

  public static Exception CreateHelp(ClassReference Self, string Msg, int AHelpContext) {
    Exception Result = Create(Self, Msg);
    Result.HelpLink = AHelpContext.ToString();
    return Result;
  }

  public static Exception CreateFmtHelp(ClassReference Self, string Msg, object[] Args, int AHelpContext) {
    return CreateHelp(Self, Borland.Vcl.Units.SysUtils.Format(Msg, Args), AHelpContext);
  }

  public static int HResult(Exception E) {
    return E.HResult;
  }
}

/// <summary>
/// Raised where a value cannot be converted
/// </summary>
public class EConvertError : Exception {
  public EConvertError(string message) : base(message) {
  }
}

/// <summary>
/// Raised by a range check
/// </summary>
public class ERangeError : Exception {
  public ERangeError(string message) : base(message) {
  }
}
}
