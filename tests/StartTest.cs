/*
 * Loads the scene, checks that the sky starts at spring sunrise at 7:45 on day 21 of month 3, then
 * expects one Calendar tick to carry into 7:46.
 */
using Xunit;

public class StartTest : SceneTest
{
	[Fact]
	public void SkyWakesAtSpringSunriseAndTheCalendarCarriesIntoTheNextMinute()
	{
		Host.Load();
		Assert.Equal(phaseOfTheDay.Sunrise, sky.PhaseOfTheDay);
		Assert.Equal(seasonsTime.Spring, sky.SeasonsTime);
		Assert.Equal((7, 45, 21, 3), (sky.ActualTimeGame.hour, sky.ActualTimeGame.minutes, sky.ActualTimeGame.days, sky.ActualTimeGame.month));

		sky.ActualTimeGame.timeSpeed = 1500;
		UnityEngine.Time.deltaTime = 0.02f;
		// After the carry, seconds must be exactly zero.
		sky.Calendar();
		Assert.Equal((7, 46, 0f), (sky.ActualTimeGame.hour, sky.ActualTimeGame.minutes, sky.ActualTimeGame.seconds));
	}
}
