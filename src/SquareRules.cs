/*
 * Holds a fixed table of sixteen rules, each a set of twelve switchable flags plus four fixed
 * flags that number the rule. TRuleSet builds all sixteen TRule objects up front and stamps each
 * one's RuleBit1 to RuleBit4 with its own index in binary; callers then read a rule by its 1-based
 * number and overwrite its twelve flags in place with UpdateRule. TRule exposes the twelve flags
 * as Bit1 to Bit12 properties over a 12-element array, while the four RuleBit fields are plain
 * public fields that UpdateRule never touches. Each class has a nested class-reference type whose
 * static Instance can create new objects.
 */
namespace SquareRules
{
    using Borland.Delphi;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [TUnitName("SquareRules")]
    public class TRuleSet
    {
        /// <summary>
        /// Always 16 rules, at indices 0 to 15; callers address them as rule numbers 1 to 16. The
        /// constructor fills every slot, so no entry is null after construction.
        /// </summary>
        public TRule[] RuleArray = new TRule[16];
        
        /// <summary>
        /// Converts the 1-based rule number to an array index, so GetRule(1) returns RuleArray[0]
        /// and GetRule(16) returns RuleArray[15]; a number outside 1 to 16 throws
        /// IndexOutOfRangeException. The returned object is the stored rule itself, so changes made
        /// to it change the set.
        /// </summary>
        public TRule GetRule(int RuleNumber)
        {
            TRule Result = this.RuleArray[RuleNumber - 1];
            return Result;
        }
        
        /// <summary>
        /// Copies the twelve flags of UpdatedRule into the stored rule one by one and keeps the
        /// stored TRule object; UpdatedRule itself is not kept, so later changes to it do not reach
        /// the set. RuleBit1 to RuleBit4 are not copied, so the target keeps its number bits.
        /// </summary>
        public void UpdateRule(int RuleNumber, TRule UpdatedRule)
        {
            int I;
            // ActRule is the same object as the array entry, so writing its BitArray updates the
            // set directly; a rule number outside 1 to 16 throws here before anything is copied.
            TRule ActRule = this.RuleArray[RuleNumber - 1];
            {
                I = 1;
                do
                {
                    ActRule.BitArray[I - 1] = UpdatedRule.BitArray[I - 1];
                    I++;
                }
                while (I != 13);
            }
        }
        
        /// <summary>
        /// Every slot must hold a TRule before InitRuleBits runs, since that method writes into all
        /// sixteen entries.
        /// </summary>
        public TRuleSet()
        {
            int I;
            {
                I = 1;
                do
                {
                    this.RuleArray[I - 1] = new TRule();
                    I++;
                }
                while (I != 17);
            }
            InitRuleBits(this);
        }
        
        /// <summary>
        /// Hands this set to TObjectHelper.Free; the TRule objects in RuleArray are not freed here.
        /// </summary>
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference Result = Borland.Delphi.TObjectHelper.ClassType(this);
            return Result;
        }
        
        /// <summary>
        /// Class-level methods take the TRuleSetClass reference as Self and pass it straight to
        /// TObjectHelper, returning its result unchanged.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(TRuleSetClass Self)
        {
            string Result = Borland.Delphi.TObjectHelper.ClassName(Self);
            return Result;
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(TRuleSetClass Self, [In]string Name)
        {
            bool Result = Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TRuleSetClass Self)
        {
            ClassReference Result = Borland.Delphi.TObjectHelper.ClassParent(Self);
            return Result;
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(TRuleSetClass Self)
        {
            Type Result = Borland.Delphi.TObjectHelper.ClassInfo(Self);
            return Result;
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(TRuleSetClass Self, ClassReference AClass)
        {
            bool Result = Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(TRuleSetClass Self, [In]string AName)
        {
            MemberInfo Result = Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }
        
        [TMethod(4u)]
        public static string MethodName(TRuleSetClass Self, MemberInfo ACode)
        {
            string Result = Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
            return Result;
        }
        
        public object FieldAddress([In]string AName)
        {
            object Result = Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
        
        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        static TRuleSet()
        {
            // Forces the SquareRules unit's class constructor to run before TRuleSet is first
            // used.
            RuntimeHelpers.RunClassConstructor(typeof(SquareRules.Units.SquareRules).TypeHandle);
        }
        
        /// <summary>
        /// Gives each rule its index in binary across the four flags, with RuleBit1 as the lowest
        /// bit: RuleArray[5] gets true, false, true, false because 5 = 1 + 4. The twelve BitArray
        /// flags are left as the TRule constructor set them.
        /// </summary>
        private static void InitRuleBits([In]TRuleSet Self)
        {
            // Index 0, rule number 1, is the only entry with all four flags false.
            Self.RuleArray[0].RuleBit1 = false;
            Self.RuleArray[0].RuleBit2 = false;
            Self.RuleArray[0].RuleBit3 = false;
            Self.RuleArray[0].RuleBit4 = false;
            Self.RuleArray[1].RuleBit1 = true;
            Self.RuleArray[1].RuleBit2 = false;
            Self.RuleArray[1].RuleBit3 = false;
            Self.RuleArray[1].RuleBit4 = false;
            Self.RuleArray[2].RuleBit1 = false;
            Self.RuleArray[2].RuleBit2 = true;
            Self.RuleArray[2].RuleBit3 = false;
            Self.RuleArray[2].RuleBit4 = false;
            Self.RuleArray[3].RuleBit1 = true;
            Self.RuleArray[3].RuleBit2 = true;
            Self.RuleArray[3].RuleBit3 = false;
            Self.RuleArray[3].RuleBit4 = false;
            Self.RuleArray[4].RuleBit1 = false;
            Self.RuleArray[4].RuleBit2 = false;
            Self.RuleArray[4].RuleBit3 = true;
            Self.RuleArray[4].RuleBit4 = false;
            Self.RuleArray[5].RuleBit1 = true;
            Self.RuleArray[5].RuleBit2 = false;
            Self.RuleArray[5].RuleBit3 = true;
            Self.RuleArray[5].RuleBit4 = false;
            Self.RuleArray[6].RuleBit1 = false;
            Self.RuleArray[6].RuleBit2 = true;
            Self.RuleArray[6].RuleBit3 = true;
            Self.RuleArray[6].RuleBit4 = false;
            Self.RuleArray[7].RuleBit1 = true;
            Self.RuleArray[7].RuleBit2 = true;
            Self.RuleArray[7].RuleBit3 = true;
            Self.RuleArray[7].RuleBit4 = false;
            // From index 8 on RuleBit4 is true, and the lower three flags repeat the pattern of
            // indices 0 to 7.
            Self.RuleArray[8].RuleBit1 = false;
            Self.RuleArray[8].RuleBit2 = false;
            Self.RuleArray[8].RuleBit3 = false;
            Self.RuleArray[8].RuleBit4 = true;
            Self.RuleArray[9].RuleBit1 = true;
            Self.RuleArray[9].RuleBit2 = false;
            Self.RuleArray[9].RuleBit3 = false;
            Self.RuleArray[9].RuleBit4 = true;
            Self.RuleArray[10].RuleBit1 = false;
            Self.RuleArray[10].RuleBit2 = true;
            Self.RuleArray[10].RuleBit3 = false;
            Self.RuleArray[10].RuleBit4 = true;
            Self.RuleArray[11].RuleBit1 = true;
            Self.RuleArray[11].RuleBit2 = true;
            Self.RuleArray[11].RuleBit3 = false;
            Self.RuleArray[11].RuleBit4 = true;
            Self.RuleArray[12].RuleBit1 = false;
            Self.RuleArray[12].RuleBit2 = false;
            Self.RuleArray[12].RuleBit3 = true;
            Self.RuleArray[12].RuleBit4 = true;
            Self.RuleArray[13].RuleBit1 = true;
            Self.RuleArray[13].RuleBit2 = false;
            Self.RuleArray[13].RuleBit3 = true;
            Self.RuleArray[13].RuleBit4 = true;
            Self.RuleArray[14].RuleBit1 = false;
            Self.RuleArray[14].RuleBit2 = true;
            Self.RuleArray[14].RuleBit3 = true;
            Self.RuleArray[14].RuleBit4 = true;
            // Index 15, rule number 16, is the only entry with all four flags true.
            Self.RuleArray[15].RuleBit1 = true;
            Self.RuleArray[15].RuleBit2 = true;
            Self.RuleArray[15].RuleBit3 = true;
            Self.RuleArray[15].RuleBit4 = true;
        }

        #region Nested type: TRuleSetClass

        [CLSCompliant(false), ComVisible(false)]
        public class TRuleSetClass : Borland.Delphi.ClassReference
        {
            /// <summary>
            /// Shared class reference, created by the static constructor below.
            /// </summary>
            public static TRuleSetClass Instance;
            
            public TRuleSetClass()
            {
                // Records TRuleSet's type handle so the base class reference knows which type it
                // describes.
                base.FInstanceTypeHandle = typeof(TRuleSet).TypeHandle;
            }
            
            static TRuleSetClass()
            {
                // Creates Instance first, then forces TRuleSet's static constructor, so the unit's
                // initialization has run before objects are made through this reference.
                Instance = new TRuleSetClass();
                RuntimeHelpers.RunClassConstructor(typeof(TRuleSet).TypeHandle);
            }
            
            /// <summary>
            /// Returns a fully built set: sixteen rules with their number bits already assigned.
            /// </summary>
            public virtual object CreateInstance()
            {
                object Result = new TRuleSet();
                return Result;
            }
        }
        #endregion
    }

    [TUnitName("SquareRules")]
    public class TRule
    {
        /// <summary>
        /// Browsable(true) keeps these properties visible in property grids; each BitN reads and
        /// writes BitArray[N-1] through its GetBitN and SetBitN methods, so Bit10 maps to
        /// BitArray[9].
        /// </summary>
        [Browsable(true)]
        public bool Bit1
        {
            get
            {
                bool Result = this.GetBit1();
                return Result;
            }
            [param: In]set
            {
                this.SetBit1(value);
            }
        }
        
        [Browsable(true)]
        public bool Bit2
        {
            get
            {
                bool Result = this.GetBit2();
                return Result;
            }
            [param: In]set
            {
                this.SetBit2(value);
            }
        }
        
        [Browsable(true)]
        public bool Bit3
        {
            get
            {
                bool Result = this.GetBit3();
                return Result;
            }
            [param: In]set
            {
                this.SetBit3(value);
            }
        }
        
        [Browsable(true)]
        public bool Bit4
        {
            get
            {
                bool Result = this.GetBit4();
                return Result;
            }
            [param: In]set
            {
                this.SetBit4(value);
            }
        }
        
        [Browsable(true)]
        public bool Bit5
        {
            get
            {
                bool Result = this.GetBit5();
                return Result;
            }
            [param: In]set
            {
                this.SetBit5(value);
            }
        }
        
        [Browsable(true)]
        public bool Bit6
        {
            get
            {
                bool Result = this.GetBit6();
                return Result;
            }
            [param: In]set
            {
                this.SetBit6(value);
            }
        }
        
        [Browsable(true)]
        public bool Bit7
        {
            get
            {
                bool Result = this.GetBit7();
                return Result;
            }
            [param: In]set
            {
                this.SetBit7(value);
            }
        }
        
        [Browsable(true)]
        public bool Bit8
        {
            get
            {
                bool Result = this.GetBit8();
                return Result;
            }
            [param: In]set
            {
                this.SetBit8(value);
            }
        }
        
        [Browsable(true)]
        public bool Bit9
        {
            get
            {
                bool Result = this.GetBit9();
                return Result;
            }
            [param: In]set
            {
                this.SetBit9(value);
            }
        }
        
        [Browsable(true)]
        public bool Bit10
        {
            get
            {
                bool Result = this.GetBit10();
                return Result;
            }
            [param: In]set
            {
                this.SetBit10(value);
            }
        }
        
        [Browsable(true)]
        public bool Bit11
        {
            get
            {
                bool Result = this.GetBit11();
                return Result;
            }
            [param: In]set
            {
                this.SetBit11(value);
            }
        }
        
        [Browsable(true)]
        public bool Bit12
        {
            get
            {
                bool Result = this.GetBit12();
                return Result;
            }
            [param: In]set
            {
                this.SetBit12(value);
            }
        }
        
        /// <summary>
        /// Four flags kept apart from BitArray; TRuleSet sets them to the rule's index in binary,
        /// and neither the Bit properties nor UpdateRule change them.
        /// </summary>
        public bool RuleBit1;
        public bool RuleBit2;
        public bool RuleBit3;
        public bool RuleBit4;
        
        /// <summary>
        /// Backing store for Bit1 to Bit12, created with twelve entries; index N-1 belongs to BitN.
        /// </summary>
        public bool[] BitArray = new bool[12];
        
        /// <summary>
        /// The setters and getters below index BitArray directly with no range or null checks,
        /// relying on the array created with the object.
        /// </summary>
        public void SetBit12([In]bool Value)
        {
            this.BitArray[11] = Value;
        }
        
        public bool GetBit1()
        {
            bool Result = this.BitArray[0];
            return Result;
        }
        
        public bool GetBit10()
        {
            bool Result = this.BitArray[9];
            return Result;
        }
        
        public bool GetBit11()
        {
            bool Result = this.BitArray[10];
            return Result;
        }
        
        public bool GetBit12()
        {
            bool Result = this.BitArray[11];
            return Result;
        }
        
        public bool GetBit2()
        {
            bool Result = this.BitArray[1];
            return Result;
        }
        
        public bool GetBit3()
        {
            bool Result = this.BitArray[2];
            return Result;
        }
        
        public bool GetBit4()
        {
            bool Result = this.BitArray[3];
            return Result;
        }
        
        public bool GetBit5()
        {
            bool Result = this.BitArray[4];
            return Result;
        }
        
        public bool GetBit6()
        {
            bool Result = this.BitArray[5];
            return Result;
        }
        
        public bool GetBit7()
        {
            bool Result = this.BitArray[6];
            return Result;
        }
        
        public bool GetBit8()
        {
            bool Result = this.BitArray[7];
            return Result;
        }
        
        public bool GetBit9()
        {
            bool Result = this.BitArray[8];
            return Result;
        }
        
        public void SetBit1([In]bool Value)
        {
            this.BitArray[0] = Value;
        }
        
        public void SetBit10([In]bool Value)
        {
            this.BitArray[9] = Value;
        }
        
        public void SetBit11([In]bool Value)
        {
            this.BitArray[10] = Value;
        }
        
        public void SetBit2([In]bool Value)
        {
            this.BitArray[1] = Value;
        }
        
        public void SetBit3([In]bool Value)
        {
            this.BitArray[2] = Value;
        }
        
        public void SetBit4([In]bool Value)
        {
            this.BitArray[3] = Value;
        }
        
        public void SetBit5([In]bool Value)
        {
            this.BitArray[4] = Value;
        }
        
        public void SetBit6([In]bool Value)
        {
            this.BitArray[5] = Value;
        }
        
        public void SetBit7([In]bool Value)
        {
            this.BitArray[6] = Value;
        }
        
        public void SetBit8([In]bool Value)
        {
            this.BitArray[7] = Value;
        }
        
        public void SetBit9([In]bool Value)
        {
            this.BitArray[8] = Value;
        }
        
        public TRule()
        {
            int I;
            {
                I = 1;
                do
                {
                    this.BitArray[I - 1] = false;
                    I++;
                }
                while (I != 13);
            }
        }
        
        /// <summary>
        /// Free and the class-level methods below hand this object or the class reference to
        /// TObjectHelper and return its result unchanged.
        /// </summary>
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference Result = Borland.Delphi.TObjectHelper.ClassType(this);
            return Result;
        }
        
        [TMethod(4u)]
        public static string ClassName(TRuleClass Self)
        {
            string Result = Borland.Delphi.TObjectHelper.ClassName(Self);
            return Result;
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(TRuleClass Self, [In]string Name)
        {
            bool Result = Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TRuleClass Self)
        {
            ClassReference Result = Borland.Delphi.TObjectHelper.ClassParent(Self);
            return Result;
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(TRuleClass Self)
        {
            Type Result = Borland.Delphi.TObjectHelper.ClassInfo(Self);
            return Result;
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(TRuleClass Self, ClassReference AClass)
        {
            bool Result = Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(TRuleClass Self, [In]string AName)
        {
            MemberInfo Result = Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }
        
        [TMethod(4u)]
        public static string MethodName(TRuleClass Self, MemberInfo ACode)
        {
            string Result = Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
            return Result;
        }
        
        public object FieldAddress([In]string AName)
        {
            object Result = Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
        
        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        static TRule()
        {
            // Forces the SquareRules unit's class constructor before TRule is first used, as
            // TRuleSet's static constructor does.
            RuntimeHelpers.RunClassConstructor(typeof(SquareRules.Units.SquareRules).TypeHandle);
        }

        #region Nested type: TRuleClass

        [CLSCompliant(false), ComVisible(false)]
        public class TRuleClass : Borland.Delphi.ClassReference
        {
            public static TRuleClass Instance;
            
            public TRuleClass()
            {
                // Records TRule's type handle for the base class reference.
                base.FInstanceTypeHandle = typeof(TRule).TypeHandle;
            }
            
            static TRuleClass()
            {
                // Creates Instance, then runs TRule's static constructor so unit initialization is
                // done before CreateInstance is used.
                Instance = new TRuleClass();
                RuntimeHelpers.RunClassConstructor(typeof(TRule).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new rule with all twelve flags false.
            /// </summary>
            public virtual object CreateInstance()
            {
                object Result = new TRule();
                return Result;
            }
        }
        #endregion
    }
}
