/*
 * Holds a conversion method that returns its input text unchanged.
 */
namespace Text_to_Images
{
    class ipa
    {
        public string ConvertToIPA(string text)
        {
            return text;
        }
    }
}
