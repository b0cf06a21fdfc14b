/*
 * Holds one word entry: uid, Word and character, all strings.
 */
namespace eDic.Model
{
    public class Account
    {
        public string uid { get; set; }
        public string Word { get; set; }
        public string character { get; set; }
    }
}
