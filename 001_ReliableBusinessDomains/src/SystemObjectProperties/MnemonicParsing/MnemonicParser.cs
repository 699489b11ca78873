using System.Linq;

namespace Reliable.BusinessDomains.SystemObjectProperties.MnemonicParsing
{
    public class MnemonicParser : IMnemonicParser
    {
        /// <summary>
        /// The object type is the mnemonic's leading letters: "AV12" gives "AV" and "STLS" gives
        /// "STLS". A null or empty mnemonic gives an empty string.
        /// </summary>
        public string ExtractObjectTypeFromMnemonic(string mnemonic)
        {
            return new string((mnemonic ?? string.Empty).TakeWhile(char.IsLetter).ToArray());
        }
    }
}
