/*
 * Completes the typed DataSet ReportWorkingSetTable with its single table, WorkingSet, and that
 * table's row type. The DataSet constructor adds one WorkingSetDataTable, whose constructor names
 * the table and calls InitClass. The two overrides make every row the table creates a
 * WorkingSetRow rather than a plain DataRow. The table keeps one DataColumn field per named
 * column, in four groups of equal size.
 */
namespace Utility.Business
{
    /// <summary>
    /// The rest of the typed DataSet whose table code is in ReportWorkingSetTable.Designer.cs and
    /// UBL.ls.cs: the table's column fields, its constructor and row factory, and the row class.
    /// </summary>
    public partial class ReportWorkingSetTable
    {
        /// <summary>
        /// Every new DataSet holds exactly this one table, reachable through base.Tables by the
        /// name WorkingSet.
        /// </summary>
        public ReportWorkingSetTable()
        {
            base.Tables.Add(new WorkingSetDataTable());
        }

        public partial class WorkingSetDataTable
        {
            /// <summary>
            /// Each group has fifty-two fields. The names carry the prefix integer, decimal, date
            /// or string and a suffix running A to Z and then ZA to ZZ, which gives 4 × 52 = 208
            /// fields. Renaming or removing one here means every place that refers to it must
            /// change with it.
            /// </summary>
            private global::System.Data.DataColumn columninteger_A, columninteger_B, columninteger_C, columninteger_D, columninteger_E, columninteger_F, columninteger_G, columninteger_H;
            private global::System.Data.DataColumn columninteger_I, columninteger_J, columninteger_K, columninteger_L, columninteger_M, columninteger_N, columninteger_O, columninteger_P;
            private global::System.Data.DataColumn columninteger_Q, columninteger_R, columninteger_S, columninteger_T, columninteger_U, columninteger_V, columninteger_W, columninteger_X;
            private global::System.Data.DataColumn columninteger_Y, columninteger_Z, columninteger_ZA, columninteger_ZB, columninteger_ZC, columninteger_ZD, columninteger_ZE, columninteger_ZF;
            private global::System.Data.DataColumn columninteger_ZG, columninteger_ZH, columninteger_ZI, columninteger_ZJ, columninteger_ZK, columninteger_ZL, columninteger_ZM, columninteger_ZN;
            private global::System.Data.DataColumn columninteger_ZO, columninteger_ZP, columninteger_ZQ, columninteger_ZR, columninteger_ZS, columninteger_ZT, columninteger_ZU, columninteger_ZV;
            /// <summary>
            /// The integer group ends at ZZ, and the decimal group starts on this same line.
            /// </summary>
            private global::System.Data.DataColumn columninteger_ZW, columninteger_ZX, columninteger_ZY, columninteger_ZZ, columndecimal_A, columndecimal_B, columndecimal_C, columndecimal_D;
            private global::System.Data.DataColumn columndecimal_E, columndecimal_F, columndecimal_G, columndecimal_H, columndecimal_I, columndecimal_J, columndecimal_K, columndecimal_L;
            private global::System.Data.DataColumn columndecimal_M, columndecimal_N, columndecimal_O, columndecimal_P, columndecimal_Q, columndecimal_R, columndecimal_S, columndecimal_T;
            private global::System.Data.DataColumn columndecimal_U, columndecimal_V, columndecimal_W, columndecimal_X, columndecimal_Y, columndecimal_Z, columndecimal_ZA, columndecimal_ZB;
            private global::System.Data.DataColumn columndecimal_ZC, columndecimal_ZD, columndecimal_ZE, columndecimal_ZF, columndecimal_ZG, columndecimal_ZH, columndecimal_ZI, columndecimal_ZJ;
            private global::System.Data.DataColumn columndecimal_ZK, columndecimal_ZL, columndecimal_ZM, columndecimal_ZN, columndecimal_ZO, columndecimal_ZP, columndecimal_ZQ, columndecimal_ZR;
            private global::System.Data.DataColumn columndecimal_ZS, columndecimal_ZT, columndecimal_ZU, columndecimal_ZV, columndecimal_ZW, columndecimal_ZX, columndecimal_ZY, columndecimal_ZZ;
            /// <summary>
            /// The date group, again A to ZZ.
            /// </summary>
            private global::System.Data.DataColumn columndate_A, columndate_B, columndate_C, columndate_D, columndate_E, columndate_F, columndate_G, columndate_H;
            private global::System.Data.DataColumn columndate_I, columndate_J, columndate_K, columndate_L, columndate_M, columndate_N, columndate_O, columndate_P;
            private global::System.Data.DataColumn columndate_Q, columndate_R, columndate_S, columndate_T, columndate_U, columndate_V, columndate_W, columndate_X;
            private global::System.Data.DataColumn columndate_Y, columndate_Z, columndate_ZA, columndate_ZB, columndate_ZC, columndate_ZD, columndate_ZE, columndate_ZF;
            private global::System.Data.DataColumn columndate_ZG, columndate_ZH, columndate_ZI, columndate_ZJ, columndate_ZK, columndate_ZL, columndate_ZM, columndate_ZN;
            private global::System.Data.DataColumn columndate_ZO, columndate_ZP, columndate_ZQ, columndate_ZR, columndate_ZS, columndate_ZT, columndate_ZU, columndate_ZV;
            /// <summary>
            /// The date group ends at ZZ; the string group starts here and runs to the last field.
            /// </summary>
            private global::System.Data.DataColumn columndate_ZW, columndate_ZX, columndate_ZY, columndate_ZZ, columnstring_A, columnstring_B, columnstring_C, columnstring_D;
            private global::System.Data.DataColumn columnstring_E, columnstring_F, columnstring_G, columnstring_H, columnstring_I, columnstring_J, columnstring_K, columnstring_L;
            private global::System.Data.DataColumn columnstring_M, columnstring_N, columnstring_O, columnstring_P, columnstring_Q, columnstring_R, columnstring_S, columnstring_T;
            private global::System.Data.DataColumn columnstring_U, columnstring_V, columnstring_W, columnstring_X, columnstring_Y, columnstring_Z, columnstring_ZA, columnstring_ZB;
            private global::System.Data.DataColumn columnstring_ZC, columnstring_ZD, columnstring_ZE, columnstring_ZF, columnstring_ZG, columnstring_ZH, columnstring_ZI, columnstring_ZJ;
            private global::System.Data.DataColumn columnstring_ZK, columnstring_ZL, columnstring_ZM, columnstring_ZN, columnstring_ZO, columnstring_ZP, columnstring_ZQ, columnstring_ZR;
            private global::System.Data.DataColumn columnstring_ZS, columnstring_ZT, columnstring_ZU, columnstring_ZV, columnstring_ZW, columnstring_ZX, columnstring_ZY, columnstring_ZZ;

            public WorkingSetDataTable()
            {
                // The table is named before InitClass runs; the DataSet's Tables collection can be
                // indexed by this name.
                this.TableName = "WorkingSet";
                this.InitClass();
            }

            /// <summary>
            /// DataTable uses this type when it builds arrays of its rows, so it must match what
            /// NewRowFromBuilder returns.
            /// </summary>
            protected override global::System.Type GetRowType()
            {
                return typeof(WorkingSetRow);
            }

            /// <summary>
            /// DataTable calls this whenever it makes a row, through NewRow or when data is loaded,
            /// so every row of this table is a WorkingSetRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder)
            {
                return new WorkingSetRow(builder);
            }
        }

        public partial class WorkingSetRow : global::System.Data.DataRow
        {
            /// <summary>
            /// Internal, so rows come from the table's builder through NewRow rather than from
            /// callers outside the assembly.
            /// </summary>
            internal WorkingSetRow(global::System.Data.DataRowBuilder rb) : base(rb)
            {
            }
        }
    }
}
