/*
 * Defines two exception types for method-property failures, each paired with a nested metaclass
 * that stands for the exception class at run time. Each metaclass keeps one shared Instance,
 * records its exception's type handle and links to the parent metaclass's Instance. It builds
 * exceptions through CreateInstance overloads that match the three constructors. Static
 * constructors first run the TypInfo unit's class constructor, and the metaclass's static
 * constructor also runs its exception's class constructor, so both are initialized before either
 * is used.
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
    [Borland.Delphi.TUnitName("Borland.Vcl.TypInfo")]
    public class EMethodPropertyDelegateError 
        : EMethodPropertyError
    {
        /// <summary>
        /// Runs the TypInfo unit's class constructor before any member of this exception is first
        /// used; RunClassConstructor does nothing if that constructor has already run.
        /// </summary>
        static EMethodPropertyDelegateError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
        }

        public EMethodPropertyDelegateError() : base()
        {}
        
        public EMethodPropertyDelegateError(string message) : base(message)
        {}
        
        public EMethodPropertyDelegateError(string message, System.Exception innerException) : base(message, innerException)
        {}

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class DelegateErrorMetaClass : EMethodPropertyError.MethodPropertyErrorMetaClass
        {
            /// <summary>
            /// Hides the base Instance with a field of this metaclass type; the static constructor
            /// below sets it once.
            /// </summary>
            public static new DelegateErrorMetaClass Instance;
            
            public DelegateErrorMetaClass() : base ()
            {
                FInstanceTypeHandle = typeof(EMethodPropertyDelegateError).TypeHandle;
                // Points the parent link at the base metaclass singleton, so the chain continues
                // to EMethodPropertyError's metaclass.
                FClassParent = EMethodPropertyError.MethodPropertyErrorMetaClass.Instance;
            }
            
            static DelegateErrorMetaClass()
            {
                // Creates the singleton first, then runs the exception's class constructor, which
                // in turn runs the TypInfo unit's class constructor.
                Instance = new DelegateErrorMetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EMethodPropertyDelegateError).TypeHandle);
            }

            /// <summary>
            /// Each overload builds a new EMethodPropertyDelegateError with the matching
            /// constructor and returns it typed as object.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new EMethodPropertyDelegateError();
                return result;
            }
            
            public override object CreateInstance(string message)
            {
                object result = new EMethodPropertyDelegateError(message);
                return result;
            }
            
            public override object CreateInstance(string message, System.Exception innerException)
            {
                object result = new EMethodPropertyDelegateError(message, innerException);
                return result;
            }
        }
    }
    
    [Borland.Delphi.TUnitName("Borland.Vcl.TypInfo")]
    public class EMethodPropertyAccessError 
        : EMethodPropertyError
    {
        /// <summary>
        /// As with the delegate error, this makes sure the TypInfo unit's class constructor has run
        /// first.
        /// </summary>
        static EMethodPropertyAccessError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
        }

        public EMethodPropertyAccessError() : base()
        {}
        
        public EMethodPropertyAccessError(string message) : base(message)
        {}
        
        public EMethodPropertyAccessError(string message, System.Exception innerException) : base(message, innerException)
        {}

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class AccessErrorMetaClass : EMethodPropertyError.MethodPropertyErrorMetaClass
        {
            public static new AccessErrorMetaClass Instance;
            
            public AccessErrorMetaClass() : base()
            {
                FInstanceTypeHandle = typeof(EMethodPropertyAccessError).TypeHandle;
                // Links this metaclass to the same parent singleton as the delegate error's
                // metaclass.
                FClassParent = EMethodPropertyError.MethodPropertyErrorMetaClass.Instance;
            }
            
            static AccessErrorMetaClass()
            {
                // Follows the same order as the delegate metaclass: the singleton is set first,
                // then the exception's class constructor runs.
                Instance = new AccessErrorMetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EMethodPropertyAccessError).TypeHandle);
            }

            /// <summary>
            /// The overloads mirror the exception's three constructors and return the new exception
            /// as object.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new EMethodPropertyAccessError();
                return result;
            }
            
            public override object CreateInstance(string message)
            {
                object result = new EMethodPropertyAccessError(message);
                return result;
            }
            
            public override object CreateInstance(string message, System.Exception innerException)
            {
                object result = new EMethodPropertyAccessError(message, innerException);
                return result;
            }
        }
    }
}
