/*
 * Supplies derived facades with one LINQ to SQL context bound to the "DB" connection string entry.
 * The context is built on first access and then reused by every later call on the same instance.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.Linq;

namespace BELROVEL.DataAccess
{
    public class DataAccessFacadeBase
    {
        private DataAccessEntitiesDataContext m_dataContext;

        public string ConnectionString
        {
            get
            {
                // A missing "DB" entry and an empty string both fail here, before any provider
                // lookup or connection is attempted.
                if (ConfigurationManager.ConnectionStrings["DB"] == null ||
             string.IsNullOrEmpty(ConfigurationManager.ConnectionStrings["DB"].ConnectionString))
                    throw new InvalidOperationException(
              "The default connection string does not exist or is empty");

                return ConfigurationManager.ConnectionStrings["DB"].ConnectionString;
            }
        }
        public DataAccessEntitiesDataContext DataContext
        {
            get
            {
                if (m_dataContext == null)
                {
                    string connectionString = ConnectionString;
                    DbConnection connection = DbProviderFactories.GetFactory(ConfigurationManager.ConnectionStrings["DB"].ProviderName).CreateConnection();
                    connection.ConnectionString = connectionString;
                    m_dataContext = new DataAccessEntitiesDataContext(connection);
                    // Generated SQL is echoed to standard output for every query and submit on
                    // this context.
                    m_dataContext.Log = Console.Out;
                }
                return m_dataContext;
            }
        }
    }
}
