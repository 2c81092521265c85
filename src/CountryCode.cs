using UnityEngine;

public static class CountryCode
{
    /// <summary>
    /// Two-letter code of the language, as the ad XML keys use it ("Interstitial-Advert-TR");
    /// English for any other.
    /// </summary>
    public static string ToCountryCode(SystemLanguage language)
    {
        switch (language)
        {
            case SystemLanguage.Turkish:
                return "TR";
            case SystemLanguage.German:
                return "DE";
            case SystemLanguage.French:
                return "FR";
            case SystemLanguage.Spanish:
                return "ES";
            case SystemLanguage.Italian:
                return "IT";
            case SystemLanguage.Portuguese:
                return "PT";
            case SystemLanguage.Russian:
                return "RU";
            case SystemLanguage.Arabic:
                return "AR";
            case SystemLanguage.Japanese:
                return "JA";
            case SystemLanguage.Korean:
                return "KO";
            case SystemLanguage.Chinese:
                return "ZH";
            default:
                return "EN";
        }
    }

    /// <summary>
    /// The language's name as Localization.knownLanguages lists it, e.g. "English".
    /// </summary>
    public static string ToCountryLang(SystemLanguage language)
    {
        return language.ToString();
    }
}
