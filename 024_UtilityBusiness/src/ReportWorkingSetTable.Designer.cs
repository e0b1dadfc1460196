namespace Utility.Business
{
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ReportWorkingSetTable : global::System.Data.DataSet
    {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class WorkingSetDataTable : global::System.Data.TypedTableBase<WorkingSetRow>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public WorkingSetRow AddWorkingSetRow(int integer_A, int integer_B, int integer_C, int integer_D, int integer_E, int integer_F, int integer_G, int integer_H, int integer_I, int integer_J, int integer_K, int integer_L, int integer_M, int integer_N, int integer_O, int integer_P, int integer_Q, int integer_R, int integer_S, int integer_T, int integer_U, int integer_V, int integer_W, int integer_X, int integer_Y, int integer_Z, int integer_ZA, int integer_ZB, int integer_ZC, int integer_ZD, int integer_ZE, int integer_ZF, int integer_ZG, int integer_ZH, int integer_ZI, int integer_ZJ, int integer_ZK, int integer_ZL, int integer_ZM, int integer_ZN, int integer_ZO, int integer_ZP, int integer_ZQ, int integer_ZR, int integer_ZS, int integer_ZT, int integer_ZU, int integer_ZV, int integer_ZW, int integer_ZX, int integer_ZY, decimal decimal_A, int integer_ZZ, decimal decimal_B, decimal decimal_C, decimal decimal_D, decimal decimal_E, decimal decimal_F, decimal decimal_G, decimal decimal_H, decimal decimal_I, decimal decimal_J, decimal decimal_K, decimal decimal_L, decimal decimal_M, decimal decimal_N, decimal decimal_O, decimal decimal_P, decimal decimal_Q, decimal decimal_R, decimal decimal_S, decimal decimal_T, decimal decimal_U, decimal decimal_V, decimal decimal_W, decimal decimal_X, decimal decimal_Y, decimal decimal_Z, decimal decimal_ZA, decimal decimal_ZB, decimal decimal_ZC, decimal decimal_ZD, decimal decimal_ZE, decimal decimal_ZF, decimal decimal_ZG, decimal decimal_ZH, decimal decimal_ZI, decimal decimal_ZJ, decimal decimal_ZK, decimal decimal_ZL, decimal decimal_ZM, decimal decimal_ZN, decimal decimal_ZO, decimal decimal_ZP, decimal decimal_ZQ, decimal decimal_ZR, decimal decimal_ZS, decimal decimal_ZT, decimal decimal_ZU, decimal decimal_ZV, decimal decimal_ZW, decimal decimal_ZX, decimal decimal_ZY, decimal decimal_ZZ, System.DateTime date_A, System.DateTime date_B, System.DateTime date_C, System.DateTime date_D, System.DateTime date_E, System.DateTime date_F, System.DateTime date_G, System.DateTime date_H, System.DateTime date_I, System.DateTime date_J, System.DateTime date_K, System.DateTime date_L, System.DateTime date_M, System.DateTime date_N, System.DateTime date_O, System.DateTime date_P, System.DateTime date_Q, System.DateTime date_R, System.DateTime date_S, System.DateTime date_T, System.DateTime date_U, System.DateTime date_V, System.DateTime date_W, System.DateTime date_X, System.DateTime date_Y, System.DateTime date_Z, System.DateTime date_ZA, System.DateTime date_ZB, System.DateTime date_ZC, System.DateTime date_ZD, System.DateTime date_ZE, System.DateTime date_ZF, System.DateTime date_ZG, System.DateTime date_ZH, System.DateTime date_ZI, System.DateTime date_ZJ, System.DateTime date_ZK, System.DateTime date_ZL, System.DateTime date_ZM, System.DateTime date_ZN, System.DateTime date_ZO, System.DateTime date_ZP, System.DateTime date_ZQ, System.DateTime date_ZR, System.DateTime date_ZS, System.DateTime date_ZT, System.DateTime date_ZU, System.DateTime date_ZV, System.DateTime date_ZW, System.DateTime date_ZX, System.DateTime date_ZY, System.DateTime date_ZZ, string string_A, string string_B, string string_C, string string_D, string string_E, string string_F, string string_G, string string_H, string string_I, string string_J, string string_K, string string_L, string string_M, string string_N, string string_O, string string_P, string string_Q, string string_R, string string_S, string string_T, string string_U, string string_V, string string_W, string string_X, string string_Y, string string_Z, string string_ZA, string string_ZB, string string_ZC, string string_ZD, string string_ZE, string string_ZF, string string_ZG, string string_ZH, string string_ZI, string string_ZJ, string string_ZK, string string_ZL, string string_ZM, string string_ZN, string string_ZO, string string_ZP, string string_ZQ, string string_ZR, string string_ZS, string string_ZT, string string_ZU, string string_ZV, string string_ZW, string string_ZX, string string_ZY, string string_ZZ)
            {
                WorkingSetRow rowWorkingSetRow = ((WorkingSetRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        integer_A,
                        integer_B,
                        integer_C,
                        integer_D,
                        integer_E,
                        integer_F,
                        integer_G,
                        integer_H,
                        integer_I,
                        integer_J,
                        integer_K,
                        integer_L,
                        integer_M,
                        integer_N,
                        integer_O,
                        integer_P,
                        integer_Q,
                        integer_R,
                        integer_S,
                        integer_T,
                        integer_U,
                        integer_V,
                        integer_W,
                        integer_X,
                        integer_Y,
                        integer_Z,
                        integer_ZA,
                        integer_ZB,
                        integer_ZC,
                        integer_ZD,
                        integer_ZE,
                        integer_ZF,
                        integer_ZG,
                        integer_ZH,
                        integer_ZI,
                        integer_ZJ,
                        integer_ZK,
                        integer_ZL,
                        integer_ZM,
                        integer_ZN,
                        integer_ZO,
                        integer_ZP,
                        integer_ZQ,
                        integer_ZR,
                        integer_ZS,
                        integer_ZT,
                        integer_ZU,
                        integer_ZV,
                        integer_ZW,
                        integer_ZX,
                        integer_ZY,
                        decimal_A,
                        integer_ZZ,
                        decimal_B,
                        decimal_C,
                        decimal_D,
                        decimal_E,
                        decimal_F,
                        decimal_G,
                        decimal_H,
                        decimal_I,
                        decimal_J,
                        decimal_K,
                        decimal_L,
                        decimal_M,
                        decimal_N,
                        decimal_O,
                        decimal_P,
                        decimal_Q,
                        decimal_R,
                        decimal_S,
                        decimal_T,
                        decimal_U,
                        decimal_V,
                        decimal_W,
                        decimal_X,
                        decimal_Y,
                        decimal_Z,
                        decimal_ZA,
                        decimal_ZB,
                        decimal_ZC,
                        decimal_ZD,
                        decimal_ZE,
                        decimal_ZF,
                        decimal_ZG,
                        decimal_ZH,
                        decimal_ZI,
                        decimal_ZJ,
                        decimal_ZK,
                        decimal_ZL,
                        decimal_ZM,
                        decimal_ZN,
                        decimal_ZO,
                        decimal_ZP,
                        decimal_ZQ,
                        decimal_ZR,
                        decimal_ZS,
                        decimal_ZT,
                        decimal_ZU,
                        decimal_ZV,
                        decimal_ZW,
                        decimal_ZX,
                        decimal_ZY,
                        decimal_ZZ,
                        date_A,
                        date_B,
                        date_C,
                        date_D,
                        date_E,
                        date_F,
                        date_G,
                        date_H,
                        date_I,
                        date_J,
                        date_K,
                        date_L,
                        date_M,
                        date_N,
                        date_O,
                        date_P,
                        date_Q,
                        date_R,
                        date_S,
                        date_T,
                        date_U,
                        date_V,
                        date_W,
                        date_X,
                        date_Y,
                        date_Z,
                        date_ZA,
                        date_ZB,
                        date_ZC,
                        date_ZD,
                        date_ZE,
                        date_ZF,
                        date_ZG,
                        date_ZH,
                        date_ZI,
                        date_ZJ,
                        date_ZK,
                        date_ZL,
                        date_ZM,
                        date_ZN,
                        date_ZO,
                        date_ZP,
                        date_ZQ,
                        date_ZR,
                        date_ZS,
                        date_ZT,
                        date_ZU,
                        date_ZV,
                        date_ZW,
                        date_ZX,
                        date_ZY,
                        date_ZZ,
                        string_A,
                        string_B,
                        string_C,
                        string_D,
                        string_E,
                        string_F,
                        string_G,
                        string_H,
                        string_I,
                        string_J,
                        string_K,
                        string_L,
                        string_M,
                        string_N,
                        string_O,
                        string_P,
                        string_Q,
                        string_R,
                        string_S,
                        string_T,
                        string_U,
                        string_V,
                        string_W,
                        string_X,
                        string_Y,
                        string_Z,
                        string_ZA,
                        string_ZB,
                        string_ZC,
                        string_ZD,
                        string_ZE,
                        string_ZF,
                        string_ZG,
                        string_ZH,
                        string_ZI,
                        string_ZJ,
                        string_ZK,
                        string_ZL,
                        string_ZM,
                        string_ZN,
                        string_ZO,
                        string_ZP,
                        string_ZQ,
                        string_ZR,
                        string_ZS,
                        string_ZT,
                        string_ZU,
                        string_ZV,
                        string_ZW,
                        string_ZX,
                        string_ZY,
                        string_ZZ};
                rowWorkingSetRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowWorkingSetRow);
                return rowWorkingSetRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public WorkingSetRow FindBystring_A(string string_A)
            {
                return ((WorkingSetRow)(this.Rows.Find(new object[] {
                            string_A})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone()
            {
                WorkingSetDataTable cln = ((WorkingSetDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance()
            {
                return new WorkingSetDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars()
            {
                this.columninteger_A = base.Columns["integer_A"];
                this.columninteger_B = base.Columns["integer_B"];
                this.columninteger_C = base.Columns["integer_C"];
                this.columninteger_D = base.Columns["integer_D"];
                this.columninteger_E = base.Columns["integer_E"];
                this.columninteger_F = base.Columns["integer_F"];
                this.columninteger_G = base.Columns["integer_G"];
                this.columninteger_H = base.Columns["integer_H"];
                this.columninteger_I = base.Columns["integer_I"];
                this.columninteger_J = base.Columns["integer_J"];
                this.columninteger_K = base.Columns["integer_K"];
                this.columninteger_L = base.Columns["integer_L"];
                this.columninteger_M = base.Columns["integer_M"];
                this.columninteger_N = base.Columns["integer_N"];
                this.columninteger_O = base.Columns["integer_O"];
                this.columninteger_P = base.Columns["integer_P"];
                this.columninteger_Q = base.Columns["integer_Q"];
                this.columninteger_R = base.Columns["integer_R"];
                this.columninteger_S = base.Columns["integer_S"];
                this.columninteger_T = base.Columns["integer_T"];
                this.columninteger_U = base.Columns["integer_U"];
                this.columninteger_V = base.Columns["integer_V"];
                this.columninteger_W = base.Columns["integer_W"];
                this.columninteger_X = base.Columns["integer_X"];
                this.columninteger_Y = base.Columns["integer_Y"];
                this.columninteger_Z = base.Columns["integer_Z"];
                this.columninteger_ZA = base.Columns["integer_ZA"];
                this.columninteger_ZB = base.Columns["integer_ZB"];
                this.columninteger_ZC = base.Columns["integer_ZC"];
                this.columninteger_ZD = base.Columns["integer_ZD"];
                this.columninteger_ZE = base.Columns["integer_ZE"];
                this.columninteger_ZF = base.Columns["integer_ZF"];
                this.columninteger_ZG = base.Columns["integer_ZG"];
                this.columninteger_ZH = base.Columns["integer_ZH"];
                this.columninteger_ZI = base.Columns["integer_ZI"];
                this.columninteger_ZJ = base.Columns["integer_ZJ"];
                this.columninteger_ZK = base.Columns["integer_ZK"];
                this.columninteger_ZL = base.Columns["integer_ZL"];
                this.columninteger_ZM = base.Columns["integer_ZM"];
                this.columninteger_ZN = base.Columns["integer_ZN"];
                this.columninteger_ZO = base.Columns["integer_ZO"];
                this.columninteger_ZP = base.Columns["integer_ZP"];
                this.columninteger_ZQ = base.Columns["integer_ZQ"];
                this.columninteger_ZR = base.Columns["integer_ZR"];
                this.columninteger_ZS = base.Columns["integer_ZS"];
                this.columninteger_ZT = base.Columns["integer_ZT"];
                this.columninteger_ZU = base.Columns["integer_ZU"];
                this.columninteger_ZV = base.Columns["integer_ZV"];
                this.columninteger_ZW = base.Columns["integer_ZW"];
                this.columninteger_ZX = base.Columns["integer_ZX"];
                this.columninteger_ZY = base.Columns["integer_ZY"];
                this.columndecimal_A = base.Columns["decimal_A"];
                this.columninteger_ZZ = base.Columns["integer_ZZ"];
                this.columndecimal_B = base.Columns["decimal_B"];
                this.columndecimal_C = base.Columns["decimal_C"];
                this.columndecimal_D = base.Columns["decimal_D"];
                this.columndecimal_E = base.Columns["decimal_E"];
                this.columndecimal_F = base.Columns["decimal_F"];
                this.columndecimal_G = base.Columns["decimal_G"];
                this.columndecimal_H = base.Columns["decimal_H"];
                this.columndecimal_I = base.Columns["decimal_I"];
                this.columndecimal_J = base.Columns["decimal_J"];
                this.columndecimal_K = base.Columns["decimal_K"];
                this.columndecimal_L = base.Columns["decimal_L"];
                this.columndecimal_M = base.Columns["decimal_M"];
                this.columndecimal_N = base.Columns["decimal_N"];
                this.columndecimal_O = base.Columns["decimal_O"];
                this.columndecimal_P = base.Columns["decimal_P"];
                this.columndecimal_Q = base.Columns["decimal_Q"];
                this.columndecimal_R = base.Columns["decimal_R"];
                this.columndecimal_S = base.Columns["decimal_S"];
                this.columndecimal_T = base.Columns["decimal_T"];
                this.columndecimal_U = base.Columns["decimal_U"];
                this.columndecimal_V = base.Columns["decimal_V"];
                this.columndecimal_W = base.Columns["decimal_W"];
                this.columndecimal_X = base.Columns["decimal_X"];
                this.columndecimal_Y = base.Columns["decimal_Y"];
                this.columndecimal_Z = base.Columns["decimal_Z"];
                this.columndecimal_ZA = base.Columns["decimal_ZA"];
                this.columndecimal_ZB = base.Columns["decimal_ZB"];
                this.columndecimal_ZC = base.Columns["decimal_ZC"];
                this.columndecimal_ZD = base.Columns["decimal_ZD"];
                this.columndecimal_ZE = base.Columns["decimal_ZE"];
                this.columndecimal_ZF = base.Columns["decimal_ZF"];
                this.columndecimal_ZG = base.Columns["decimal_ZG"];
                this.columndecimal_ZH = base.Columns["decimal_ZH"];
                this.columndecimal_ZI = base.Columns["decimal_ZI"];
                this.columndecimal_ZJ = base.Columns["decimal_ZJ"];
                this.columndecimal_ZK = base.Columns["decimal_ZK"];
                this.columndecimal_ZL = base.Columns["decimal_ZL"];
                this.columndecimal_ZM = base.Columns["decimal_ZM"];
                this.columndecimal_ZN = base.Columns["decimal_ZN"];
                this.columndecimal_ZO = base.Columns["decimal_ZO"];
                this.columndecimal_ZP = base.Columns["decimal_ZP"];
                this.columndecimal_ZQ = base.Columns["decimal_ZQ"];
                this.columndecimal_ZR = base.Columns["decimal_ZR"];
                this.columndecimal_ZS = base.Columns["decimal_ZS"];
                this.columndecimal_ZT = base.Columns["decimal_ZT"];
                this.columndecimal_ZU = base.Columns["decimal_ZU"];
                this.columndecimal_ZV = base.Columns["decimal_ZV"];
                this.columndecimal_ZW = base.Columns["decimal_ZW"];
                this.columndecimal_ZX = base.Columns["decimal_ZX"];
                this.columndecimal_ZY = base.Columns["decimal_ZY"];
                this.columndecimal_ZZ = base.Columns["decimal_ZZ"];
                this.columndate_A = base.Columns["date_A"];
                this.columndate_B = base.Columns["date_B"];
                this.columndate_C = base.Columns["date_C"];
                this.columndate_D = base.Columns["date_D"];
                this.columndate_E = base.Columns["date_E"];
                this.columndate_F = base.Columns["date_F"];
                this.columndate_G = base.Columns["date_G"];
                this.columndate_H = base.Columns["date_H"];
                this.columndate_I = base.Columns["date_I"];
                this.columndate_J = base.Columns["date_J"];
                this.columndate_K = base.Columns["date_K"];
                this.columndate_L = base.Columns["date_L"];
                this.columndate_M = base.Columns["date_M"];
                this.columndate_N = base.Columns["date_N"];
                this.columndate_O = base.Columns["date_O"];
                this.columndate_P = base.Columns["date_P"];
                this.columndate_Q = base.Columns["date_Q"];
                this.columndate_R = base.Columns["date_R"];
                this.columndate_S = base.Columns["date_S"];
                this.columndate_T = base.Columns["date_T"];
                this.columndate_U = base.Columns["date_U"];
                this.columndate_V = base.Columns["date_V"];
                this.columndate_W = base.Columns["date_W"];
                this.columndate_X = base.Columns["date_X"];
                this.columndate_Y = base.Columns["date_Y"];
                this.columndate_Z = base.Columns["date_Z"];
                this.columndate_ZA = base.Columns["date_ZA"];
                this.columndate_ZB = base.Columns["date_ZB"];
                this.columndate_ZC = base.Columns["date_ZC"];
                this.columndate_ZD = base.Columns["date_ZD"];
                this.columndate_ZE = base.Columns["date_ZE"];
                this.columndate_ZF = base.Columns["date_ZF"];
                this.columndate_ZG = base.Columns["date_ZG"];
                this.columndate_ZH = base.Columns["date_ZH"];
                this.columndate_ZI = base.Columns["date_ZI"];
                this.columndate_ZJ = base.Columns["date_ZJ"];
                this.columndate_ZK = base.Columns["date_ZK"];
                this.columndate_ZL = base.Columns["date_ZL"];
                this.columndate_ZM = base.Columns["date_ZM"];
                this.columndate_ZN = base.Columns["date_ZN"];
                this.columndate_ZO = base.Columns["date_ZO"];
                this.columndate_ZP = base.Columns["date_ZP"];
                this.columndate_ZQ = base.Columns["date_ZQ"];
                this.columndate_ZR = base.Columns["date_ZR"];
                this.columndate_ZS = base.Columns["date_ZS"];
                this.columndate_ZT = base.Columns["date_ZT"];
                this.columndate_ZU = base.Columns["date_ZU"];
                this.columndate_ZV = base.Columns["date_ZV"];
                this.columndate_ZW = base.Columns["date_ZW"];
                this.columndate_ZX = base.Columns["date_ZX"];
                this.columndate_ZY = base.Columns["date_ZY"];
                this.columndate_ZZ = base.Columns["date_ZZ"];
                this.columnstring_A = base.Columns["string_A"];
                this.columnstring_B = base.Columns["string_B"];
                this.columnstring_C = base.Columns["string_C"];
                this.columnstring_D = base.Columns["string_D"];
                this.columnstring_E = base.Columns["string_E"];
                this.columnstring_F = base.Columns["string_F"];
                this.columnstring_G = base.Columns["string_G"];
                this.columnstring_H = base.Columns["string_H"];
                this.columnstring_I = base.Columns["string_I"];
                this.columnstring_J = base.Columns["string_J"];
                this.columnstring_K = base.Columns["string_K"];
                this.columnstring_L = base.Columns["string_L"];
                this.columnstring_M = base.Columns["string_M"];
                this.columnstring_N = base.Columns["string_N"];
                this.columnstring_O = base.Columns["string_O"];
                this.columnstring_P = base.Columns["string_P"];
                this.columnstring_Q = base.Columns["string_Q"];
                this.columnstring_R = base.Columns["string_R"];
                this.columnstring_S = base.Columns["string_S"];
                this.columnstring_T = base.Columns["string_T"];
                this.columnstring_U = base.Columns["string_U"];
                this.columnstring_V = base.Columns["string_V"];
                this.columnstring_W = base.Columns["string_W"];
                this.columnstring_X = base.Columns["string_X"];
                this.columnstring_Y = base.Columns["string_Y"];
                this.columnstring_Z = base.Columns["string_Z"];
                this.columnstring_ZA = base.Columns["string_ZA"];
                this.columnstring_ZB = base.Columns["string_ZB"];
                this.columnstring_ZC = base.Columns["string_ZC"];
                this.columnstring_ZD = base.Columns["string_ZD"];
                this.columnstring_ZE = base.Columns["string_ZE"];
                this.columnstring_ZF = base.Columns["string_ZF"];
                this.columnstring_ZG = base.Columns["string_ZG"];
                this.columnstring_ZH = base.Columns["string_ZH"];
                this.columnstring_ZI = base.Columns["string_ZI"];
                this.columnstring_ZJ = base.Columns["string_ZJ"];
                this.columnstring_ZK = base.Columns["string_ZK"];
                this.columnstring_ZL = base.Columns["string_ZL"];
                this.columnstring_ZM = base.Columns["string_ZM"];
                this.columnstring_ZN = base.Columns["string_ZN"];
                this.columnstring_ZO = base.Columns["string_ZO"];
                this.columnstring_ZP = base.Columns["string_ZP"];
                this.columnstring_ZQ = base.Columns["string_ZQ"];
                this.columnstring_ZR = base.Columns["string_ZR"];
                this.columnstring_ZS = base.Columns["string_ZS"];
                this.columnstring_ZT = base.Columns["string_ZT"];
                this.columnstring_ZU = base.Columns["string_ZU"];
                this.columnstring_ZV = base.Columns["string_ZV"];
                this.columnstring_ZW = base.Columns["string_ZW"];
                this.columnstring_ZX = base.Columns["string_ZX"];
                this.columnstring_ZY = base.Columns["string_ZY"];
                this.columnstring_ZZ = base.Columns["string_ZZ"];
            }
        }
    }
}

#pragma warning restore 1591
