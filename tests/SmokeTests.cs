using UnityEngine;
using Xunit;

public class SmokeTests : SceneTest
{
	[Fact]
	public void RateNowOpensTheStoreAndRecordsTheRating()
	{
		GameObject menu = Obj("RateUsMenu(Clone)");
		RateUsMenuListener script = Add<RateUsMenuListener>("Buttons", menu);
		EngineHost.Frame();
		script.RateNowButtonClicked();
		EngineHost.Frame();
		Assert.Equal(AndroidNativeConstants.ratepopubUrl, Assert.Single(Application.openedURLs));
		Assert.True(AndroidNativeConstants.hasUserRatedApp());
		Assert.False(menu);
	}
}
