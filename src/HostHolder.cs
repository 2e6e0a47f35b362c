/// <summary>
/// Holds one WizardStep reference that callers store and read back through the get and set pair; it
/// starts as null.
/// </summary>
internal sealed class HostHolder
{
    private WizardStep dialogHost;

    internal HostHolder()
    {
    }

    internal WizardStep GetDialogHost()
    {
        return this.dialogHost;
    }

    internal void SetDialogHost(WizardStep value)
    {
        this.dialogHost = value;
    }
}
