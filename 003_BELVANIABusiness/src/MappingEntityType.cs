/*
 * Wraps MappingEntityTypeInfo records: static Get and GetAll load one or every record through a
 * single shared DAL and wrap each in a MappingEntityType, and All keeps the full list in a static
 * field after its first load. Failures are logged under "Accounting" and replaced by an
 * ApplicationException that leaves out the original message.
 */
using System;
using System.Data ;
using System.Data.SqlClient ;
using System.Collections.Generic;

using BELVANIA.Data ;
using BELVANIA.Business ;

namespace BELVANIA.Business
{
	/// <summary> 
	/// Business object for an accounting mapping entity type.
	/// </summary>
	[Serializable]
	public class MappingEntityType
	{

		#region Fields

		private MappingEntityTypeInfo mappingEntityType = null ;
		/// <summary>
		/// Static list shared by all callers; only All assigns it, so after the first load All does
		/// not see later changes in the database.
		/// </summary>
		private static List<MappingEntityType> allTypies = null;

		private static readonly MappingEntityTypeDAL dal = new MappingEntityTypeDAL();

		#endregion Fields

		#region Constructor

		public MappingEntityType()
		{
			mappingEntityType =  new MappingEntityTypeInfo() ;
		}

		public MappingEntityType(MappingEntityTypeInfo mappingEntityType)
		{
			this.mappingEntityType = mappingEntityType ;
			LoadStatus() ;
		}

		#endregion

		public  void LoadStatus()
		{
		}

		#region Get Instance Method

		/// <summary> 
		/// Gets all mapping entity types, loaded once and then kept.
		/// </summary>
		public static List<MappingEntityType> All
		{
			get 
			{
				// If GetAll throws, the field stays null and the next read of All tries the load
				// again.
				if (allTypies == null)
					allTypies = GetAll();
				return allTypies;
			}
		}

		
		/// <summary> 
		/// Creates an MappingType object with the supplied id.
		/// </summary>
		/// <param name="mappingEntityTypeId">the id of the EntityType to retrieve.</param>
		/// <returns>MappingType object.</returns>
		public static MappingEntityType Get(int mappingEntityTypeId)
		{
			// Null when the DAL has no record for the id; a lookup error becomes an
			// ApplicationException.
			try
			{
				MappingEntityTypeInfo info = dal.GetMappingEntityType(mappingEntityTypeId);
				if (info != null)
					return new MappingEntityType(info) ;
				else 
					return null ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message ;
				Utility.WriteLog(msg, "Accounting") ;
				throw new ApplicationException("Application error:Can't obtain the mapping type info.") ;
			}
		}
		

		/// <summary> 
		/// Gets all mapping entity types.
		/// </summary>
		/// <returns>A list of MappingEntityType objects</returns>
		public static List<MappingEntityType> GetAll()
		{
			// Keeps the DAL's order and returns an empty list when there are no records; unlike
			// All, each call reads the database again.
			try
			{
				List<MappingEntityTypeInfo> mappingTypes = dal.GetAllMappingEntityTypies();
				List<MappingEntityType> returnValue = new List<MappingEntityType>() ;
				foreach (MappingEntityTypeInfo eti  in mappingTypes)
				{
					returnValue.Add(new MappingEntityType(eti));
				}
				return returnValue;
			}
			catch (System.Exception e)
			{
				string msg = e.Message ;
				Utility.WriteLog(msg, "Accounting") ;
				throw new ApplicationException("Application error:Can't obtain the account mapping type info.") ;
			}
		}


		#endregion

		#region Data Access Method

		/// <summary>
		/// Returns the held record itself, so changes made through it show up in the properties and
		/// the reverse.
		/// </summary>
		public MappingEntityTypeInfo GetInfoObject() 
		{
			return mappingEntityType ;
		}
		#endregion


		#region Properties

		public int Id 
		{
			get { return mappingEntityType.Id ; }
			set { mappingEntityType.Id = value ;}
		}

		public string Name 
		{ 
			get { return mappingEntityType.Name ; }
			set { mappingEntityType.Name = value ;} 
		}

		public string Description 
		{ 
			get { return mappingEntityType.Description ; }
			set { mappingEntityType.Description = value ;} 
		}

		public string TargetObject 
		{ 
			get { return mappingEntityType.TargetObject ; }
			set { mappingEntityType.TargetObject = value ;} 
		}

		public string TableName 
		{ 
			get { return mappingEntityType.TableName ; }
			set { mappingEntityType.TableName = value ;} 
		}

		public string ColumnName 
		{ 
			get { return mappingEntityType.ColumnName ; }
			set { mappingEntityType.ColumnName = value ;} 
		}
		public string GroupColumnName 
		{ 
			get { return mappingEntityType.GroupColumnName ; }
			set { mappingEntityType.GroupColumnName = value ;} 
		}

		public string DatetimeColumn 
		{ 
			get { return mappingEntityType.DatetimeColumn ; }
			set { mappingEntityType.DatetimeColumn = value ;} 
		}
		#endregion

		#region public override string ToString() 
		/// <summary>
		/// Name may be null, in which case ToString returns null.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
		#endregion
	}
}
