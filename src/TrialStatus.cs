/// <summary>
/// Result of LicenseRegistry.EvaluateTrialStatus.
/// </summary>
internal enum TrialStatus
{
    Active = 0,
    Expired,
    LimitReached,
    Tampered,
    Error,
}
