using Xunit;

// The processed stats of an asset: Middle halved where High has that stat, Low divided by 2 where
// one above has it and by 100 where both have it.
public class AssetRules : Play
{
	[Fact]
	public void ProcessedStatsWeighTheLowerSlots()
	{
		StartGame();
		Asset main = PlayerStatas.mainAsset;
		main.high = new Phantom { fight = 10, dream = 8 };
		main.middle = new Phantom { fight = 10, patience = 6 };
		main.low = new Phantom { fight = 300, dream = 8, patience = 6, past = 5 };
		PlayerStatas.UpdataProcessAssetData();

		Assert.Equal(5, main.processMiddle.fight);
		Assert.Equal(6, main.processMiddle.patience);
		Assert.Equal(3, main.processLow.fight);
		Assert.Equal(4, main.processLow.dream);
		Assert.Equal(3, main.processLow.patience);
		Assert.Equal(5, main.processLow.past);
		Assert.Equal(18, main.processTotal.fight);
		Assert.Equal(12, main.processTotal.dream);
	}
}
