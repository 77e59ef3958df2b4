using BGC.Localization.Internal;

namespace Localization {
  // ILocalizable is an object that can be localized.
  public interface ILocalizable {
    // The string used as the selector/key used in the localization file.
    string Selector { get; }
  }

  // ILocalizableString is a string that can be localized.
  public interface ILocalizableString : ILocalizable {
    // LocalizedText is the translation for the given string. This only has a value if the Selector property is non-null and the IsLocalized property is true.
    string LocalizedText { get; set; }

    // IsLocalized is true if the string was assigned a localization. This means that this string key was found in the language dictionary for the chose language with a corresponding translation.
    bool IsLocalized { get; }

    // Assigns the value of IsLocalized.
    void SetIsLocalized(bool localized);
  }

  // ILocalizer is an object that assigns localizations to ILocalizable objects.
  public interface ILocalizer {
    // ApplyLocalization assigns a localization to the given ILocalizable object.
    void ApplyLocalization(ILocalizable localizable);
  }

  // Language is an enum representing the languages that can be set as the chosen language for localization. Not necessarily an exhaustive list.
  public enum Language {
    /// <summary>
    /// EN is 0, the value of an unset Language field. Appending members keeps the existing numbers,
    /// but inserting one shifts every later value.
    /// </summary>
    EN,
    ES,
    FR,
    DE
  }
}
