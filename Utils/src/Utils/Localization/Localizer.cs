/*
 * Looks up translated strings by id in a list of MultilingualEntity. The current language is kept
 * per thread in a static Hashtable keyed by the Thread object. A thread that never set a language
 * gets defaultLang, which is stored on its first read. Lookups fall back to defaultLang when the
 * requested language has no text, and unknown ids give an empty string.
 */
using System.Collections;

using Utils.Core;

namespace Utils.Localization
{
  public class Localizer
  {
    static readonly Hashtable hashCurrentLang = new Hashtable();
    public static string defaultLang = "en";

    public static string currentLang
    {
      get
      {
        lock (hashCurrentLang.SyncRoot)
        {
          if (hashCurrentLang[CurrentContext()] == null)
            hashCurrentLang[CurrentContext()] = defaultLang;
          return (string)hashCurrentLang[CurrentContext()];
        }
      }
      set
      {
        lock (hashCurrentLang.SyncRoot)
          hashCurrentLang[CurrentContext()] = value;
      }
    }

    public GenericCollection<MultilingualEntity> Items { get; } = new GenericCollection<MultilingualEntity>();

    public static object CurrentContext()
    {
      // The key is the thread object itself, so each thread that reads or sets the language keeps
      // its own entry.
      return System.Threading.Thread.CurrentThread;
    }

    public string this[string id]
    {
      get
      {
        return this[id, currentLang];
      }
    }

    private MultilingualEntity GetEntity(string Id)
    {
      // Linear search in which the first entity with a matching Id wins over any duplicates.
      foreach (MultilingualEntity m in Items)
        if (m.Id == Id)
          return m;
      return null;
    }

    public string this[string id, string lang]
    {
      get
      {
        if (GetEntity(id) != null)
        {
          // Example: with English "Save" and empty French text, asking for "fr" finds no text,
          // retries with "en" and returns "Save".
          if (string.IsNullOrEmpty(GetEntity(id)[lang]))
          {
            if (lang != defaultLang)
              return this[id, defaultLang];
            else
              return "";
          }
          return GetEntity(id)[lang];
        }
        return "";
      }
    }
  }
}
