/*
 * Base for the data access classes: it keeps the connection string, a read-once error message and
 * a set of parameter-direction codes.
 */
namespace BELVANIA.Data
{
    public abstract class DataBase
    {

        protected string connectionstring;

        public string ConnectionString
        {
            set
            {
                connectionstring = value;
            }
        }

        public string Error
        {
            get
            {
                string err = errors;
                errors = string.Empty;
                return err;
            }
        }
        protected string errors = string.Empty;

        /// <summary>
        /// These values equal the System.Data.ParameterDirection members, so a direct cast converts
        /// them.
        /// </summary>
        public enum ParamType
        {
            Input=1,
            Output=2,
            InAndOut=3,
            ReturnValue = 6
        }
    }
}
