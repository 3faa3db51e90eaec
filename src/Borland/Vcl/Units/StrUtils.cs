/*
 * Provides string helpers for prefix and suffix tests, string repetition and Soundex phonetic
 * codes. It also holds a set of unit-style static classes, Win32 interop declarations,
 * enumerations, delegates and interfaces, and the program's Windows Forms entry point. Soundex
 * reads each character through SoundexCode, which looks up a digit in a static table.
 * SoundexSimilar compares two such codes, and the StrUtils static constructor fills that table and
 * points both resemblance delegates at the four-character comparison. Each unit class's static
 * constructor forces the static constructors of the units it depends on through
 * RuntimeHelpers.RunClassConstructor, then calls an empty Initialize method. Main lives in
 * CyvoLin, so CyvoLin's static constructor runs first and chains through the display, calculation
 * thread and rule units before the form is shown.
 */
namespace Borland.Vcl.Units {
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

/// <summary>
///  Unit StrUtils 
/// </summary>
public sealed class StrUtils {
  /// <summary>
  /// Procedure/function/variable ResemblesProc at unit scope
  /// </summary>
  public static TCompareTextProc ResemblesProc;

  /// <summary>
  /// Procedure/function/variable AnsiResemblesProc at unit scope
  /// </summary>
  public static TCompareTextProc AnsiResemblesProc;

  /// <summary>
  /// Procedure/function/variable CSoundexTable at unit scope
  /// </summary>
  internal  static readonly sbyte[] CSoundexTable;

  /// <summary>
  /// Procedure/function/variable StartsStr at unit scope
  /// </summary>
  public static bool StartsStr([In] string ASubText, [In] string AText) {
    // The && short-circuits, so AText.StartsWith is reached only when System.CompareStrings
    // reports that AText differs from null; otherwise the result is false. StartsWith(string)
    // compares using the current culture rather than ordinally, and a null ASubText makes it throw
    // ArgumentNullException.
    var Result = System.CompareStrings(AText, null) != 0 && AText.StartsWith(ASubText);
    return Result;
  } /*StartsStr*/


  /// <summary>
  /// Procedure/function/variable EndsStr at unit scope
  /// </summary>
  public static bool EndsStr([In] string ASubText, [In] string AText) {
    // Same guard as StartsStr, with a suffix test: EndsStr("lo", "hello") passes the guard, and
    // "hello".EndsWith("lo") gives true. EndsWith(string) is also culture-sensitive.
    var Result = System.CompareStrings(AText, null) != 0 && AText.EndsWith(ASubText);
    return Result;
  } /*EndsStr*/


  /// <summary>
  /// Procedure/function/variable DupeString at unit scope
  /// </summary>
  public static string DupeString([In] string AText, int ACount) {
    // Capacity is precomputed as text length times count so appends never regrow the buffer; for
    // example, "ab" with count 3 reserves 6 characters. A null text or a count of zero or less
    // reserves 0.
    var Builder = new StringBuilder(ACount > 0 ? (AText?.Length ?? 0)  *  ACount : 0);
    // A count of zero or below skips the loop entirely, so the result is empty rather than an
    // error.
    if (ACount > 0) 
      do {
        // StringBuilder.Append with a null string appends nothing, so a null AText yields an empty
        // result for any count.
        Builder.Append(AText);
        // ACount is a by-value copy, so decrementing it as the loop counter does not affect the
        // caller.
        --ACount;
      } while (ACount > 0);
    var Result = Builder.ToString();
    return Result;
  } /*DupeString*/


  /// <summary>
  /// Procedure/function/variable SoundexCode at unit scope
  /// </summary>
  internal static int SoundexCode(int AChar) {
    // Characters outside the table's range fall back to code 0, which Soundex treats as a
    // separator that is never emitted.
    var Result = 0;
    // The range 'A' to 'z' covers char codes 65 to 122, which is 58 values. This matches the
    // table's 58 entries at indices 0 to 57, so any char passing this test indexes within bounds.
    // Lowercase letters are looked up at their own entries starting at index 32 rather than being
    // uppercased first. Digits, spaces and characters beyond 'z' get 0.
    if (AChar >= 'A' && AChar <= 'z') 
      Result = CSoundexTable[AChar - 'A'];
    return Result;
  } /*SoundexCode*/


  /// <summary>
  /// Procedure/function/variable Soundex at unit scope
  /// </summary>
  public static string Soundex([In]  string AText, [DefaultParameterValue((TSoundexLength)4u)] TSoundexLength ALength) {
    // index is a 1-based position into AText; endIndex becomes one past the last position so the
    // do/while can test for inequality.
    int code;
    int endIndex;
    int index;
    int lastCode;

    var Result = "";
    // Input that compares equal to an empty string skips all work, so no zero padding is added and
    // the result stays empty.
    if (System.CompareStrings(AText, "") != 0) {
      // The first character is kept as an uppercased character, not converted to a digit.
      Result = System.CharToString(System.UpCase(AText[0]));
      // lastCode is seeded from the first character, so a following character with the same code
      // is not emitted as the first digit.
      lastCode = SoundexCode(AText[0]);
      endIndex = AText?.Length ?? 0;
      // Position 2 in 1-based terms is the second character; a one-character string has a length
      // below 2 and skips the loop.
      index = 2;
      if (endIndex >= index) {
        // Bumping endIndex past the length makes the loop run for index values 2 through the
        // string length inclusive before index != endIndex fails.
        ++endIndex;
        do {
          // Subtracting 1 converts the 1-based position to the 0-based string index.
          code = SoundexCode(AText[index - 1]);
          // Zero codes are never appended, and a code equal to the previous one collapses into it.
          if (code > 0 && code != lastCode) {
            Result += SysUtils.IntToStr(code);
            // Appending stops as soon as the result length equals ALength right after a digit is
            // added, even if characters remain.
            if ((Result?.Length ?? 0) == (int)ALength) 
              break;
          }
          // A -1 code leaves lastCode untouched, while a 0 resets it. Suppose the first
          // character's code differs from 2 and the following codes are 2, 2, 0, 2, -1, 2, 3 with
          // ALength 4. The first 2 is appended and the second is skipped. The 0 resets lastCode,
          // so the next 2 is appended again. The -1 keeps lastCode at 2, so the 2 after it is
          // skipped. Then 3 is appended, the length reaches 4, and the loop breaks.
          if (code != -1) 
            lastCode = code;
          ++index;
        } while (index != endIndex);
      }
      // Short results are padded by appending ALength zeros and then copying ALength characters
      // from 1-based position 1. For example, "X12" with length 4 becomes "X120000", then "X120".
      // ALength is a subrange no larger than int.MaxValue, so the int cast cannot go negative.
      if ((Result?.Length ?? 0) < (int)ALength)
        Result = System.CopyString(Result + DupeString("0", (int)ALength), 1, (int)ALength);
    }
    return Result;
  } /*Soundex*/


  /// <summary>
  /// Procedure/function/variable SoundexSimilar at unit scope
  /// </summary>
  public static bool SoundexSimilar([In] string AText, [In] string AOther, [DefaultParameterValue((TSoundexLength)4u)] TSoundexLength ALength) {
    // Both strings are encoded with the same length, so two texts count as similar exactly when
    // their codes compare equal.
    var Result = System.CompareStrings(Soundex(AText, ALength), Soundex(AOther, ALength)) == 0;
    return Result;
  } /*SoundexSimilar*/


  /// <summary>
  /// Procedure/function/variable SoundexProc at unit scope
  /// </summary>
  public static bool SoundexProc([In] string AText, [In] string AOther) {
    // The length is fixed at 4 so the method matches the two-string, bool-returning shape of
    // TCompareTextProc and can be stored in the resemblance delegates.
    var Result = SoundexSimilar(AText, AOther, (TSoundexLength)4u);
    return Result;
  } /*SoundexProc*/

  /// <summary>
  /// Runs once, before the first use of any StrUtils static member, and sets up the delegates and
  /// table used by the Soundex methods.
  /// </summary>
  static StrUtils() {
    // ResemblesProc and AnsiResemblesProc are public and writable, so callers can swap in another
    // comparison; until then both run the four-character Soundex comparison.
    ResemblesProc = SoundexProc;
    AnsiResemblesProc = SoundexProc;
    // Entries are read by character code minus 'A' in SoundexCode. A value of 0 marks a character
    // whose code is never emitted, and -1 marks one that does not break a run of equal codes. The
    // table is assigned here, before the dependency constructors run.
    CSoundexTable = new sbyte[]{0, 1, 2, 3, 0, 1, 2, -1, 0, 2, 2, 4, 5, 5, 0, 1, 2, 6, 
    2, 3, 0, 1, -1, 2, 0, 2, 0, 0, 0, 0, 0, 0, 0, 1, 2, 3, 0, 1, 2, -1, 0, 2, 2, 4, 
    5, 5, 0, 1, 2, 6, 2, 3, 0, 1, -1, 2, 0, 2};
    // RunClassConstructor runs a type's static constructor if it has not run yet, and does nothing
    // if it has. These calls make System and SysUtils ready, since Soundex calls into both.
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
    // Per-unit initialization hook; it is empty, so this call has no effect beyond keeping the
    // same call pattern as the other units.
    InitializeStrUtils();
  }
  public static void InitializeStrUtils() {}

  private struct SoundexAliases {
    private TSoundexLength TSoundexLength;
    private TCompareTextProc TCompareTextProc;
  }
}
}

namespace Borland.Vcl.Units {

using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Delphi.Units;

/// <summary>
///  Unit SysConst 
/// </summary>
public sealed class SysConst {
    /// <summary>
    /// Resourcestring SInvalidBoolean at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SInvalidBoolean = "Borland.Vcl.SysConst:SInvalidBoolean";

    /// <summary>
    /// Resourcestring SDivByZero at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SDivByZero = "Borland.Vcl.SysConst:SDivByZero";

    /// <summary>
    /// Resourcestring SVariantInvalidOpOn1 at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVariantInvalidOpOn1 = "Borland.Vcl.SysConst:SVariantInvalidOpOn1";

    /// <summary>
    /// Resourcestring SVariantInvalidOpOn2 at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVariantInvalidOpOn2 = "Borland.Vcl.SysConst:SVariantInvalidOpOn2";

    /// <summary>
    /// Resourcestring SVariantInvalidOpXOn1 at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVariantInvalidOpXOn1 = "Borland.Vcl.SysConst:SVariantInvalidOpXOn1";

    /// <summary>
    /// Resourcestring SVariantInvalidOpXOn2 at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVariantInvalidOpXOn2 = "Borland.Vcl.SysConst:SVariantInvalidOpXOn2";

    /// <summary>
    /// Resourcestring SVariantInvalidInvoke at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVariantInvalidInvoke = "Borland.Vcl.SysConst:SVariantInvalidInvoke";

    /// <summary>
    /// Resourcestring SVariantInvalidVarType at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVariantInvalidVarType = "Borland.Vcl.SysConst:SVariantInvalidVarType";

    /// <summary>
    /// Resourcestring SVariantTypeCastOn at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVariantTypeCastOn = "Borland.Vcl.SysConst:SVariantTypeCastOn";

    /// <summary>
    /// Resourcestring SVariantTypeCastTo at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVariantTypeCastTo = "Borland.Vcl.SysConst:SVariantTypeCastTo";

    /// <summary>
    /// Resourcestring SVariantArrayCreateErrorIllegalBounds at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVariantArrayCreateErrorIllegalBounds = "Borland.Vcl.SysConst:SVariantArrayCreateErrorIllegalBounds";

    /// <summary>
    /// Resourcestring SVariantArrayInvalidDim at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVariantArrayInvalidDim = "Borland.Vcl.SysConst:SVariantArrayInvalidDim";

    /// <summary>
    /// Resourcestring SInvalidVarCast at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SInvalidVarCast = "Borland.Vcl.SysConst:SInvalidVarCast";

    /// <summary>
    /// Resourcestring SInvalidVarOp at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SInvalidVarOp = "Borland.Vcl.SysConst:SInvalidVarOp";

    /// <summary>
    /// Resourcestring SInvalidVarNullOp at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SInvalidVarNullOp = "Borland.Vcl.SysConst:SInvalidVarNullOp";

    /// <summary>
    /// Resourcestring SVarTypeTooManyCustomTypes at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVarTypeTooManyCustomTypes = "Borland.Vcl.SysConst:SVarTypeTooManyCustomTypes";

    /// <summary>
    /// Resourcestring SVarTypeConvertOverflow1 at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVarTypeConvertOverflow1 = "Borland.Vcl.SysConst:SVarTypeConvertOverflow1";

    /// <summary>
    /// Resourcestring SVarTypeConvertOverflow2 at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVarTypeConvertOverflow2 = "Borland.Vcl.SysConst:SVarTypeConvertOverflow2";

    /// <summary>
    /// Resourcestring SVarInvalid at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVarInvalid = "Borland.Vcl.SysConst:SVarInvalid";

    /// <summary>
    /// Resourcestring SVarIsEmpty at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SVarIsEmpty = "Borland.Vcl.SysConst:SVarIsEmpty";

    /// <summary>
    /// Resourcestring SOSError at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SOSError = "Borland.Vcl.SysConst:SOSError";

    /// <summary>
    /// Resourcestring SUnkOSError at unit scope
    /// </summary>
    [TResourceKeyString]
    public const string SUnkOSError = "Borland.Vcl.SysConst:SUnkOSError";
  /// <summary>
  /// Each constant holds a resource key made of a unit prefix and the constant's own name, not the
  /// message text. The TResourceKeyString attribute marks them as keys for resource lookup.
  /// </summary>
  static SysConst() {
    // Forces the System unit's static constructor before this unit's empty hook runs.
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    InitializeSysConst();
  }
  public static void InitializeSysConst() {}
}
}

namespace Borland.Vcl.Units {

using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Borland.Delphi;
using Borland.Delphi.Units;

/// <summary>
///  Unit Windows 
///       Windows functionality 
/// </summary>
internal sealed class Windows {
  /// <summary>
  /// SuppressUnmanagedCodeSecurity skips the runtime's stack-walk permission check on each call.
  /// SetLastError lets the caller read the Win32 error code through Marshal.GetLastWin32Error after
  /// a failure. With CharSet.Auto, the wide or ANSI entry point is chosen at runtime. The
  /// StringBuilder is filled in place, so its capacity must cover nSize characters.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
  internal extern static uint FormatMessage(uint dwFlags, IntPtr lpSource, uint dwMessageId, uint dwLanguageId, StringBuilder lpBuffer, uint nSize, IntPtr Arguments);
  /// <summary>
  /// Takes and returns no strings, so the Ansi char set has no effect on marshaling here.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("kernel32.dll", CharSet=CharSet.Ansi, SetLastError=true)]
  internal extern static uint GetACP();
  /// <summary>
  /// The out struct is filled by the native call; a nonzero LongBool signals success, and the
  /// struct contents should be ignored otherwise.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("kernel32.dll", CharSet=CharSet.Ansi, SetLastError=true)]
  internal extern static LongBool GetCPInfo(uint CodePage, out _cpinfo lpCPInfo);
  /// <summary>
  /// cchData is the buffer size in characters and should not exceed the StringBuilder's capacity,
  /// since the native side writes up to that many characters into it.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
  internal extern static int GetLocaleInfo(uint Locale, uint LCType, StringBuilder lpLCData, int cchData);
  /// <summary>
  /// Passed by ref because Win32 reads the structure's size member before filling the rest, so that
  /// member must be set before the call.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
  internal extern static LongBool GetVersionEx(ref _OSVERSIONINFO lpVersionInformation);
  /// <summary>
  /// Has the same parameter and return shape as the TFNWndProc delegate, taking a window handle,
  /// message and two message parameters.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true)]
  internal extern static int DefWindowProc([HWND] uint hWnd, uint Msg, int wParam, int lParam);
  [SuppressUnmanagedCodeSecurity]
  [DllImport("user32.dll", CharSet=CharSet.Ansi, SetLastError=true)]
  internal extern static int GetSystemMetrics(int nIndex);
  /// <summary>
  /// Forces System and then Types, which holds the geometry aliases this unit's declarations use.
  /// </summary>
  static Windows() {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
    InitializeWindows();
  } /*Windows*/

  internal static void InitializeWindows() {}


  private struct WinTypeAliases {
    private LongBool BOOL;
    private IntPtr PSID;
    private IntPtr PSECURITY_DESCRIPTOR;
    private IntPtr FARPROC;
    private IntPtr TFarProc;
    private IntPtr PROC_22;
    private IntPtr ENUMRESTYPEPROC;
    private IntPtr ENUMRESNAMEPROC;
    private IntPtr ENUMRESLANGPROC;
    private _OSVERSIONINFO _OSVERSIONINFO;
    private _OSVERSIONINFO TOSVersionInfo;
    private _OSVERSIONINFO OSVERSIONINFO;
    private IntPtr TWinTrustSubject;
    private TFNWndProc TFNWndProc;
    private tagWNDCLASS tagWNDCLASS;
    private tagWNDCLASS TWndClass;
    private tagWNDCLASS WNDCLASS;
    private IntPtr HDEVNOTIFY;
    private _cpinfo _cpinfo;
    private _cpinfo TCPInfo;
    private _cpinfo CPINFO;
  }
}
}

namespace Borland.Vcl.Units {

using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;

/// <summary>
///  Unit Types 
/// </summary>
public sealed class Types {
  /// <summary>
  /// Const EmptyRect at unit scope
  /// </summary>
  public static TRect EmptyRect;

  private struct GeometryAliases {
    private TPoint TPoint;
    private TSize TSize;
    private TRect TRect;
  }
  /// <summary>
  /// A struct local must have every field assigned before it can be copied, so all four edges are
  /// set to 0 before EmptyRect takes a copy of the zero-sized rectangle.
  /// </summary>
  static Types() {
    TRect rect;
    rect.Left = 0;
    rect.Right = 0;
    rect.Top = 0;
    rect.Bottom = 0;
    EmptyRect = rect;
    // The System unit is forced after EmptyRect is set; the rectangle itself does not depend on
    // it.
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    InitializeTypes();
  } /*Types*/

  public static void InitializeTypes() {}
}
}

namespace Borland.Vcl {

using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;



/// <summary>
/// Procedure/function TSoundexLength 
/// </summary>
[TSubrange]
[TUInt32Subrange(1u, 2147483647u, typeof(uint))]
public enum TSoundexLength : uint {
  /// <summary>
  /// The subrange runs from 1 to int.MaxValue, so Soundex's casts of a length to int stay
  /// non-negative, and the default of 4 sits inside it.
  /// </summary>
  MinValue = 1u,
  MaxValue = 2147483647u,
}

/// <summary>
/// Procedure/function TCompareTextProc 
/// </summary>
public delegate bool TCompareTextProc([In] string AText, [In] string AOther);


/// <summary>
/// Procedure/function TThreadMethod 
/// Arguments: none 
/// Return value: void 
/// </summary>
public delegate void TThreadMethod();

/// <summary>
/// Procedure/function TThreadPriority 
/// </summary>
public enum TThreadPriority : byte {
  /// <summary>
  /// The values rise from lowest to highest, so numeric comparison of two priorities follows their
  /// order.
  /// </summary>
  tpLowest = 0,
  tpLower = 1,
  tpNormal = 2,
  tpHigher = 3,
  tpHighest = 4,
}

/// <summary>
/// Procedure/function TNotifyEvent 
/// Inherited from MulticastDelegate
/// </summary>
public delegate void TNotifyEvent([In] object Sender);

/// <summary>
/// Procedure/function TListNotification 
/// </summary>
public enum TListNotification : byte {
  lnAdded = 0,
  lnExtracted = 1,
  lnDeleted = 2,
}

/// <summary>
/// Procedure/function TListSortCompare 
/// </summary>
public delegate int TListSortCompare(object Item1, object Item2);



/// <summary>
/// Procedure/function TListAssignOp 
/// </summary>
public enum TListAssignOp : byte {
  /// <summary>
  /// Names the ways one list can be combined with another: copy, intersection, union, symmetric
  /// difference, and entries unique to one side.
  /// </summary>
  laCopy = 0,
  laAnd = 1,
  laOr = 2,
  laXor = 3,
  laSrcUnique = 4,
  laDestUnique = 5,
}

/// <summary>
/// Procedure/function TParamFlag 
/// </summary>
public enum TParamFlag : byte {
  /// <summary>
  /// Positional indices, one per flag; TParamFlags holds the matching bit values.
  /// </summary>
  pfVar = 0,
  pfConst = 1,
  pfArray = 2,
  pfAddress = 3,
  pfReference = 4,
  pfOut = 5,
}

/// <summary>
/// Procedure/function TParamFlags 
/// </summary>
[Serializable]
[TSetElementType(typeof(TParamFlag))]
[Flags]
public enum TParamFlags : byte {
  /// <summary>
  /// Each bit equals 1 shifted left by the matching TParamFlag index; for example, pfOut is index
  /// 5, so its bit is 1 &lt;&lt; 5 = 32, and pfVar | pfOut is 33.
  /// </summary>
  pfVar = 1,
  pfConst = 2,
  pfArray = 4,
  pfAddress = 8,
  pfReference = 16,
  pfOut = 32,
}

/// <summary>
/// Procedure/function TOperation 
/// </summary>
public enum TOperation : byte {
  opInsert = 0,
  opRemove = 1,
}

/// <summary>
/// Procedure/function TComponentStyle 
/// </summary>
[Serializable]
[Flags]
[TSetElementType(typeof(ComponentStyleIndex))]
public enum TComponentStyle : byte {
  /// <summary>
  /// The bits pair with ComponentStyleIndex positions, named in TSetElementType: csTransient is
  /// index 3 and bit 8.
  /// </summary>
  csInheritable = 1,
  csCheckPropAvail = 2,
  csSubComponent = 4,
  csTransient = 8,
}

/// <summary>
/// Procedure/function TComponentState 
/// </summary>
[Serializable]
[TSetElementType(typeof(ComponentStateIndex))]
[Flags]
public enum TComponentState : ushort {
  /// <summary>
  /// Stored as ushort because there are twelve flags and the highest bit, 2048, is 1 &lt;&lt; 11,
  /// which does not fit in a byte. Each bit pairs with a ComponentStateIndex position.
  /// </summary>
  csLoading = 1,
  csReading = 2,
  csWriting = 4,
  csDestroying = 8,
  csDesigning = 16,
  csAncestor = 32,
  csUpdating = 64,
  csFixups = 128,
  csFreeNotification = 256,
  csInline = 512,
  csDesignInstance = 1024,
  csNotificationSent = 2048,
}

/// <summary>
/// Procedure/function TTypeKind 
/// </summary>
public enum TTypeKind : byte {
  /// <summary>
  /// Values run from 0 to 17 in declaration order and fit in a byte.
  /// </summary>
  tkUnknown = 0,
  tkInteger = 1,
  tkChar = 2,
  tkEnumeration = 3,
  tkFloat = 4,
  tkString = 5,
  tkSet = 6,
  tkClass = 7,
  tkMethod = 8,
  tkWChar = 9,
  tkLString = 10,
  tkWString = 11,
  tkVariant = 12,
  tkArray = 13,
  tkRecord = 14,
  tkInterface = 15,
  tkInt64 = 16,
  tkDynArray = 17,
}

/// <summary>
/// Procedure/function IDesignerNotify 
/// </summary>
[Guid("B971E807-E3A6-11D1-AAB1-00C04FB16FBC")]
public interface IDesignerNotify : IServiceProvider {
  /// <summary>
  /// The fixed Guid gives the interface a stable COM identity; it also inherits IServiceProvider,
  /// so implementers must supply GetService.
  /// </summary>
  void Modified();
  void Notification([In] MarshalByRefObject AnObject, TOperation Operation);}


/// <summary>
/// Procedure/function IComponentAccess 
/// </summary>
[ComVisible(false)]
[CLSCompliant(false)]
public interface IComponentAccess {
  /// <summary>
  /// ComVisible(false) keeps this interface out of COM type exposure, and CLSCompliant(false)
  /// excludes it from CLS compliance checks.
  /// </summary>
  void set_Name([In] [TComponentName] string NewName);
  bool UpdateAction(TBasicAction Action);
  void SetParentComponent(Component Value);
  bool HasParent();
  Component GetParentComponent();
  bool ExecuteAction(TBasicAction Action);
  void WriteState(TWriter Writer);
  void ValidateInsert(Component AComponent);
  void ValidateContainer(Component AComponent);
  void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName);
  void Updated();
  void Updating();
  void SetChildOrder(Component Child, int Order);
  void SetName([In] [TComponentName] string NewName);
  void ReadState(TReader Reader);
  void PaletteCreated();
  void Notification(Component AComponent, TOperation Operation);
  void Loaded();
  Component GetChildParent();
  Component GetChildOwner();
  void GetChildren(TGetChildProc Proc, Component Root);}


/// <summary>
/// Procedure/function IComponentOwner 
/// </summary>
[ComVisible(false)]
[CLSCompliant(false)]
public interface IComponentOwner {
  IDesignerNotify GetRootDesigner();
  string GetNamePath();
  void Assign(MarshalByRefObject Source);
  MarshalByRefObject GetOwner();
  void DefineProperties(TFiler Filer);
  void AssignTo(MarshalByRefObject Dest);}


/// <summary>
/// LayoutKind.Auto lets the runtime reorder the fields, so this and the other Auto-layout holders
/// cannot be marshaled to unmanaged code as-is.
/// </summary>
[StructLayout(LayoutKind.Auto)]
struct CodePageHolder {
  public _cpinfo AnsiCPInfo;}


/// <summary>
/// Procedure/function TReferenceNameEvent 
/// </summary>
public delegate void TReferenceNameEvent(TReader Reader, ref string Name);

/// <summary>
/// Procedure/function TFindMethodEvent 
/// </summary>
public delegate void TFindMethodEvent(TReader Reader, string MethodName, ref MemberInfo Address, ref bool Error);

/// <summary>
/// Procedure/function TGetClass 
/// </summary>
public delegate void TGetClass([TAliasType(typeof(ClassReference))] ClassReference AClass);

/// <summary>
/// Procedure/function TReaderError 
/// </summary>
public delegate void TReaderError(TReader Reader, string Message, ref bool Handled);

/// <summary>
/// Procedure/function TFindComponentClassEvent 
/// </summary>
public delegate void TFindComponentClassEvent(TReader Reader, string ClassName, [TAliasType(typeof(ClassReference))] ref ClassReference ComponentClass);

/// <summary>
/// Procedure/function TFindComponentInstanceEvent 
/// </summary>
public delegate void TFindComponentInstanceEvent(TReader Reader, string Name, ref object Instance);

/// <summary>
/// Procedure/function TCreateComponentEvent 
/// </summary>
public delegate void TCreateComponentEvent(TReader Reader, [TAliasType(typeof(ClassReference))] ClassReference ComponentClass, ref Component Component);

/// <summary>
/// Procedure/function TFindMethodInstanceEvent 
/// </summary>
public delegate void TFindMethodInstanceEvent(TReader Reader, string MethodName, ref TMethod Method, ref bool Error);

/// <summary>
/// Procedure/function TFindMethodNameEvent 
/// </summary>
public delegate void TFindMethodNameEvent(TWriter Writer, TMethod Method, ref string MethodName);

/// <summary>
/// Procedure/function TSetNameEvent 
/// </summary>
public delegate void TSetNameEvent(TReader Reader, Component Component, ref string Name);

/// <summary>
/// Procedure/function TAncestorNotFoundEvent 
/// </summary>
public delegate void TAncestorNotFoundEvent(TReader Reader, string ComponentName, [TAliasType(typeof(ClassReference))] ClassReference ComponentClass, ref Component Component);


/// <summary>
/// Procedure/function TFindGlobalComponent 
/// </summary>
public delegate Component TFindGlobalComponent(string Name);



/// <summary>
/// Procedure/function TGetLookupInfoEvent 
/// </summary>
public delegate void TGetLookupInfoEvent(ref MarshalByRefObject Ancestor, ref Component Root, ref Component LookupRoot, ref Component RootAncestor);

/// <summary>
/// Bundles the instance, property and ancestor context along with the writer and lookup root into
/// one value, so they can be passed around together.
/// </summary>
[StructLayout(LayoutKind.Auto)]
struct ComponentReadState {
  public object Instance;
  public MemberInfo PropInfo;
  public bool AncestorValid;
  public MarshalByRefObject Ancestor;
  public Component RootAncestor;
  public Component Root;
  public TFindMethodNameEvent OnFindMethodName;
  public TWriter Writer;
  public Component LookupRoot;}


[StructLayout(LayoutKind.Auto)]
struct ValueHolder {
  public object Value;}


[StructLayout(LayoutKind.Auto)]
struct InterfaceComponentHolder {
  public object Intf;
  public Component Value;}


[StructLayout(LayoutKind.Auto)]
struct ReaderListPair {
  public TList FinishedList;
  public TList NotFinishedList;}


/// <summary>
/// Procedure/function TGetChildProc 
/// </summary>
public delegate void TGetChildProc(Component Child);

/// <summary>
/// Procedure/function TFilerFlags 
/// </summary>
[Serializable]
[Flags]
[TSetElementType(typeof(TFilerFlag))]
public enum TFilerFlags : byte {
  /// <summary>
  /// Bit values pairing with TFilerFlag positions: ffInline is index 2, so its bit is 1 &lt;&lt; 2
  /// = 4.
  /// </summary>
  ffInherited = 1,
  ffChildPos = 2,
  ffInline = 4,
}

/// <summary>
/// Procedure/function TFilerFlag 
/// </summary>
public enum TFilerFlag : byte {
  ffInherited = 0,
  ffChildPos = 1,
  ffInline = 2,
}

/// <summary>
/// Procedure/function TOrdType 
/// </summary>
public enum TOrdType : byte {
  /// <summary>
  /// Pairs signed and unsigned variants at each width in turn: byte, word, then long.
  /// </summary>
  otSByte = 0,
  otUByte = 1,
  otSWord = 2,
  otUWord = 3,
  otSLong = 4,
  otULong = 5,
}

[StructLayout(LayoutKind.Auto)]
struct WriterHolder {
  public TWriter Writer;}


/// <summary>
/// Procedure/function TNullCompareRule 
/// </summary>
public enum TNullCompareRule : byte {
  /// <summary>
  /// Three choices for how nulls take part in comparisons: raise an error, strict or loose.
  /// </summary>
  ncrError = 0,
  ncrStrict = 1,
  ncrLoose = 2,
}

/// <summary>
/// Procedure/function TLocaleOptions 
/// </summary>
public enum TLocaleOptions : byte {
  loInvariantLocale = 0,
  loUserLocale = 1,
}

/// <summary>
/// Procedure/function TBooleanToStringRule 
/// </summary>
public enum TBooleanToStringRule : byte {
  bsrAsIs = 0,
  bsrLower = 1,
  bsrUpper = 2,
}

/// <summary>
/// Procedure/function TMethodKind 
/// </summary>
public enum TMethodKind : byte {
  mkProcedure = 0,
  mkFunction = 1,
  mkConstructor = 2,
  mkDestructor = 3,
  mkClassProcedure = 4,
  mkClassFunction = 5,
  mkClassConstructor = 6,
  mkOperatorOverload = 7,
  mkSafeProcedure = 8,
  mkSafeFunction = 9,
}

[StructLayout(LayoutKind.Auto)]
struct GroupClassHolder {
  public ClassReference AGroupClass;}


/// <summary>
/// Procedure/function TFloatFormat 
/// </summary>
public enum TFloatFormat : byte {
  ffGeneral = 0,
  ffExponent = 1,
  ffFixed = 2,
  ffNumber = 3,
  ffCurrency = 4,
}

/// <summary>
/// Procedure/function TFloatType 
/// </summary>
public enum TFloatType : byte {
  ftSingle = 0,
  ftDouble = 1,
  ftExtended = 2,
  ftComp = 3,
  ftCurr = 4,
}

/// <summary>
/// Procedure/function TSeekOrigin 
/// </summary>
public enum TSeekOrigin : byte {
  soBeginning = 0,
  soCurrent = 1,
  soEnd = 2,
}

/// <summary>
/// Procedure/function TIdentToInt 
/// </summary>
public delegate bool TIdentToInt(string Ident, ref int Int);

/// <summary>
/// Procedure/function TIntToIdent 
/// </summary>
public delegate bool TIntToIdent(int Int, ref string Ident);

/// <summary>
/// Procedure/function TDuplicates 
/// </summary>
public enum TDuplicates : byte {
  dupIgnore = 0,
  dupAccept = 1,
  dupError = 2,
}

/// <summary>
/// Procedure/function TCollectionNotification 
/// </summary>
public enum TCollectionNotification : byte {
  cnAdded = 0,
  cnExtracting = 1,
  cnDeleting = 2,
}

/// <summary>
/// Procedure/function TStreamProc 
/// </summary>
public delegate void TStreamProc(TStream Stream);

/// <summary>
/// Procedure/function TReaderProc 
/// </summary>
public delegate void TReaderProc(TReader Reader);

/// <summary>
/// Procedure/function TReadComponentsProc 
/// </summary>
public delegate void TReadComponentsProc(Component Component);

[StructLayout(LayoutKind.Auto)]
struct StringHolder {
  public string S;}


/// <summary>
/// Procedure/function TValueType 
/// </summary>
public enum TValueType : byte {
  /// <summary>
  /// A byte-sized tag; values 0 to 19 name the kinds of value that can be stored.
  /// </summary>
  vaNull = 0,
  vaList = 1,
  vaInt8 = 2,
  vaInt16 = 3,
  vaInt32 = 4,
  vaExtended = 5,
  vaString = 6,
  vaIdent = 7,
  vaFalse = 8,
  vaTrue = 9,
  vaBinary = 10,
  vaSet = 11,
  vaLString = 12,
  vaNil = 13,
  vaCollection = 14,
  vaSingle = 15,
  vaCurrency = 16,
  vaDate = 17,
  vaWString = 18,
  vaInt64 = 19,
}

/// <summary>
/// Procedure/function TCachedDataBits 
/// </summary>
[Serializable]
[TSetElementType(typeof(TCachedDataBit))]
[Flags]
public enum TCachedDataBits : byte {
  /// <summary>
  /// Bits pair with TCachedDataBit positions: ciParams is index 2 and bit 4.
  /// </summary>
  ciMinValue = 1,
  ciMaxValue = 2,
  ciParams = 4,
}

/// <summary>
/// Procedure/function TCachedDataBit 
/// </summary>
public enum TCachedDataBit : byte {
  ciMinValue = 0,
  ciMaxValue = 1,
  ciParams = 2,
}

/// <summary>
/// Procedure/function TSimpleType 
/// </summary>
public enum TSimpleType : byte {
  stErr = 0,
  stEmp = 1,
  stNul = 2,
  stBoo = 3,
  stI32 = 4,
  stU32 = 5,
  stI64 = 6,
  stU64 = 7,
  stDec = 8,
  stDtm = 9,
  stDbl = 10,
  stStr = 11,
  stObj = 12,
}

/// <summary>
/// Procedure/function TFNWndProc 
/// </summary>
public delegate int TFNWndProc([HWND] uint p1, uint p2, int p3, int p4);

/// <summary>
/// Carries the per-component load context, including sub-components, filer flags, class and name
/// strings, and a result slot.
/// </summary>
[StructLayout(LayoutKind.Auto)]
struct ComponentLoadState {
  public Component[] SubComponents;
  public TFilerFlags Flags;
  public Component Component;
  public string CompClass;
  public Component Result;
  public string CompName;}


/// <summary>
/// Groups property metadata with the instance and an ancestor-validity flag, so these values travel
/// as one unit.
/// </summary>
[StructLayout(LayoutKind.Auto)]
struct PropertyAncestorState {
  public MemberInfo PropInfo;
  public Type PropType;
  public MarshalByRefObject Instance;
  public bool AncestorValid;}


/// <summary>
/// Procedure/function TIsUniqueGlobalComponentName 
/// </summary>
public delegate bool TIsUniqueGlobalComponentName(string Name);

[StructLayout(LayoutKind.Auto)]
struct InstancePropPath {
  public MarshalByRefObject AInstance;
  public string PropPath;}


[StructLayout(LayoutKind.Auto)]
struct InstancePropInfo {
  public MarshalByRefObject Instance;
  public MemberInfo PropInfo;}


/// <summary>
/// Procedure/function TFindAncestorEvent 
/// </summary>
public delegate void TFindAncestorEvent(TWriter Writer, Component Component, string Name, ref Component Ancestor, ref Component RootAncestor);
}

namespace Borland.Delphi {

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;





/// <summary>
/// Procedure/function ByteBool 
/// </summary>
[TSubrange]
[TInt32Subrange(-2147483648, 2147483647, typeof(ByteBool))]
public enum ByteBool : sbyte {
  /// <summary>
  /// The subrange attribute declares the full int range, while the named bounds are 0 and -1. In a
  /// signed byte, -1 has all bits set, so any nonzero value counts as true.
  /// </summary>
  MinValue = 0,
  MaxValue = -1,
}



/// <summary>
/// Procedure/function WordBool 
/// </summary>
[TSubrange]
[TInt32Subrange(-2147483648, 2147483647, typeof(WordBool))]
public enum WordBool : short {
  /// <summary>
  /// Same convention as ByteBool at 16 bits: 0 is false and -1, with all bits set, is the canonical
  /// true.
  /// </summary>
  MinValue = 0,
  MaxValue = -1,
}

/// <summary>
/// Procedure/function TVCLFreeNotify 
/// Return value: void 
/// </summary>
public delegate void TVCLFreeNotify(object AInstance);

/// <summary>
/// Procedure/function IFreeNotify 
/// </summary>
public interface IFreeNotify {
  void BeforeFree();}
}

namespace Borland.Vcl {

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;



/// <summary>
/// Procedure/function IProxyTypInfoSupport 
/// </summary>
public interface IProxyTypInfoSupport {
  /// <summary>
  /// Each member reports success as a bool and delivers its result through an out parameter, so
  /// callers should read that result only after a true return.
  /// </summary>
  bool GetMethodProp(object AInstance, MemberInfo APropInfo, out TMethod AMethod);
  bool SetMethodProp(object AInstance, MemberInfo APropInfo, [In] TMethod AMethod);
  bool GetUnitName(Type ATypeInfo, out string AUnitName);}
}

namespace Borland.Delphi {

using System;
using System.Reflection;
using System.Runtime.InteropServices;



/// <summary>
/// Procedure/function IProxySystemSupport 
/// </summary>
public interface IProxySystemSupport {
  bool GetMethodAddress([TAliasType(typeof(ClassReference))] ClassReference AClass, [In] string AName, out MemberInfo ACode);}

/// <summary>
/// Procedure/function TVCLInitLocaleOverride 
/// Arguments: none 
/// Return value: void 
/// </summary>
public delegate void TVCLInitLocaleOverride();

/// <summary>
/// Procedure/function TVCLGetClassName 
/// </summary>
public delegate string TVCLGetClassName(System.Type AType, string ASuggestedName);

/// <summary>
/// Procedure/function _FinalizeHandler 
/// Arguments: none 
/// Return value: void 
/// </summary>
public delegate void _FinalizeHandler();
}

namespace Borland.Vcl {

using Borland.Delphi;


/// <summary>
/// Procedure/function ComponentStyleIndex 
/// </summary>
public enum ComponentStyleIndex : byte {
  /// <summary>
  /// Bit positions for TComponentStyle, where each style's bit value is 1 shifted left by its index
  /// here.
  /// </summary>
  csInheritable = 0,
  csCheckPropAvail = 1,
  csSubComponent = 2,
  csTransient = 3,
}

/// <summary>
/// Procedure/function ComponentStateIndex 
/// </summary>
public enum ComponentStateIndex : byte {
  /// <summary>
  /// Bit positions for TComponentState: csFreeNotification is index 8, so its bit is 256.
  /// </summary>
  csLoading = 0,
  csReading = 1,
  csWriting = 2,
  csDestroying = 3,
  csDesigning = 4,
  csAncestor = 5,
  csUpdating = 6,
  csFixups = 7,
  csFreeNotification = 8,
  csInline = 9,
  csDesignInstance = 10,
  csNotificationSent = 11,
}
}

namespace Borland.Vcl {
  using System;using System.ComponentModel;using System.Drawing;using System.Runtime.InteropServices;using Borland.Delphi;using Borland.Delphi.Units;


/// <summary>
/// Procedure/function IDesignCollection 
/// </summary>
public interface IDesignCollection {
  int GetAttrCount();
  string GetAttr(int Index);
  string GetItemAttr(int Index, int ItemIndex);}

/// <summary>
/// Procedure/function IDesignCollectionItem 
/// </summary>
public interface IDesignCollectionItem {
  MarshalByRefObject GetOwner();}
}

namespace Borland.Vcl {

using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;



/// <summary>
/// Procedure/function IReadWriteSync 
/// </summary>
[Guid("7B108C52-1D8F-4CDB-9CDF-57E071193D3F")]
public interface IReadWriteSync {
  /// <summary>
  /// Reads and writes are bracketed by matching Begin and End calls; BeginWrite also returns a bool
  /// to its caller.
  /// </summary>
  void BeginRead();
  void EndRead();
  bool BeginWrite();
  void EndWrite();}
}

namespace SquareRules.Units {
  using System;using System.ComponentModel;using System.Drawing;using Borland.Delphi;using Borland.Delphi.Units;using Borland.Vcl.Units;

/// <summary>
///  Unit SquareRules 
/// </summary>
public sealed class SquareRules {
  private struct RuleAliases {
    private TRule TRule;
    private TRuleSet TRuleSet;
  }


  /// <summary>
  /// Procedure/function GetRuleNumber at unit scope
  /// </summary>
  public static int GetRuleNumber(bool Bit1, bool Bit2, bool Bit3, bool Bit4) {
    // Packs the four booleans into a 4-bit value, with Bit1 as the lowest bit, then adds 1, giving
    // a result from 1 to 16. For example, Bit1 and Bit3 set gives 1 | 4 = 5, so the result is 6.
    var Result = 0;
    if (Bit1) 
      Result |= 1;
    if (Bit2) 
      Result |= 2;
    if (Bit3) 
      Result |= 4;
    if (Bit4) 
      Result |= 8;
    // The shift means all-false returns 1 and all-true returns 16, never 0.
    ++Result;
    return Result;
  } /*GetRuleNumber*/
  /// <summary>
  /// Forces System and Classes before this unit's empty hook runs.
  /// </summary>
  static SquareRules() {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
    InitializeSquareRules();
  }
  public static void InitializeSquareRules() {}
}
}

namespace CalculationThread.Units {
  using System;using System.Collections;using System.ComponentModel;using System.Drawing;using System.Threading;using Borland.Delphi;using Borland.Delphi.Units;using Borland.Vcl.Units;using SquareRules.Units;

/// <summary>
///  Unit CalculationThread 
/// </summary>
public sealed class CalculationThread {
  private struct CalculationAliases {
    private TOnCalculationComplete TOnCalculationComplete;
    private TCalculationThread TCalculationThread;
  }
  /// <summary>
  /// Forces System, Classes and then SquareRules, so the rules unit is set up before the
  /// calculation unit's hook.
  /// </summary>
  static CalculationThread() {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SquareRules.Units.SquareRules).TypeHandle);
    InitializeCalculationThread();
  }
  public static void InitializeCalculationThread() {}
}
}

namespace SquareDisplay.Units {
  using System;using System.Collections;using System.ComponentModel;using System.Drawing;using System.Windows.Forms;using Borland.Delphi;using Borland.Delphi.Units;using Borland.Vcl;using Borland.Vcl.Units;using CalculationThread.Units;using SquareRules.Units;

/// <summary>
///  Unit SquareDisplay 
/// </summary>
public sealed class SquareDisplay {
  private struct DisplayAliases {
    private TSquareDisplayForm TSquareDisplayForm;
  }
  /// <summary>
  /// Forces each dependency in order, including CalculationThread, which in turn forces
  /// SquareRules. The later direct SquareRules call then finds its constructor already run and does
  /// nothing.
  /// </summary>
  static SquareDisplay() {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CalculationThread.Units.CalculationThread).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SquareRules.Units.SquareRules).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
    InitializeSquareDisplay();
  }
  public static void InitializeSquareDisplay() {}
}
}

namespace CyvoLin.Units {
  using System;using System.Collections;using System.ComponentModel;using System.Drawing;using System.Windows.Forms;using Borland.Delphi;using Borland.Delphi.Units;using SquareDisplay.Units;using CalculationThread.Units;using SquareRules.Units;

/// <summary>
///  Unit CyvoLin 
/// </summary>
public sealed class CyvoLin {
  /// <summary>
  /// Runs before Main executes, so the display, calculation thread and rules units are all set up
  /// before the form is created.
  /// </summary>
  static CyvoLin() {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SquareDisplay.Units.SquareDisplay).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CalculationThread.Units.CalculationThread).TypeHandle);
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SquareRules.Units.SquareRules).TypeHandle);
  } /*CyvoLin*/

  [STAThread]
  public static void StartApplication() {
    // Application.Run shows the form and pumps messages on the calling thread, returning only when
    // that form closes.
    Application.Run(new global::SquareDisplay.TSquareDisplayForm());
  }

  /// <summary>
  /// STAThread on the entry point puts the main thread in a single-threaded apartment, which
  /// Windows Forms needs for its UI.
  /// </summary>
  [STAThread]
  public static void Main() {
    StartApplication();
  }
}
}
