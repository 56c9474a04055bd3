/*
 * Checks CostsManager prices, unlocks, video counts and cash, and the daily bonus, restarting the
 * game on the same saved data to see what a reload keeps.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: prices, unlocks, video counts, cash and the daily days.</summary>
public class RulesTests : GameTest
{
    [Fact]
    public void CostsManagerPricesUnlocksVideoCountsAndCashAreKept()
    {
        // C21 has no price, so its cost reads as -1.
        Assert.Equal((0, 2500, 700000, -1), (CostsManager.GetVehiclesCost("C1"), CostsManager.GetVehiclesCost("C2"), CostsManager.GetVehiclesCost("C20"), CostsManager.GetVehiclesCost("C21")));
        Assert.True(CostsManager.IsVUnLocked("C1"));
        Assert.False(CostsManager.IsVUnLocked("C5"));
        CostsManager.UnLockVehicle("C5");
        // A second unlock of C5 adds no second entry.
        CostsManager.UnLockVehicle("C5");
        Assert.Equal(new[] { "C5", "" }, CostsManager.GetVlocks().Take(2));
        Assert.Equal(50, CostsManager.GetVlocks().Length);
        Assert.Equal((3, -1), (CostsManager.GetVideoCount("C2"), CostsManager.GetVideoCount("C21")));
        CostsManager.DecVideoCount("C2");

        int raised = 0;
        CostsManager._CoinHastoUpdate += () => raised++;
        CostsManager.AddCash(1000);
        // 1500 is more than the 1000 held, so this deduction leaves cash unchanged.
        CostsManager.DeductCash(1500);
        Assert.Equal(1000, Cash);
        CostsManager.DeductCash(1000);
        // Across the three cash calls the event is raised once.
        Assert.Equal((0, 1), (Cash, raised));

        CostsManager.AddCash(42);
        // The added 42, the video count lowered from 3 to 2 and the C5 unlock all survive the
        // restart.
        Restart();
        Assert.Equal((42, 2), (Cash, CostsManager.GetVideoCount("C2")));
        Assert.True(CostsManager.IsVUnLocked("C5"));
    }

    [Fact]
    public void DailyBonusPaysEachDayTheLastDayRepeatsAndWaitsTwentyFourHours()
    {
        int[] pay = { 500, 1500, 2000, 2500, 3000, 3500, 4000, 4000 };
        for (int day = 0; day < 8; day++)
        {
            // A claim time 24 hours back makes the bonus due at the next boot.
            PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.AddHours(-24).ToString());
            Restart();
            int claim = PlayerPrefs.GetInt("DailyBonusClaim");
            Run("click DailyBonus ClaimButtonClick " + claim);
            // Subtracting earlier days' pay isolates today's: on day 2, 4000 minus 2000 is 2000.
            Assert.Equal(pay[day], Cash - pay.Take(day).Sum());
            // The claim index stops at 6, so days 7 and 8 both pay 4000.
            Assert.Equal(Math.Min(day + 1, 6), PlayerPrefs.GetInt("DailyBonusClaim"));
        }
        // At 23.9 hours the bonus is not yet due, so its panel stays hidden.
        PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.AddHours(-23.9).ToString());
        Restart();
        Assert.DoesNotContain("MenuHandler/DailyBonus", Show());
    }
}
