/*
 * Builds, once per process, a window class description whose window procedure is the default
 * Windows handler, then runs several other types' static constructors before calling Initialize.
 */
namespace Borland.Vcl.Units
{
   using System.Runtime.CompilerServices;

   public sealed class WinUtils
   {
      /// <summary>
      /// A struct, so each read yields a copy of the description.
      /// </summary>
      internal static tagWNDCLASS UtilWindowClass;

      static WinUtils()
      {
      	 tagWNDCLASS c;
      	 c.style = 0u;
      	 // Windows of this class pass every message to the default procedure.
      	 c.lpfnWndProc = new TFNWndProc(Windows.DefWindowProc);
      	 c.cbClsExtra = 0;
      	 c.cbWndExtra = 0;
      	 c.hInstance = 0;
      	 c.hIcon = 0u;
      	 c.hCursor = 0u;
      	 c.hbrBackground = 0u;
      	 c.lpszMenuName = "";
      	 c.lpszClassName = "TPUtilWindow";
      	 WinUtils.UtilWindowClass = c;

         // Each call runs that type's static constructor only if it hasn't already run.
         RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(SysConst).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
         WinUtils.Initialize();
      }

      public static void Initialize()
      {
      }
   }
}
