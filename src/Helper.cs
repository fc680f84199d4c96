/*
 * Reads the SQL script embedded in this assembly and returns its whole text.
 */
using System.IO;
using System.Reflection;

namespace DataAccess
{
    public static class Helper
    {
        public static string GetScript()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string resourceName = "DataAccess.script.sql";

            // A missing resource gives a null stream, which makes the StreamReader constructor
            // throw ArgumentNullException.
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
