/*
 * Holds a fixed bank of typed value slots: 52 int, 52 decimal, 52 string and 52 DateTime, each a
 * private field behind a public property whose getter and setter only read and write that field.
 * Callers write and read the slots directly. No member reads one slot to set another or computes
 * anything from them. The static factory is the one place that gives every slot a chosen starting
 * value. It differs from the empty constructor only in the string and DateTime groups. A slot
 * keeps the last value written to it, because nothing in the class resets it.
 */
using System;

namespace Utility.Entity
{
    /// <summary>
    /// The class does storage and nothing else, and there is no locking around any property.
    /// Callers that share one instance see each other's writes, and any coordination between
    /// threads falls to them. The class is not sealed and its properties are not virtual, so a
    /// subclass can add members but cannot change how an existing slot is read or written.
    /// </summary>
    public class TableReportWorkingSet
    {
        /// <summary>
        /// Leaves every field at its language default: ints and decimals at zero, strings null and
        /// DateTimes at DateTime.MinValue. Code that reads a string slot from an instance made this
        /// way must expect null. Its date slots will not equal the factory's starting value, so
        /// callers that test for the factory's starting values only find them on instances made by
        /// _InitializeTableReportWorkingSet.
        /// </summary>
        public TableReportWorkingSet()
        {
        }

        #region working variable 
        /// <summary>
        /// First of the 52 int slots, named A through Z and then ZA through ZZ. Every group in the
        /// class repeats this suffix scheme, so one suffix names one slot per type (integer_ZC,
        /// decimal_ZC, string_ZC, date_ZC), with no link between them in code.
        /// </summary>
        int integer_A;
        int integer_B;
        int integer_C;
        int integer_D;
        int integer_E;
        int integer_F;
        int integer_G;
        int integer_H;
        int integer_I;
        int integer_J;
        int integer_K;
        int integer_L;
        int integer_M;
        int integer_N;
        int integer_O;
        int integer_P;
        int integer_Q;
        int integer_R;
        int integer_S;
        int integer_T;
        int integer_U;
        int integer_V;
        int integer_W;
        int integer_X;
        int integer_Y;
        int integer_Z;
        /// <summary>
        /// The Z-prefixed int run continues the sequence after integer_Z. Nothing in the class
        /// indexes slots by position, so there is no loop or array to keep in step. A new slot
        /// becomes reachable and initialized only when it is listed here, as a property below and
        /// in the factory chain.
        /// </summary>
        int integer_ZA;
        int integer_ZB;
        int integer_ZC;
        int integer_ZD;
        int integer_ZE;
        int integer_ZF;
        int integer_ZG;
        int integer_ZH;
        int integer_ZI;
        int integer_ZJ;
        int integer_ZK;
        int integer_ZL;
        int integer_ZM;
        int integer_ZN;
        int integer_ZO;
        int integer_ZP;
        int integer_ZQ;
        int integer_ZR;
        int integer_ZS;
        int integer_ZT;
        int integer_ZU;
        int integer_ZV;
        int integer_ZW;
        int integer_ZX;
        int integer_ZY;
        int integer_ZZ;

        /// <summary>
        /// Each int property passes straight through to its field with no range check, so negative
        /// values, zero, int.MinValue and int.MaxValue are stored as given. Overflow from
        /// arithmetic on a slot, such as _Integer_A = _Integer_A + 1 when the slot holds
        /// int.MaxValue, is decided by the caller's checked or unchecked context before the setter
        /// runs: it wraps to int.MinValue when unchecked and throws when checked.
        /// </summary>
        public int _Integer_A { set { integer_A = value; } get { return integer_A; } }
        public int _Integer_B { set { integer_B = value; } get { return integer_B; } }
        public int _Integer_C { set { integer_C = value; } get { return integer_C; } }
        public int _Integer_D { set { integer_D = value; } get { return integer_D; } }
        public int _Integer_E { set { integer_E = value; } get { return integer_E; } }
        public int _Integer_F { set { integer_F = value; } get { return integer_F; } }
        public int _Integer_G { set { integer_G = value; } get { return integer_G; } }
        public int _Integer_H { set { integer_H = value; } get { return integer_H; } }
        public int _Integer_I { set { integer_I = value; } get { return integer_I; } }
        public int _Integer_J { set { integer_J = value; } get { return integer_J; } }
        public int _Integer_K { set { integer_K = value; } get { return integer_K; } }
        public int _Integer_L { set { integer_L = value; } get { return integer_L; } }
        public int _Integer_M { set { integer_M = value; } get { return integer_M; } }
        public int _Integer_N { set { integer_N = value; } get { return integer_N; } }
        public int _Integer_O { set { integer_O = value; } get { return integer_O; } }
        public int _Integer_P { set { integer_P = value; } get { return integer_P; } }
        public int _Integer_Q { set { integer_Q = value; } get { return integer_Q; } }
        public int _Integer_R { set { integer_R = value; } get { return integer_R; } }
        public int _Integer_S { set { integer_S = value; } get { return integer_S; } }
        public int _Integer_T { set { integer_T = value; } get { return integer_T; } }
        public int _Integer_U { set { integer_U = value; } get { return integer_U; } }
        public int _Integer_V { set { integer_V = value; } get { return integer_V; } }
        public int _Integer_W { set { integer_W = value; } get { return integer_W; } }
        public int _Integer_X { set { integer_X = value; } get { return integer_X; } }
        public int _Integer_Y { set { integer_Y = value; } get { return integer_Y; } }
        public int _Integer_Z { set { integer_Z = value; } get { return integer_Z; } }
        /// <summary>
        /// The Z-prefixed int properties follow the same pattern. Each one forwards only to its own
        /// field, so reading a slot never changes another and the order in which a caller sets
        /// slots does not affect what they hold.
        /// </summary>
        public int _Integer_ZA { set { integer_ZA = value; } get { return integer_ZA; } }
        public int _Integer_ZB { set { integer_ZB = value; } get { return integer_ZB; } }
        public int _Integer_ZC { set { integer_ZC = value; } get { return integer_ZC; } }
        public int _Integer_ZD { set { integer_ZD = value; } get { return integer_ZD; } }
        public int _Integer_ZE { set { integer_ZE = value; } get { return integer_ZE; } }
        public int _Integer_ZF { set { integer_ZF = value; } get { return integer_ZF; } }
        public int _Integer_ZG { set { integer_ZG = value; } get { return integer_ZG; } }
        public int _Integer_ZH { set { integer_ZH = value; } get { return integer_ZH; } }
        public int _Integer_ZI { set { integer_ZI = value; } get { return integer_ZI; } }
        public int _Integer_ZJ { set { integer_ZJ = value; } get { return integer_ZJ; } }
        public int _Integer_ZK { set { integer_ZK = value; } get { return integer_ZK; } }
        public int _Integer_ZL { set { integer_ZL = value; } get { return integer_ZL; } }
        public int _Integer_ZM { set { integer_ZM = value; } get { return integer_ZM; } }
        public int _Integer_ZN { set { integer_ZN = value; } get { return integer_ZN; } }
        public int _Integer_ZO { set { integer_ZO = value; } get { return integer_ZO; } }
        public int _Integer_ZP { set { integer_ZP = value; } get { return integer_ZP; } }
        public int _Integer_ZQ { set { integer_ZQ = value; } get { return integer_ZQ; } }
        public int _Integer_ZR { set { integer_ZR = value; } get { return integer_ZR; } }
        public int _Integer_ZS { set { integer_ZS = value; } get { return integer_ZS; } }
        public int _Integer_ZT { set { integer_ZT = value; } get { return integer_ZT; } }
        public int _Integer_ZU { set { integer_ZU = value; } get { return integer_ZU; } }
        public int _Integer_ZV { set { integer_ZV = value; } get { return integer_ZV; } }
        public int _Integer_ZW { set { integer_ZW = value; } get { return integer_ZW; } }
        public int _Integer_ZX { set { integer_ZX = value; } get { return integer_ZX; } }
        public int _Integer_ZY { set { integer_ZY = value; } get { return integer_ZY; } }
        public int _Integer_ZZ { set { integer_ZZ = value; } get { return integer_ZZ; } }


        /// <summary>
        /// A decimal keeps the scale it is written with. A slot set to 1.50m reads back as 1.50m
        /// and prints with two places, while one set to 1.5m prints with one. The class does no
        /// rounding or rescaling.
        /// </summary>
        decimal decimal_A;
        decimal decimal_B;
        decimal decimal_C;
        decimal decimal_D;
        decimal decimal_E;
        decimal decimal_F;
        decimal decimal_G;
        decimal decimal_H;
        decimal decimal_I;
        decimal decimal_J;
        decimal decimal_K;
        decimal decimal_L;
        decimal decimal_M;
        decimal decimal_N;
        decimal decimal_O;
        decimal decimal_P;
        decimal decimal_Q;
        decimal decimal_R;
        decimal decimal_S;
        decimal decimal_T;
        decimal decimal_U;
        decimal decimal_V;
        decimal decimal_W;
        decimal decimal_X;
        decimal decimal_Y;
        decimal decimal_Z;
        /// <summary>
        /// A decimal slot can hold any magnitude up to decimal.MaxValue with up to 28 digits after
        /// the point. The class adds no narrower limit of its own, and the Z-prefixed slots behave
        /// exactly like A through Z.
        /// </summary>
        decimal decimal_ZA;
        decimal decimal_ZB;
        decimal decimal_ZC;
        decimal decimal_ZD;
        decimal decimal_ZE;
        decimal decimal_ZF;
        decimal decimal_ZG;
        decimal decimal_ZH;
        decimal decimal_ZI;
        decimal decimal_ZJ;
        decimal decimal_ZK;
        decimal decimal_ZL;
        decimal decimal_ZM;
        decimal decimal_ZN;
        decimal decimal_ZO;
        decimal decimal_ZP;
        decimal decimal_ZQ;
        decimal decimal_ZR;
        decimal decimal_ZS;
        decimal decimal_ZT;
        decimal decimal_ZU;
        decimal decimal_ZV;
        decimal decimal_ZW;
        decimal decimal_ZX;
        decimal decimal_ZY;
        decimal decimal_ZZ;

        /// <summary>
        /// Decimal properties accept any decimal as given. Decimal arithmetic that goes past the
        /// type's range throws OverflowException in the caller before the setter is reached,
        /// whatever the checked or unchecked context, so a slot never holds a wrapped decimal
        /// value.
        /// </summary>
        public decimal _Decimal_A { set { decimal_A = value; } get { return decimal_A; } }
        public decimal _Decimal_B { set { decimal_B = value; } get { return decimal_B; } }
        public decimal _Decimal_C { set { decimal_C = value; } get { return decimal_C; } }
        public decimal _Decimal_D { set { decimal_D = value; } get { return decimal_D; } }
        public decimal _Decimal_E { set { decimal_E = value; } get { return decimal_E; } }
        public decimal _Decimal_F { set { decimal_F = value; } get { return decimal_F; } }
        public decimal _Decimal_G { set { decimal_G = value; } get { return decimal_G; } }
        public decimal _Decimal_H { set { decimal_H = value; } get { return decimal_H; } }
        public decimal _Decimal_I { set { decimal_I = value; } get { return decimal_I; } }
        public decimal _Decimal_J { set { decimal_J = value; } get { return decimal_J; } }
        public decimal _Decimal_K { set { decimal_K = value; } get { return decimal_K; } }
        public decimal _Decimal_L { set { decimal_L = value; } get { return decimal_L; } }
        public decimal _Decimal_M { set { decimal_M = value; } get { return decimal_M; } }
        public decimal _Decimal_N { set { decimal_N = value; } get { return decimal_N; } }
        public decimal _Decimal_O { set { decimal_O = value; } get { return decimal_O; } }
        public decimal _Decimal_P { set { decimal_P = value; } get { return decimal_P; } }
        public decimal _Decimal_Q { set { decimal_Q = value; } get { return decimal_Q; } }
        public decimal _Decimal_R { set { decimal_R = value; } get { return decimal_R; } }
        public decimal _Decimal_S { set { decimal_S = value; } get { return decimal_S; } }
        public decimal _Decimal_T { set { decimal_T = value; } get { return decimal_T; } }
        public decimal _Decimal_U { set { decimal_U = value; } get { return decimal_U; } }
        public decimal _Decimal_V { set { decimal_V = value; } get { return decimal_V; } }
        public decimal _Decimal_W { set { decimal_W = value; } get { return decimal_W; } }
        public decimal _Decimal_X { set { decimal_X = value; } get { return decimal_X; } }
        public decimal _Decimal_Y { set { decimal_Y = value; } get { return decimal_Y; } }
        public decimal _Decimal_Z { set { decimal_Z = value; } get { return decimal_Z; } }
        public decimal _Decimal_ZA { set { decimal_ZA = value; } get { return decimal_ZA; } }
        public decimal _Decimal_ZB { set { decimal_ZB = value; } get { return decimal_ZB; } }
        public decimal _Decimal_ZC { set { decimal_ZC = value; } get { return decimal_ZC; } }
        public decimal _Decimal_ZD { set { decimal_ZD = value; } get { return decimal_ZD; } }
        public decimal _Decimal_ZE { set { decimal_ZE = value; } get { return decimal_ZE; } }
        public decimal _Decimal_ZF { set { decimal_ZF = value; } get { return decimal_ZF; } }
        public decimal _Decimal_ZG { set { decimal_ZG = value; } get { return decimal_ZG; } }
        public decimal _Decimal_ZH { set { decimal_ZH = value; } get { return decimal_ZH; } }
        public decimal _Decimal_ZI { set { decimal_ZI = value; } get { return decimal_ZI; } }
        public decimal _Decimal_ZJ { set { decimal_ZJ = value; } get { return decimal_ZJ; } }
        public decimal _Decimal_ZK { set { decimal_ZK = value; } get { return decimal_ZK; } }
        public decimal _Decimal_ZL { set { decimal_ZL = value; } get { return decimal_ZL; } }
        public decimal _Decimal_ZM { set { decimal_ZM = value; } get { return decimal_ZM; } }
        public decimal _Decimal_ZN { set { decimal_ZN = value; } get { return decimal_ZN; } }
        public decimal _Decimal_ZO { set { decimal_ZO = value; } get { return decimal_ZO; } }
        public decimal _Decimal_ZP { set { decimal_ZP = value; } get { return decimal_ZP; } }
        public decimal _Decimal_ZQ { set { decimal_ZQ = value; } get { return decimal_ZQ; } }
        public decimal _Decimal_ZR { set { decimal_ZR = value; } get { return decimal_ZR; } }
        public decimal _Decimal_ZS { set { decimal_ZS = value; } get { return decimal_ZS; } }
        public decimal _Decimal_ZT { set { decimal_ZT = value; } get { return decimal_ZT; } }
        public decimal _Decimal_ZU { set { decimal_ZU = value; } get { return decimal_ZU; } }
        public decimal _Decimal_ZV { set { decimal_ZV = value; } get { return decimal_ZV; } }
        public decimal _Decimal_ZW { set { decimal_ZW = value; } get { return decimal_ZW; } }
        public decimal _Decimal_ZX { set { decimal_ZX = value; } get { return decimal_ZX; } }
        public decimal _Decimal_ZY { set { decimal_ZY = value; } get { return decimal_ZY; } }
        public decimal _Decimal_ZZ { set { decimal_ZZ = value; } get { return decimal_ZZ; } }


        /// <summary>
        /// In this group the construction path matters. A bare new instance leaves these fields
        /// null, while the factory sets them to the empty string. string.IsNullOrEmpty treats both
        /// starts alike, but comparing with "" or reading Length only behaves as expected after the
        /// factory has run, because Length on a null slot throws NullReferenceException.
        /// </summary>
        string string_A;
        string string_B;
        string string_C;
        string string_D;
        string string_E;
        string string_F;
        string string_G;
        string string_H;
        string string_I;
        string string_J;
        string string_K;
        string string_L;
        string string_M;
        string string_N;
        string string_O;
        string string_P;
        string string_Q;
        string string_R;
        string string_S;
        string string_T;
        string string_U;
        string string_V;
        string string_W;
        string string_X;
        string string_Y;
        string string_Z;
        /// <summary>
        /// A string slot added to this list but left out of the factory chain would read null even
        /// on factory-built instances. Callers that rely on the empty-string start would then see a
        /// different value for that one slot.
        /// </summary>
        string string_ZA;
        string string_ZB;
        string string_ZC;
        string string_ZD;
        string string_ZE;
        string string_ZF;
        string string_ZG;
        string string_ZH;
        string string_ZI;
        string string_ZJ;
        string string_ZK;
        string string_ZL;
        string string_ZM;
        string string_ZN;
        string string_ZO;
        string string_ZP;
        string string_ZQ;
        string string_ZR;
        string string_ZS;
        string string_ZT;
        string string_ZU;
        string string_ZV;
        string string_ZW;
        string string_ZX;
        string string_ZY;
        string string_ZZ;


        /// <summary>
        /// String setters store the reference as given, including null, so a caller can set a slot
        /// back to null even after the factory ran. Strings are immutable, so storing one instance
        /// in many slots, as the factory does with the empty string, cannot make a later write to
        /// one slot show up in another.
        /// </summary>
        public string _String_A { set { string_A = value; } get { return string_A; } }
        public string _String_B { set { string_B = value; } get { return string_B; } }
        public string _String_C { set { string_C = value; } get { return string_C; } }
        public string _String_D { set { string_D = value; } get { return string_D; } }
        public string _String_E { set { string_E = value; } get { return string_E; } }
        public string _String_F { set { string_F = value; } get { return string_F; } }
        public string _String_G { set { string_G = value; } get { return string_G; } }
        public string _String_H { set { string_H = value; } get { return string_H; } }
        public string _String_I { set { string_I = value; } get { return string_I; } }
        public string _String_J { set { string_J = value; } get { return string_J; } }
        public string _String_K { set { string_K = value; } get { return string_K; } }
        public string _String_L { set { string_L = value; } get { return string_L; } }
        public string _String_M { set { string_M = value; } get { return string_M; } }
        public string _String_N { set { string_N = value; } get { return string_N; } }
        public string _String_O { set { string_O = value; } get { return string_O; } }
        public string _String_P { set { string_P = value; } get { return string_P; } }
        public string _String_Q { set { string_Q = value; } get { return string_Q; } }
        public string _String_R { set { string_R = value; } get { return string_R; } }
        public string _String_S { set { string_S = value; } get { return string_S; } }
        public string _String_T { set { string_T = value; } get { return string_T; } }
        public string _String_U { set { string_U = value; } get { return string_U; } }
        public string _String_V { set { string_V = value; } get { return string_V; } }
        public string _String_W { set { string_W = value; } get { return string_W; } }
        public string _String_X { set { string_X = value; } get { return string_X; } }
        public string _String_Y { set { string_Y = value; } get { return string_Y; } }
        public string _String_Z { set { string_Z = value; } get { return string_Z; } }
        public string _String_ZA { set { string_ZA = value; } get { return string_ZA; } }
        public string _String_ZB { set { string_ZB = value; } get { return string_ZB; } }
        public string _String_ZC { set { string_ZC = value; } get { return string_ZC; } }
        public string _String_ZD { set { string_ZD = value; } get { return string_ZD; } }
        public string _String_ZE { set { string_ZE = value; } get { return string_ZE; } }
        public string _String_ZF { set { string_ZF = value; } get { return string_ZF; } }
        public string _String_ZG { set { string_ZG = value; } get { return string_ZG; } }
        public string _String_ZH { set { string_ZH = value; } get { return string_ZH; } }
        public string _String_ZI { set { string_ZI = value; } get { return string_ZI; } }
        public string _String_ZJ { set { string_ZJ = value; } get { return string_ZJ; } }
        public string _String_ZK { set { string_ZK = value; } get { return string_ZK; } }
        public string _String_ZL { set { string_ZL = value; } get { return string_ZL; } }
        public string _String_ZM { set { string_ZM = value; } get { return string_ZM; } }
        public string _String_ZN { set { string_ZN = value; } get { return string_ZN; } }
        public string _String_ZO { set { string_ZO = value; } get { return string_ZO; } }
        public string _String_ZP { set { string_ZP = value; } get { return string_ZP; } }
        public string _String_ZQ { set { string_ZQ = value; } get { return string_ZQ; } }
        public string _String_ZR { set { string_ZR = value; } get { return string_ZR; } }
        public string _String_ZS { set { string_ZS = value; } get { return string_ZS; } }
        public string _String_ZT { set { string_ZT = value; } get { return string_ZT; } }
        public string _String_ZU { set { string_ZU = value; } get { return string_ZU; } }
        public string _String_ZV { set { string_ZV = value; } get { return string_ZV; } }
        public string _String_ZW { set { string_ZW = value; } get { return string_ZW; } }
        public string _String_ZX { set { string_ZX = value; } get { return string_ZX; } }
        public string _String_ZY { set { string_ZY = value; } get { return string_ZY; } }
        public string _String_ZZ { set { string_ZZ = value; } get { return string_ZZ; } }


        /// <summary>
        /// DateTime is a value type, so each slot holds its own copy and writing one never changes
        /// another. Its default, seen only on instances built with the bare constructor, is
        /// DateTime.MinValue, which differs from the factory's starting value.
        /// </summary>
        DateTime date_A;
        DateTime date_B;
        DateTime date_C;
        DateTime date_D;
        DateTime date_E;
        DateTime date_F;
        DateTime date_G;
        DateTime date_H;
        DateTime date_I;
        DateTime date_J;
        DateTime date_K;
        DateTime date_L;
        DateTime date_M;
        DateTime date_N;
        DateTime date_O;
        DateTime date_P;
        DateTime date_Q;
        DateTime date_R;
        DateTime date_S;
        DateTime date_T;
        DateTime date_U;
        DateTime date_V;
        DateTime date_W;
        DateTime date_X;
        DateTime date_Y;
        DateTime date_Z;
        /// <summary>
        /// Date slots ZA through ZZ behave exactly like A through Z. The suffix carries no meaning
        /// in code, and no member reads one date slot to set another.
        /// </summary>
        DateTime date_ZA;
        DateTime date_ZB;
        DateTime date_ZC;
        DateTime date_ZD;
        DateTime date_ZE;
        DateTime date_ZF;
        DateTime date_ZG;
        DateTime date_ZH;
        DateTime date_ZI;
        DateTime date_ZJ;
        DateTime date_ZK;
        DateTime date_ZL;
        DateTime date_ZM;
        DateTime date_ZN;
        DateTime date_ZO;
        DateTime date_ZP;
        DateTime date_ZQ;
        DateTime date_ZR;
        DateTime date_ZS;
        DateTime date_ZT;
        DateTime date_ZU;
        DateTime date_ZV;
        DateTime date_ZW;
        DateTime date_ZX;
        DateTime date_ZY;
        DateTime date_ZZ;


        /// <summary>
        /// Date setters take any DateTime and keep its Kind as well as its ticks. The factory's
        /// starting value has Kind Unspecified. DateTime equality compares ticks and ignores Kind,
        /// so comparing that value with a Local or Utc value of the same ticks reports them equal.
        /// </summary>
        public DateTime _Date_A { set { date_A = value; } get { return date_A; } }
        public DateTime _Date_B { set { date_B = value; } get { return date_B; } }
        public DateTime _Date_C { set { date_C = value; } get { return date_C; } }
        public DateTime _Date_D { set { date_D = value; } get { return date_D; } }
        public DateTime _Date_E { set { date_E = value; } get { return date_E; } }
        public DateTime _Date_F { set { date_F = value; } get { return date_F; } }
        public DateTime _Date_G { set { date_G = value; } get { return date_G; } }
        public DateTime _Date_H { set { date_H = value; } get { return date_H; } }
        public DateTime _Date_I { set { date_I = value; } get { return date_I; } }
        public DateTime _Date_J { set { date_J = value; } get { return date_J; } }
        public DateTime _Date_K { set { date_K = value; } get { return date_K; } }
        public DateTime _Date_L { set { date_L = value; } get { return date_L; } }
        public DateTime _Date_M { set { date_M = value; } get { return date_M; } }
        public DateTime _Date_N { set { date_N = value; } get { return date_N; } }
        public DateTime _Date_O { set { date_O = value; } get { return date_O; } }
        public DateTime _Date_P { set { date_P = value; } get { return date_P; } }
        public DateTime _Date_Q { set { date_Q = value; } get { return date_Q; } }
        public DateTime _Date_R { set { date_R = value; } get { return date_R; } }
        public DateTime _Date_S { set { date_S = value; } get { return date_S; } }
        public DateTime _Date_T { set { date_T = value; } get { return date_T; } }
        public DateTime _Date_U { set { date_U = value; } get { return date_U; } }
        public DateTime _Date_V { set { date_V = value; } get { return date_V; } }
        public DateTime _Date_W { set { date_W = value; } get { return date_W; } }
        public DateTime _Date_X { set { date_X = value; } get { return date_X; } }
        public DateTime _Date_Y { set { date_Y = value; } get { return date_Y; } }
        public DateTime _Date_Z { set { date_Z = value; } get { return date_Z; } }
        public DateTime _Date_ZA { set { date_ZA = value; } get { return date_ZA; } }
        public DateTime _Date_ZB { set { date_ZB = value; } get { return date_ZB; } }
        public DateTime _Date_ZC { set { date_ZC = value; } get { return date_ZC; } }
        public DateTime _Date_ZD { set { date_ZD = value; } get { return date_ZD; } }
        public DateTime _Date_ZE { set { date_ZE = value; } get { return date_ZE; } }
        public DateTime _Date_ZF { set { date_ZF = value; } get { return date_ZF; } }
        public DateTime _Date_ZG { set { date_ZG = value; } get { return date_ZG; } }
        public DateTime _Date_ZH { set { date_ZH = value; } get { return date_ZH; } }
        public DateTime _Date_ZI { set { date_ZI = value; } get { return date_ZI; } }
        public DateTime _Date_ZJ { set { date_ZJ = value; } get { return date_ZJ; } }
        public DateTime _Date_ZK { set { date_ZK = value; } get { return date_ZK; } }
        public DateTime _Date_ZL { set { date_ZL = value; } get { return date_ZL; } }
        public DateTime _Date_ZM { set { date_ZM = value; } get { return date_ZM; } }
        public DateTime _Date_ZN { set { date_ZN = value; } get { return date_ZN; } }
        public DateTime _Date_ZO { set { date_ZO = value; } get { return date_ZO; } }
        public DateTime _Date_ZP { set { date_ZP = value; } get { return date_ZP; } }
        public DateTime _Date_ZQ { set { date_ZQ = value; } get { return date_ZQ; } }
        public DateTime _Date_ZR { set { date_ZR = value; } get { return date_ZR; } }
        public DateTime _Date_ZS { set { date_ZS = value; } get { return date_ZS; } }
        public DateTime _Date_ZT { set { date_ZT = value; } get { return date_ZT; } }
        public DateTime _Date_ZU { set { date_ZU = value; } get { return date_ZU; } }
        public DateTime _Date_ZV { set { date_ZV = value; } get { return date_ZV; } }
        public DateTime _Date_ZW { set { date_ZW = value; } get { return date_ZW; } }
        public DateTime _Date_ZX { set { date_ZX = value; } get { return date_ZX; } }
        public DateTime _Date_ZY { set { date_ZY = value; } get { return date_ZY; } }
        public DateTime _Date_ZZ { set { date_ZZ = value; } get { return date_ZZ; } }

        #endregion
        /// <summary>
        /// Builds a new instance and writes a starting value into all 208 slots through their
        /// properties: 0 for ints and decimals, the empty string for strings, and one DateTime
        /// built from (1900,1,1) for dates. Each call returns a fresh object. Nothing here clears
        /// an existing instance, so a clean set comes only from another call.
        /// </summary>
        public static TableReportWorkingSet _InitializeTableReportWorkingSet()
        {
            // The local has the same name as the class. Member access on it below still reaches
            // the instance properties, because C# resolves a simple name that is both a type and a
            // variable of that type to whichever the member needs. Renaming the local means
            // changing every line in the method.
            TableReportWorkingSet TableReportWorkingSet = new TableReportWorkingSet();

            // The chain runs right to left, so _Integer_ZZ is set first and the writes go ZZ, ZY
            // and so on back to A. The value of each assignment is the value assigned, not a fresh
            // getter read. Every setter therefore runs once with 0, and no getter is called. A
            // constructor-built instance already holds 0 here, so this group matches it.
            TableReportWorkingSet._Integer_A = TableReportWorkingSet._Integer_B =
            TableReportWorkingSet._Integer_C = TableReportWorkingSet._Integer_D =
            TableReportWorkingSet._Integer_E = TableReportWorkingSet._Integer_F =
            TableReportWorkingSet._Integer_G = TableReportWorkingSet._Integer_H =
            TableReportWorkingSet._Integer_I = TableReportWorkingSet._Integer_J =
            TableReportWorkingSet._Integer_K = TableReportWorkingSet._Integer_L =
            TableReportWorkingSet._Integer_M = TableReportWorkingSet._Integer_N =
            TableReportWorkingSet._Integer_O = TableReportWorkingSet._Integer_P =
            TableReportWorkingSet._Integer_Q = TableReportWorkingSet._Integer_R =
            TableReportWorkingSet._Integer_S = TableReportWorkingSet._Integer_T =
            TableReportWorkingSet._Integer_U = TableReportWorkingSet._Integer_V =
            TableReportWorkingSet._Integer_W = TableReportWorkingSet._Integer_X =
            TableReportWorkingSet._Integer_Y = TableReportWorkingSet._Integer_Z =
            TableReportWorkingSet._Integer_ZA = TableReportWorkingSet._Integer_ZB =
            TableReportWorkingSet._Integer_ZC = TableReportWorkingSet._Integer_ZD =
            TableReportWorkingSet._Integer_ZE = TableReportWorkingSet._Integer_ZF =
            TableReportWorkingSet._Integer_ZG = TableReportWorkingSet._Integer_ZH =
            TableReportWorkingSet._Integer_ZI = TableReportWorkingSet._Integer_ZJ =
            TableReportWorkingSet._Integer_ZK = TableReportWorkingSet._Integer_ZL =
            TableReportWorkingSet._Integer_ZM = TableReportWorkingSet._Integer_ZN =
            TableReportWorkingSet._Integer_ZO = TableReportWorkingSet._Integer_ZP =
            TableReportWorkingSet._Integer_ZQ = TableReportWorkingSet._Integer_ZR =
            TableReportWorkingSet._Integer_ZS = TableReportWorkingSet._Integer_ZT =
            TableReportWorkingSet._Integer_ZU = TableReportWorkingSet._Integer_ZV =
            TableReportWorkingSet._Integer_ZW = TableReportWorkingSet._Integer_ZX =
            TableReportWorkingSet._Integer_ZY = TableReportWorkingSet._Integer_ZZ = 0;

            // The int literal 0 is converted once to decimal zero at the innermost assignment,
            // _Decimal_ZZ, and that decimal value passes outward through the chain. The result
            // equals the constructor's default, so a slot reads 0m with scale 0 either way.
            TableReportWorkingSet._Decimal_A = TableReportWorkingSet._Decimal_B =
            TableReportWorkingSet._Decimal_C = TableReportWorkingSet._Decimal_D =
            TableReportWorkingSet._Decimal_E = TableReportWorkingSet._Decimal_F =
            TableReportWorkingSet._Decimal_G = TableReportWorkingSet._Decimal_H =
            TableReportWorkingSet._Decimal_I = TableReportWorkingSet._Decimal_J =
            TableReportWorkingSet._Decimal_K = TableReportWorkingSet._Decimal_L =
            TableReportWorkingSet._Decimal_M = TableReportWorkingSet._Decimal_N =
            TableReportWorkingSet._Decimal_O = TableReportWorkingSet._Decimal_P =
            TableReportWorkingSet._Decimal_Q = TableReportWorkingSet._Decimal_R =
            TableReportWorkingSet._Decimal_S = TableReportWorkingSet._Decimal_T =
            TableReportWorkingSet._Decimal_U = TableReportWorkingSet._Decimal_V =
            TableReportWorkingSet._Decimal_W = TableReportWorkingSet._Decimal_X =
            TableReportWorkingSet._Decimal_Y = TableReportWorkingSet._Decimal_Z =
            TableReportWorkingSet._Decimal_ZA = TableReportWorkingSet._Decimal_ZB =
            TableReportWorkingSet._Decimal_ZC = TableReportWorkingSet._Decimal_ZD =
            TableReportWorkingSet._Decimal_ZE = TableReportWorkingSet._Decimal_ZF =
            TableReportWorkingSet._Decimal_ZG = TableReportWorkingSet._Decimal_ZH =
            TableReportWorkingSet._Decimal_ZI = TableReportWorkingSet._Decimal_ZJ =
            TableReportWorkingSet._Decimal_ZK = TableReportWorkingSet._Decimal_ZL =
            TableReportWorkingSet._Decimal_ZM = TableReportWorkingSet._Decimal_ZN =
            TableReportWorkingSet._Decimal_ZO = TableReportWorkingSet._Decimal_ZP =
            TableReportWorkingSet._Decimal_ZQ = TableReportWorkingSet._Decimal_ZR =
            TableReportWorkingSet._Decimal_ZS = TableReportWorkingSet._Decimal_ZT =
            TableReportWorkingSet._Decimal_ZU = TableReportWorkingSet._Decimal_ZV =
            TableReportWorkingSet._Decimal_ZW = TableReportWorkingSet._Decimal_ZX =
            TableReportWorkingSet._Decimal_ZY = TableReportWorkingSet._Decimal_ZZ = 0;

            // Every string slot ends up referencing the same empty-string instance. This step is
            // what makes a factory-built set differ from a constructor-built one. For example,
            // _String_K.Length returns 0 here but throws NullReferenceException on an instance
            // from the bare constructor.
            TableReportWorkingSet._String_A = TableReportWorkingSet._String_B =
            TableReportWorkingSet._String_C = TableReportWorkingSet._String_D =
            TableReportWorkingSet._String_E = TableReportWorkingSet._String_F =
            TableReportWorkingSet._String_G = TableReportWorkingSet._String_H =
            TableReportWorkingSet._String_I = TableReportWorkingSet._String_J =
            TableReportWorkingSet._String_K = TableReportWorkingSet._String_L =
            TableReportWorkingSet._String_M = TableReportWorkingSet._String_N =
            TableReportWorkingSet._String_O = TableReportWorkingSet._String_P =
            TableReportWorkingSet._String_Q = TableReportWorkingSet._String_R =
            TableReportWorkingSet._String_S = TableReportWorkingSet._String_T =
            TableReportWorkingSet._String_U = TableReportWorkingSet._String_V =
            TableReportWorkingSet._String_W = TableReportWorkingSet._String_X =
            TableReportWorkingSet._String_Y = TableReportWorkingSet._String_Z =
            TableReportWorkingSet._String_ZA = TableReportWorkingSet._String_ZB =
            TableReportWorkingSet._String_ZC = TableReportWorkingSet._String_ZD =
            TableReportWorkingSet._String_ZE = TableReportWorkingSet._String_ZF =
            TableReportWorkingSet._String_ZG = TableReportWorkingSet._String_ZH =
            TableReportWorkingSet._String_ZI = TableReportWorkingSet._String_ZJ =
            TableReportWorkingSet._String_ZK = TableReportWorkingSet._String_ZL =
            TableReportWorkingSet._String_ZM = TableReportWorkingSet._String_ZN =
            TableReportWorkingSet._String_ZO = TableReportWorkingSet._String_ZP =
            TableReportWorkingSet._String_ZQ = TableReportWorkingSet._String_ZR =
            TableReportWorkingSet._String_ZS = TableReportWorkingSet._String_ZT =
            TableReportWorkingSet._String_ZU = TableReportWorkingSet._String_ZV =
            TableReportWorkingSet._String_ZW = TableReportWorkingSet._String_ZX =
            TableReportWorkingSet._String_ZY = TableReportWorkingSet._String_ZZ = "";

            // new DateTime(1900,1,1) is evaluated once, and the struct value is copied into all 52
            // slots from ZZ back to A. It is at midnight with Kind Unspecified and does not equal
            // DateTime.MinValue. A check against default(DateTime) therefore cannot tell an
            // untouched slot on a factory-built instance; comparing with this same constructed
            // value does.
            TableReportWorkingSet._Date_A = TableReportWorkingSet._Date_B =
            TableReportWorkingSet._Date_C = TableReportWorkingSet._Date_D =
            TableReportWorkingSet._Date_E = TableReportWorkingSet._Date_F =
            TableReportWorkingSet._Date_G = TableReportWorkingSet._Date_H =
            TableReportWorkingSet._Date_I = TableReportWorkingSet._Date_J =
            TableReportWorkingSet._Date_K = TableReportWorkingSet._Date_L =
            TableReportWorkingSet._Date_M = TableReportWorkingSet._Date_N =
            TableReportWorkingSet._Date_O = TableReportWorkingSet._Date_P =
            TableReportWorkingSet._Date_Q = TableReportWorkingSet._Date_R =
            TableReportWorkingSet._Date_S = TableReportWorkingSet._Date_T =
            TableReportWorkingSet._Date_U = TableReportWorkingSet._Date_V =
            TableReportWorkingSet._Date_W = TableReportWorkingSet._Date_X =
            TableReportWorkingSet._Date_Y = TableReportWorkingSet._Date_Z =
            TableReportWorkingSet._Date_ZA = TableReportWorkingSet._Date_ZB =
            TableReportWorkingSet._Date_ZC = TableReportWorkingSet._Date_ZD =
            TableReportWorkingSet._Date_ZE = TableReportWorkingSet._Date_ZF =
            TableReportWorkingSet._Date_ZG = TableReportWorkingSet._Date_ZH =
            TableReportWorkingSet._Date_ZI = TableReportWorkingSet._Date_ZJ =
            TableReportWorkingSet._Date_ZK = TableReportWorkingSet._Date_ZL =
            TableReportWorkingSet._Date_ZM = TableReportWorkingSet._Date_ZN =
            TableReportWorkingSet._Date_ZO = TableReportWorkingSet._Date_ZP =
            TableReportWorkingSet._Date_ZQ = TableReportWorkingSet._Date_ZR =
            TableReportWorkingSet._Date_ZS = TableReportWorkingSet._Date_ZT =
            TableReportWorkingSet._Date_ZU = TableReportWorkingSet._Date_ZV =
            TableReportWorkingSet._Date_ZW = TableReportWorkingSet._Date_ZX =
            TableReportWorkingSet._Date_ZY = TableReportWorkingSet._Date_ZZ = new DateTime(1900,1,1);

            // Returns the filled instance to the caller. The class keeps no static reference or
            // cache, so each call hands out an independent object whose slots change only through
            // its own properties.
            return TableReportWorkingSet;
        }
    }
}
