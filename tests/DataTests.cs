using System.Linq;
using Xunit;

public class DataTests : GameTest
{
	[Fact]
	public void StageWavesAndSavedScoresComeFromTheShippedDatabase()
	{
		Run("click 365 288", "click 600 170", "click 355 350", "wait 0.1");
		DataManager data = Find<DataManager>("DataManager");
		Assert.Equal(new[] { "LightZombie" }, data.getWaveStat(1).Select(s => s.creep_name));
		Assert.Equal(5, data.getWaveStat(1)[0].size);
		data.SavePoint(300);
		data.SavePoint(900);
		Assert.Equal(900, data.getHighScore()[0].Score);
	}
}
