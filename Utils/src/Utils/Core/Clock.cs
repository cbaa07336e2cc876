using System;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Win32;
using Serilog;

namespace Utils.Core;

/// <summary>
///     Horloge synchronisée avec une heure de référence obtenue par HTTP.
/// </summary>
public static class Clock
{
    /// <summary>
    ///     Heure courante en Utc, corrigée de l'écart avec l'heure de référence.
    /// </summary>
    public static DateTime UtcNow => ComputerUtcNow + (Offset ?? TimeSpan.Zero);
    /// <summary>
    ///     Date et heure courante, corrigée de l'écart avec l'heure de référence.
    /// </summary>
    public static DateTime Now => UtcNow.ToLocalTime();
    /// <summary>
    ///     Date courante, corrigée de l'écart avec l'heure de référence.
    /// </summary>
    public static DateTime Today => Now.Date;
    /// <summary>
    ///     Heure du poste, sans correction.
    /// </summary>
    public static DateTime ComputerNow => ComputerUtcNow.ToLocalTime();
    /// <summary>
    ///     Heure du poste en Utc, non corrigée.
    /// </summary>
    private static DateTime ComputerUtcNow => DateTime.UtcNow;
    /// <summary>
    ///     Ecart mesuré avec l'heure de référence (serveur - poste), null tant qu'aucune
    ///     mesure n'a pu être obtenue.
    /// </summary>
    public static TimeSpan? Offset
    {
        get
        {
            // Before Synchronize there is no first task and nothing waits. Afterwards a read
            // blocks up to Timeout (10 s) for the first measurement, and the value can still be
            // null if that measurement is late or fails.
            _ = _first?.Wait(Timeout);
            lock (OffsetLock)
            {
                return _offset;
            }
        }
    }
    /// <summary>
    ///     Démarre la synchronisation auprès de l'adresse indiquée. Une nouvelle mesure
    ///     est effectuée au démarrage, puis à chaque intervalle et après chaque
    ///     modification de l'heure système du poste.
    /// </summary>
    /// <param name="url"></param>
    public static void Synchronize(string url)
    {
        // Only the first call with a non-empty url starts synchronization; later calls, even with
        // another url, are ignored.
        if (string.IsNullOrEmpty(url) || _timer != null)
            return;
        _first = Task.Run(() => Refresh(url));
        // The first tick comes one Interval (5 min) after start, since _first covers the startup
        // measurement. Holding the timer in a static field keeps it alive.
        _timer = new System.Threading.Timer((_) => { _ = Refresh(url); }, null, Interval, Interval);
        // A change of the local clock makes the stored offset stale, so it is measured again.
        SystemEvents.TimeChanged += (_, _) =>
        {
            _ = Task.Run(() => Refresh(url));
        };
    }
    private static async Task Refresh(string url)
    {
        // A failed measurement keeps the previous offset instead of clearing it.
        if (await FetchOffset(url).ConfigureAwait(false) is not { } Value)
            return;
        lock (OffsetLock)
        {
            _offset = Value;
        }
    }
    /// <summary>
    ///     Interroge l'adresse indiquée et retourne l'écart avec l'heure du poste,
    ///     null si la mesure est impossible.
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static async Task<TimeSpan?> FetchOffset(string url)
    {
        try
        {
            using var client = new HttpClient();
            client.Timeout = Timeout;
            using var request = new HttpRequestMessage(HttpMethod.Head, url);
            using var response = await client.SendAsync(request).ConfigureAwait(false);
            if (response.Headers.Date is not { } Date)
            {
                Log.Warning("Clock: aucun en-tête Date reçu de {url}", url);
                return null;
            }
            // Positive when the server is ahead: server 12:00:05 against local 12:00:02 gives +3
            // s. The Date header has one-second resolution and request latency is not subtracted.
            var Offset = Date.UtcDateTime - ComputerUtcNow;
            Log.Information("Clock: écart avec le serveur {offset}", Offset);
            return Offset;
        }
        catch (Exception exception)
        {
            Log.Warning(exception, "Clock: impossible d'obtenir l'heure de {url}", url);
            return null;
        }
    }
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
    private static readonly TimeSpan Interval = TimeSpan.FromMinutes(5);
    private static readonly object OffsetLock = new();
    private static TimeSpan? _offset;
    private static Task _first;
    private static System.Threading.Timer _timer;
}
