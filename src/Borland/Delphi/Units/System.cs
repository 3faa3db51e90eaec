/*
 * Runtime helpers for a Delphi-style runtime on .NET: resource-string lookup, Val-style integer
 * parsing that reports a 1-based error position, conversion between double and the 10-byte
 * extended layout, null-tolerant byte-array and string helpers, meta-type resolution and
 * class-helper wrapping. The static constructor fills the month tables and then calls
 * InitializeSystem, which sets AnsiEncoding, the main thread and RootInstance; the ANSI helpers
 * read AnsiEncoding. Resource managers and meta types are created on first request and cached in
 * static hashtables keyed by assembly and type handle, so later calls reuse them.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using SystemMath = System.Math;

namespace Borland.Delphi.Units;

public sealed class System
{
    /// <summary>
    /// Each of these constants is a resource ID passed to GetResourceString; CreateRangeError uses
    /// SRangeError to build its message.
    /// </summary>
    [TResourceKeyString]
    public const string SMethodMultiError = "Borland.Delphi.System:SMethodMultiError";
    [TResourceKeyString]
    public const string SMethodInvokeError = "Borland.Delphi.System:SMethodInvokeError";
    [TResourceKeyString]
    public const string SCurrencyOutOfRangeError = "Borland.Delphi.System:SCurrencyOutOfRangeError";
    [TResourceKeyString]
    public const string SObjectToDateError = "Borland.Delphi.System:SObjectToDateError";
    [TResourceKeyString]
    public const string SDateEncodeError = "Borland.Delphi.System:SDateEncodeError";
    [TResourceKeyString]
    public const string STimeEncodeError = "Borland.Delphi.System:STimeEncodeError";
    [TResourceKeyString]
    public const string SDateTimeEncodeError = "Borland.Delphi.System:SDateTimeEncodeError";
    [TResourceKeyString]
    public const string SRangeError = "Borland.Delphi.System:SRangeError";
    [TResourceKeyString]
    public const string SInvalidFormatString = "Borland.Delphi.System:SInvalidFormatString";
    [TResourceKeyString]
    public const string SInvalidCastString = "Borland.Delphi.System:SInvalidCastString";

    /// <summary>
    /// Assigned Encoding.Default in InitializeSystem; BytesOfChar, AnsiBytesToStringFrom1,
    /// AnsiStringToBytes and BytesToAnsiString all encode or decode through it.
    /// </summary>
    public static Encoding AnsiEncoding;
    /// <summary>
    /// Row 0 holds the month lengths of a common year and row 1 those of a leap year; they differ
    /// only in February, 28 against 29, at column 1.
    /// </summary>
    public static readonly ushort[][] MonthDays;
    public static int RandSeed;
    public static object RootInstance;
    /// <summary>
    /// ThreadStatic, so each thread reads and writes its own copy; GetResourceString sets it to
    /// null when the locale override throws a SecurityException.
    /// </summary>
    [ThreadStatic]
    public static object ThreadScratch;
    public static TVCLFreeNotify VCLFreeNotify;
    public static TVCLGetClassName VCLGetClassName;
    public static TVCLInitLocaleOverride VCLInitLocaleOverride;
    public static bool TraditionalClassNames;
    public static IProxySystemSupport ProxySystemSupport;

    /// <summary>
    /// Maps an Assembly to its ResourceManager; it stays null until the first GetResourceString
    /// call.
    /// </summary>
    internal static Hashtable ResourceManagers;
    /// <summary>
    /// Holds the thread that ran InitializeSystem; MainThread returns it.
    /// </summary>
    internal static Thread LMainThread;
    internal static int LastRandSeed;
    /// <summary>
    /// Cache from RuntimeTypeHandle to MetaTypeBase; InitMetaTypeMap creates it when it is first
    /// needed.
    /// </summary>
    internal static Hashtable MetaTypeMap;
    internal static Hashtable MethodMaps;
    /// <summary>
    /// Multicast delegate that AddExitHandler extends.
    /// </summary>
    internal static _FinalizeHandler OnProcessExit;

    static System()
    {
        MonthDays = new ushort[][]
        {
            new ushort[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 },
            new ushort[] { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 }
        };
        RandSeed = 0;
        TraditionalClassNames = false;
        ProxySystemSupport = null;
        LastRandSeed = -1;
        // Runs last, so the month tables and defaults above are already set when AnsiEncoding,
        // RootInstance and the main thread are assigned.
        InitializeSystem();
    }

    /// <summary>
    /// Returns the string with key ID from the "_ResourceStrings" resources of the assembly that
    /// defines AType, creating and caching one ResourceManager for each assembly.
    /// </summary>
    public static string GetResourceString(Type AType, string ID)
    {
        if (ResourceManagers == null)
        {
            if (VCLInitLocaleOverride != null)
            {
                try
                {
                    VCLInitLocaleOverride.Invoke();
                }
                catch (SecurityException)
                {
                    ThreadScratch = null;
                }
            }
            // The table is created only after the override has run, so the override runs on the
            // first call; if it throws anything other than SecurityException, the table stays null
            // and the next call runs the override again.
            ResourceManagers = new Hashtable();
        }

        Assembly assembly = AType.Assembly;
        ResourceManager manager = ResourceManagers[assembly] as ResourceManager;
        if (manager == null)
        {
            manager = new ResourceManager("_ResourceStrings", assembly);
            ResourceManagers[assembly] = manager;
        }
        return manager.GetString(ID);
    }

    /// <summary>
    /// These three helpers always throw; the void return is never reached.
    /// </summary>
    public static void ConvertError(string ACaption)
    {
        throw new EConvertError(ACaption);
    }

    public static void InvalidCastError(string ACaption)
    {
        throw new InvalidCastException(ACaption);
    }

    public static void OverflowError(string ACaption)
    {
        throw new OverflowException(ACaption);
    }

    public static Thread MainThread()
    {
        return LMainThread;
    }

    /// <summary>
    /// Truncates toward zero first, so -2.7 gives -2; a value outside the long range makes
    /// Convert.ToInt64 throw OverflowException.
    /// </summary>
    public static long TruncToInt64(double AValue)
    {
        return Convert.ToInt64(TruncateDouble(AValue));
    }

    /// <summary>
    /// Floor for positives and Ceiling for the rest rounds toward zero: 3.9 gives 3 and -3.9 gives
    /// -3, while zero passes through unchanged.
    /// </summary>
    public static double TruncateDouble(double AValue)
    {
        if (AValue > 0)
        {
            return SystemMath.Floor(AValue);
        }
        return SystemMath.Ceiling(AValue);
    }

    public static char UpCase(char Ch)
    {
        return char.ToUpper(Ch);
    }

    /// <summary>
    /// Parses s the way Delphi Val does: leading spaces are skipped, then an optional sign, then
    /// decimal digits or hex digits after '$', 'x', 'X' or "0x". Positions are 1-based, so s[index
    /// - 1] is the character at position index. Code becomes 0 on full success and otherwise the
    /// position where parsing stopped: "" gives Code 1, "   " gives 4, "-" gives 2 and "12a" gives
    /// 12 with Code 3.
    /// </summary>
    internal static long ValInt64Cvt(string s, ref int Code, long MinValue, long MaxValue, int MaxHexLen)
    {
        int index = 1;
        long result = 0L;
        int length = s?.Length ?? 0;
        if (length <= 0)
        {
            Code = index;
            return result;
        }

        while (index <= length && s[index - 1] == ' ')
        {
            index++;
        }
        if (index > length)
        {
            Code = index;
            return result;
        }

        bool negative = false;
        if (s[index - 1] == '-')
        {
            negative = true;
            index++;
        }
        else if (s[index - 1] == '+')
        {
            index++;
        }

        bool empty = true;
        bool hex = false;
        if (index > length)
        {
            Code = index;
            return result;
        }

        char prefix = s[index - 1];
        // A negative hex number is rejected: "-$1F" returns 0 with Code 2, the position of the
        // '$'.
        if (prefix == '$' || prefix == 'X' || prefix == 'x')
        {
            if (negative)
            {
                Code = index;
                return result;
            }
            hex = true;
            index++;
        }
        else if (prefix == '0')
        {
            // s[index] is the character after the '0', so "0x1F" switches to hex and skips both
            // prefix characters; any other '0' is left for the decimal loop.
            hex = index < length && (s[index] == 'X' || s[index] == 'x');
            if (negative && hex)
            {
                Code = index;
                return result;
            }
            if (hex)
            {
                index += 2;
            }
        }

        if (index > length)
        {
            Code = index;
            return result;
        }

        if (hex)
        {
            int start = index;
            while (index <= length)
            {
                char ch = s[index - 1];
                int digit;
                if (ch >= '0' && ch <= '9')
                {
                    digit = ch - '0';
                }
                else if (ch >= 'A' && ch <= 'F')
                {
                    digit = ch - 'A' + 10;
                }
                else if (ch >= 'a' && ch <= 'f')
                {
                    digit = ch - 'a' + 10;
                }
                else
                {
                    break;
                }

                // Values above MaxValue wrap into the negative range, which lets a full-width hex
                // literal encode a negative number. For ParseInt32("$FFFFFFFF") the eighth digit
                // gives 4294967295, which wraps to -2147483648 - (2147483647 - 4294967295) - 1 =
                // -1.
                result = (result << 4) + digit;
                if (result > MaxValue)
                {
                    result = MinValue - (MaxValue - result) - 1L;
                }
                if (result < MinValue)
                {
                    result = MaxValue - (MinValue - result) + 1L;
                }
                index++;
                // At most MaxHexLen hex digits are taken; any further digit ends parsing with Code
                // pointing at it. The digit that reaches the limit breaks before empty is cleared,
                // so empty is false only when an earlier digit set it.
                if (index - start >= MaxHexLen)
                {
                    break;
                }
                empty = false;
            }
        }
        else
        {
            while (index <= length)
            {
                char ch = s[index - 1];
                if (ch < '0' || ch > '9')
                {
                    break;
                }
                int digit = ch - '0';
                long next;
                // Negative numbers are built downward by subtracting each digit, so MinValue
                // itself is reachable without passing through -MinValue. The next / 10 test stops
                // the loop when the long arithmetic overflows.
                if (negative)
                {
                    next = result * 10L - digit;
                    if (next / 10L != result)
                    {
                        break;
                    }
                }
                else
                {
                    next = result * 10L + digit;
                    if (next / 10L != result)
                    {
                        break;
                    }
                }
                result = next;
                // For narrower ranges the value wraps and parsing stops. For
                // ParseInt32("2147483648") the last digit gives 2147483648, which wraps to
                // -2147483648; the sign then disagrees with the input, so the step below lowers
                // index and the result is -2147483648 with Code 9.
                if (result > MaxValue)
                {
                    result = MinValue - (MaxValue - result) - 1L;
                    break;
                }
                if (result < MinValue)
                {
                    result = MaxValue - (MinValue - result) + 1L;
                    break;
                }
                index++;
                empty = false;
            }
            if (result != 0L && negative != result < 0L)
            {
                index--;
            }
        }

        // Code is 0 only when every character was consumed and at least one digit was read;
        // otherwise it is the stopping position.
        Code = (index <= length || empty) ? index : 0;
        return result;
    }

    /// <summary>
    /// Unsigned form of ValInt64Cvt with the same positions and Code rule. No minus sign is
    /// accepted: "-5" stops at position 1 with Code 1. The hex branch has no digit-count limit;
    /// overflow ends it instead.
    /// </summary>
    internal static ulong ValUInt64Cvt(string s, ref int Code, ulong MaxValue)
    {
        int index = 1;
        ulong result = 0ul;
        int length = s?.Length ?? 0;
        if (length <= 0)
        {
            Code = index;
            return result;
        }

        while (index <= length && s[index - 1] == ' ')
        {
            index++;
        }
        if (index > length)
        {
            Code = index;
            return result;
        }

        if (s[index - 1] == '+')
        {
            index++;
        }

        bool empty = true;
        bool hex = false;
        if (index > length)
        {
            Code = index;
            return result;
        }

        char prefix = s[index - 1];
        if (prefix == '$' || prefix == 'X' || prefix == 'x')
        {
            hex = true;
            index++;
        }
        else if (prefix == '0')
        {
            hex = index < length && (s[index] == 'X' || s[index] == 'x');
            if (hex)
            {
                index += 2;
            }
        }

        if (index > length)
        {
            Code = index;
            return result;
        }

        if (hex)
        {
            while (index <= length)
            {
                char ch = s[index - 1];
                int digit;
                if (ch >= '0' && ch <= '9')
                {
                    digit = ch - '0';
                }
                else if (ch >= 'A' && ch <= 'F')
                {
                    digit = ch - 'A' + 10;
                }
                else if (ch >= 'a' && ch <= 'f')
                {
                    digit = ch - 'a' + 10;
                }
                else
                {
                    break;
                }

                // Shifting back by four bits detects ulong overflow; the loop stops before the
                // lost digit is stored.
                ulong next = (result << 4) + (ulong)digit;
                if (next >> 4 != result)
                {
                    break;
                }
                result = next;
                // The value above MaxValue is kept when the loop stops: for ParseUInt32
                // "4294967296" leaves 4294967296 with Code 10, and the caller's cast to uint turns
                // it into 0.
                if (result > MaxValue)
                {
                    break;
                }
                index++;
                empty = false;
            }
        }
        else
        {
            while (index <= length)
            {
                char ch = s[index - 1];
                if (ch < '0' || ch > '9')
                {
                    break;
                }
                int digit = ch - '0';
                ulong next = result * 10ul + (ulong)digit;
                if (next / 10ul != result)
                {
                    break;
                }
                result = next;
                if (result > MaxValue)
                {
                    break;
                }
                index++;
                empty = false;
            }
        }

        Code = (index <= length || empty) ? index : 0;
        return result;
    }

    public static int ParseInt32(string s, ref int code)
    {
        // Eight hex digits fill 32 bits; the result is wrapped into the int range before the cast.
        return (int)ValInt64Cvt(s, ref code, int.MinValue, int.MaxValue, 8);
    }

    public static uint ParseUInt32(string s, ref int code)
    {
        return (uint)ValUInt64Cvt(s, ref code, uint.MaxValue);
    }

    public static long ParseInt64(string s, ref int code)
    {
        return ValInt64Cvt(s, ref code, long.MinValue, long.MaxValue, 16);
    }

    public static ulong ParseUInt64(string s, ref int code)
    {
        return ValUInt64Cvt(s, ref code, ulong.MaxValue);
    }

    /// <summary>
    /// Returns UTF-16 little-endian bytes, two for each char; a null string gives an empty array,
    /// not null.
    /// </summary>
    public static byte[] WideBytesOf(string Value)
    {
        if (Value != null)
        {
            return Encoding.Unicode.GetBytes(Value);
        }
        return new byte[0];
    }

    /// <summary>
    /// Builds the 80-bit extended layout: bytes 0 to 7 hold the 64-bit mantissa with its explicit
    /// integer bit, bytes 8 and 9 hold the 15-bit exponent rebiased from 1023 to 16383 and the sign
    /// in the top bit. For 1.0 the bytes are seven zeros, then 0x80, 0xFF, 0x3F. Zero leaves all
    /// ten bytes zero.
    /// </summary>
    public static byte[] DoubleToExtendedAsBytes(double Value)
    {
        byte[] result = new byte[10];
        if (Value != 0)
        {
            ulong bits = (ulong)BitConverter.DoubleToInt64Bits(Value);
            int sign = (int)(bits >> 63);
            int exponent = (int)((bits >> 52) & 0x7FFul) - 1023 + 16383;
            // The 52 fraction bits move up by 11 into bits 11 to 62, leaving bit 63 for the
            // integer bit that is set in byte 7.
            ulong mantissa = (bits & 0xFFFFFFFFFFFFFul) << 11;
            result[0] = (byte)(mantissa & 255ul);
            result[1] = (byte)((mantissa >> 8) & 255ul);
            result[2] = (byte)((mantissa >> 16) & 255ul);
            result[3] = (byte)((mantissa >> 24) & 255ul);
            result[4] = (byte)((mantissa >> 32) & 255ul);
            result[5] = (byte)((mantissa >> 40) & 255ul);
            result[6] = (byte)((mantissa >> 48) & 255ul);
            result[7] = (byte)((mantissa >> 56) | 128ul);
            result[8] = (byte)(exponent & 255);
            result[9] = (byte)((exponent >> 8) | (sign << 7));
        }
        return result;
    }

    /// <summary>
    /// Reverses DoubleToExtendedAsBytes: it masks off the integer bit, drops the low 11 mantissa
    /// bits that a double cannot hold and rebiases the exponent from 16383 to 1023. At least ten
    /// bytes are required; params lets callers pass them one by one.
    /// </summary>
    public static double ExtendedAsBytesToDouble(params byte[] Bytes)
    {
        ulong raw = (ulong)Bytes[0]
            | (ulong)Bytes[1] << 8
            | (ulong)Bytes[2] << 16
            | (ulong)Bytes[3] << 24
            | (ulong)Bytes[4] << 32
            | (ulong)Bytes[5] << 40
            | (ulong)Bytes[6] << 48
            | (ulong)(Bytes[7] & 0x7F) << 56;
        long mantissa = (long)(raw >> 11);
        int exponent = Bytes[8] | Bytes[9] << 8;
        // A zero mantissa with a zero exponent and sign word means zero, matching the all-zero
        // output of DoubleToExtendedAsBytes.
        if (mantissa == 0L && exponent == 0)
        {
            return 0d;
        }

        int sign = exponent >> 15;
        exponent = (exponent & 0x7FFF) - 16383;
        long bits = (long)sign << 63 | (long)(exponent + 1023) << 52 | mantissa;
        return BitConverter.Int64BitsToDouble(bits);
    }

    public static string StringOfChar(char ch, int Count)
    {
        return new string(ch, Count);
    }

    /// <summary>
    /// Returns the error code recorded by the last platform-invoke call made with SetLastError on
    /// this thread.
    /// </summary>
    public static int GetLastError()
    {
        return Marshal.GetLastWin32Error();
    }

    /// <summary>
    /// Returns Instance unchanged when it already implements the first interface reported for
    /// HelperType; otherwise it wraps it in a new helper. A HelperType with no interfaces makes the
    /// indexer throw.
    /// </summary>
    public static object CastToHelper(object Instance, Type HelperType)
    {
        Type helperInterface = HelperType.GetInterfaces()[0];
        if (helperInterface.IsInstanceOfType(Instance))
        {
            return Instance;
        }
        return CreateHelper(Instance, HelperType);
    }

    /// <summary>
    /// HelperType needs a public parameterless constructor and must derive from TClassHelperBase,
    /// or the member access on the null cast result throws. Each call builds a new helper; none are
    /// cached.
    /// </summary>
    public static object CreateHelper(object Instance, Type HelperType)
    {
        object helper = Activator.CreateInstance(HelperType, new object[0]);
        (helper as TClassHelperBase).FInstance = Instance;
        return helper;
    }

    internal static void InitMetaTypeMap()
    {
        if (MetaTypeMap == null)
        {
            MetaTypeMap = new Hashtable();
        }
    }

    public static MetaTypeBase GetMetaType(RuntimeTypeHandle ATypeHandle)
    {
        InitMetaTypeMap();
        MetaTypeBase result = MetaTypeMap[ATypeHandle] as MetaTypeBase;
        if (result == null)
        {
            Type type = Type.GetTypeFromHandle(ATypeHandle);
            Type metaType = type;
            if (!metaType.IsSubclassOf(typeof(MetaTypeBase)))
            {
                metaType = metaType.GetNestedType("@Meta" + metaType.Name, BindingFlags.Public | BindingFlags.NonPublic);
            }

            if (metaType != null)
            {
                result = metaType.GetField("@Instance").GetValue(null) as MetaTypeBase;
            }
            else
            {
                Type baseType = type.BaseType;
                if (baseType != null)
                {
                    Type baseMetaType = GetMetaType(baseType.TypeHandle).GetType();
                    // IsSubclassOf is false for MetaTypeBase itself, so a base that resolved to a
                    // plain MetaTypeBase leads to a plain MetaTypeBase for this type as well.
                    if (baseMetaType.IsSubclassOf(typeof(MetaTypeBase)))
                    {
                        ConstructorInfo constructor = baseMetaType.GetConstructor(Type.EmptyTypes);
                        if (constructor != null)
                        {
                            result = constructor.Invoke(null) as MetaTypeBase;
                            result.SetInstanceType(ATypeHandle);
                        }
                    }
                }
                if (result == null)
                {
                    result = new MetaTypeBase(ATypeHandle);
                }
            }
            // Add throws on a duplicate key, so each handle can only be stored once.
            MetaTypeMap.Add(ATypeHandle, result);
        }
        return result;
    }

    /// <summary>
    /// Null gives null, and a MetaTypeBase object is its own meta type; any other object resolves
    /// through its runtime type.
    /// </summary>
    public static MetaTypeBase GetMetaTypeOf(object Obj)
    {
        if (Obj == null)
        {
            return null;
        }
        if (Obj is MetaTypeBase)
        {
            return Obj as MetaTypeBase;
        }
        return GetMetaType(Type.GetTypeHandle(Obj));
    }

    /// <summary>
    /// Reads the first public field reported for the object's type and unboxes it as int, so the
    /// field must hold an int.
    /// </summary>
    internal static int GetMessageID(object Obj)
    {
        FieldInfo field = Obj.GetType().GetFields()[0];
        return (int)field.GetValue(Obj);
    }

    /// <summary>
    /// Returns the exception rather than throwing it, so the caller chooses where to throw; the
    /// message comes from this assembly's resource strings.
    /// </summary>
    public static object CreateRangeError()
    {
        return new ERangeError(GetResourceString(typeof(System), SRangeError));
    }

    /// <summary>
    /// A negative Size gives an empty array instead of an exception.
    /// </summary>
    public static byte[] NewByteArray(int Size)
    {
        return new byte[Size < 0 ? 0 : Size];
    }

    /// <summary>
    /// The shift counts are multiplied by 8, so the Hi and Lo arguments count bytes. It keeps the
    /// low sHi - sLo bytes of Src, shifts them and keeps the low dHi - dLo bytes. For Src 0x1234
    /// with sHi 2, sLo 0, dLo 0 and dHi 1, it keeps 0x1234, shifts by 0 and masks to 0x34.
    /// </summary>
    public static ulong CopyBitField(ulong Src, int dHi, int dLo, int sHi, int sLo)
    {
        ulong result = Src & ~(ulong.MaxValue << ((sHi - sLo) << 3));
        if (sLo >= dLo)
        {
            result = result << ((sLo - dLo) << 3);
        }
        else
        {
            result = result >> ((dLo - sLo) << 3);
        }
        result &= ~(ulong.MaxValue << ((dHi - dLo) << 3));
        return result;
    }

    /// <summary>
    /// Creates a Size-byte array when Dest is null, then sets bit Elem with the least significant
    /// bit first: Elem 10 sets mask 0x04 in byte 1. An Elem outside 0 to Size * 8 - 1 is ignored.
    /// An existing array is changed in place.
    /// </summary>
    public static void SetBit(ref byte[] Dest, int Elem, int Size)
    {
        if (Dest == null)
        {
            Dest = NewByteArray(Size);
        }
        if (Elem >= 0 && Elem < Size << 3)
        {
            Dest[Elem / 8] = (byte)(Dest[Elem / 8] | 1 << Elem % 8);
        }
    }

    /// <summary>
    /// Null gives 0, but an empty non-null array throws. AnsiBytesToStringFrom1 reads this byte as
    /// a length prefix.
    /// </summary>
    public static int GetFirstByteValue(byte[] Dest)
    {
        if (Dest != null)
        {
            return Dest[0];
        }
        return 0;
    }

    public static int GetByteArrayLength(byte[] Dest)
    {
        return Dest?.Length ?? 0;
    }

    public static int GetStringLength(string Dest)
    {
        return Dest?.Length ?? 0;
    }

    /// <summary>
    /// Replaces Dest with a new zero-filled array; the old contents are not copied.
    /// </summary>
    public static void ResizeBytes(ref byte[] Dest, int Len)
    {
        Dest = new byte[Len < 0 ? 0 : Len];
    }

    public static void ClearBytes(ref byte[] Dest)
    {
        Dest = null;
    }

    internal static void ClearString(ref string Dest)
    {
        Dest = null;
    }

    /// <summary>
    /// Ordinal comparison returning -1, 0 or 1, with null treated as empty. When one array is a
    /// prefix of the other, the shorter sorts first: [1,2] against [1,2,0] gives -1.
    /// </summary>
    public static int CompareBytes(byte[] L, byte[] R)
    {
        int leftLength = GetByteArrayLength(L);
        int rightLength = GetByteArrayLength(R);
        int i = 0;
        for (; i < leftLength && i < rightLength; i++)
        {
            byte left = L[i];
            byte right = R[i];
            if (left != right)
            {
                return left < right ? -1 : 1;
            }
        }
        if (i < leftLength)
        {
            return 1;
        }
        if (i < rightLength)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Same rules as CompareBytes over UTF-16 code units, so null and "" compare equal.
    /// </summary>
    public static int CompareStrings(string L, string R)
    {
        int leftLength = GetStringLength(L);
        int rightLength = GetStringLength(R);
        int i = 1;
        for (; i <= leftLength && i <= rightLength; i++)
        {
            char left = L[i - 1];
            char right = R[i - 1];
            if (left != right)
            {
                return left < right ? -1 : 1;
            }
        }
        if (i <= leftLength)
        {
            return 1;
        }
        if (i <= rightLength)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Returns null, not an empty array, when both inputs are null or empty.
    /// </summary>
    public static byte[] ConcatBytes(byte[] L, byte[] R)
    {
        byte[] result = null;
        int leftLength = GetByteArrayLength(L);
        int rightLength = GetByteArrayLength(R);
        if (leftLength + rightLength > 0)
        {
            ResizeBytes(ref result, leftLength + rightLength);
            if (leftLength > 0)
            {
                Array.Copy(L, 0, result, 0, leftLength);
            }
            if (rightLength > 0)
            {
                Array.Copy(R, 0, result, leftLength, rightLength);
            }
        }
        return result;
    }

    /// <summary>
    /// Delphi-style Copy with a 1-based Index1: an Index1 of 0 or less counts as 1, Count is
    /// clipped to the remaining characters, and out-of-range input gives "". CopyString("hello", 2,
    /// 10) clips Count to 4 and returns "ello".
    /// </summary>
    public static string CopyString(string S, int Index1, int Count)
    {
        string result = "";
        if (Count > 0)
        {
            int length = GetStringLength(S);
            if (length > 0 && Index1 <= length)
            {
                int start = Index1 <= 0 ? 0 : Index1 - 1;
                if (Count > length - start)
                {
                    Count = length - start;
                }
                if (Count > 0)
                {
                    result = S.Substring(start, Count);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Clones before writing, so other references to the old array keep their contents; a null Dest
    /// stays null and an out-of-range Index throws.
    /// </summary>
    public static void SetByteAt(ref byte[] Dest, int Index, AnsiChar Val)
    {
        if (Dest != null)
        {
            Dest = Dest.Clone() as byte[];
            Dest[Index] = (byte)Val;
        }
    }

    public static byte[] BytesOfAnsiChar(AnsiChar Val)
    {
        byte[] result = null;
        ResizeBytes(ref result, 1);
        result[0] = (byte)Val;
        return result;
    }

    /// <summary>
    /// The byte value becomes the char code directly without AnsiEncoding, so 0x80 to 0xFF map to
    /// U+0080 to U+00FF.
    /// </summary>
    public static string AnsiCharToString(AnsiChar Val)
    {
        return new string((char)(byte)Val, 1);
    }

    /// <summary>
    /// Encodes through AnsiEncoding, so the number of bytes returned depends on that encoding.
    /// </summary>
    public static byte[] BytesOfChar(char Val)
    {
        return AnsiEncoding.GetBytes(new string(Val, 1));
    }

    public static string CharToString(char Val)
    {
        return new string(Val, 1);
    }

    /// <summary>
    /// Reads a length-prefixed layout: byte 0 is the length and the text starts at index 1. A null
    /// array or a zero length gives null, not "", and a length past the array's end makes GetString
    /// throw.
    /// </summary>
    public static string AnsiBytesToStringFrom1(byte[] Val)
    {
        string result = null;
        int length = GetFirstByteValue(Val);
        if (length > 0)
        {
            result = AnsiEncoding.GetString(Val, 1, length);
        }
        return result;
    }

    public static byte[] AnsiStringToBytes(string Val)
    {
        byte[] result = null;
        if (Val != null)
        {
            result = AnsiEncoding.GetBytes(Val);
        }
        return result;
    }

    public static string BytesToAnsiString(byte[] Val)
    {
        string result = null;
        if (Val != null)
        {
            result = AnsiEncoding.GetString(Val);
        }
        return result;
    }

    /// <summary>
    /// The decoded text is substituted for {0} in AFormat; a null AFormat returns the decoded text
    /// as is.
    /// </summary>
    public static string FormatAnsiBytes(byte[] S, string AFormat, IFormatProvider AProvider)
    {
        string result = AnsiBytesToStringFrom1(S);
        if (AFormat != null)
        {
            result = string.Format(AProvider, AFormat, new object[] { result });
        }
        return result;
    }

    public static void AddExitHandler(_FinalizeHandler f)
    {
        // f is placed ahead of the existing chain, so handlers added later run before earlier ones
        // when the delegate is invoked.
        OnProcessExit = Delegate.Combine(f, OnProcessExit) as _FinalizeHandler;
    }

    /// <summary>
    /// Calling it again replaces RootInstance and makes the calling thread the one MainThread
    /// returns.
    /// </summary>
    public static void InitializeSystem()
    {
        RootInstance = new RootObject();
        AnsiEncoding = Encoding.Default;
        LMainThread = Thread.CurrentThread;
    }
}
