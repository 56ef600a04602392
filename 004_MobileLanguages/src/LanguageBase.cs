namespace MobileLanguages
{
    /// Base of every lng* class; each keeps its own selected language.
    public abstract class LanguageBase
    {
        protected LanguageBase(Languages LNG)
        {
        }
    }
}
