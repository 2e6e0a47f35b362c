using Microsoft.Win32;
using Xunit;

// The licence and trial check on a fresh (Mono) registry: no key is made, nothing passes it.
public class LicenseTests
{
	[Fact]
	public void CheckRefusesWithoutActivationAndFirstUseStartsTheTrial()
	{
		string key = StringTable.agv(-76212736);
		Registry.CurrentUser.DeleteSubKeyTree(key, false);
		try
		{
			bool licensed;
			Assert.False(new LicenseRegistry().TryValidate(out licensed));
			Assert.False(licensed);
			Assert.Equal(TrialStatus.Active, new LicenseRegistry().EvaluateTrialStatus(true));
		}
		finally
		{
			Registry.CurrentUser.DeleteSubKeyTree(key, false);
		}
	}
}
