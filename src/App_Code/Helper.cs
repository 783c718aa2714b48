/*
 * Returns the connection string named dbConnection from the application's configuration.
 */
using System.Configuration;

public class Helper
{
    public static string dbConnection()
    {
        // If no entry has that name, the indexer returns null, so this line throws a
        // NullReferenceException.
        return ConfigurationManager.ConnectionStrings["dbConnection"].ConnectionString;
    }
}
