using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelCompleteTests
{
    [Fact]
    public void ShowingTheScreenAddsBonusTimesLevelToTheCoins()
    {
        GameObject screen = new GameObject("LevelComplete");
        screen.SetActive(false);
        LevelComplete menu = screen.AddComponent<LevelComplete>();
        menu.levelCompleteBonus = screen.AddComponent<Text>();
        DataCentre.CurrentLevel = 3;
        int coins = DataCentre.Coins;

        screen.SetActive(true);

        int bonus = int.Parse(menu.levelCompleteBonus.text);
        Assert.Equal(coins + bonus, DataCentre.Coins);
        Assert.True(bonus % 3 == 0 && bonus >= 300 && bonus <= 1497);
    }
}
