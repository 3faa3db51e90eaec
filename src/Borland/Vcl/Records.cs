namespace Borland.Vcl {

using System.Runtime.InteropServices;

/// <summary>
/// Win32 CPINFO: what GetCPInfo tells of a code page
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _cpinfo {
  public uint MaxCharSize;
  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
  public byte[] DefaultChar;
  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
  public byte[] LeadByte;

  public void __Initialize__() {
    DefaultChar = new byte[2];
    LeadByte = new byte[12];
  }
}

/// <summary>
/// Win32 OSVERSIONINFO, filled by GetVersionEx
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
public struct _OSVERSIONINFO {
  public uint dwOSVersionInfoSize;
  public uint dwMajorVersion;
  public uint dwMinorVersion;
  public uint dwBuildNumber;
  public uint dwPlatformId;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
  public string szCSDVersion;
}

/// <summary>
/// Win32 WNDCLASS
/// </summary>
public struct tagWNDCLASS {
  public uint style;
  public TFNWndProc lpfnWndProc;
  public int cbClsExtra;
  public int cbWndExtra;
  public int hInstance;
  public uint hIcon;
  public uint hCursor;
  public uint hbrBackground;
  public string lpszMenuName;
  public string lpszClassName;
}

public struct TRect {
  public int Left;
  public int Top;
  public int Right;
  public int Bottom;
}

public struct TPoint {
}

public struct TSize {
}

/// <summary>
/// The locale of the system, as SysUtils reads it
/// </summary>
public struct TSysLocale {
  public int DefaultLCID;
  public int PriLangID;
  public int SubLangID;
  public bool FarEast;
  public bool MiddleEast;
}
}
