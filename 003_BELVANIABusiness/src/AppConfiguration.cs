/*
 * Reads typed settings by key and writes them back through Configuration, converting between
 * stored text and values with the invariant culture. A read tries, in order, a string value in the
 * Cache, the set of keys known to have no row, and then the database, whose value it caches.
 * Conversion or database failures are logged and give the caller's default. The typed static
 * properties follow this path with fixed keys and defaults. The nested Commom.Function keeps its
 * values in files instead, one per key, and writes the default into the file the first time a key
 * is read.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    /// <summary>
    /// The settings store: rows of table Configuration (ConfigItem, ConfigValue), read through the
    /// Cache that Configuration.GetAll fills, else from the local database. A key that has no row
    /// gives the caller's default. Commom.Function keeps the per-machine values in
    /// %ProgramData%\velrebex\Param\&lt;Key&gt;.dll files. Callers also make an instance to Save.
    /// </summary>
    public class AppConfiguration
    {
        /// <summary>
        /// Set by the console when printers are added or removed.
        /// </summary>
        public static bool PrinterConfigChanged = false;

        /// <summary>
        /// A key with no value returns defaultValue without converting anything; a value that won't
        /// convert is logged and also gives defaultValue. For example, GetValue("DeliveryTime", 60)
        /// with stored text "abc" logs the FormatException and returns 60.
        /// </summary>
        public static T GetValue<T>(string key, T defaultValue)
        {
            string value = GetString(key);
            if (value == null)
                return defaultValue;
            try
            {
                return (T)ConvertFrom(value, typeof(T));
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(key + "=" + value + ":" + ex.Message, "AppConfiguration.GetValue");
                return defaultValue;
            }
        }

        /// <summary>
        /// Writes the value to the Configuration table (and the cache).
        /// </summary>
        public static void SetValue<T>(string key, T value)
        {
            // The value's runtime type picks the stored type: a bool is Boolean and 16m is
            // Decimal, while anything else, including enums and DateTime, is stored as String.
            ConfigValueType valueType = ConfigValueType.String;
            if (value is bool) valueType = ConfigValueType.Boolean;
            else if (value is int || value is long || value is short) valueType = ConfigValueType.Integer;
            else if (value is decimal || value is double || value is float) valueType = ConfigValueType.Decimal;
            // ConvertTo writes invariant text, so 12.5m is saved as "12.5" whatever the machine's
            // culture, and ConvertFrom reads it back the same way.
            new Configuration().SaveConfig(key, ConvertTo(value), valueType);
        }

        /// <summary>
        /// Keys the database had no row for: asked once, then answered by the default (a saved value
        /// reaches the Cache, which is read first).
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> missing = new System.Collections.Generic.HashSet<string>();

        public void Save<T>(string key, T value)
        {
            SetValue(key, value);
        }

        public System.Collections.Generic.List<Configuration> GetAllForIC()
        {
            return new Configuration().GetAllForIC();
        }

        private static string GetString(string key)
        {
            // Only a string entry counts here; a non-string object kept in the Cache under the
            // same key is passed over and the database is read.
            if (Cache.ContainsKey(key))
            {
                string cached = Cache.Get(key) as string;
                if (cached != null)
                    return cached;
            }
            lock (missing)
            {
                if (missing.Contains(key))
                    return null;
            }
            try
            {
                Configuration config = new Configuration().get(key);
                if (config != null && config.ConfigValue != null)
                {
                    Cache.Set(key, config.ConfigValue);
                    return config.ConfigValue;
                }
                lock (missing)
                {
                    // Only a query that ran and found no row marks the key; a query that throws is
                    // logged and tried again on the next read.
                    missing.Add(key);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "AppConfiguration.GetValue." + key);
            }
            return null;
        }

        private static object ConvertFrom(string value, Type type)
        {
            // Strings come back untrimmed, and an empty stored string stays empty rather than
            // falling back to the default.
            if (type == typeof(string))
                return value;
            value = value.Trim();
            if (type == typeof(bool))
                return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (type.IsEnum)
                return Enum.Parse(type, value, true);
            if (typeof(IConvertible).IsAssignableFrom(type))
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
        }

        private static string ConvertTo(object value)
        {
            // Null is stored as empty text, which reads back as "" for a string and fails to
            // convert, giving the default, for a number.
            if (value == null)
                return string.Empty;
            if (value is IConvertible)
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            // Types that aren't IConvertible go through their TypeConverter, the same route
            // ConvertFrom takes with ConvertFromInvariantString.
            return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
        }

        #region Print and layout settings
        /// <summary>
        /// Each property reads its key with the default shown when no row exists and writes through
        /// SetValue; for example, ReceiptMainFontSize gives 11 until a row is saved, and after the
        /// first read later reads come from the Cache.
        /// </summary>
        public static string ReceiptMainFontName { get { return GetValue("ReceiptMainFontName", "Calibri"); } set { SetValue("ReceiptMainFontName", value); } }
        public static decimal ReceiptMainFontSize { get { return GetValue("ReceiptMainFontSize", 11m); } set { SetValue("ReceiptMainFontSize", value); } }
        public static string ReceiptBigFontName { get { return GetValue("ReceiptBigFontName", "Calibri"); } set { SetValue("ReceiptBigFontName", value); } }
        public static decimal ReceiptBigFontSize { get { return GetValue("ReceiptBigFontSize", 16m); } set { SetValue("ReceiptBigFontSize", value); } }
        public static bool PrintProductName2Enable { get { return GetValue("PrintProductName2Enable", true); } set { SetValue("PrintProductName2Enable", value); } }
        public static bool PrintStoreLogo { get { return GetValue("PrintStoreLogo", true); } set { SetValue("PrintStoreLogo", value); } }
        public static string ReceiptMessage1 { get { return GetValue("ReceiptMessage1", string.Empty); } set { SetValue("ReceiptMessage1", value); } }
        public static string ReceiptMessage2 { get { return GetValue("ReceiptMessage2", string.Empty); } set { SetValue("ReceiptMessage2", value); } }
        public static string ReceiptSplitLine { get { return GetValue("ReceiptSplitLine", "-------------------------------------------------"); } set { SetValue("ReceiptSplitLine", value); } }
        public static string KitchenReceiptMainFontName { get { return GetValue("KitchenReceiptMainFontName", "Calibri"); } set { SetValue("KitchenReceiptMainFontName", value); } }
        public static decimal KitchenReceiptMainFontSize { get { return GetValue("KitchenReceiptMainFontSize", 11m); } set { SetValue("KitchenReceiptMainFontSize", value); } }
        public static string KitchenReceiptSplitLine { get { return GetValue("KitchenReceiptSplitLine", "-------------------------------------------------"); } set { SetValue("KitchenReceiptSplitLine", value); } }
        public static bool PrintKitchenReceiptHeaderEnable { get { return GetValue("PrintKitchenReceiptHeaderEnable", true); } set { SetValue("PrintKitchenReceiptHeaderEnable", value); } }
        public static bool StatisticalFishProducts { get { return GetValue("StatisticalFishProducts", true); } set { SetValue("StatisticalFishProducts", value); } }
        public static int DeliveryTime { get { return GetValue("DeliveryTime", 60); } set { SetValue("DeliveryTime", value); } }
        public static bool CustomProductLayout { get { return GetValue("CustomProductLayout", true); } set { SetValue("CustomProductLayout", value); } }
        public static bool CustomCategoryLayout { get { return GetValue("CustomCategoryLayout", true); } set { SetValue("CustomCategoryLayout", value); } }
        public static int CustomProductLayoutPageNum { get { return GetValue("CustomProductLayoutPageNum", 3); } set { SetValue("CustomProductLayoutPageNum", value); } }
        public static int CustomCategoryLayoutPageNum { get { return GetValue("CustomCategoryLayoutPageNum", 3); } set { SetValue("CustomCategoryLayoutPageNum", value); } }
        public static string ProductItemFontName { get { return GetValue("ProductItemFontName", "Calibri"); } set { SetValue("ProductItemFontName", value); } }
        public static decimal ProductItemFontSize { get { return GetValue("ProductItemFontSize", 11m); } set { SetValue("ProductItemFontSize", value); } }
        public static string CategoryItemFontName { get { return GetValue("CategoryItemFontName", "Calibri"); } set { SetValue("CategoryItemFontName", value); } }
        public static decimal CategoryItemFontSize { get { return GetValue("CategoryItemFontSize", 11m); } set { SetValue("CategoryItemFontSize", value); } }
        #endregion

        public class Commom
        {
            /// <summary>
            /// Per-machine values, one file per key, written with DatabaseHelper.jiami.
            /// </summary>
            public static class Function
            {
                public static string GetValue(string Key, string DefaultValue)
                {
                    // An empty or absent file counts as unset, so the default is written to the
                    // file and returned, and the first read of a key creates its file.
                    string value = GetValueFromConfig(Key);
                    if (string.IsNullOrEmpty(value))
                    {
                        SaveValueToConfig(Key, DefaultValue);
                    }
                    else
                    {
                        DefaultValue = value;
                    }
                    return DefaultValue;
                }

                public static int GetValue(string Key, int DefaultValue)
                {
                    int _value;
                    // Stored text that isn't a whole number gives DefaultValue while the file
                    // keeps its text; for example, a stored "5" gives 5, but "5.0" gives the
                    // default.
                    if (int.TryParse(GetValue(Key, DefaultValue.ToString()), out _value)) DefaultValue = _value;
                    return DefaultValue;
                }

                public static bool GetValue(string Key, bool DefaultValue)
                {
                    // bool.ToString writes "True" or "False", and only "True" in any case reads
                    // back as true; unlike AppConfiguration.GetValue, a stored "1" reads as false.
                    return GetValue(Key, DefaultValue.ToString()).Equals("True", StringComparison.CurrentCultureIgnoreCase);
                }

                public static void SaveValueToConfig(string Key, string Value)
                {
                    try
                    {
                        // Any failure to write is swallowed, so a read-only folder leaves the key
                        // unset, and the next GetValue tries to write the default again.
                        File.WriteAllText(GetParamPath(Key), DatabaseHelper.jiami(Value), Encoding.UTF8);
                    }
                    catch
                    {
                    }
                }

                public static string GetValueFromConfig(string Key)
                {
                    try
                    {
                        string fname = GetParamPath(Key);
                        if (File.Exists(fname))
                            return DatabaseHelper.jiemi(File.ReadAllText(fname, Encoding.UTF8));
                    }
                    catch
                    {
                    }
                    return string.Empty;
                }

                public static void DelValueToConfig(string Key)
                {
                    try
                    {
                        string fname = GetParamPath(Key);
                        if (File.Exists(fname))
                            File.Delete(fname);
                    }
                    catch
                    {
                    }
                }

                private static string GetParamPath(string Key)
                {
                    // DoNotVerify returns the folder path even when it doesn't exist yet; the
                    // Param folder is made just below.
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolderOption.DoNotVerify);
                    path += @"\velrebex\Param\";
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                    // Key becomes the file name unchanged, so it must be valid in a file name, and
                    // each key gets its own .dll file.
                    return path + Key + ".dll";
                }
            }
        }
    }
}
