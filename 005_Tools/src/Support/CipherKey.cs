namespace Support
{
    /// <summary>
    /// Base of the keys a CipherEngine is initialized with.
    /// </summary>
    internal class CipherKey
    {
    }
}
