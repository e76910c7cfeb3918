using System;
using System.IO;
using System.Linq;
using GarveLin.Data.Properties;
using Mono.Data.Sqlite;
using Xunit;

namespace WELVIRIO.Tests
{
    /// <summary>
    /// Makes a fresh database file from a schema script copied beside the tests (Database folder), in a new temporary
    /// folder, and points the library's connection setting at it.
    /// </summary>
    public static class TestDatabase
    {
        /// <summary>The working database (ZENBERELVersion4.sql); sets RSPOV3Connection.</summary>
        public static string Create()
        {
            string path = Make("ZENBERELVersion4.sql");
            Settings.Default.RSPOV3Connection = path;
            return path;
        }

        /// <summary>An older database to convert from (e.g. DatabaseV2.sql); sets OtherConnection.</summary>
        public static string CreateOther(string scriptName)
        {
            string path = Make(scriptName);
            Settings.Default.OtherConnection = path;
            return path;
        }

        /// <summary>The forms store "" for every text field they do not show: sets each unset text property to "".</summary>
        public static T Blank<T>(T model)
        {
            foreach (var p in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite && p.GetValue(model) == null))
                p.SetValue(model, "");
            return model;
        }

        private static string Make(string scriptName)
        {
            string folder = Path.Combine(Path.GetTempPath(), "WELVIRIO.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, Path.GetFileNameWithoutExtension(scriptName) + ".accdb");
            string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", scriptName));
            using (var connection = new SqliteConnection("Data Source=" + path))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = script;
                    command.ExecuteNonQuery();
                }
            }
            return path;
        }
    }

    [CollectionDefinition("Database", DisableParallelization = true)]
    public class DatabaseCollection
    {
    }
}
