namespace Support
{
    /// <summary>
    /// Outcome of the last licence validation; only Ok counts as a valid licence.
    /// </summary>
    internal enum TrimmedXValidationResult
    {
        NotValidated,
        Ok,
        ServerRefused
    }
}
