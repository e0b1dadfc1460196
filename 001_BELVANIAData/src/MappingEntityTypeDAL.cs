/*
 * Reads and writes mapping entity type records through stored procedures, with each call taking a
 * connection from BELVANIA.ConnectionPool.ConnectionPool and passing it to its Close. Parameter
 * sets come from SqlHelperParameterCache and are filled by index, so the indexes used here follow
 * each procedure's declared parameter order. The read methods build a MappingEntityTypeInfo from
 * each row and log failures instead of throwing; Insert, Update and Delete let database exceptions
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    [Serializable]
    public class MappingEntityTypeDAL
    {
        private string spName = string.Empty;
        /// <summary>
        /// The procedure name and parameter set of the current call are held on the instance, so
        /// concurrent calls on one object overwrite them.
        /// </summary>
        private SqlParameter[] storedParams=null;

        private MappingEntityTypeInfo mappingEntityType = null;
        /// <summary>
        /// A single list reused by GetAllMappingEntityTypies: each call clears and refills this
        /// same instance and returns it.
        /// </summary>
        private List<MappingEntityTypeInfo> mappingEntityTypeList = new List<MappingEntityTypeInfo>();

        /// <summary>
        /// Returns the record from the first row, or null when no connection exists, nothing
        /// matches or the query throws and the exception is logged.
        /// </summary>
        public MappingEntityTypeInfo GetMappingEntityType(Int32 mappingEntityTypeId)
        {
            this.spName = "spMappingEntityType_SelectMappingEntityType";
            // Reset so that no stale record leaks from an earlier call.
            this.mappingEntityType = null;

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =  SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                this.storedParams[0].Value = mappingEntityTypeId;

                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, this.spName, this.storedParams);
                    if (dr.Read())
                    {
                        this.mappingEntityType = new MappingEntityTypeInfo(dr);
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + this.spName, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }

            return this.mappingEntityType;
        }
        /// <summary>
        /// Returns all records; after a logged failure, the list holds whatever rows were read
        /// before it.
        /// </summary>
        public List<MappingEntityTypeInfo> GetAllMappingEntityTypies()
        {
            this.spName = "spMappingEntityType_SelectMappingEntityTypesAll";
            this.mappingEntityTypeList.Clear();

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =  SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, this.spName, this.storedParams);
                    while (dr.Read())
                    {
                        this.mappingEntityTypeList.Add(new MappingEntityTypeInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + this.spName, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }
            return this.mappingEntityTypeList;
        }
        /// <summary>
        /// Sends the seven fields as input parameters 0 to 6 and marks parameter 7 as output to
        /// receive the new id, which is parsed into mappingEntityTypeInfo.Id. Returns the same
        /// object, or null without inserting when no connection is available.
        /// </summary>
        public MappingEntityTypeInfo Insert(MappingEntityTypeInfo mappingEntityTypeInfo)
        {
            this.spName = "spMappingEntityType_InsertMappingEntityType";

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =  SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                this.storedParams[0].Value = mappingEntityTypeInfo.Name;
                this.storedParams[1].Value = mappingEntityTypeInfo.Description;
                this.storedParams[2].Value = mappingEntityTypeInfo.TargetObject;
                this.storedParams[3].Value = mappingEntityTypeInfo.TableName;
                this.storedParams[4].Value = mappingEntityTypeInfo.ColumnName;
                this.storedParams[5].Value = mappingEntityTypeInfo.GroupColumnName;
                this.storedParams[6].Value = mappingEntityTypeInfo.DatetimeColumn;
                this.storedParams[7].Direction = System.Data.ParameterDirection.Output;


                try
                {
                    SqlHelper.ExecuteNonQuery(conn,  this.spName,  this.storedParams);
                    // An output of 12 becomes "12" and then 12. A DBNull output gives an empty
                    // string and Parse throws; the finally block then closes the connection and
                    // the exception propagates.
                    mappingEntityTypeInfo.Id = Int32.Parse( this.storedParams[7].Value.ToString());
                }
                finally
                {
                    BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
                }

                return mappingEntityTypeInfo;
            }
            else { return null; }
        }
        /// <summary>
        /// Writes all eight values, Id first, to the stored record; returns silently when no
        /// connection is available.
        /// </summary>
        public void Update(MappingEntityTypeInfo mappingEntityTypeInfo)
        {
            this.spName = "spMappingEntityType_UpdateMappingEntityType";

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =  SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                this.storedParams[0].Value = mappingEntityTypeInfo.Id;
                this.storedParams[1].Value = mappingEntityTypeInfo.Name;
                this.storedParams[2].Value = mappingEntityTypeInfo.Description;
                this.storedParams[3].Value = mappingEntityTypeInfo.TargetObject;
                this.storedParams[4].Value = mappingEntityTypeInfo.TableName;
                this.storedParams[5].Value = mappingEntityTypeInfo.ColumnName;
                this.storedParams[6].Value = mappingEntityTypeInfo.GroupColumnName;
                this.storedParams[7].Value = mappingEntityTypeInfo.DatetimeColumn;

                // An exception here goes straight to the caller.
                SqlHelper.ExecuteNonQuery(conn,  this.spName,  this.storedParams);

                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }

        }
        /// <summary>
        /// Deletes by Id only; the other fields are ignored.
        /// </summary>
        public void Delete(MappingEntityTypeInfo mappingEntityTypeInfo)
        {
            this.spName = "spMappingEntityType_DeleteMappingEntityType";

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =  SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                this.storedParams[0].Value = mappingEntityTypeInfo.Id;
                SqlHelper.ExecuteNonQuery(conn,  this.spName,  this.storedParams);

                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }
        }
    }
}
