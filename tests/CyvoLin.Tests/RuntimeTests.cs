/*
 * Checks the Borland.Delphi runtime through the program's classes: class references and their
 * reflection helpers, exception metaclasses and their factories, Currency parsing and formatting
 * through SysUtils, DateTimeToStr under changed global formats, and the System unit's AnsiChar
 * helpers. Parallel runs are off for the assembly, so a test that changes SysUtils' global date
 * settings never overlaps one that reads them.
 */
using System;
using System.Globalization;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using CalculationThread;
using SquareRules;
using Xunit;
using DelphiSystem = Borland.Delphi.Units.System;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The Borland.Delphi runtime: class references, exception factories, currency, date-time, AnsiChar
public class RuntimeTests
{
    /// <summary>
    /// An invariant-culture copy with the currency symbol $, positive pattern 0 ($n) and negative
    /// pattern 1 (-$n), so currency results do not depend on the machine's culture; the clone is
    /// writable, so a test may change its patterns.
    /// </summary>
    internal static NumberFormatInfo Numbers()
    {
        var Result = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
        Result.CurrencySymbol = "$";
        Result.CurrencyPositivePattern = 0;
        Result.CurrencyNegativePattern = 1;
        return Result;
    }

    [Fact]
    public void ClassReferencesAnswerForTheirClass()
    {
        var Calculation = TCalculationThread.CalculationThreadClass.CalculationThreadRef;
        var Thread = TThread.ThreadClass.ThreadRef;

        // The short name is expected only while DelphiSystem.TraditionalClassNames is true;
        // otherwise ClassName gives the full name with its namespace.
        Assert.Equal("TCalculationThread", TThread.ClassName(Calculation));
        // ClassNameIs compares ignoring case.
        Assert.True(TThread.ClassNameIs(Calculation, "tcalculationthread"));
        Assert.False(TThread.ClassNameIs(Calculation, "TThread"));
        Assert.Same(Thread, TThread.ClassParent(Calculation));
        Assert.Null(TThread.ClassParent(Thread));
        Assert.Equal(typeof(TCalculationThread), TThread.ClassInfo(Calculation));
        Assert.True(TThread.InheritsFrom(Calculation, Thread));
        // InheritsFrom uses IsAssignableFrom, so a class inherits from itself, and a null class
        // gives false.
        Assert.True(TThread.InheritsFrom(Calculation, Calculation));
        Assert.False(TThread.InheritsFrom(Thread, Calculation));
        Assert.False(TThread.InheritsFrom(Thread, null));

        var Code = TThread.MethodAddress(Calculation, "UpdateRule");
        Assert.Equal("UpdateRule", TThread.MethodName(Calculation, Code));
        Assert.Null(TThread.MethodAddress(Calculation, "NoSuchMethod"));
        // MethodName gives "" because the method's declaring type is not assignable from TThread.
        Assert.Equal("", TThread.MethodName(Thread, Code));

        var RuleSet = new TRuleSet();
        // ClassType finds the nested metaclass's static field whose type handle matches the
        // instance's type.
        Assert.Same(TRuleSet.TRuleSetClass.Instance, RuleSet.ClassType());
        // FieldAddress returns the field's value, so the same array comes back.
        Assert.Same(RuleSet.RuleArray, RuleSet.FieldAddress("RuleArray"));
        Assert.Null(RuleSet.FieldAddress("NoSuchField"));
    }

    [Fact]
    public void ExceptionMetaclassesCreateTheirClass()
    {
        // The Delphi specifiers %s and %d are filled by SysUtils.Format before the message reaches
        // the EThread constructor.
        var Error = EThread.CreateFmt(EThread.ExceptionClass.ExceptionRef, "Thread Error: %s (%d)", "gone", 5);
        Assert.IsType<EThread>(Error);
        Assert.Equal("Thread Error: gone (5)", Error.Message);

        var Helped = EThread.CreateFmtHelp(EThread.ExceptionClass.ExceptionRef, "%s", new object[] { "x" }, 12);
        Assert.Equal("x", Helped.Message);
        // CreateHelp stores the help context as text in HelpLink.
        Assert.Equal("12", Helped.HelpLink);

        var Meta = EMethodPropertyDelegateError.DelegateErrorMetaClass.Instance;
        Assert.IsType<EMethodPropertyDelegateError>(Meta.CreateInstance("broken"));
        Assert.Same(EMethodPropertyError.MethodPropertyErrorMetaClass.Instance, TObjectHelper.ClassParent(Meta));
    }

    [Fact]
    public void CurrencyParsesAndPrintsInEachFormat()
    {
        var Provider = Numbers();
        Assert.True(SysUtils.TryStrToCurr(" 1,234.5 ", out Currency Value, Provider));
        Assert.Equal("1234.50", SysUtils.CurrToStrF(Value, TFloatFormat.ffFixed, 2, Provider));
        Assert.Equal("1,234.500", SysUtils.CurrToStrF(Value, TFloatFormat.ffNumber, 3, Provider));
        Assert.Equal("1234.5", SysUtils.CurrToStrF(Value, TFloatFormat.ffGeneral, 0, Provider));
        Assert.Equal("1.234500000000000000E+03", SysUtils.CurrToStrF(Value, TFloatFormat.ffExponent, 2, Provider));
        Assert.Equal("$1,234.50", SysUtils.CurrToStrF(Value, TFloatFormat.ffCurrency, 2, Provider));

        // Currency keeps ten-thousandths: -0.00005 times 10000 is -0.5, which rounds away from
        // zero to -1, so the value prints as -0.0001.
        Assert.True(SysUtils.TryStrToCurr("-0.00005", out Currency Small, Provider));
        Assert.Equal("-0.0001", SysUtils.CurrToStrF(Small, TFloatFormat.ffGeneral, 0, Provider));
        Assert.Equal("-$0.00", SysUtils.CurrToStrF(Small, TFloatFormat.ffCurrency, 2, Provider));
        // Pattern 13 is "n- $" and pattern 14 is "($ n)".
        Provider.CurrencyNegativePattern = 13;
        Assert.Equal("1,234.50- $", SysUtils.CurrToStrF(-Value, TFloatFormat.ffCurrency, 2, Provider));
        Provider.CurrencyNegativePattern = 14;
        Assert.Equal("($ 1,234.50)", SysUtils.CurrToStrF(-Value, TFloatFormat.ffCurrency, 2, Provider));

        Assert.False(SysUtils.TryStrToCurr("12abc", out _, Provider));
        // 1e30 is 1e34 ten-thousandths, beyond long's range, which Currency.TryParse rejects.
        Assert.False(SysUtils.TryStrToCurr("1e30", out _, Provider));
    }

    [Fact]
    public void DateTimeToStrPrintsADateAloneOrWithItsTime()
    {
        string ShortDate = SysUtils.ShortDateFormat, LongTime = SysUtils.LongTimeFormat;
        string DateSep = SysUtils.DateSeparator, TimeSep = SysUtils.TimeSeparator;
        try
        {
            SysUtils.ShortDateFormat = "yyyy/mm/dd";
            SysUtils.LongTimeFormat = "hh:nn:ss";
            SysUtils.DateSeparator = "-";
            SysUtils.TimeSeparator = ".";
            // Day 45000 is 15 March 2023, and 0.770833… of a day is 18:30; a zero time part prints
            // the date alone.
            Assert.Equal("2023-03-15", SysUtils.DateTimeToStr((TDateTime)45000));
            Assert.Equal("2023-03-15 18.30.00", SysUtils.DateTimeToStr((TDateTime)45000.770833333333));
            // For a negative value the whole part picks the day (-1 is 29 December 1899) and the
            // fraction counts forward from its midnight: 0.25 is 06:00.
            Assert.Equal("1899-12-29 06.00.00", SysUtils.DateTimeToStr((TDateTime)(-1.25)));
        }
        finally
        {
            SysUtils.ShortDateFormat = ShortDate;
            SysUtils.LongTimeFormat = LongTime;
            SysUtils.DateSeparator = DateSep;
            SysUtils.TimeSeparator = TimeSep;
        }
    }

    [Fact]
    public void SystemHelpersTakeAnAnsiCharAsItsByte()
    {
        var Letter = (AnsiChar)(byte)'A';
        Assert.Equal("A", DelphiSystem.AnsiCharToString(Letter));
        Assert.Equal(new byte[] { 65 }, DelphiSystem.BytesOfAnsiChar(Letter));

        byte[] Original = { 1, 2, 3 };
        byte[] Changed = Original;
        // The asserts require SetByteAt to hand back a changed copy through ref and leave the
        // array that Original refers to unchanged.
        DelphiSystem.SetByteAt(ref Changed, 1, Letter);
        Assert.Equal(new byte[] { 1, 65, 3 }, Changed);
        Assert.Equal(new byte[] { 1, 2, 3 }, Original);
    }
}
