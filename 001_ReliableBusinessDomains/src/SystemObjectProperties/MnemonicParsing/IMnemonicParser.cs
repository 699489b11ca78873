namespace Reliable.BusinessDomains.SystemObjectProperties.MnemonicParsing
{
    public interface IMnemonicParser
    {
        /// <summary>
        /// Returns the object type that a mnemonic names, such as "AV" for "AV12".
        /// </summary>
        string ExtractObjectTypeFromMnemonic(string mnemonic);
    }
}
