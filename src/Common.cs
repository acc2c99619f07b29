/*
 * Reads and changes the site's PostgreSQL tables. Each call opens its own connection from the
 * SiteDatabase connection string and disposes it before returning. The queries fill a DataTable
 * from fixed SQL, and the delete binds its id as a parameter.
 */
using System.Configuration;
using System.Data;
using Npgsql;

public static class Common
{
    private static NpgsqlConnection OpenConnection()
    {
        // ConfigurationManager gives null for an unknown name, so a missing SiteDatabase entry
        // throws here before any connection is tried.
        NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SiteDatabase"].ConnectionString);
        connection.Open();
        return connection;
    }

    private static DataTable GetDataTable(string sql)
    {
        using (NpgsqlConnection connection = OpenConnection())
        using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(sql, connection))
        {
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            return dt;
        }
    }

    // The settings row. There is no cache of it, so every read is from the database, as its one caller asks.
    public static DataTable GetSystemSettings(bool ReadFromDatabase)
    {
        return GetDataTable("SELECT * FROM \"SystemSettings\"");
    }

    public static DataTable GetBrowserExtensionURLs()
    {
        // The ORDER BY keeps the row order stable from one request to the next, lowest SettingID
        // first.
        return GetDataTable("SELECT \"SettingID\", \"URL\" FROM \"BrowserExtensionURLs\" ORDER BY \"SettingID\"");
    }

    public static void DeleteBrowserExtensionURL(short SettingID)
    {
        using (NpgsqlConnection connection = OpenConnection())
        using (NpgsqlCommand command = new NpgsqlCommand("DELETE FROM \"BrowserExtensionURLs\" WHERE \"SettingID\" = @SettingID", connection))
        {
            command.Parameters.AddWithValue("SettingID", SettingID);
            // An id that matches no row deletes nothing and raises no error.
            command.ExecuteNonQuery();
        }
    }
}
