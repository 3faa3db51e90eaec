namespace Borland.Delphi {

using System;
using System.Globalization;

/// <summary>
/// Delphi's one-byte character
/// </summary>
public struct AnsiChar {
  private byte FValue;

  public static explicit operator AnsiChar(byte Value) {
    AnsiChar Result;
    Result.FValue = Value;
    return Result;
  }

  public static explicit operator byte(AnsiChar Value) {
    return Value.FValue;
  }
}

/// <summary>
/// The 32-bit Boolean of Win32 (BOOL): 0 is False, anything else True
/// </summary>
[TSubrange]
[TInt32Subrange(-2147483648, 2147483647, typeof(LongBool))]
public enum LongBool : int {
  MinValue = 0,
  MaxValue = -1,
}

/// <summary>
/// Delphi's fixed-point currency: an integer count of ten-thousandths
/// </summary>
public struct Currency {
  private const decimal Scale = 10000m;
  private long FValue;

  private decimal ToDecimal() {
    return FValue / Scale;
  }

  public static bool TryParse(string S, NumberStyles Style, IFormatProvider Provider, out Currency Value) {
    Value = default(Currency);
    decimal D;
    if (!decimal.TryParse(S, Style, Provider, out D))
      return false;
    D = Math.Round(D * Scale, MidpointRounding.AwayFromZero);
    if (D < long.MinValue || D > long.MaxValue)
      return false;
    Value.FValue = (long)D;
    return true;
  }

  public string ToString(string Format, IFormatProvider Provider) {
    return ToDecimal().ToString(Format, Provider);
  }

  /// <summary>
  /// The format of ffGeneral: no trailing zeros, at most the four decimals there are
  /// </summary>
  public string GeneralFormatString() {
    return "0.####";
  }

  public static explicit operator Currency(int Value) {
    Currency Result;
    Result.FValue = Value * (long)Scale;
    return Result;
  }

  public static Currency operator -(Currency Value) {
    Value.FValue = -Value.FValue;
    return Value;
  }

  public static bool operator <(Currency Left, Currency Right) {
    return Left.FValue < Right.FValue;
  }

  public static bool operator >(Currency Left, Currency Right) {
    return Left.FValue > Right.FValue;
  }

  public static bool operator >=(Currency Left, Currency Right) {
    return Left.FValue >= Right.FValue;
  }

  public static bool operator <=(Currency Left, Currency Right) {
    return Left.FValue <= Right.FValue;
  }
}

/// <summary>
/// Delphi's date and time: days since 30 December 1899, the time of day as the fraction
/// </summary>
public struct TDateTime {
  private double FValue;

  public TDateTime Time() {
    TDateTime Result;
    Result.FValue = Math.Abs(FValue - Math.Truncate(FValue));
    return Result;
  }

  public string ToString(string Format, IFormatProvider Provider) {
    return DateTime.FromOADate(FValue).ToString(Format, Provider);
  }

  public static explicit operator TDateTime(double Value) {
    TDateTime Result;
    Result.FValue = Value;
    return Result;
  }

  public static bool operator ==(TDateTime Left, TDateTime Right) {
    return Left.FValue == Right.FValue;
  }

  public static bool operator !=(TDateTime Left, TDateTime Right) {
    return Left.FValue != Right.FValue;
  }

  public override bool Equals(object Obj) {
    return Obj is TDateTime && (TDateTime)Obj == this;
  }

  public override int GetHashCode() {
    return FValue.GetHashCode();
  }
}
}
