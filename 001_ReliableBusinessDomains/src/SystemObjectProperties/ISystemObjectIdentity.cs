namespace Reliable.BusinessDomains.SystemObjectProperties
{
    /// <summary>
    /// Names one object of one system by its mnemonic.
    /// </summary>
    public interface ISystemObjectIdentity
    {
        int SystemId { get; }
        string Mnemonic { get; }
    }
}
