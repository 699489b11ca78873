/*
 * Both values are set once by the constructor and never change; a null mnemonic is kept as given.
 */
namespace Reliable.BusinessDomains.SystemObjectProperties
{
    public class SystemObjectIdentity : ISystemObjectIdentity
    {
        public SystemObjectIdentity(int systemId, string mnemonic)
        {
            SystemId = systemId;
            Mnemonic = mnemonic;
        }

        public int SystemId { get; }
        public string Mnemonic { get; }
    }
}
