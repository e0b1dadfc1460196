/*
 * Wraps one ConfigurationInfo record and forwards every property to it. Reads and writes go
 * through a ConfigurationDAL, either on the default connection or on a connection that
 * ConnectionPool opens for a terminal number. Methods such as get, SaveConfig and GetAll build
 * fresh Configuration objects instead of changing the instance they are called on. Values saved by
 * SaveConfig or loaded by GetAll are mirrored into Cache under their config name. Errors are
 * logged, then rethrown as ApplicationException, turned into a null result or dropped, depending
 * on the method.
 */
using System;
using System.Data.SqlClient ;
using System.Collections.Generic ;

using BELVANIA.Data ;
using BELVANIA.Business ;

namespace BELVANIA.Business
{
	/// <summary> 
	/// Business object for a configuration item.
	/// </summary>
	[Serializable]
	public class Configuration
	{
		#region Fields

		/// <summary>
		/// Backing record for all the properties below; the second constructor stores whatever it
		/// receives, so a null argument makes later property access throw NullReferenceException.
		/// </summary>
		private ConfigurationInfo configuration = null ;

		/// <summary>
		/// One DAL per instance, used by the key/value methods, get and save; Delete and
		/// UpdateConfig create their own ConfigurationDAL instead.
		/// </summary>
		private  readonly ConfigurationDAL dal = new ConfigurationDAL();

		#endregion


		#region Constructor

		public Configuration()
		{
			configuration =  new ConfigurationInfo() ;
		}

		public Configuration(ConfigurationInfo configuration)
		{
			this.configuration = configuration ;
			LoadStatus() ;
		}

		#endregion 

		#region Data Access Method
		private ConfigurationInfo getInfoObject() 
		{
			return configuration ;
		}
		
		public string ConfigName
		{
			get { return configuration.ConfigName ;}
			set { configuration.ConfigName = value ;}
		}


		public string ConfigValue
		{
			get { return configuration.ConfigValue ;}
			set { configuration.ConfigValue = value ;}
		}


		public int ValueTypeID
		{
			get {return configuration.ValueTypeID ;}
			set {configuration.ValueTypeID = value ;}
		}
		public int SynchronizationTableID
		{
			get {return configuration.SynchronizationTableID ;}
			set {configuration.SynchronizationTableID = value ;}
		}
	
		public bool FlagSync
		{
			get {return configuration.FlagSync ;}
			set {configuration.FlagSync = value ;}
		}

		
		public string DescriptionEnglish
		{
			get { return configuration.DescriptionEnglish ;}
			set { configuration.DescriptionEnglish = value ;}
		}


		public string DescriptionChinese
		{
			get { return configuration.DescriptionChinese ;}
			set { configuration.DescriptionChinese = value ;}
		}

		
		public void LoadStatus()
		{
		}
		#endregion

		#region Public Method
		public string getByKey(string Key) 
		{
			return dal.GetValueByKey(Key) ;
		}
		/// <summary>
		/// Returns the DAL's result as is and leaves Cache unchanged, so a cached value for Key can
		/// differ from the stored one afterwards.
		/// </summary>
		public bool SaveKeyValue(string Key, string Value) 
		{
			return dal.UpdateByKey(Key,Value) ;
		}
		
		/// <summary>
		/// Null when the DAL finds no record; any exception is logged with the key and replaced by
		/// an ApplicationException carrying only the original message.
		/// </summary>
		public Configuration get(string configName)
		{
			try
			{
				ConfigurationInfo info = dal.GetConfigItem(configName);
				if (info != null)
					return new Configuration(info) ;
				else 
					return null ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message;
				Utility.WriteErrorLog(msg, string.Format("Configuration:get-local:key={0} ERROR:", configName)) ;
				throw new ApplicationException("Application error:Can't obtain the config item info. error:"+msg) ;
			}
		}

		/// <summary>
		/// Unlike the public overload, a failure is logged and swallowed, so a null result means
		/// either a missing item or a failed read.
		/// </summary>
		private Configuration get(string configName, SqlConnection conn)
		{
			try
			{
				ConfigurationInfo info = dal.GetConfigItem(configName,conn);
				if (info != null)
					return new Configuration(info) ;
				else 
					return null ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message;
				Utility.WriteErrorLog(msg, string.Format("Configuration:get-conn:key={0} ERROR:",configName)) ;
			}
			return null ;
		}


		
		/// <summary> 
		/// Inserts the current state of this Configuration into the persistance store.
		/// </summary>
		private  void save()
		{
			ConfigurationInfo ci = this.getInfoObject() ;
			dal.InsertUpdate(ci) ;
		}

		/// <summary> 
		/// Saves the current state of this Configuration object to the persistance store.
		/// </summary>
		private  void save(SqlConnection conn)
		{
			ConfigurationInfo ci = this.getInfoObject() ;
			// A failure is logged with its key and value and then rethrown to the caller.
			try
			{
				dal.InsertUpdate(ci, conn) ;
			}
			catch (Exception e)
			{
				string msg = e.Message;
				Utility.WriteErrorLog(msg, string.Format("Configuration:save-conn:key={0} value={1} ERROR:", ci.ConfigName,ci.ConfigValue)) ;
				throw ;
			}
		}

		/// <summary>
		/// Deletes the Configuration instance's representation from the persistance store.
		/// </summary>
		public void Delete(string SalesOrderID, string connString)
		{
			try
			{
				// A connString shorter than 10 characters is taken as a terminal number and
				// swapped for that terminal's connection string; "07" gives the condition
				// [TerminalNumber]='07'. An unknown terminal ends the call without deleting or
				// raising.
				if (connString.Length<10)
				{
					TerminalInfo terminal = TerminalDAL.GetTerminalInfo(string.Format("[TerminalNumber]='{0}'",connString.Replace("'", "''"))) ;
					if (terminal==null) return ;
					connString = terminal.ConnectionString ;
				}
				ConfigurationDAL ciDAO = new ConfigurationDAL() ;
				ciDAO.Delete(SalesOrderID, connString) ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message;
				Utility.WriteErrorLog(msg, "SalesOrderID") ;
				throw new ApplicationException("Application error:Can't delete the config item.") ;
			}
		}
		#endregion

		#region Vauleable Properties
		public ConfigValueType VauleType	
		{		
			get { return (ConfigValueType)ValueTypeID ;}		
			set	{ ValueTypeID = (int)value ;}		
		}
		/// <summary>
		/// Saves a separate object marked FlagSync = true on the default connection and sets Cache
		/// only after save returns; on failure it logs name and value and returns normally, so the
		/// caller cannot tell.
		/// </summary>
		public void SaveConfig(string configName, string configValue, ConfigValueType valueType)
		{
			Configuration config = new Configuration() ;
			config.ConfigName = configName ;
			config.ConfigValue = configValue;
			config.VauleType = valueType ;
			config.FlagSync = true ;
			try
			{
				config.save() ;
				Cache.Set(configName, configValue) ;
			}
			catch (System.Exception e)
			{
				Utility.WriteErrorLog("Save "+configName +" = '" +configValue+ "' failed.  Error:"+e.Message, "SaveConfig") ;
				return ;
			}
		}
		public void SaveConfig(string configName, string configValue, ConfigValueType valueType, string TerminalNumber, int SynchronizationTableID)
		{
			// Writes to the given terminal's database. FlagSync keeps its default here, unlike the
			// overload above. The cache is set only when save(localConn) succeeds; a failure is
			// logged there and not raised from here.
			SqlConnection localConn = BELVANIA.ConnectionPool.ConnectionPool.Get(TerminalNumber, "new Configuration().SaveConfig") ;
			Configuration config = new Configuration() ;
			config.ConfigName = configName ;
			config.ConfigValue = configValue;
			config.VauleType = valueType ;
			config.SynchronizationTableID = SynchronizationTableID ;
			try
			{
				config.save(localConn) ;
				Cache.Set(configName, configValue) ;
			}
			catch (System.Exception)
			{
			}
			// Reached after success and failure alike, because the catch above absorbs every
			// exception from save.
			BELVANIA.ConnectionPool.ConnectionPool.Close(localConn) ;
		}
		public void UpdateConfig()
		{
			ConfigurationDAL ciDAO = new ConfigurationDAL() ;
			ciDAO.Update(getInfoObject()) ;
		}
		#endregion

		#region Public Method
		
		/// <summary>
		/// Called for the side effect of GetAll filling Cache; the returned list is dropped.
		/// </summary>
		public void GetAllConfigs()
		{
			GetAll() ;
		}


		/// <summary>
		/// Each record is wrapped and cached under its name; a failure on one record is logged and
		/// the loop moves on to the rest.
		/// </summary>
		public List<Configuration> GetAll()
		{
			List<Configuration> list = new List<Configuration>();

			//set config cache
			List<ConfigurationInfo> configs =  new ConfigurationDAL().GetConfigurationInfos(null);
			Utility.WriteLog("ConfigurationInfo.count:"+configs.Count, "GetConfigurationInfos") ;
			for (int i=0; i<configs.Count;i++)
			{
				try
				{
					Configuration cn = new Configuration(configs[i]) ;
					list.Add(cn) ;
					Cache.Set(cn.ConfigName, cn.ConfigValue) ;
				}
				catch(Exception ex)
				{
					Utility.WriteErrorLog(configs[i].ConfigValue + ":" + ex.Message, "GetConfigurationInfos."+configs[i].ConfigName) ;
				}
			}
			return list ;
		}


		/// <summary>
		/// Same records as GetAll but with no Cache writes and no per-item catch, so any exception
		/// ends the whole call.
		/// </summary>
		public List<Configuration> GetAllForIC()
		{
			List<Configuration> list = new List<Configuration>();

			List<ConfigurationInfo> configs =  new ConfigurationDAL().GetConfigurationInfos(null);
			for (int i=0; i<configs.Count;i++)
			{
				Configuration cn = new Configuration(configs[i]) ;
				list.Add(cn) ;
			}
			return list ;
		}

		/// <summary> 
		/// Gets a config value from the given terminal's database.
		/// </summary>
		/// <param name="configName">the name of the config item.</param>
		/// <returns>The config value, or an empty string.</returns>
		public  string GetConfigStringValue(string configName, string TerminalNumber)
		{
			// The connection is closed before the result is checked; an empty string means either
			// a missing item or a failed read, since the private get turns errors into null.
			SqlConnection localConn = BELVANIA.ConnectionPool.ConnectionPool.Get(TerminalNumber, "GetConfigStringValue") ;
			Configuration c = new Configuration().get(configName, localConn) ;
			BELVANIA.ConnectionPool.ConnectionPool.Close(localConn) ;
			if (c != null)
			{
				return c.ConfigValue ;
			}
			else 
				return string.Empty ;
		}
		#endregion

	}
}
