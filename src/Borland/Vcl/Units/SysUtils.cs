/*
 * Provides static helpers for strings, numbers, booleans, dates, times and OS errors, all driven
 * by a set of public global format settings. The type initializer allocates the name arrays, runs
 * DelphiSystem's type initializer, then calls Initialize, which loads OS version data, path
 * characters and the current culture's number and date settings into those globals. Methods such
 * as FormatBuf, TryStrToFloat, FloatToStrF and DateTimeToString come in pairs: the overload
 * without a provider clones the culture's format info, lays the globals over it and calls the
 * provider overload, so changing a global affects the next call without touching the thread
 * culture. Date/time patterns are stored in the globals in the unit's own letter scheme and
 * translated to and from .NET patterns by ConvertClrDateTimeFormat and
 * ConvertDelphiDateTimeFormat. Printf-style % format strings are rewritten by FormatBuf into .NET
 * composite items, one argument at a time.
 */
namespace Borland.Vcl.Units {
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Security;
    using Borland.Delphi;
    using DelphiSystem = Borland.Delphi.Units.System;

    /// <summary>
    /// Every member is static, and the type initializer at the bottom fills the settings before any
    /// member runs.
    /// </summary>
    public sealed class SysUtils {
        
        /// <summary>
        /// Currency symbol loaded from the culture by GetFormatSettings; FormatBuf, FloatToStrF and
        /// CurrToStrF copy it into their NumberFormatInfo, and the provider-based AddCurrencySymbol
        /// falls back to it when the provider supplies no NumberFormatInfo.
        /// </summary>
        public static string CurrencyString;

        /// <summary>
        /// Placement of the currency symbol for non-negative amounts, copied from
        /// CurrencyPositivePattern; AddCurrencySymbol handles the values 0 to 3 and yields null for
        /// any other.
        /// </summary>
        public static byte CurrencyFormat;

        /// <summary>
        /// Placement of symbol and sign for negative amounts, copied from CurrencyNegativePattern;
        /// AddNegCurrencySymbol handles 0 to 15.
        /// </summary>
        public static byte NegCurrFormat;

        /// <summary>
        /// Group separator that replaces the culture's own in every cloned NumberFormatInfo used
        /// for parsing and formatting.
        /// </summary>
        public static string ThousandSeparator;

        /// <summary>
        /// Decimal separator laid over the cloned culture data; FloatToStrF also appends it
        /// directly when it pads zeros after an integral result.
        /// </summary>
        public static string DecimalSeparator;

        /// <summary>
        /// Copied from CurrencyDecimalDigits by GetFormatSettings.
        /// </summary>
        public static byte CurrencyDecimals;

        /// <summary>
        /// Written into the cloned DateTimeFormatInfo by DateTimeToString.
        /// </summary>
        public static string DateSeparator;

        /// <summary>
        /// Held in the unit's own pattern letters (n for minutes, z for milliseconds, ampm for the
        /// designator), converted from the culture by ConvertClrDateTimeFormat and back by
        /// ConvertDelphiDateTimeFormat; DateTimeToStr uses it alone when the time part is zero.
        /// </summary>
        public static string ShortDateFormat;

        /// <summary>
        /// Same letter scheme as ShortDateFormat; also returned by ConvertClrDateTimeFormat for the
        /// one-letter .NET formats D, f, F and U.
        /// </summary>
        public static string LongDateFormat;

        /// <summary>
        /// TimeSeparator, TimeAMString and TimePMString replace the culture's values in the copy
        /// DateTimeToString builds.
        /// </summary>
        public static string TimeSeparator;

        public static string TimeAMString;

        public static string TimePMString;

        /// <summary>
        /// Same letter scheme; ConvertClrDateTimeFormat returns it for the one-letter formats t, f
        /// and g.
        /// </summary>
        public static string ShortTimeFormat;

        public static string LongTimeFormat;

        /// <summary>
        /// Twelve-element arrays allocated by the type initializer and filled in place by
        /// GetFormatSettings; DateTimeToString copies them into 13-element arrays for
        /// DateTimeFormatInfo.
        /// </summary>
        public static string[] ShortMonthNames;

        public static string[] LongMonthNames;

        /// <summary>
        /// Seven-element arrays filled in place from the culture; DateTimeToString assigns them as
        /// the day names without copying.
        /// </summary>
        public static string[] ShortDayNames;

        public static string[] LongDayNames;

        /// <summary>
        /// Filled by InitSysLocale from the current culture's LCID and from the OS version or
        /// system metrics.
        /// </summary>
        public static TSysLocale SysLocale;

        public static ushort TwoDigitYearCenturyWindow;

        /// <summary>
        /// Taken from the current culture's TextInfo in GetFormatSettings.
        /// </summary>
        public static string ListSeparator;

        /// <summary>
        /// Words TryStrToBool accepts, compared case-insensitively; element 0 is what BoolToStr
        /// returns. A null or empty array is replaced by VerifyBoolStrArray before it is read.
        /// </summary>
        public static string[] TrueBoolStrs;

        public static string[] FalseBoolStrs;

        public static readonly ushort[][] MonthDays;

        public static string HexDisplayPrefix;

        /// <summary>
        /// PathDelim, DriveDelim and PathSep are copied from System.IO.Path by InitFileChars.
        /// </summary>
        public static char PathDelim;

        public static char DriveDelim;

        public static char PathSep;

        /// <summary>
        /// Filled by LoadLeadBytes, which passes each byte value inside the ANSI code page's
        /// lead-byte ranges to SetBit on this array.
        /// </summary>
        public static byte[] LeadBytes;

        public static string EmptyStr;

        public static string EmptyWideStr;

        /// <summary>
        /// Win32Platform and the version fields below come from GetVersionEx in InitPlatformId and
        /// keep their current values if that call fails; InitSysLocale reads Win32Platform and
        /// Win32MajorVersion, so InitPlatformId must run first.
        /// </summary>
        public static int Win32Platform;

        public static int Win32MajorVersion;

        public static int Win32MinorVersion;

        public static int Win32BuildNumber;

        public static string Win32CSDVersion;

        /// <summary>
        /// Strings BoolToStr uses when UseBoolStrs is false: index 0 holds "0" for false, index 1
        /// holds "-1" for true.
        /// </summary>
        internal static readonly string[] NumericBoolStrings;

        internal static readonly float FMSecsPerDay;

        internal static readonly int IMSecsPerDay;

        internal static readonly FileAccess[] FileAccessModes;

        internal static readonly FileShare[] FileShareModes;

        internal static readonly SeekOrigin[] SeekOrigins;

        /// <summary>
        /// Null until InitLocaleOverride has run; once it is set, later calls to InitLocaleOverride
        /// do nothing.
        /// </summary>
        internal static System.Globalization.CultureInfo OverrideUICulture;

        /// <summary>
        /// Formats ResString with the unit's % syntax and throws EConvertError; it never returns
        /// normally, so callers need no code after it.
        /// </summary>
        internal static void ConvertErrorFmt(
                [In] string ResString, 
                [In] params object[] Args) {
            throw new EConvertError(Format(ResString, Args));
        }

        /// <summary>
        /// Upper-cases S with the current culture for loUserLocale and with the invariant culture
        /// for any other option; returns an empty string when CompareStrings reports S equal to
        /// null.
        /// </summary>
        public static string UpperCase(
                [In] string S, 
                TLocaleOptions LocaleOptions) {
            if (DelphiSystem.CompareStrings(S, null) != 0) {
                if (LocaleOptions == TLocaleOptions.loUserLocale) {
                    return S.ToUpper();
                } else {
                    return S.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
                }
            } else {
                return "";
            }
        }

        /// <summary>
        /// Compares character by character after upper-casing each with ACultureInfo, returning the
        /// first nonzero code difference, 1 if S2 runs out first, or the length difference when one
        /// string is a prefix of the other. Example: "abc" against "ABD" gives 'C' - 'D' = -1; "ab"
        /// against "ABC" gives 2 - 3 = -1. A null string counts as length 0.
        /// </summary>
        internal static int InternalCompareText(
                [In] string S1, 
                [In] string S2, 
                System.Globalization.CultureInfo ACultureInfo) {
            int L1;
            int L2;
            int I;
            int Result = 0;

            L1 = S1?.Length ?? 0;
            L2 = S2?.Length ?? 0;
            for (I = 1; I <= L1; I++) {
                // S1 is longer and has matched S2 so far, so S1 sorts after it.
                if (I > L2) {
                    Result = 1;
                    break;
                }
                Result = char.ToUpper(S1[I - 1], ACultureInfo) - char.ToUpper(S2[I - 1], ACultureInfo);
                if (Result != 0) {
                    break;
                }
            }
            // All compared characters matched, so the shorter string sorts first.
            if (Result == 0) {
                Result = L1 - L2;
            }

            return Result;
        }

        /// <summary>
        /// Upper-cases with the current culture, the same choice loUserLocale makes in the
        /// three-argument overload.
        /// </summary>
        public static int CompareText(
                [In] string S1, 
                [In] string S2) {
            return InternalCompareText(S1, S2, 
                System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// loUserLocale selects the current culture; any other option selects the invariant
        /// culture.
        /// </summary>
        public static int CompareText(
                [In] string S1, 
                [In] string S2, 
                TLocaleOptions LocaleOptions) {
            if (LocaleOptions == TLocaleOptions.loUserLocale) {
                return InternalCompareText(S1, S2, 
                    System.Globalization.CultureInfo.CurrentCulture);
            } else {
                return InternalCompareText(S1, S2, 
                    System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// True when CompareText yields 0, so it shares that method's culture choice and
        /// null-as-empty rule.
        /// </summary>
        public static bool SameText(
                [In] string S1, 
                [In] string S2, 
                TLocaleOptions LocaleOptions) {
            return CompareText(S1, S2, LocaleOptions) == 0;
        }

        /// <summary>
        /// Case-insensitive comparison with the current culture through String.Compare;
        /// TryStrToBool relies on it to match the bool word lists.
        /// </summary>
        public static int WideCompareText(
                [In] string S1, 
                [In] string S2) {
            return string.Compare(S1, S2, true);
        }

        /// <summary>
        /// Doubles every QuoteChar inside S and wraps the result in QuoteChar. Example with a
        /// single quote: the input it's gives 'it''s'.
        /// </summary>
        public static string QuotedStr(
                [In] string S, 
                char QuoteChar) {
            int I;
            var Result = new StringBuilder(S);

            // Walking from the end keeps the positions of unvisited characters unchanged when a
            // quote is inserted before the current one.
            for (I = Result.Length - 1; I >= 0; I--) {
                if (Result[I] == QuoteChar) {
                    Result.Insert(I, QuoteChar);
                }
            }
            Result.Insert(0, QuoteChar);
            Result.Append(QuoteChar);
            return Result.ToString();
        }

        /// <summary>
        /// Frees the object through TObjectHelper.Free, then clears the caller's variable.
        /// </summary>
        public static void FreeAndNil(ref object Obj) {
            TObjectHelper.Free(Obj);
            Obj = null;
        }

        /// <summary>
        /// ASCII-only identifier test: the first character must be A–Z, a–z or underscore, and each
        /// later one a letter, digit or underscore, plus '.' when AllowDots is true. Null or empty
        /// input returns false, and any non-ASCII letter fails. Example: "a.b" passes only with
        /// AllowDots; "1ab" always fails.
        /// </summary>
        public static bool IsValidIdent(
                [In] string Ident, 
                [In, DefaultParameterValue(false)] bool AllowDots) {
            int I;
            bool Result = false;

            if ((Ident?.Length ?? 0) != 0) {
                char c = Ident[0];
                // Characters below 'A', digits included, leave Result false.
                if (c >= 'A') {
                    // '[' and '{' are the characters right after 'Z' and 'z', so these ranges
                    // cover exactly the ASCII letters.
                    if (c < '[' || c == '_' || c >= 'a' && c < '{') {
                        Result = true;
                        if (AllowDots) {
                            for (I = 2; I <= Ident.Length; I++) {
                                c = Ident[I - 1];
                                // The character is rejected unless it is a dot, a digit ('0' up
                                // to, not including, ':'), an upper-case letter, '_' or a
                                // lower-case letter.
                                if (c != '.' && (c < '0' || c >= ':' && 
                                    (c < 'A' || c >= '[' && c != '_' && 
                                    (c < 'a' || c >= '{')))) {
                                    Result = false;
                                    break;
                                }
                            }
                        } else {
                            for (I = 2; I <= Ident.Length; I++) {
                                c = Ident[I - 1];
                                // Same test as above, without the exception for the dot.
                                if (c < '0' || c >= ':' && 
                                    (c < 'A' || c >= '[' && c != '_' && 
                                    (c < 'a' || c >= '{'))) {
                                    Result = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Converts with System.Convert.ToString, which uses the current culture.
        /// </summary>
        public static string IntToStr(int Value) {
            return System.Convert.ToString(Value);
        }

        /// <summary>
        /// Returns Default whenever TryStrToInt fails, so bad input never throws.
        /// </summary>
        public static int StrToIntDef(
                [In] string S, 
                int Default) {
            if (!TryStrToInt(S, out int Result)) {
                Result = Default;
            }
            return Result;
        }

        /// <summary>
        /// Success is judged by E staying 0 after DelphiSystem.ParseInt32; Value holds whatever
        /// ParseInt32 returned in either case. The three methods below follow the same pattern for
        /// their own types.
        /// </summary>
        public static bool TryStrToInt(
                [In] string S, 
                out int Value) {
            int E = 0;
            Value = DelphiSystem.ParseInt32(S, ref E);
            return E == 0;
        }

        public static bool TryStrToLongWord(
                [In] string S, 
                out uint Value) {
            int E = 0;
            Value = DelphiSystem.ParseUInt32(S, ref E);
            return E == 0;
        }

        public static bool TryStrToInt64(
                [In] string S, 
                out long Value) {
            int E = 0;
            Value = DelphiSystem.ParseInt64(S, ref E);
            return E == 0;
        }

        public static bool TryStrToUInt64(
                [In] string S, 
                out ulong Value) {
            int E = 0;
            Value = DelphiSystem.ParseUInt64(S, ref E);
            return E == 0;
        }

        /// <summary>
        /// Makes sure both word lists have entries before they are indexed: a null or empty list is
        /// replaced by a two-element list holding the word and CharToString of its first letter. A
        /// list with at least one element is left as it is.
        /// </summary>
        internal static void VerifyBoolStrArray() {
            if ((TrueBoolStrs?.Length ?? 0) == 0) {
                var O = TrueBoolStrs;
                TrueBoolStrs = new string[2];
                if (O != null) {
                    int Min;
                    // Min caps the copy at the two slots of the new array.
                    if ((Min = O.Length) > 2) {
                        Min = 2;
                    }
                    if (Min > 0) {
                        System.Array.Copy(O, TrueBoolStrs, Min);
                    }
                }
                TrueBoolStrs[0] = "True";
                TrueBoolStrs[1] = DelphiSystem.CharToString("True"[0]);
            }

            if ((FalseBoolStrs?.Length ?? 0) == 0) {
                var O = FalseBoolStrs;
                FalseBoolStrs = new string[2];
                if (O != null) {
                    int Min;
                    if ((Min = O.Length) > 2) {
                        Min = 2;
                    }
                    if (Min > 0) {
                        System.Array.Copy(O, FalseBoolStrs, Min);
                    }
                }
                FalseBoolStrs[0] = "False";
                FalseBoolStrs[1] = DelphiSystem.CharToString("False"[0]);
            }
        }

        /// <summary>
        /// Wraps TryStrToBool and raises EConvertError, built from the SInvalidBoolean resource and
        /// S, when parsing fails.
        /// </summary>
        public static bool StrToBool(
                [In] string S, 
                [In, DefaultParameterValue(false)] bool StrOnlyTest) {
            bool Result;

            if (!TryStrToBool(S, out Result, StrOnlyTest)) {
                ConvertErrorFmt(DelphiSystem.GetResourceString(
                    typeof(SysConst), SysConst.SInvalidBoolean), S);
            }

            return Result;
        }

        /// <summary>
        /// Returns true when Holder.S equals any element of aArray case-insensitively through
        /// WideCompareText; a null array matches nothing.
        /// </summary>
        internal static bool MatchesAnyString([In] ref StringHolder Holder, [In] params string[] aArray) {
            int I;
            int Count;
            bool Result = false;

            Count = aArray != null ? aArray.Length : 0;
            for (I = 0; I < Count; I++) {
                if (WideCompareText(Holder.S, aArray[I]) == 0) {
                    Result = true;
                    break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Unless StrOnlyTest is set, a string that TryStrToFloat accepts wins first and maps
        /// nonzero to true, so "0" is false and "-1" or "2.5" is true. Otherwise the string is
        /// matched case-insensitively against TrueBoolStrs, then FalseBoolStrs; with no match the
        /// method returns false and Value stays false.
        /// </summary>
        public static bool TryStrToBool(
                [In] string S, 
                out bool Value, 
                [In, DefaultParameterValue(false)] bool StrOnlyTest) {
            StringHolder Holder = default;
            bool Result;

            Value = false;
            Holder.S = S;
            if (!StrOnlyTest) {
                if (TryStrToFloat(Holder.S, out var FloatValue)) {
                    Value = FloatValue != 0.0;
                    return true;
                }
            }
            // Must run before the lists are read, since they may be null or empty.
            VerifyBoolStrArray();
            Result = MatchesAnyString(ref Holder, TrueBoolStrs);
            if (Result) {
                Value = true;
            } else {
                Result = MatchesAnyString(ref Holder, FalseBoolStrs);
                if (Result) {
                    Value = false;
                }
            }

            return Result;
        }

        /// <summary>
        /// With UseBoolStrs, returns the first entry of TrueBoolStrs or FalseBoolStrs after making
        /// sure both exist; otherwise it returns the numeric strings, so true becomes "-1".
        /// </summary>
        public static string BoolToStr(
                bool B, 
                [In, DefaultParameterValue(false)] bool UseBoolStrs) {
            if (UseBoolStrs) {
                VerifyBoolStrArray();
                if (B) {
                    return TrueBoolStrs[0];
                } else {
                    return FalseBoolStrs[0];
                }
            } else {
                return NumericBoolStrings[B ? 1 : 0];
            }
        }

        /// <summary>
        /// Runs the % format and its arguments through FmtStr into a new string; FormatBuf defines
        /// the specifier syntax.
        /// </summary>
        public static string Format(
                [In] string Format, 
                [In] params object[] Args) {
            string Result = default;
            FmtStr(ref Result, Format, Args);
            return Result;
        }

        /// <summary>
        /// Sizes the buffer at twice the format length as a first guess; the StringBuilder grows
        /// beyond that as needed.
        /// </summary>
        public static void FmtStr(
                ref string Result, 
                [In] string Format, 
                [In] params object[] Args) {
            StringBuilder Buffer;

            Buffer = new StringBuilder((Format?.Length ?? 0) << 1);
            FormatBuf(ref Buffer, Format, unchecked((uint)(Format?.Length ?? 0)), Args);
            Result = Buffer.ToString();
        }

        /// <summary>
        /// Clones the current culture's NumberFormatInfo and replaces its separators, currency
        /// symbol and currency patterns with the globals, leaving the thread culture untouched,
        /// then hands off to the provider overload.
        /// </summary>
        public static uint FormatBuf(
                ref StringBuilder Buffer, 
                [In] string Format, 
                uint FmtLen, 
                [In] params object[] Args) {
            System.Globalization.NumberFormatInfo NumberFormat;

            NumberFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() 
                as System.Globalization.NumberFormatInfo;
            NumberFormat.CurrencyDecimalSeparator = DecimalSeparator;
            NumberFormat.CurrencyGroupSeparator = ThousandSeparator;
            NumberFormat.NumberDecimalSeparator = DecimalSeparator;
            NumberFormat.NumberGroupSeparator = ThousandSeparator;
            NumberFormat.CurrencySymbol = CurrencyString;
            NumberFormat.CurrencyPositivePattern = CurrencyFormat;
            NumberFormat.CurrencyNegativePattern = NegCurrFormat;
            return FormatBuf(ref Buffer, Format, FmtLen, Args, NumberFormat);
        }

        /// <summary>
        /// Throws FormatException with the SInvalidFormatString resource; FormatBuf calls it for a
        /// truncated specifier or an unknown conversion letter.
        /// </summary>
        internal static void ThrowInvalidFormat() {
            throw new FormatException(DelphiSystem.GetResourceString(
                typeof(DelphiSystem), 
                DelphiSystem.SInvalidFormatString));
        }

        /// <summary>
        /// Scans Format once, copying plain characters and turning each % specifier into a .NET
        /// composite item that always reads placeholder 0, then calls AppendFormat with a
        /// one-element array holding the selected argument. A specifier reads %[index:][-][width or
        /// *][.precision or .*]type; for example %-8s becomes {0,-8:}, %5d becomes {0,5:d}, %.2f
        /// becomes {0:f2}, and %1:s formats Args[1]. Arguments are consumed left to right, each *
        /// taking its own slot, and the method returns the buffer's total length.
        /// </summary>
        public static uint FormatBuf(
                ref StringBuilder Buffer, 
                [In] string Format, 
                uint FmtLen, 
                [In] object[] Args, 
                IFormatProvider Provider) {
            uint SourceIndex;
            StringBuilder ArgFormat;
            uint ArgSourceIndex;
            uint IndexMax;
            uint DigIdx;
            int Width;

            SourceIndex = 1U;
            ArgSourceIndex = 0U;
            IndexMax = unchecked((uint)(Format?.Length ?? 0));
            ArgFormat = new StringBuilder();
            // SourceIndex is one-based throughout; characters are read at SourceIndex - 1.
            while (SourceIndex <= IndexMax) {
                if (Format[(int)SourceIndex - 1] == '%') {
                    SourceIndex++;
                    // A lone % at the very end of the format is dropped.
                    if (SourceIndex > IndexMax) {
                        break;
                    }
                    // %% emits one literal percent sign; continue skips the shared increment at
                    // the bottom of the loop, so the index is advanced here.
                    if (Format[(int)SourceIndex - 1] == '%') {
                        Buffer.Append(Format[(int)SourceIndex - 1]);
                        SourceIndex++;
                        continue;
                    }
                    // ArgFormat is reused for each specifier and always restarts as the item
                    // prefix with a width comma.
                    ArgFormat.Length = 0;
                    ArgFormat.Append("{0,");
                    if (Format[(int)SourceIndex - 1] == '-') {
                        ArgFormat.Append('-');
                        SourceIndex++;
                    }
                    // A * width takes its value from the next argument and uses up that slot.
                    if (Format[(int)SourceIndex - 1] == '*') {
                        ArgFormat.Append(Args[ArgSourceIndex]);
                        ArgSourceIndex++;
                        SourceIndex++;
                    } else {
                        // The loop stops before the last character, which is left for the
                        // conversion letter.
                        while (SourceIndex < IndexMax && 
                            char.IsDigit(Format[(int)SourceIndex - 1])) {
                            ArgFormat.Append(Format[(int)SourceIndex - 1]);
                            SourceIndex++;
                        }
                    }

                    if (SourceIndex > IndexMax) {
                        ThrowInvalidFormat();
                    }

                    // Digits before a colon were an argument index, not a width: they are parsed
                    // out of ArgFormat, which is cut back to its prefix so a real width can
                    // follow. Example: after %12: the builder holds {0,12, so Args[12] is selected
                    // and later specifiers continue from Args[13].
                    if (Format[(int)SourceIndex - 1] == ':') {
                        SourceIndex++;
                        if (ArgFormat.Length > 3) {
                            var S = ArgFormat.ToString(3, ArgFormat.Length - 3);
                            ArgSourceIndex = unchecked((uint)int.Parse(S));
                            ArgFormat.Length = 3;
                        } else {
                            // A colon with no digits before it selects argument 0.
                            ArgSourceIndex = 0U;
                        }
                        if (Format[(int)SourceIndex - 1] == '-') {
                            ArgFormat.Append('-');
                            SourceIndex++;
                        }
                        if (Format[(int)SourceIndex - 1] == '*') {
                            ArgFormat.Append(Args[ArgSourceIndex]);
                            ArgSourceIndex++;
                            SourceIndex++;
                        } else {
                            while (SourceIndex < IndexMax && 
                                char.IsDigit(Format[(int)SourceIndex - 1])) {
                                ArgFormat.Append(Format[(int)SourceIndex - 1]);
                                SourceIndex++;
                            }
                        }
                    }

                    // No width was written, so the dangling comma is removed and {0, becomes {0.
                    if (ArgFormat.Length == 3) {
                        ArgFormat.Length = 2;
                    }

                    if (SourceIndex > IndexMax) {
                        ThrowInvalidFormat();
                    }

                    // For a precision, DigIdx and Width mark where its digits sit in Format so
                    // they can be appended after the conversion letter; with .* the precision
                    // value itself goes into DigIdx and Width -1 flags that case.
                    if (Format[(int)SourceIndex - 1] == '.') {
                        SourceIndex++;
                        if (Format[(int)SourceIndex - 1] == '*') {
                            // The argument must be a boxed int; any other type makes the unboxing
                            // cast throw.
                            DigIdx = unchecked((uint)(int)Args[ArgSourceIndex]);
                            Width = -1;
                            ArgSourceIndex++;
                            SourceIndex++;
                        } else {
                            DigIdx = SourceIndex - 1U;
                            while (SourceIndex < IndexMax && 
                                char.IsDigit(Format[(int)SourceIndex - 1])) {
                                SourceIndex++;
                            }
                            // Example: for .2f, DigIdx is the zero-based position of the 2 and
                            // SourceIndex ends on the f, which gives Width 1.
                            Width = unchecked((int)(SourceIndex - DigIdx) - 1);
                        }
                    } else {
                        // With no precision, Width 0 adds nothing after the letter.
                        DigIdx = 0U;
                        Width = 0;
                    }

                    ArgFormat.Append(':');
                    // Maps conversion letters to .NET standard format letters: d and u to d, m to
                    // currency c, p to hexadecimal x, s to no format; e, f, g, n and x pass
                    // through. Any other letter throws.
                    switch (Format[(int)SourceIndex - 1]) {
                        case 'D': case 'U': case 'd': case 'u':
                            ArgFormat.Append('d');
                            break;
                        case 'E': case 'F': case 'G': case 'N': case 'X':
                        case 'e': case 'f': case 'g': case 'n': case 'x':
                            ArgFormat.Append(Format[(int)SourceIndex - 1]);
                            break;
                        case 'M': case 'm':
                            ArgFormat.Append('c');
                            break;
                        case 'P': case 'p':
                            ArgFormat.Append('x');
                            break;
                        case 'S': case 's':
                            break;
                        default:
                            ThrowInvalidFormat();
                            break;
                    }

                    // A positive Width copies the precision digits from Format; a negative Width
                    // appends the number taken from the .* argument.
                    if (Width > 0) {
                        ArgFormat.Append(Format, (int)DigIdx, Width);
                    } else if (Width < 0) {
                        ArgFormat.Append(DigIdx);
                    }

                    ArgFormat.Append('}');
                    // Each argument is formatted on its own with Provider, which is why the item
                    // index is always 0.
                    Buffer.AppendFormat(Provider, ArgFormat.ToString(), 
                        new object[] { Args[ArgSourceIndex] });
                    // Moves on to the next argument, which a following specifier without an index
                    // uses.
                    ArgSourceIndex++;
                } else {
                    Buffer.Append(Format[(int)SourceIndex - 1]);
                }
                // Steps past the conversion letter or the plain character just copied.
                SourceIndex++;
            }

            // Returns the whole buffer length, including any text it held before the call.
            return unchecked((uint)Buffer.Length);
        }

        /// <summary>
        /// Parses with the global separators laid over the current culture's number settings.
        /// </summary>
        public static bool TryStrToFloat(
                [In] string S, 
                out double Value) {
            System.Globalization.NumberFormatInfo NumberFormat;

            NumberFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() 
                as System.Globalization.NumberFormatInfo;
            NumberFormat.CurrencyDecimalSeparator = DecimalSeparator;
            NumberFormat.CurrencyGroupSeparator = ThousandSeparator;
            NumberFormat.NumberDecimalSeparator = DecimalSeparator;
            NumberFormat.NumberGroupSeparator = ThousandSeparator;
            return TryStrToFloat(S, out Value, NumberFormat);
        }

        /// <summary>
        /// Accepts surrounding white space, a leading sign, group separators and a decimal point;
        /// these styles allow no exponent or currency symbol, so "1e5" fails. Example with
        /// separators ',' and '.': "-1,234.5" gives -1234.5.
        /// </summary>
        public static bool TryStrToFloat(
                [In] string S, 
                out double Value, 
                IFormatProvider Provider) {
            return double.TryParse(S, 
                System.Globalization.NumberStyles.AllowLeadingWhite 
                    | System.Globalization.NumberStyles.AllowTrailingWhite 
                    | System.Globalization.NumberStyles.AllowThousands 
                    | System.Globalization.NumberStyles.AllowDecimalPoint 
                    | System.Globalization.NumberStyles.AllowLeadingSign, 
                Provider, out Value);
        }

        /// <summary>
        /// Same culture overlay as TryStrToFloat, without the currency symbol or patterns.
        /// </summary>
        public static bool TryStrToCurr(
                [In] string S, 
                out Currency Value) {
            System.Globalization.NumberFormatInfo NumberFormat;

            NumberFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() 
                as System.Globalization.NumberFormatInfo;
            NumberFormat.CurrencyDecimalSeparator = DecimalSeparator;
            NumberFormat.CurrencyGroupSeparator = ThousandSeparator;
            NumberFormat.NumberDecimalSeparator = DecimalSeparator;
            NumberFormat.NumberGroupSeparator = ThousandSeparator;
            return TryStrToCurr(S, out Value, NumberFormat);
        }

        /// <summary>
        /// Passes the same number styles as TryStrToFloat to Currency.TryParse.
        /// </summary>
        public static bool TryStrToCurr(
                [In] string S, 
                out Currency Value, 
                IFormatProvider Provider) {
            return Currency.TryParse(S, 
                System.Globalization.NumberStyles.AllowLeadingWhite 
                    | System.Globalization.NumberStyles.AllowTrailingWhite 
                    | System.Globalization.NumberStyles.AllowThousands 
                    | System.Globalization.NumberStyles.AllowDecimalPoint 
                    | System.Globalization.NumberStyles.AllowLeadingSign, 
                Provider, out Value);
        }

        /// <summary>
        /// Places CurrSymbol before or after Value, with or without a space, for CurrFormat 0 to 3;
        /// any other value returns null. Example: Value "12.50", symbol "$" and format 2 give "$
        /// 12.50".
        /// </summary>
        public static string AddCurrencySymbol(
                [In] string Value, 
                [In] string CurrSymbol, 
                byte CurrFormat) {
            string Result = default;
            switch (CurrFormat) {
                case 0: {
                    Result = Format("%s%s", CurrSymbol, Value);
                } break;
                case 1: {
                    Result = Format("%s%s", Value, CurrSymbol);
                } break;
                case 2: {
                    Result = Format("%s %s", CurrSymbol, Value);
                } break;
                case 3: {
                    Result = Format("%s %s", Value, CurrSymbol);
                } break;
            }

            return Result;
        }

        /// <summary>
        /// Uses the provider's currency symbol and positive pattern when it supplies a
        /// NumberFormatInfo, and otherwise the global CurrencyString and CurrencyFormat; a null
        /// provider takes the fallback.
        /// </summary>
        public static string AddCurrencySymbol(
                [In] string Value, 
                IFormatProvider Provider) {
            System.Globalization.NumberFormatInfo NumberFormat;

            NumberFormat = Provider?.GetFormat(typeof(
                System.Globalization.NumberFormatInfo)) 
                as System.Globalization.NumberFormatInfo;
            if (NumberFormat != null) {
                return AddCurrencySymbol(Value, NumberFormat.CurrencySymbol, 
                    unchecked((byte)NumberFormat.CurrencyPositivePattern));
            } else {
                return AddCurrencySymbol(Value, CurrencyString, CurrencyFormat);
            }
        }

        /// <summary>
        /// Value is expected without its minus sign; the 16 layouts for CurrFormat 0 to 15 add
        /// parentheses or a minus sign and the symbol in different orders, and any other value
        /// returns null. Example: Value "5.00", symbol "$" and format 8 give "-5.00 $".
        /// </summary>
        public static string AddNegCurrencySymbol(
                [In] string Value, 
                [In] string CurrSymbol, 
                byte CurrFormat) {
            string Result = default;
            switch (CurrFormat) {
                case 0: {
                    Result = Format("(%s%s)", CurrSymbol, Value);
                } break;
                case 1: {
                    Result = Format("-%s%s", CurrSymbol, Value);
                } break;
                case 2: {
                    Result = Format("%s-%s", CurrSymbol, Value);
                } break;
                case 3: {
                    Result = Format("%s%s-", CurrSymbol, Value);
                } break;
                case 4: {
                    Result = Format("(%s%s)", Value, CurrSymbol);
                } break;
                case 5: {
                    Result = Format("-%s%s", Value, CurrSymbol);
                } break;
                case 6: {
                    Result = Format("%s-%s", Value, CurrSymbol);
                } break;
                case 7: {
                    Result = Format("%s%s-", Value, CurrSymbol);
                } break;
                case 8: {
                    Result = Format("-%s %s", Value, CurrSymbol);
                } break;
                case 9: {
                    Result = Format("-%s %s", CurrSymbol, Value);
                } break;
                case 10: {
                    Result = Format("%s %s-", Value, CurrSymbol);
                } break;
                case 11: {
                    Result = Format("%s %s-", CurrSymbol, Value);
                } break;
                case 12: {
                    Result = Format("%s -%s", CurrSymbol, Value);
                } break;
                case 13: {
                    Result = Format("%s- %s", Value, CurrSymbol);
                } break;
                case 14: {
                    Result = Format("(%s %s)", CurrSymbol, Value);
                } break;
                case 15: {
                    Result = Format("(%s %s)", Value, CurrSymbol);
                } break;
            }

            return Result;
        }

        /// <summary>
        /// Works like the positive overload, using CurrencyNegativePattern or the global
        /// NegCurrFormat.
        /// </summary>
        public static string AddNegCurrencySymbol(
                [In] string Value, 
                IFormatProvider Provider) {
            System.Globalization.NumberFormatInfo NumberFormat;

            NumberFormat = Provider?.GetFormat(typeof(
                System.Globalization.NumberFormatInfo)) 
                as System.Globalization.NumberFormatInfo;
            if (NumberFormat != null) {
                return AddNegCurrencySymbol(Value, NumberFormat.CurrencySymbol, 
                    unchecked((byte)NumberFormat.CurrencyNegativePattern));
            } else {
                return AddNegCurrencySymbol(Value, CurrencyString, NegCurrFormat);
            }
        }

        /// <summary>
        /// Applies the same global overlay as FormatBuf, including currency symbol and patterns,
        /// then hands off.
        /// </summary>
        public static string FloatToStrF(
                [Extended] double Value, 
                TFloatFormat Format, 
                int Precision, 
                int Digits) {
            System.Globalization.NumberFormatInfo NumberFormat;

            NumberFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() 
                as System.Globalization.NumberFormatInfo;
            NumberFormat.CurrencyDecimalSeparator = DecimalSeparator;
            NumberFormat.CurrencyGroupSeparator = ThousandSeparator;
            NumberFormat.NumberDecimalSeparator = DecimalSeparator;
            NumberFormat.NumberGroupSeparator = ThousandSeparator;
            NumberFormat.CurrencySymbol = CurrencyString;
            NumberFormat.CurrencyPositivePattern = CurrencyFormat;
            NumberFormat.CurrencyNegativePattern = NegCurrFormat;
            return FloatToStrF(Value, Format, Precision, Digits, NumberFormat);
        }

        /// <summary>
        /// Builds a .NET custom numeric pattern from Format, Precision and Digits and formats Value
        /// with it. The fraction digits allowed are Precision minus the truncated absolute base-10
        /// logarithm of Value minus one, capped at Digits for every format but general; values
        /// whose magnitude reaches Precision use a scientific pattern. Example: 3.14159 with
        /// ffFixed, Precision 15 and Digits 2 gets pattern 0.00 and prints 3.14 with the global
        /// separator.
        /// </summary>
        public static string FloatToStrF(
                [Extended] double Value, 
                TFloatFormat Format, 
                int Precision, 
                int Digits, 
                IFormatProvider Provider) {
            string Result = "";
            bool NegValue;
            int WorkDigits;
            double Magnitude;
            WorkDigits = Digits;
            // NegValue starts true and is cleared only on the positional path; while it is true,
            // the padding and currency steps at the end are skipped.
            NegValue = true;
            switch (Format) {
                // Exponent pattern: Precision - 1 zeros after the point and at least one exponent
                // digit. Example: Precision 4 and Digits 2 give 0.000E+00.
                case TFloatFormat.ffExponent: {
                    if (Digits <= 0) {
                        Digits = 1;
                    }
                    Result = "0." + DelphiSystem.StringOfChar('0', 
                        Precision - 1) + "E+" + DelphiSystem.StringOfChar('0', Digits);
                } break;
                default: {
                    if (Value == 0.0) {
                        Magnitude = 0.0;
                    } else {
                        // Taking the absolute value of the logarithm sends very small values, such
                        // as 1e-20 with magnitude 20, to the scientific branch just like very
                        // large ones.
                        Magnitude = System.Math.Abs(System.Math.Log10(System.Math.Abs(Value)));
                        // A NaN or infinite Value gives a NaN or infinite logarithm and is
                        // reported as OverflowException.
                        if (double.IsNaN(Magnitude) || double.IsInfinity(Magnitude)) {
                            throw new OverflowException();
                        }
                    }
                    // Too many integer digits for Precision: scientific form with up to Precision
                    // - 1 optional fraction digits. Example: 1e20 with Precision 15 gives
                    // 0.##############E-0.
                    if (Magnitude >= Precision) {
                        Result = "0." + DelphiSystem.StringOfChar('#', 
                            Precision - 1) + "E-0";
                    } else {
                        NegValue = false;
                        // Example: magnitude 2.3 with Precision 15 leaves 15 - 2 - 1 = 12 fraction
                        // digits.
                        WorkDigits = unchecked((int)(Precision - 
                            DelphiSystem.TruncToInt64(Magnitude) - 1));
                        // General format uses optional # digits so trailing zeros disappear, and
                        // sets Digits to match so no padding is added later.
                        if (Format == TFloatFormat.ffGeneral) {
                            Result = DelphiSystem.StringOfChar('#', WorkDigits);
                            Digits = WorkDigits;
                        } else {
                            if (Digits < WorkDigits) {
                                WorkDigits = Digits;
                            }
                            Result = DelphiSystem.StringOfChar('0', WorkDigits);
                        }
                        // Number and currency formats add thousands grouping.
                        if (Format == TFloatFormat.ffNumber || 
                                Format == TFloatFormat.ffCurrency) {
                            Result = "#,0." + Result;
                        } else {
                            Result = "0." + Result;
                        }
                    }
                } break;
            }
            string Buffer;
            // Only the currency path on a negative value formats the absolute value, because
            // AddNegCurrencySymbol supplies the sign; the other formats keep the minus sign from
            // ToString.
            if (NegValue || Value >= 0.0 || Format != TFloatFormat.ffCurrency) {
                Buffer = Value.ToString(Result, Provider);
            } else {
                double Negated = -Value;
                if (double.IsNaN(Negated) || double.IsInfinity(Negated)) {
                    throw new OverflowException();
                }
                Buffer = Negated.ToString(Result, Provider);
            }
            if (!NegValue) {
                // When Digits exceeds the fraction digits that fit within Precision, zeros are
                // appended to reach Digits, and if no fraction digits fit, DecimalSeparator is
                // added first. Example: WorkDigits 0 and Digits 2 append the separator and 00.
                if (Digits > WorkDigits) {
                    if (WorkDigits == 0) {
                        Buffer = Buffer + DecimalSeparator + 
                            DelphiSystem.StringOfChar('0', Digits - WorkDigits);
                    } else {
                        Buffer = Buffer + DelphiSystem.StringOfChar('0', 
                            Digits - WorkDigits);
                    }
                }
                // The sign test uses the original Value, matching the negation above.
                if (Format == TFloatFormat.ffCurrency) {
                    if (Value >= 0.0) {
                        Buffer = AddCurrencySymbol(Buffer, Provider);
                    } else {
                        Buffer = AddNegCurrencySymbol(Buffer, Provider);
                    }
                }
            }

            return Buffer;
        }

        /// <summary>
        /// Applies the global overlay, then hands off.
        /// </summary>
        public static string CurrToStrF(
                Currency Value, 
                TFloatFormat Format, 
                int Digits) {
            System.Globalization.NumberFormatInfo NumberFormat;

            NumberFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone() 
                as System.Globalization.NumberFormatInfo;
            NumberFormat.CurrencyDecimalSeparator = DecimalSeparator;
            NumberFormat.CurrencyGroupSeparator = ThousandSeparator;
            NumberFormat.NumberDecimalSeparator = DecimalSeparator;
            NumberFormat.NumberGroupSeparator = ThousandSeparator;
            NumberFormat.CurrencySymbol = CurrencyString;
            NumberFormat.CurrencyPositivePattern = CurrencyFormat;
            NumberFormat.CurrencyNegativePattern = NegCurrFormat;
            return CurrToStrF(Value, Format, Digits, NumberFormat);
        }

        /// <summary>
        /// Picks a custom pattern per format: exponent with 18 mantissa zeros and at least one
        /// exponent digit, Currency.GeneralFormatString for general, Digits zeros for fixed, and
        /// grouped Digits zeros for number and currency; any other format leaves the result null.
        /// Example: ffNumber with Digits 2 uses #,0.00.
        /// </summary>
        public static string CurrToStrF(
                Currency Value, 
                TFloatFormat Format, 
                int Digits, 
                IFormatProvider Provider) {
            string Result = default;
            switch (Format) {
                case TFloatFormat.ffExponent: {
                    if (Digits <= 0) {
                        Digits = 1;
                    }
                    Result = Value.ToString("0." + 
                        DelphiSystem.StringOfChar('0', 18) + "E+" + 
                        DelphiSystem.StringOfChar('0', Digits), Provider);
                } break;
                case TFloatFormat.ffGeneral: {
                    Result = Value.ToString(Value.GeneralFormatString(), Provider);
                } break;
                case TFloatFormat.ffFixed: {
                    Result = Value.ToString("0." + DelphiSystem.StringOfChar('0', 
                        Digits), Provider);
                } break;
                default: {
                    if (Format == TFloatFormat.ffNumber || Format == TFloatFormat.ffCurrency) {
                        Currency Val = Value;
                        // Negative currency amounts are formatted unsigned and take their sign
                        // from AddNegCurrencySymbol.
                        if (Format == TFloatFormat.ffCurrency && Value < (Currency)0) {
                            Val = -Value;
                        }
                        Result = Val.ToString("#,0." + DelphiSystem.StringOfChar('0', 
                            Digits), Provider);
                        if (Format == TFloatFormat.ffCurrency) {
                            if (Value >= (Currency)0) {
                                Result = AddCurrencySymbol(Result, Provider);
                            } else {
                                Result = AddNegCurrencySymbol(Result, Provider);
                            }
                        }
                    }
                } break;
            }

            return Result;
        }

        /// <summary>
        /// A zero time part prints the date alone with ShortDateFormat; otherwise an empty format
        /// string goes through ConvertDelphiDateTimeFormat, which returns it empty, and the layout
        /// is left to TDateTime.ToString with the overlaid provider.
        /// </summary>
        public static string DateTimeToStr(
                [In] TDateTime ADateTime) {
            string Result = default;
            if (ADateTime.Time() == (TDateTime)0) {
                DateTimeToString(ref Result, ShortDateFormat, ADateTime);
            } else {
                DateTimeToString(ref Result, "", ADateTime);
            }
            return Result;
        }

        /// <summary>
        /// Appends S as the replacement for one source character and returns I + 1, so callers
        /// write I = AddStringToFormat(...) to consume that character.
        /// </summary>
        internal static int AddStringToFormat(
                System.Text.StringBuilder SB, 
                int I, 
                string S) {
            SB.Append(S);
            var Result = I + 1;
            return Result;
        }

        /// <summary>
        /// Translates the unit's date/time letters into a .NET custom pattern character by
        /// character, using the current culture's stored patterns for the shorthand letters.
        /// Letters are case-insensitive: a run of five or six d becomes the short or long date
        /// pattern, t and tt the short or long time pattern, c the short date plus long time, n
        /// minutes, m month, a z run fff, and am/pm, ampm or a/p the designator. Other characters
        /// are copied. Example: h:nn am/pm becomes h:mm tt.
        /// </summary>
        public static string ConvertDelphiDateTimeFormat(
                [In] string Format) {
            int L;
            char Ch;
            int K;
            int I;
            int Hour;
            int Hour2;
            StringBuilder B;
            System.Globalization.DateTimeFormatInfo Info;
            if ((L = Format?.Length ?? 0) == 0) {
                return "";
            }
            // A lone c maps to the .NET general date/time format G.
            if (L == 1) {
                if (Format[0] == 'c' || Format[0] == 'C') {
                    return "G";
                }
            }
            // Info is the current culture's own format, not the overlaid copy DateTimeToString
            // builds.
            Info = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
            B = new StringBuilder(L);
            I = 1;
            Hour = -1;
            Hour2 = -1;
            while (I <= L) {
                Ch = Format[I - 1];
                switch (Ch) {
                    case 'D': case 'd':
                        K = 0;
                        // Counts the whole run of d letters so it is translated as one unit.
                        while (I + K <= L && (Format[I + K - 1] == 'd' || 
                                Format[I + K - 1] == 'D')) {
                            K++;
                        }
                        switch (K) {
                            case 5: {
                                B.Append(Info.ShortDatePattern);
                            } break;
                            case 6: {
                                B.Append(Info.LongDatePattern);
                            } break;
                            // Runs other than 5 or 6 are emitted as that many lower-case d
                            // letters.
                            default: {
                                B.Append(DelphiSystem.StringOfChar('d', K));
                            } break;
                        }
                        I = I + K;
                        break;
                    case 'T': case 't':
                        // A second t right after this one selects the long time pattern and
                        // consumes both letters.
                        if (I < L) {
                            if (Format[I] == 't' || 
                                    Format[I] == 'T') {
                                B.Append(Info.LongTimePattern);
                                I = I + 2;
                                break;
                            }
                        }
                        B.Append(Info.ShortTimePattern);
                        I++;
                        break;
                    case 'C': case 'c':
                        B.Append(Info.ShortDatePattern);
                        // Adds the separating space and consumes the c.
                        I = AddStringToFormat(B, I, " ");
                        B.Append(Info.LongTimePattern);
                        break;
                    case 'H': case 'h':
                        // Records where the H was written so a later am/pm marker can rewrite it
                        // as a 12-hour h; only the first two hour letters are tracked.
                        Hour = B.Length;
                        I = AddStringToFormat(B, I, "H");
                        if (I <= L) {
                            if (Format[I - 1] == 'h' || Format[I - 1] == 'H') {
                                Hour2 = B.Length;
                                I = AddStringToFormat(B, I, "H");
                            }
                        }
                        break;
                    case 'A': case 'a':
                        if (string.Compare(Format, I - 1, "am/pm", 0, 5, 
                                true) == 0) {
                            B.Append("tt");
                            I = I + 5;
                        } else {
                            if (string.Compare(Format, I - 1, "ampm", 0, 4, 
                                    true) == 0) {
                                B.Append("tt");
                                I = I + 4;
                            } else {
                                if (string.Compare(Format, I - 1, "a/p", 0, 3, 
                                        true) == 0) {
                                    AddStringToFormat(B, I, "t");
                                    I = I + 3;
                                } else {
                                    I = AddStringToFormat(B, I, 
                                        DelphiSystem.CharToString(Ch));
                                }
                            }
                        }
                        // An am/pm marker after an hour switches that hour to 12-hour h; the
                        // positions are then cleared so a later hour starts over.
                        if (Hour != -1) {
                            B[Hour] = 'h';
                            if (Hour2 != -1) {
                                B[Hour2] = 'h';
                            }
                            Hour2 = -1;
                            Hour = -1;
                        }
                        break;
                    case '\\':
                        // A backslash is emitted as two backslashes.
                        I = AddStringToFormat(B, I, "\\\\");
                        break;
                    case 'E': case 'G': case 'e': case 'g':
                        // Era letters e or g become gg, and a repeat of the same letter is
                        // consumed along with it.
                        I = AddStringToFormat(B, I, "gg");
                        if (I <= L && DelphiSystem.UpCase(Ch) == 
                                DelphiSystem.UpCase(Format[I - 1])) {
                            I++;
                        }
                        break;
                    // Quoted text is copied unchanged with its quotes; an unterminated quote
                    // copies to the end with no closing quote.
                    case '"': case '\'':
                        I = AddStringToFormat(B, I, DelphiSystem.CharToString(Ch));
                        K = 0;
                        while (I + K <= L && Format[I + K - 1] != Ch) {
                            K++;
                        }
                        B.Append(Format, I - 1, K);
                        I = I + K;
                        if (I <= L) {
                            I = AddStringToFormat(B, I, DelphiSystem.CharToString(Ch));
                        }
                        break;
                    case 'Z': case 'z':
                        // Any run of z letters becomes fff, three digits of fractional seconds.
                        B.Append("fff");
                        while (I <= L && (Format[I - 1] == 'z' || 
                                Format[I - 1] == 'Z')) {
                            I++;
                        }
                        break;
                    case 'N': case 'n':
                        I = AddStringToFormat(B, I, "m");
                        break;
                    case 'M': case 'm':
                        I = AddStringToFormat(B, I, "M");
                        break;
                    case 'Y': case 'y':
                        I = AddStringToFormat(B, I, "y");
                        break;
                    case 'S': case 's':
                        I = AddStringToFormat(B, I, "s");
                        break;
                    default:
                        I = AddStringToFormat(B, I, DelphiSystem.CharToString(Ch));
                        break;
                }
            }

            return B.ToString();
        }

        /// <summary>
        /// Reverse of ConvertDelphiDateTimeFormat: turns a .NET pattern into the unit's letters so
        /// GetFormatSettings can store culture patterns in the globals. One-letter .NET standard
        /// formats map to the globals or to a recursively converted culture pattern, and longer
        /// patterns are rewritten character by character. Example: dd/MM/yyyy HH:mm becomes
        /// dd/MM/yyyy HH:nn.
        /// </summary>
        public static string ConvertClrDateTimeFormat(
                [In] string Format) {
            int L;
            System.Text.StringBuilder B;
            var I = 1;
            System.Globalization.DateTimeFormatInfo Info;
            if ((L = Format?.Length ?? 0) == 0) {
                return "";
            }
            // One-letter standard formats: G maps to c and any letter not listed gives an empty
            // string; the cases that return globals depend on GetFormatSettings having filled
            // them.
            if (L == 1) {
                Info = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
                switch (Format[0]) {
                    case 'd':
                        return ShortDateFormat;
                    case 'D':
                        return LongDateFormat;
                    case 'f':
                        return LongDateFormat + " " + ShortTimeFormat;
                    case 'F': case 'U':
                        return LongDateFormat + " " + LongTimeFormat;
                    case 'g':
                        return ShortDateFormat + " " + ShortTimeFormat;
                    case 'G':
                        return "c";
                    case 'M': case 'm':
                        return ConvertClrDateTimeFormat(Info.MonthDayPattern);
                    case 'R': case 'r':
                        return ConvertClrDateTimeFormat(Info.RFC1123Pattern);
                    case 's':
                        return ConvertClrDateTimeFormat(Info.SortableDateTimePattern);
                    case 't':
                        return ShortTimeFormat;
                    case 'T':
                        return LongTimeFormat;
                    case 'u':
                        return ConvertClrDateTimeFormat(
                            Info.UniversalSortableDateTimePattern);
                    case 'Y': case 'y':
                        return ConvertClrDateTimeFormat(Info.YearMonthPattern);
                    default:
                        return "";
                }
            }
            B = new StringBuilder(L);
            while (I <= L) {
                char Ch;
                Ch = Format[I - 1];
                switch (Ch) {
                    case '%':
                    // % and each z are dropped.
                    case 'z':
                        I++;
                        break;
                    // Quoted text is copied through together with its quotes.
                    case '\'':
                        I = AddStringToFormat(B, I, "'");
                        while (I <= L && Format[I - 1] != '\'') {
                            I = AddStringToFormat(B, I, 
                                DelphiSystem.CharToString(Format[I - 1]));
                        }
                        if (I <= L) {
                            I = AddStringToFormat(B, I, "'");
                        }
                        break;
                    // A backslash escape becomes the escaped character in single quotes through
                    // QuotedStr; a trailing backslash is kept as it is.
                    case '\\':
                        if (I < L) {
                            B.Append(QuotedStr(DelphiSystem.CharToString(Format[I]), '\''));
                            I = I + 2;
                        } else {
                            I = AddStringToFormat(B, I, "\\");
                        }
                        break;
                    // Any run of f becomes zzz.
                    case 'f':
                        B.Append("zzz");
                        while (I <= L && Format[I - 1] == 'f') {
                            I++;
                        }
                        break;
                    case 'm':
                        I = AddStringToFormat(B, I, "n");
                        break;
                    // tt becomes ampm and a single t becomes a/p.
                    case 't':
                        if (I < L && Format[I] == 't') {
                            B.Append("ampm");
                            I = I + 2;
                        } else {
                            I = AddStringToFormat(B, I, "a/p");
                        }
                        break;
                    // A single y followed by another character becomes yy; runs of y, and a y at
                    // the very end, are copied as they are.
                    case 'y':
                        if (I < L && Format[I] != 'y') {
                            I = AddStringToFormat(B, I, "yy");
                        }
                        while (I <= L && Format[I - 1] == 'y') {
                            I = AddStringToFormat(B, I, "y");
                        }
                        break;
                    default:
                        I = AddStringToFormat(B, I, DelphiSystem.CharToString(Ch));
                        break;
                }
            }

            return B.ToString();
        }

        /// <summary>
        /// Clones the current culture's DateTimeFormatInfo and overwrites separators, AM/PM
        /// strings, the four stored patterns (translated to .NET form), and month and day names
        /// from the globals, then formats with that copy so the thread culture stays untouched.
        /// </summary>
        public static void DateTimeToString(
                ref string Result, 
                [In] string Format, 
                TDateTime ADateTime) {
            System.Globalization.DateTimeFormatInfo DateTimeFormatInfo;
            // DateTimeFormatInfo month-name arrays take 13 entries; only the first 12 are filled
            // from the globals.
            var shortMonthNames = new string[1 + 12];
            var longMonthNames = new string[1 + 12];
            DateTimeFormatInfo = Thread.CurrentThread.CurrentCulture.DateTimeFormat.Clone() 
                as System.Globalization.DateTimeFormatInfo;
            DateTimeFormatInfo.DateSeparator = DateSeparator;
            DateTimeFormatInfo.ShortDatePattern = 
                ConvertDelphiDateTimeFormat(ShortDateFormat);
            DateTimeFormatInfo.LongDatePattern = 
                ConvertDelphiDateTimeFormat(LongDateFormat);
            DateTimeFormatInfo.TimeSeparator = TimeSeparator;
            DateTimeFormatInfo.AMDesignator = TimeAMString;
            DateTimeFormatInfo.PMDesignator = TimePMString;
            DateTimeFormatInfo.ShortTimePattern = 
                ConvertDelphiDateTimeFormat(ShortTimeFormat);
            DateTimeFormatInfo.LongTimePattern = 
                ConvertDelphiDateTimeFormat(LongTimeFormat);
            Array.Copy(ShortMonthNames, shortMonthNames, 12);
            Array.Copy(LongMonthNames, longMonthNames, 12);
            DateTimeFormatInfo.AbbreviatedMonthNames = shortMonthNames;
            DateTimeFormatInfo.MonthNames = longMonthNames;
            DateTimeFormatInfo.AbbreviatedDayNames = ShortDayNames;
            DateTimeFormatInfo.DayNames = LongDayNames;
            DateTimeToString(ref Result, Format, ADateTime, DateTimeFormatInfo);
        }

        /// <summary>
        /// Translates Format with ConvertDelphiDateTimeFormat and lets TDateTime.ToString apply it
        /// with Provider.
        /// </summary>
        public static void DateTimeToString(
                ref string Result, 
                [In] string Format, 
                TDateTime ADateTime, 
                IFormatProvider Provider) {
            Result = ADateTime.ToString(ConvertDelphiDateTimeFormat(Format), 
                Provider);
        }

        /// <summary>
        /// Asks Windows FormatMessage for the system text of ErrorCode into a 256-character buffer,
        /// then trims trailing control characters, spaces and periods. Example: "Access is denied."
        /// followed by a line break becomes "Access is denied". If FormatMessage returns 0, the
        /// result is empty.
        /// </summary>
        public static string SysErrorMessage(int ErrorCode) {
            int L;
            StringBuilder Buffer;
            Buffer = new StringBuilder(256);
            L = unchecked((int)Windows.FormatMessage(4608U | 8192U, IntPtr.Zero, 
                unchecked((uint)ErrorCode), 0, Buffer, 256, IntPtr.Zero));
            while (L > 0 && (Buffer[L - 1] <= '\u0020' || Buffer[L - 1] == '.')) {
                L--;
            }
            Buffer.Length = L;
            return Buffer.ToString();
        }

        /// <summary>
        /// Uses the calling thread's last error as reported by DelphiSystem.GetLastError.
        /// </summary>
        public static void RaiseLastOSError() {
            RaiseLastOSError(DelphiSystem.GetLastError());
        }

        /// <summary>
        /// A nonzero code builds the message from the SOSError resource with the code and its
        /// SysErrorMessage text, and 0 uses SUnkOSError. ErrorCode is set on either exception
        /// before it is thrown, so this method never returns.
        /// </summary>
        public static void RaiseLastOSError(int LastError) {
            EOSError E;
            if (LastError != 0) {
                E = EOSError.CreateFmt(EOSError.OSErrorMetaclass.SharedInstance, 
                        DelphiSystem.GetResourceString(
                            typeof(SysConst), 
                            SysConst.SOSError), 
                        new object[] { LastError, 
                            SysUtils.SysErrorMessage(LastError) }) 
                    as EOSError;
            } else {
                E = new EOSError(DelphiSystem.GetResourceString(
                    typeof(SysConst), 
                    SysConst.SUnkOSError));
            }

            E.ErrorCode = unchecked((uint)LastError);
            throw E;
        }

        /// <summary>
        /// Reads a locale's code page as text through GetLocaleInfo into a seven-character buffer
        /// and parses it; if the text is not a valid integer, StrToIntDef falls back to the system
        /// ANSI code page from GetACP.
        /// </summary>
        internal static int LCIDToCodePage(
                uint ALcid) {
            StringBuilder Buffer;
            Buffer = new StringBuilder(7);
            Windows.GetLocaleInfo(ALcid, 4096 | 4, Buffer, Buffer.Capacity);
            return StrToIntDef(Buffer.ToString(), unchecked((int)Windows.GetACP()));
        }

        /// <summary>
        /// Reads the CPINFO for the code page of SysLocale.DefaultLCID and marks every byte inside
        /// its lead-byte ranges. LeadByte holds Lo/Hi pairs ended by a pair of zeros, and at most
        /// six pairs are read. Example: the pair 129, 159 marks 129 through 159 inclusive.
        /// </summary>
        internal static void LoadLeadBytes([In] ref CodePageHolder Holder) {
            Windows.GetCPInfo(unchecked((uint)LCIDToCodePage(
                unchecked((uint)SysLocale.DefaultLCID))), out Holder.AnsiCPInfo);
            {
                byte Hi;
                byte Lo;
                int i = 0;
                while (i < 12 && (Holder.AnsiCPInfo.LeadByte[i] | 
                        Holder.AnsiCPInfo.LeadByte[i + 1]) != 0) {
                    Lo = Holder.AnsiCPInfo.LeadByte[i];
                    Hi = Holder.AnsiCPInfo.LeadByte[i + 1];
                    // A reversed pair, with Hi below Lo, marks nothing.
                    if (Hi >= Lo) {
                        // Hi is raised by one so the do-while loop includes the upper bound.
                        Hi++;
                        do {
                            DelphiSystem.SetBit(ref LeadBytes, Lo, 32);
                            Lo++;
                        } while (Lo != Hi);
                    }
                    i = i + 2;
                }
            }
        }

        /// <summary>
        /// Starts SysLocale at fixed defaults, replaces the LCID and language parts with the
        /// current culture's when they are nonzero, then sets the MiddleEast and FarEast flags and
        /// loads lead bytes. It reads Win32Platform and Win32MajorVersion, so InitPlatformId must
        /// already have run.
        /// </summary>
        internal static void InitSysLocale() {
            CodePageHolder Holder = default;

            Holder.AnsiCPInfo.__Initialize__();
            SysLocale.DefaultLCID = 1033;
            SysLocale.PriLangID = 9;
            SysLocale.SubLangID = 1;
            {
                uint Lcid = unchecked((uint)Thread.CurrentThread.CurrentCulture.LCID);
                if (Lcid != 0U) {
                    SysLocale.DefaultLCID = unchecked((int)Lcid);
                }
                {
                    ushort LangID = unchecked((ushort)Lcid);
                    if (LangID != 0) {
                        // The low 10 bits of the language ID hold the primary language and the
                        // bits above hold the sublanguage. Example: 1033 gives 1033 & 1023 = 9 and
                        // 1033 >> 10 = 1, the same values as the defaults.
                        SysLocale.PriLangID = LangID & 1023;
                        SysLocale.SubLangID = LangID >> 10;
                    }
                }
            }
            // On this platform and version both flags are set and lead bytes always load;
            // otherwise each flag follows a system metric and lead bytes load only when FarEast is
            // set.
            if (Win32Platform == 2 && Win32MajorVersion > 4) {
                SysLocale.MiddleEast = true;
                SysLocale.FarEast = true;
                LoadLeadBytes(ref Holder);
            } else {
                SysLocale.MiddleEast = Windows.GetSystemMetrics(74) != 0;
                SysLocale.FarEast = Windows.GetSystemMetrics(42) != 0;
                if (SysLocale.FarEast) {
                    LoadLeadBytes(ref Holder);
                }
            }
        }

        /// <summary>
        /// Reloads the currency, separator, date/time and name globals and ListSeparator from the
        /// thread's current culture, converting .NET date/time patterns into the unit's letters.
        /// Names are copied into the existing arrays, so those must already hold 12 and 7 elements,
        /// as the type initializer arranges.
        /// </summary>
        public static void GetFormatSettings() {
            int I;
            System.Globalization.NumberFormatInfo NumberFormatInfo;
            System.Globalization.DateTimeFormatInfo DateTimeFormatInfo;
            InitSysLocale();
            NumberFormatInfo = Thread.CurrentThread.CurrentCulture.NumberFormat;
            CurrencyString = NumberFormatInfo.CurrencySymbol;
            CurrencyFormat = unchecked((byte)NumberFormatInfo.CurrencyPositivePattern);
            NegCurrFormat = unchecked((byte)NumberFormatInfo.CurrencyNegativePattern);
            ThousandSeparator = NumberFormatInfo.NumberGroupSeparator;
            DecimalSeparator = NumberFormatInfo.NumberDecimalSeparator;
            CurrencyDecimals = unchecked((byte)NumberFormatInfo.CurrencyDecimalDigits);
            DateTimeFormatInfo = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
            DateSeparator = DateTimeFormatInfo.DateSeparator;
            ShortDateFormat = 
                ConvertClrDateTimeFormat(DateTimeFormatInfo.ShortDatePattern);
            LongDateFormat = 
                ConvertClrDateTimeFormat(DateTimeFormatInfo.LongDatePattern);
            TimeSeparator = DateTimeFormatInfo.TimeSeparator;
            TimeAMString = DateTimeFormatInfo.AMDesignator;
            TimePMString = DateTimeFormatInfo.PMDesignator;
            ShortTimeFormat = 
                ConvertClrDateTimeFormat(DateTimeFormatInfo.ShortTimePattern);
            LongTimeFormat = 
                ConvertClrDateTimeFormat(DateTimeFormatInfo.LongTimePattern);
            I = 0;
            // Only the first 12 month names are copied, although the culture's arrays hold a
            // thirteenth entry.
            do {
                ShortMonthNames[I] = DateTimeFormatInfo.AbbreviatedMonthNames[I];
                LongMonthNames[I] = DateTimeFormatInfo.MonthNames[I];
                I++;
            } while (I != 12);
            I = 0;
            do {
                ShortDayNames[I] = DateTimeFormatInfo.AbbreviatedDayNames[I];
                LongDayNames[I] = DateTimeFormatInfo.DayNames[I];
                I++;
            } while (I != 7);
            ListSeparator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
        }

        /// <summary>
        /// Fills the Win32 version fields from GetVersionEx, which needs the structure size set
        /// first; if the call fails, the fields keep their current values.
        /// </summary>
        internal static void InitPlatformId() {
            _OSVERSIONINFO VersionInfo = default;

            VersionInfo.dwOSVersionInfoSize = (uint)Marshal.SizeOf(
                typeof(_OSVERSIONINFO));
            if (Windows.GetVersionEx(ref VersionInfo) != 0) {
                Win32Platform = (int)VersionInfo.dwPlatformId;
                Win32MajorVersion = (int)VersionInfo.dwMajorVersion;
                Win32MinorVersion = (int)VersionInfo.dwMinorVersion;
                Win32BuildNumber = (int)VersionInfo.dwBuildNumber;
                Win32CSDVersion = VersionInfo.szCSDVersion;
            }
        }

        /// <summary>
        /// Takes the separators from System.IO.Path for the running platform.
        /// </summary>
        internal static void InitFileChars() {
            PathDelim = Path.DirectorySeparatorChar;
            DriveDelim = Path.VolumeSeparatorChar;
            PathSep = Path.PathSeparator;
        }

        /// <summary>
        /// Maps a language code to a culture: a three-letter code is matched case-insensitively
        /// against the ThreeLetterWindowsLanguageName of each specific culture, and any other
        /// non-empty code against the first two letters of that name on neutral cultures. Returns
        /// the first match, or null when nothing matches or CompareStrings finds Lang equal to an
        /// empty string.
        /// </summary>
        internal static System.Globalization.CultureInfo FindCultureByLanguage(
                [In] string Lang) {
            int I;
            System.Globalization.CultureInfo Result = default;

            if (DelphiSystem.CompareStrings(Lang, "") != 0) {
                if ((Lang?.Length ?? 0) == 3) {
                    var G = System.Globalization.CultureInfo.GetCultures(
                        System.Globalization.CultureTypes.SpecificCultures);
                    int Count = G != null ? G.Length : 0;
                    for (I = 0; I < Count; I++) {
                        if (string.Compare(G[I].ThreeLetterWindowsLanguageName, 
                                Lang, true) == 0) {
                            return G[I];
                        }
                    }
                } else {
                    var G = System.Globalization.CultureInfo.GetCultures(
                        System.Globalization.CultureTypes.NeutralCultures);
                    int Count = G != null ? G.Length : 0;
                    for (I = 0; I < Count; I++) {
                        if (string.Compare(G[I].ThreeLetterWindowsLanguageName, 
                                0, Lang, 0, 2, true) == 0) {
                            return G[I];
                        }
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Chooses the UI culture once: it looks up a per-module value under a fixed Locales
        /// registry key, first for the current user and then for the local machine, turns it into a
        /// CultureInfo and makes that the thread's UI culture. If nothing usable is found,
        /// OverrideUICulture records the existing UI culture, so later calls return at once.
        /// Initialize only registers this method as the VCLInitLocaleOverride delegate; nothing in
        /// this class calls it directly.
        /// </summary>
        internal static void InitLocaleOverride() {
            if (OverrideUICulture == null) {
                Microsoft.Win32.RegistryKey RegKey;
                object Value;
                // Read access to the registry is asserted for the lookup and reverted in the
                // finally block, so the assertion covers only this lookup.
                var Perms = new System.Security.Permissions.RegistryPermission(
                    System.Security.Permissions.RegistryPermissionAccess.Read, "\\");
                try {
                    Perms.Assert();
                    try {
                        RegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                            "Software\\Borland\\Locales", false);
                        if (RegKey == null) {
                            RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                                "Software\\Borland\\Locales", false);
                        }
                        if (RegKey != null) {

                            bool IsExe;
                            string ModName;
                            // IsExe is true when GetEntryAssembly returns null; the module name is
                            // then the process's main module file, and otherwise the entry
                            // assembly's location.
                            IsExe = Assembly.GetEntryAssembly() == null;
                            if (IsExe) {
                                ModName = System.Diagnostics.Process.GetCurrentProcess()
                                    .MainModule.FileName;
                            } else {
                                ModName = Assembly.GetEntryAssembly().Location;
                            }

                            // A value named after the module path wins, and the key's default
                            // value is the fallback.
                            Value = RegKey.GetValue(ModName);
                            if (Value == null) {
                                Value = RegKey.GetValue(string.Empty);
                            }
                            RegKey.Close();

                            if (Value is string && DelphiSystem.CompareStrings(
                                    Value as string, "") != 0) {
                                // Only in the IsExe case is the value first tried as a language
                                // code through FindCultureByLanguage; after that, or otherwise, it
                                // is tried as a culture name.
                                if (IsExe) {
                                    OverrideUICulture = 
                                        FindCultureByLanguage(Value as string);
                                }

                                if (OverrideUICulture == null) {
                                    try {
                                        OverrideUICulture = 
                                            new System.Globalization.CultureInfo(
                                            Value as string);
                                    } catch (Exception E) {
                                        // An invalid culture name is ignored: the exception is
                                        // parked in ThreadScratch and then cleared, leaving
                                        // OverrideUICulture null.
                                        var Wrapped = E is RuntimeWrappedException ? 
                                            ((RuntimeWrappedException)E).WrappedException : E;
                                        DelphiSystem.ThreadScratch = Wrapped;
                                        DelphiSystem.ThreadScratch = null;
                                    }
                                }
                            }
                        }
                    } finally {
                        System.Security.CodeAccessPermission.RevertAssert();
                    }
                } catch (SecurityException E) {
                    // A missing registry permission is ignored the same way; any other exception
                    // is stored in ThreadScratch and rethrown.
                    DelphiSystem.ThreadScratch = E;
                    DelphiSystem.ThreadScratch = null;
                } catch (Exception Ex) {
                    var E = Ex is RuntimeWrappedException ? 
                        ((RuntimeWrappedException)Ex).WrappedException : Ex;
                    DelphiSystem.ThreadScratch = E;
                    throw;
                }
                
                // The fallback records the current UI culture so the null check at the top stops
                // any later lookup.
                if (OverrideUICulture == null) {
                    OverrideUICulture = Thread.CurrentThread.CurrentUICulture;
                } else {
                    // The thread's UI culture is assigned only when it differs.
                    if (!Thread.CurrentThread.CurrentUICulture.Equals(OverrideUICulture)) {
                        Thread.CurrentThread.CurrentUICulture = OverrideUICulture;
                    }
                }
            }
        }

        /// <summary>
        /// Allocates the name arrays before Initialize, since GetFormatSettings writes into them,
        /// and runs DelphiSystem's type initializer first so its state is ready when Initialize
        /// uses it.
        /// </summary>
        static SysUtils() {
            NumericBoolStrings = new string[] { "0", "-1" };
            ShortMonthNames = new string[12];
            LongMonthNames = new string[12];
            ShortDayNames = new string[7];
            LongDayNames = new string[7];
            RuntimeHelpers.RunClassConstructor(typeof(DelphiSystem).TypeHandle);
            Initialize();
        }

        /// <summary>
        /// Order matters: InitPlatformId must come before GetFormatSettings, whose InitSysLocale
        /// reads the version fields. Calling this again reloads the platform, path and culture
        /// settings into the globals.
        /// </summary>
        public static void Initialize() {
            DelphiSystem.TraditionalClassNames = true;
            DelphiSystem.VCLInitLocaleOverride = new TVCLInitLocaleOverride(InitLocaleOverride);
            InitPlatformId();
            InitFileChars();
            GetFormatSettings();
        }
    }
}
