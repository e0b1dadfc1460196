/*
 * Wraps a StatementTypeInfo record, exposing its ID and name as Id and Name, and defines constants
 * for two statement kinds.
 */
namespace BELVANIA.Business {using System;using System.Collections.Generic;using System.Text;using System.Data;using System.Data.SqlClient;using System.Text.RegularExpressions;using System.Reflection;using System.Xml.Serialization;using System.IO;using System.Xml;using BELVANIA.Data;[Serializable()]public class StatementType{public void LoadStatus(){}
/// <summary>
/// The parameterless constructor starts from a new, empty record; the other wraps the record the
/// caller supplies.
/// </summary>
private BELVANIA.Data.StatementTypeInfo statementType = null;public StatementType(){statementType = new BELVANIA.Data.StatementTypeInfo();}public StatementType(BELVANIA.Data.StatementTypeInfo statementType){this.statementType=statementType;LoadStatus();}private BELVANIA.Data.StatementTypeInfo getInfoObject() {return this.statementType;}public int Id{ get{return statementType.StatementTypeID;} set {statementType.StatementTypeID=value;}}public  string Name{ get{return statementType.StatementTypeName;} set {statementType.StatementTypeName=value;}}
#region 
/// <summary>
/// Fixed IDs for the two statement kinds, for comparing against Id.
/// </summary>
public const int IncomeStatement = 1;public const int BalanceSheet = 2;
#endregion
private static readonly BELVANIA.Data.StatementTypeDAL dal =new BELVANIA.Data.StatementTypeDAL();}}
