/*
 * Pairs a language id with its title.
 */
namespace VALBEZA.Framework.CommonTypes
{
    public class GeneratorLanguage
    {
        public int LangID { get; set; }
        public string LangTitle { get; set; }
    }
}
