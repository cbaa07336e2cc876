using System;
using System.IO;
using System.Threading;

using Serilog;

namespace Tortatia.MoMoney.Products.V2
{
    /// <summary>
    /// Surveille le fichier du Configurator (V2Product.configurator) et recharge les
    /// modèles+scripts V2 à chaud quand il change — pendant que Tortatia.MoMoney tourne.
    /// Le rechargement est local à Tortatia.MoMoney (GenericV2Resolver), sans dépendre de l'instance
    /// du Tortatia Configurator, qui peut être ouverte sur un autre chemin.
    /// </summary>
    public static class ConfiguratorFileMonitor
    {
        static readonly object Gate = new object();
        static Timer Timer;
        static string WatchedPath;
        /// <summary>
        /// LastApplied stops an unchanged file from being reloaded. LastFailed stops the same bad
        /// file from being retried on every tick.
        /// </summary>
        static (DateTime Written, long Length)? LastApplied;
        static (DateTime Written, long Length)? LastFailed;
        /// <summary>
        /// Reentrance flag: 1 while a check is running.
        /// </summary>
        static int Running;

        /// <summary>Intervalle de vérification.</summary>
        public static TimeSpan Interval { get; set; } = TimeSpan.FromSeconds(3);

        /// <summary>
        /// Démarre la surveillance de <paramref name="path"/>. À appeler une fois, au démarrage
        /// (le résolveur V2 est déjà chargé depuis ce même fichier à l'init). Idempotent.
        /// </summary>
        public static void Start(string path)
        {
            // Stops any previous timer first, so calling Start again never leaves two timers
            // running.
            Stop();
            lock (Gate)
            {
                WatchedPath = path;
                // The file as it is now counts as already applied, so the first tick does not
                // reload what init just loaded.
                LastApplied = ReadStamp(path);
                LastFailed = null;
                if (string.IsNullOrWhiteSpace(path))
                {
                    Log.Information("Configurator V2 : surveillance désactivée (aucun fichier).");
                    return;
                }

                Timer = new Timer(_ => CheckNow(), null, Interval, Interval);
                Log.Information("Configurator V2 : surveillance de {Path} toutes les {Seconds:0.#} s.",
                    path, Interval.TotalSeconds);
            }
        }

        /// <summary>Arrête la surveillance. Idempotent.</summary>
        public static void Stop()
        {
            lock (Gate) { Timer?.Dispose(); Timer = null; }
        }

        /// <summary>
        /// Recharge si le fichier a changé depuis le dernier chargement appliqué. Thread-safe :
        /// un recouvrement entre deux vérifications est ignoré, pas bloqué.
        /// Retourne true si un rechargement a été appliqué.
        /// </summary>
        public static bool CheckNow()
        {
            // A check that overlaps one still running returns at once instead of waiting.
            if (Interlocked.CompareExchange(ref Running, 1, 0) != 0) return false;
            try
            {
                string path;
                lock (Gate) path = WatchedPath;
                if (string.IsNullOrWhiteSpace(path)) return false;

                var stamp = ReadStamp(path);
                // The stamp is the write time plus the length. A missing file gives null and is
                // never reloaded.
                if (stamp == null || stamp == LastApplied || stamp == LastFailed) return false;

                if (GenericV2Resolver.LoadFromFile(path))
                {
                    LastApplied = stamp;
                    LastFailed = null;
                    return true;
                }
                LastFailed = stamp; // n'insiste pas en boucle sur un fichier invalide
                return false;
            }
            finally { Interlocked.Exchange(ref Running, 0); }
        }

        /// <summary>
        /// Any I/O error is treated as a missing file.
        /// </summary>
        static (DateTime Written, long Length)? ReadStamp(string path)
        {
            try
            {
                var fi = new FileInfo(path);
                return fi.Exists ? (fi.LastWriteTimeUtc, fi.Length) : ((DateTime Written, long Length)?)null;
            }
            catch { return null; }
        }
    }
}
