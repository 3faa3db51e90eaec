namespace Borland.Delphi {

using System;

/// <summary>
/// The Delphi unit that a type was declared in
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class TUnitNameAttribute : Attribute {
  public readonly string UnitName;

  public TUnitNameAttribute(string AUnitName) {
    UnitName = AUnitName;
  }
}

/// <summary>
/// The kind of a Delphi method; 4 marks a class method that takes its metaclass as Self
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class TMethodAttribute : Attribute {
  public readonly uint MethodKind;

  public TMethodAttribute(uint AMethodKind) {
    MethodKind = AMethodKind;
  }
}

/// <summary>
/// The Delphi type alias that a parameter or result was declared with
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class TAliasTypeAttribute : Attribute {
  public readonly Type AliasType;

  public TAliasTypeAttribute(Type AAliasType) {
    AliasType = AAliasType;
  }
}

/// <summary>
/// Marks a constant as the key of a resourcestring
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class TResourceKeyStringAttribute : Attribute {
}

/// <summary>
/// The element type of a Delphi set
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class TSetElementTypeAttribute : Attribute {
  public readonly Type ElementType;

  public TSetElementTypeAttribute(Type AElementType) {
    ElementType = AElementType;
  }
}

/// <summary>
/// Marks a type as a Delphi subrange type
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class TSubrangeAttribute : Attribute {
}

/// <summary>
/// The bounds and base type of a signed subrange
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class TInt32SubrangeAttribute : Attribute {
  public readonly int MinValue;
  public readonly int MaxValue;
  public readonly Type BaseType;

  public TInt32SubrangeAttribute(int AMinValue, int AMaxValue, Type ABaseType) {
    MinValue = AMinValue;
    MaxValue = AMaxValue;
    BaseType = ABaseType;
  }
}

/// <summary>
/// The bounds and base type of an unsigned subrange
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class TUInt32SubrangeAttribute : Attribute {
  public readonly uint MinValue;
  public readonly uint MaxValue;
  public readonly Type BaseType;

  public TUInt32SubrangeAttribute(uint AMinValue, uint AMaxValue, Type ABaseType) {
    MinValue = AMinValue;
    MaxValue = AMaxValue;
    BaseType = ABaseType;
  }
}

/// <summary>
/// Marks a Double that was declared as Delphi's Extended
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class ExtendedAttribute : Attribute {
}

/// <summary>
/// Marks a handle that was declared as a Win32 HWND
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class HWNDAttribute : Attribute {
}

/// <summary>
/// Marks a string that was declared as Delphi's TComponentName
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class TComponentNameAttribute : Attribute {
}
}
