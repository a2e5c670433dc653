/*
 * Check the moving and turn rules with rolls fixed through held digits, reading where each horse
 * stands afterwards. Turns stay on a one or six, so chains of those rolls move one colour alone.
 * Two tests make blue a CPU group mid-game with a fixed seed to see which move each style picks.
 */
using Xunit;
using static Play;

// The rules the playing jobs rest on, played with set rolls between blue and yellow.
public class RuleTests {
	[Fact]
	public void TrackMovesLeaveOnOneOrSixAndNeitherPassNorLandOnAnOwnHorse() {
		TwoHumans();
		Roll(3);
		Assert.Equal(2, GameManager.groupTurn);
		Roll(2);
		Assert.Equal(1, GameManager.groupTurn);
		Walk("blue_1", 6);
		Walk("blue_2", 6);
		// Blue_1 already stands on Step_1, so blue_2 cannot leave.
		Assert.Equal("waiting", At("blue_2"));
		Walk("blue_1", 6);
		Walk("blue_2", 1);
		// From Step_1 this six would land on blue_1 at Step_7, so blue_2 stays.
		Walk("blue_2", 6);
		Assert.Equal("Step_1", At("blue_2"));
		Walk("blue_1", 6);
		Walk("blue_2", 2);
		Assert.Equal("Step_13", At("blue_1"));
		Assert.Equal("Step_3", At("blue_2"));
		Walk("yellow_1", 6, 1);
		Walk("yellow_2", 6);
		// Three from Step_15 would pass yellow_1 on Step_16, so yellow_2 stays and yellow_1 moves
		// instead.
		Walk("yellow_2", 3);
		Assert.Equal("Step_15", At("yellow_2"));
		Walk("yellow_1", 3);
		Assert.Equal("Step_19", At("yellow_1"));
		Walk("blue_1", 6);
		// This six from Step_13 would pass yellow_2 on Step_15, and blue_1 stays.
		Assert.Equal("Step_13", At("blue_1"));
		Walk("blue_2", 6);
		// The two lands on yellow_2 and kicks it back to waiting.
		Walk("blue_1", 2);
		Assert.Equal("Step_15", At("blue_1"));
		Assert.Equal("waiting", At("yellow_2"));
		Assert.Equal(2, GameManager.groupTurn);
	}

	[Fact]
	public void HomeColumnIsEnteredAndClimbedExactlyWithoutPassing() {
		TwoHumans();
		Walk("blue_1", 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6);
		// Leaving and ten sixes end at stable_1_5; a further six would go beyond stable_1_6, so
		// the horse stays.
		Assert.Equal("stable_1_5", At("blue_1"));
		Walk("blue_1", 6);
		Assert.Equal("stable_1_5", At("blue_1"));
		Walk("blue_2", 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 1, 1);
		Assert.Equal("stable_1_1", At("blue_2"));
		Walk("blue_2", 5);
		// A five would pass blue_1 on stable_1_5, so blue_2 stays and the turn passes.
		Assert.Equal("stable_1_1", At("blue_2"));
		Assert.Equal(2, GameManager.groupTurn);
		Roll(2);
		Walk("blue_1", 1);
		Walk("blue_2", 4);
		Assert.Equal("stable_1_6", At("blue_1"));
		Assert.Equal("stable_1_5", At("blue_2"));
	}

	// Blue's horse 1 can kick yellow's horse 1 with a six, or another blue horse can leave.
	[Theory]
	[InlineData((int)HorseCharacteristic.Aggressive, 1, true)]
	[InlineData((int)HorseCharacteristic.Aggressive, 14, false)]
	[InlineData((int)HorseCharacteristic.Wise, 1, true)]
	[InlineData((int)HorseCharacteristic.Cowardly, 1, false)]
	public void CPUPicksByItsStrategyPassingOverAKindOneTimeInTen(int style, int seed, bool kicks) {
		TwoHumans();
		// Blue_1 reaches Step_11 and yellow_1 Step_17, so blue's six can kick by taking blue_1 to
		// Step_17, or let another blue horse leave.
		Walk("blue_1", 6, 6, 4);
		Walk("yellow_1", 6, 2);
		Group(1).isCPU = true;
		Group(1).characteristic = (HorseCharacteristic)style;
		// The seed fixes the random draw; with Aggressive, seed 1 kicks and seed 14 does not.
		UnityEngine.Random.seed = seed;
		Roll(6);
		WaitMove();
		Assert.Equal(kicks ? "waiting" : "Step_17", At("yellow_1"));
		Assert.Equal(kicks ? "Step_17" : "Step_11", At("blue_1"));
	}

	[Fact]
	public void WiseFirstMovesAHorsePastFortyFive() {
		TwoHumans();
		// Blue_1 ends on Step_47, Step_1 plus seven sixes plus four; yellow's two then hands the
		// turn back.
		Walk("blue_1", 6, 6, 6, 6, 6, 6, 6, 6, 4);
		Roll(2);
		Group(1).isCPU = true;
		Group(1).characteristic = HorseCharacteristic.Wise;
		UnityEngine.Random.seed = 1;
		Roll(6);
		WaitMove();
		// Wise moves blue_1 from Step_47 by six rather than letting a new horse leave.
		Assert.Equal("Step_53", At("blue_1"));
	}

	[Fact]
	public void TurnsPassOnSkippingOfflineAndStayOnOneOrSix() {
		NewGame(new[] { Human, Human, Offline, Human });
		Roll(3);
		Assert.Equal(2, GameManager.groupTurn);
		Walk("yellow_1", 6, 6);
		Assert.Equal(2, GameManager.groupTurn);
		Walk("yellow_1", 5);
		// The five passes the turn, and Offline green is skipped.
		Assert.Equal(4, GameManager.groupTurn);
		Roll(2);
		Assert.Equal(1, GameManager.groupTurn);
	}
}
