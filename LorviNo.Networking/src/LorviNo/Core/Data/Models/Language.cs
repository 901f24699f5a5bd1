namespace LorviNo.Core.Data.Models
{
    /// <summary>
    /// The app's chosen language, as settings store it.
    /// </summary>
    public class Language
    {
        public string Name { get; set; }
        public string LanguageCode { get; set; }
        public string FlagUrl { get; set; }
    }
}
