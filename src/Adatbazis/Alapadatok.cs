using System;
using System.IO;
using System.Reflection;

namespace Ber
{
    /// <summary>
    /// Az új adatbázis alapadatai (verzió, példacég a naptárával és kontírozásával, törzstáblák)
    /// a beágyazott Adatok\Alapadatok.sql utasításaiból.
    /// </summary>
    public static class Alapadatok
    {
        public static void Betoltes(DBForintBerEntities db)
        {
            string script;
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ber.Adatok.Alapadatok.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                script = reader.ReadToEnd();
            }
            using (var transaction = db.Connection.BeginTransaction())
            {
                // soronként egy utasítás; a "--" kezdetű sor megjegyzés
                foreach (string sor in script.Split('\n'))
                {
                    if (sor.Trim() != "" && !sor.TrimStart().StartsWith("--")) db.ExecuteStoreCommand(sor.Trim().TrimEnd(';'));
                }
                transaction.Commit();
            }
        }
    }
}
