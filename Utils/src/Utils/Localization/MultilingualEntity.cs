/*
 * One translatable string holding English, French and Spanish text under an Id.
 */
namespace Utils.Localization
{
  public class MultilingualEntity
  {
    public string Value
    {
      get
      {
        // With no text in the current language, the Id itself is shown.
        if (string.IsNullOrEmpty(this[Localizer.currentLang]))
          return Id;
        return this[Localizer.currentLang];
      }
    }

    public string Id;
    public string English;
    public string Francais;
    public string Espanol;

    public string this[string lang]
    {
      get
      {
        switch (lang)
        {
          case "en": return English;
          case "fr": return Francais;
          case "es": return Espanol;
          // Any other language code reads the English text.
          default: return English;
        }
      }
    }

    public override string ToString()
    {
      return Value;
    }
  }
}
