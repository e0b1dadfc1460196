/*
 * Builds the fixed schema of a typed DataTable that is nested in a DataSet subclass. The method
 * creates 208 stored columns in four typed families of 52 each: int, decimal, DateTime and string.
 * It registers them on the table in a set order. Each column object is kept in its own field and
 * also added to the base Columns collection, so the field and the collection refer to the same
 * instance. The call order fixes every column's ordinal position, and one decimal column sits
 * inside the integer run. After all columns exist, string_A becomes the table's primary key
 * through a named unique constraint and is barred from nulls, so each row must carry a distinct,
 * non-null string_A.
 */
namespace Utility.Business
{
	public partial class ReportWorkingSetTable : System.Data.DataSet
	{
		public partial class WorkingSetDataTable : System.Data.TypedTableBase<WorkingSetRow>
		{
			/// <summary>
			/// The two attributes make the debugger step over this method under Just My Code and
			/// tag it as produced by the typed DataSet generator; neither changes run-time
			/// behaviour. The body must run at most once per table instance, because a second run
			/// would call Columns.Add with names already present and throw DuplicateNameException.
			/// It must also run before any column field is read, since an earlier read would find
			/// null.
			/// </summary>
			[
				System.Diagnostics.DebuggerNonUserCodeAttribute(),
				System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")
			]
			private void InitClass()
			{
				// Each pair of lines creates a column and then adds it. The null third argument
				// means no computed expression, so values are stored rather than derived.
				// MappingType.Element makes WriteXml and ReadXml treat the column as a child
				// element named by the string argument, so the name string, not the field name,
				// appears in XML. Ordinals follow this call sequence, starting here with integer_A
				// at 0.
				this.columninteger_A = new System.Data.DataColumn("integer_A", typeof(int), null, System.Data.MappingType.Element);
				// Adding assigns the next free ordinal and binds the column to this table, so this
				// DataColumn instance cannot be added to another table while it belongs here;
				// lookup by name through Columns["integer_A"] works from this point on.
				base.Columns.Add(this.columninteger_A);
				// Values set through the row indexer are converted to Int32. A value such as
				// 3000000000, which exceeds Int32.MaxValue (2147483647), is rejected with an
				// ArgumentException rather than stored truncated.
				this.columninteger_B = new System.Data.DataColumn("integer_B", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_B);
				// No column in this method sets DefaultValue, and only string_A changes
				// AllowDBNull, so this column accepts DBNull.Value and a freshly created row holds
				// DBNull here. Reading it with a cast such as (int)row["integer_C"] then throws
				// InvalidCastException, so test IsNull first.
				this.columninteger_C = new System.Data.DataColumn("integer_C", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_C);
				// If a column is later removed from Columns, its field still refers to the removed
				// object, which then has no table, so typed access through the field and lookup by
				// name would no longer agree.
				this.columninteger_D = new System.Data.DataColumn("integer_D", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_D);
				this.columninteger_E = new System.Data.DataColumn("integer_E", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_E);
				this.columninteger_F = new System.Data.DataColumn("integer_F", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_F);
				this.columninteger_G = new System.Data.DataColumn("integer_G", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_G);
				this.columninteger_H = new System.Data.DataColumn("integer_H", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_H);
				this.columninteger_I = new System.Data.DataColumn("integer_I", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_I);
				this.columninteger_J = new System.Data.DataColumn("integer_J", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_J);
				this.columninteger_K = new System.Data.DataColumn("integer_K", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_K);
				this.columninteger_L = new System.Data.DataColumn("integer_L", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_L);
				this.columninteger_M = new System.Data.DataColumn("integer_M", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_M);
				// integer_N sits at ordinal 13 because 13 pairs precede it. In the single-letter
				// range, an integer column's ordinal equals its letter's zero-based position in
				// the alphabet.
				this.columninteger_N = new System.Data.DataColumn("integer_N", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_N);
				this.columninteger_O = new System.Data.DataColumn("integer_O", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_O);
				this.columninteger_P = new System.Data.DataColumn("integer_P", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_P);
				this.columninteger_Q = new System.Data.DataColumn("integer_Q", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_Q);
				this.columninteger_R = new System.Data.DataColumn("integer_R", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_R);
				this.columninteger_S = new System.Data.DataColumn("integer_S", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_S);
				this.columninteger_T = new System.Data.DataColumn("integer_T", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_T);
				this.columninteger_U = new System.Data.DataColumn("integer_U", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_U);
				this.columninteger_V = new System.Data.DataColumn("integer_V", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_V);
				this.columninteger_W = new System.Data.DataColumn("integer_W", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_W);
				this.columninteger_X = new System.Data.DataColumn("integer_X", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_X);
				this.columninteger_Y = new System.Data.DataColumn("integer_Y", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_Y);
				this.columninteger_Z = new System.Data.DataColumn("integer_Z", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_Z);
				// The integer family continues with two-letter suffixes after the 26 single
				// letters A to Z. integer_ZA takes ordinal 26, one past integer_Z at 25.
				this.columninteger_ZA = new System.Data.DataColumn("integer_ZA", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZA);
				this.columninteger_ZB = new System.Data.DataColumn("integer_ZB", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZB);
				this.columninteger_ZC = new System.Data.DataColumn("integer_ZC", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZC);
				this.columninteger_ZD = new System.Data.DataColumn("integer_ZD", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZD);
				this.columninteger_ZE = new System.Data.DataColumn("integer_ZE", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZE);
				this.columninteger_ZF = new System.Data.DataColumn("integer_ZF", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZF);
				this.columninteger_ZG = new System.Data.DataColumn("integer_ZG", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZG);
				this.columninteger_ZH = new System.Data.DataColumn("integer_ZH", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZH);
				this.columninteger_ZI = new System.Data.DataColumn("integer_ZI", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZI);
				this.columninteger_ZJ = new System.Data.DataColumn("integer_ZJ", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZJ);
				this.columninteger_ZK = new System.Data.DataColumn("integer_ZK", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZK);
				this.columninteger_ZL = new System.Data.DataColumn("integer_ZL", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZL);
				// In the two-letter range an integer ordinal is 26 plus the second letter's
				// zero-based position, so ZM is 26 + 12 = 38. The rule holds only up to ZY,
				// because integer_ZZ is displaced to 52 instead of 51.
				this.columninteger_ZM = new System.Data.DataColumn("integer_ZM", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZM);
				this.columninteger_ZN = new System.Data.DataColumn("integer_ZN", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZN);
				this.columninteger_ZO = new System.Data.DataColumn("integer_ZO", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZO);
				this.columninteger_ZP = new System.Data.DataColumn("integer_ZP", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZP);
				this.columninteger_ZQ = new System.Data.DataColumn("integer_ZQ", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZQ);
				this.columninteger_ZR = new System.Data.DataColumn("integer_ZR", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZR);
				this.columninteger_ZS = new System.Data.DataColumn("integer_ZS", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZS);
				this.columninteger_ZT = new System.Data.DataColumn("integer_ZT", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZT);
				this.columninteger_ZU = new System.Data.DataColumn("integer_ZU", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZU);
				this.columninteger_ZV = new System.Data.DataColumn("integer_ZV", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZV);
				this.columninteger_ZW = new System.Data.DataColumn("integer_ZW", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZW);
				this.columninteger_ZX = new System.Data.DataColumn("integer_ZX", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZX);
				// integer_ZY at ordinal 50 is the last integer column before the sequence changes
				// type, so only 51 of the 52 integer columns exist at this point.
				this.columninteger_ZY = new System.Data.DataColumn("integer_ZY", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZY);
				// decimal_A is added between integer_ZY and integer_ZZ, so it takes ordinal 51 and
				// integer_ZZ moves to 52. Code that reads columns by ordinal, or assumes each type
				// fills one contiguous block, must allow for this placement; access by name or
				// through the fields is not affected. Moving this pair would shift both ordinals
				// and change the column order seen in XML output and by anything that binds by
				// position.
				this.columndecimal_A = new System.Data.DataColumn("decimal_A", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_A);
				// integer_ZZ at ordinal 52 completes the integer family at 52 columns (A to Z plus
				// ZA to ZZ), split into a run of 51 and this single column.
				this.columninteger_ZZ = new System.Data.DataColumn("integer_ZZ", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columninteger_ZZ);
				// decimal_B at ordinal 53 begins the contiguous run of the other 51 decimal
				// columns, which ends with decimal_ZZ at 103. System.Decimal holds base-10 values
				// exactly within 28 to 29 significant digits, so 0.1m + 0.2m stored here reads
				// back as exactly 0.3m.
				this.columndecimal_B = new System.Data.DataColumn("decimal_B", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_B);
				this.columndecimal_C = new System.Data.DataColumn("decimal_C", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_C);
				this.columndecimal_D = new System.Data.DataColumn("decimal_D", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_D);
				this.columndecimal_E = new System.Data.DataColumn("decimal_E", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_E);
				this.columndecimal_F = new System.Data.DataColumn("decimal_F", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_F);
				this.columndecimal_G = new System.Data.DataColumn("decimal_G", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_G);
				this.columndecimal_H = new System.Data.DataColumn("decimal_H", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_H);
				this.columndecimal_I = new System.Data.DataColumn("decimal_I", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_I);
				this.columndecimal_J = new System.Data.DataColumn("decimal_J", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_J);
				// decimal_K is at ordinal 62. From decimal_B onward, each decimal ordinal is 52
				// plus the suffix's position in the A-to-ZZ sequence (K is 10, ZA is 26, ZZ is
				// 51); only decimal_A breaks the rule, at 51.
				this.columndecimal_K = new System.Data.DataColumn("decimal_K", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_K);
				this.columndecimal_L = new System.Data.DataColumn("decimal_L", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_L);
				this.columndecimal_M = new System.Data.DataColumn("decimal_M", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_M);
				this.columndecimal_N = new System.Data.DataColumn("decimal_N", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_N);
				this.columndecimal_O = new System.Data.DataColumn("decimal_O", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_O);
				this.columndecimal_P = new System.Data.DataColumn("decimal_P", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_P);
				this.columndecimal_Q = new System.Data.DataColumn("decimal_Q", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_Q);
				this.columndecimal_R = new System.Data.DataColumn("decimal_R", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_R);
				this.columndecimal_S = new System.Data.DataColumn("decimal_S", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_S);
				this.columndecimal_T = new System.Data.DataColumn("decimal_T", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_T);
				this.columndecimal_U = new System.Data.DataColumn("decimal_U", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_U);
				this.columndecimal_V = new System.Data.DataColumn("decimal_V", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_V);
				this.columndecimal_W = new System.Data.DataColumn("decimal_W", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_W);
				this.columndecimal_X = new System.Data.DataColumn("decimal_X", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_X);
				this.columndecimal_Y = new System.Data.DataColumn("decimal_Y", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_Y);
				this.columndecimal_Z = new System.Data.DataColumn("decimal_Z", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_Z);
				// A decimal column cannot hold values beyond about plus or minus 7.9 × 10^28.
				// Assigning a double such as 1e30 through the row indexer therefore fails the
				// conversion and throws ArgumentException instead of storing a clipped value.
				this.columndecimal_ZA = new System.Data.DataColumn("decimal_ZA", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZA);
				this.columndecimal_ZB = new System.Data.DataColumn("decimal_ZB", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZB);
				this.columndecimal_ZC = new System.Data.DataColumn("decimal_ZC", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZC);
				this.columndecimal_ZD = new System.Data.DataColumn("decimal_ZD", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZD);
				this.columndecimal_ZE = new System.Data.DataColumn("decimal_ZE", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZE);
				// Aggregates such as Compute("Sum(decimal_ZF)", null) skip DBNull values, so a
				// table where no row has this column set yields DBNull rather than zero.
				this.columndecimal_ZF = new System.Data.DataColumn("decimal_ZF", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZF);
				this.columndecimal_ZG = new System.Data.DataColumn("decimal_ZG", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZG);
				this.columndecimal_ZH = new System.Data.DataColumn("decimal_ZH", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZH);
				this.columndecimal_ZI = new System.Data.DataColumn("decimal_ZI", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZI);
				this.columndecimal_ZJ = new System.Data.DataColumn("decimal_ZJ", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZJ);
				// Values read through the untyped indexer come back boxed as object. A decimal
				// here must be unboxed as decimal; casting it straight to double, as in
				// (double)row["decimal_ZK"], throws InvalidCastException even though the value is
				// numeric.
				this.columndecimal_ZK = new System.Data.DataColumn("decimal_ZK", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZK);
				this.columndecimal_ZL = new System.Data.DataColumn("decimal_ZL", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZL);
				this.columndecimal_ZM = new System.Data.DataColumn("decimal_ZM", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZM);
				this.columndecimal_ZN = new System.Data.DataColumn("decimal_ZN", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZN);
				this.columndecimal_ZO = new System.Data.DataColumn("decimal_ZO", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZO);
				this.columndecimal_ZP = new System.Data.DataColumn("decimal_ZP", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZP);
				this.columndecimal_ZQ = new System.Data.DataColumn("decimal_ZQ", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZQ);
				this.columndecimal_ZR = new System.Data.DataColumn("decimal_ZR", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZR);
				this.columndecimal_ZS = new System.Data.DataColumn("decimal_ZS", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZS);
				this.columndecimal_ZT = new System.Data.DataColumn("decimal_ZT", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZT);
				this.columndecimal_ZU = new System.Data.DataColumn("decimal_ZU", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZU);
				this.columndecimal_ZV = new System.Data.DataColumn("decimal_ZV", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZV);
				this.columndecimal_ZW = new System.Data.DataColumn("decimal_ZW", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZW);
				this.columndecimal_ZX = new System.Data.DataColumn("decimal_ZX", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZX);
				this.columndecimal_ZY = new System.Data.DataColumn("decimal_ZY", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZY);
				// decimal_ZZ at ordinal 103 closes the decimal family, and the next addition
				// starts the dates at 104.
				this.columndecimal_ZZ = new System.Data.DataColumn("decimal_ZZ", typeof(decimal), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndecimal_ZZ);
				// date_A at ordinal 104 starts 52 DateTime columns, contiguous through date_ZZ at
				// 155. DateTimeMode is left at its default, UnspecifiedLocal, so stored values
				// keep whatever Kind they were given and XML output carries the local offset.
				this.columndate_A = new System.Data.DataColumn("date_A", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_A);
				// A DateTime column stores any assigned value, including DateTime.MinValue, so
				// MinValue is a real value distinct from DBNull. Test IsNull, not MinValue, to
				// find unset dates.
				this.columndate_B = new System.Data.DataColumn("date_B", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_B);
				this.columndate_C = new System.Data.DataColumn("date_C", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_C);
				this.columndate_D = new System.Data.DataColumn("date_D", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_D);
				this.columndate_E = new System.Data.DataColumn("date_E", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_E);
				this.columndate_F = new System.Data.DataColumn("date_F", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_F);
				this.columndate_G = new System.Data.DataColumn("date_G", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_G);
				this.columndate_H = new System.Data.DataColumn("date_H", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_H);
				this.columndate_I = new System.Data.DataColumn("date_I", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_I);
				// Date ordinals are 104 plus the suffix position, with no displaced entries in
				// this family, so date_J is 104 + 9 = 113.
				this.columndate_J = new System.Data.DataColumn("date_J", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_J);
				this.columndate_K = new System.Data.DataColumn("date_K", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_K);
				this.columndate_L = new System.Data.DataColumn("date_L", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_L);
				this.columndate_M = new System.Data.DataColumn("date_M", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_M);
				this.columndate_N = new System.Data.DataColumn("date_N", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_N);
				this.columndate_O = new System.Data.DataColumn("date_O", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_O);
				this.columndate_P = new System.Data.DataColumn("date_P", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_P);
				this.columndate_Q = new System.Data.DataColumn("date_Q", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_Q);
				this.columndate_R = new System.Data.DataColumn("date_R", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_R);
				this.columndate_S = new System.Data.DataColumn("date_S", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_S);
				this.columndate_T = new System.Data.DataColumn("date_T", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_T);
				this.columndate_U = new System.Data.DataColumn("date_U", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_U);
				this.columndate_V = new System.Data.DataColumn("date_V", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_V);
				this.columndate_W = new System.Data.DataColumn("date_W", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_W);
				this.columndate_X = new System.Data.DataColumn("date_X", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_X);
				this.columndate_Y = new System.Data.DataColumn("date_Y", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_Y);
				this.columndate_Z = new System.Data.DataColumn("date_Z", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_Z);
				// date_ZA at ordinal 130 begins the second half of the date family, with the same
				// ZA-to-ZZ layout as the integer and decimal columns.
				this.columndate_ZA = new System.Data.DataColumn("date_ZA", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZA);
				this.columndate_ZB = new System.Data.DataColumn("date_ZB", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZB);
				this.columndate_ZC = new System.Data.DataColumn("date_ZC", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZC);
				this.columndate_ZD = new System.Data.DataColumn("date_ZD", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZD);
				this.columndate_ZE = new System.Data.DataColumn("date_ZE", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZE);
				this.columndate_ZF = new System.Data.DataColumn("date_ZF", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZF);
				this.columndate_ZG = new System.Data.DataColumn("date_ZG", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZG);
				this.columndate_ZH = new System.Data.DataColumn("date_ZH", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZH);
				this.columndate_ZI = new System.Data.DataColumn("date_ZI", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZI);
				this.columndate_ZJ = new System.Data.DataColumn("date_ZJ", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZJ);
				this.columndate_ZK = new System.Data.DataColumn("date_ZK", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZK);
				this.columndate_ZL = new System.Data.DataColumn("date_ZL", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZL);
				this.columndate_ZM = new System.Data.DataColumn("date_ZM", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZM);
				// Sorting a DataView ascending on a date column such as date_ZN places rows
				// holding DBNull before rows holding any date.
				this.columndate_ZN = new System.Data.DataColumn("date_ZN", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZN);
				this.columndate_ZO = new System.Data.DataColumn("date_ZO", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZO);
				this.columndate_ZP = new System.Data.DataColumn("date_ZP", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZP);
				this.columndate_ZQ = new System.Data.DataColumn("date_ZQ", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZQ);
				this.columndate_ZR = new System.Data.DataColumn("date_ZR", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZR);
				this.columndate_ZS = new System.Data.DataColumn("date_ZS", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZS);
				this.columndate_ZT = new System.Data.DataColumn("date_ZT", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZT);
				this.columndate_ZU = new System.Data.DataColumn("date_ZU", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZU);
				this.columndate_ZV = new System.Data.DataColumn("date_ZV", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZV);
				this.columndate_ZW = new System.Data.DataColumn("date_ZW", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZW);
				this.columndate_ZX = new System.Data.DataColumn("date_ZX", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZX);
				this.columndate_ZY = new System.Data.DataColumn("date_ZY", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZY);
				// date_ZZ at ordinal 155 is the last date column, and the string columns take
				// ordinals from 156 onward.
				this.columndate_ZZ = new System.Data.DataColumn("date_ZZ", typeof(System.DateTime), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columndate_ZZ);
				// string_A at ordinal 156 opens the 52 string columns and is the only column here
				// that later receives constraints. At creation it still allows DBNull like every
				// other column; its rules are attached only after all 208 columns exist.
				this.columnstring_A = new System.Data.DataColumn("string_A", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_A);
				// String columns keep MaxLength at its default of -1, so no length limit applies
				// to assigned text. An empty string is a real value distinct from DBNull, and a
				// new row holds DBNull here until a value is set.
				this.columnstring_B = new System.Data.DataColumn("string_B", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_B);
				this.columnstring_C = new System.Data.DataColumn("string_C", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_C);
				this.columnstring_D = new System.Data.DataColumn("string_D", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_D);
				this.columnstring_E = new System.Data.DataColumn("string_E", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_E);
				this.columnstring_F = new System.Data.DataColumn("string_F", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_F);
				this.columnstring_G = new System.Data.DataColumn("string_G", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_G);
				this.columnstring_H = new System.Data.DataColumn("string_H", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_H);
				this.columnstring_I = new System.Data.DataColumn("string_I", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_I);
				this.columnstring_J = new System.Data.DataColumn("string_J", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_J);
				this.columnstring_K = new System.Data.DataColumn("string_K", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_K);
				this.columnstring_L = new System.Data.DataColumn("string_L", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_L);
				// String ordinals are 156 plus the suffix position, which gives string_M 156 + 12
				// = 168 and makes string_ZZ 156 + 51 = 207.
				this.columnstring_M = new System.Data.DataColumn("string_M", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_M);
				this.columnstring_N = new System.Data.DataColumn("string_N", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_N);
				this.columnstring_O = new System.Data.DataColumn("string_O", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_O);
				this.columnstring_P = new System.Data.DataColumn("string_P", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_P);
				this.columnstring_Q = new System.Data.DataColumn("string_Q", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_Q);
				this.columnstring_R = new System.Data.DataColumn("string_R", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_R);
				this.columnstring_S = new System.Data.DataColumn("string_S", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_S);
				this.columnstring_T = new System.Data.DataColumn("string_T", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_T);
				this.columnstring_U = new System.Data.DataColumn("string_U", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_U);
				this.columnstring_V = new System.Data.DataColumn("string_V", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_V);
				this.columnstring_W = new System.Data.DataColumn("string_W", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_W);
				this.columnstring_X = new System.Data.DataColumn("string_X", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_X);
				this.columnstring_Y = new System.Data.DataColumn("string_Y", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_Y);
				this.columnstring_Z = new System.Data.DataColumn("string_Z", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_Z);
				// string_ZA at ordinal 182 begins the two-letter string suffixes, following the
				// A-to-Z then ZA-to-ZZ naming used by every family in this method.
				this.columnstring_ZA = new System.Data.DataColumn("string_ZA", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZA);
				this.columnstring_ZB = new System.Data.DataColumn("string_ZB", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZB);
				this.columnstring_ZC = new System.Data.DataColumn("string_ZC", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZC);
				this.columnstring_ZD = new System.Data.DataColumn("string_ZD", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZD);
				this.columnstring_ZE = new System.Data.DataColumn("string_ZE", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZE);
				this.columnstring_ZF = new System.Data.DataColumn("string_ZF", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZF);
				this.columnstring_ZG = new System.Data.DataColumn("string_ZG", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZG);
				this.columnstring_ZH = new System.Data.DataColumn("string_ZH", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZH);
				this.columnstring_ZI = new System.Data.DataColumn("string_ZI", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZI);
				this.columnstring_ZJ = new System.Data.DataColumn("string_ZJ", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZJ);
				this.columnstring_ZK = new System.Data.DataColumn("string_ZK", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZK);
				// Only string_A is keyed, so duplicate or null values in string_ZL and every other
				// non-key column are accepted without error.
				this.columnstring_ZL = new System.Data.DataColumn("string_ZL", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZL);
				this.columnstring_ZM = new System.Data.DataColumn("string_ZM", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZM);
				this.columnstring_ZN = new System.Data.DataColumn("string_ZN", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZN);
				this.columnstring_ZO = new System.Data.DataColumn("string_ZO", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZO);
				this.columnstring_ZP = new System.Data.DataColumn("string_ZP", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZP);
				this.columnstring_ZQ = new System.Data.DataColumn("string_ZQ", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZQ);
				this.columnstring_ZR = new System.Data.DataColumn("string_ZR", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZR);
				this.columnstring_ZS = new System.Data.DataColumn("string_ZS", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZS);
				this.columnstring_ZT = new System.Data.DataColumn("string_ZT", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZT);
				this.columnstring_ZU = new System.Data.DataColumn("string_ZU", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZU);
				this.columnstring_ZV = new System.Data.DataColumn("string_ZV", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZV);
				this.columnstring_ZW = new System.Data.DataColumn("string_ZW", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZW);
				this.columnstring_ZX = new System.Data.DataColumn("string_ZX", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZX);
				this.columnstring_ZY = new System.Data.DataColumn("string_ZY", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZY);
				// string_ZZ is the 208th and last column, at ordinal 207. Every column must be in
				// the collection before the constraint below, because a constraint can only name
				// columns that belong to this table.
				this.columnstring_ZZ = new System.Data.DataColumn("string_ZZ", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnstring_ZZ);
				// The named unique constraint with isPrimaryKey set to true makes string_A the
				// table's primary key. Rows.Find can then look up rows by that value, and adding a
				// row whose string_A matches an existing one throws ConstraintException. Matching
				// follows CaseSensitive, which is false unless set on the table or its DataSet, so
				// "abc" and "ABC" count as duplicates. A second constraint with this name in the
				// collection would throw DuplicateNameException.
				this.Constraints.Add(new System.Data.UniqueConstraint("ReportWorkingSetTablePrimaryKey", new System.Data.DataColumn[] {
								this.columnstring_A}, true));
				// With AllowDBNull false and no DefaultValue to fall back on, adding a row whose
				// string_A is still DBNull throws NoNullAllowedException. This includes a row from
				// NewRow that never had string_A set, so callers must assign string_A before
				// Rows.Add.
				this.columnstring_A.AllowDBNull = false;
				// Unique states at the column level the same single-column rule the constraint
				// enforces, so a duplicate string_A still fails with ConstraintException. Together
				// with the line above, each row has one distinct non-null string_A, which is why
				// Rows.Find returns at most one row.
				this.columnstring_A.Unique = true;
			}
		}
	}
}
#pragma warning restore 1591
