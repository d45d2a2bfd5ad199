/*
 * Plays whole games through the Play and Device helpers and checks who holds the turn and what the
 * result screen says. Each test opens a lane, feeds pin counts, closes the scorecard and reads the
 * drawn text or labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TurnTests
{
	/// <summary>The name on the current player's tag, the label at the bottom right.</summary>
	static string Tag() { return Device.Drawn.Where(d => d.kind == "label" && d.rect.y > 1000).Select(d => d.text).LastOrDefault(); }

	[Fact]
	public void ClosingTheEndOfRollCardPassesTheTurnAndTheArrowCardDoesNot()
	{
		Play.ToLane("Pass n Play", "2 Players");
		Play.Knock(10);
		Device.Tap(320, 300);
		Assert.True(Play.Shows("scorecard"));
		Play.CloseCard();
		Play.WaitFor(() => !Play.Shows("scorecard"));
		Assert.Equal("Player 2", Tag());
		// Opening the card from the arrow button must not pass the turn, so Player 2 stays current
		// with no boxes filled.
		Play.Tap("scorecardArrowBtn");
		Device.Wait(1);
		Assert.True(Play.Shows("scorecard") && Play.Shows("Player 2"));
		Assert.Empty(Play.Boxes());
		Device.Tap(320, 300);
		Play.WaitFor(() => !Play.Shows("scorecard"));
		Play.Knock(4);
		Assert.Equal(new[] { "4" }, Play.Boxes());
		Assert.True(Play.Shows("Player 2"));
	}

	[Fact]
	public void ThreePlayersTakeEachFrameInTurnAndTheHighestWins()
	{
		Play.ToLane("Pass n Play", "3 Players");
		// Each round is Player 1's strike, Player 2's 9 and 0, then Player 3's two gutters. The
		// tenth frame gives Player 1 three strikes, so the totals are 300, 90 and 0.
		int[] frame = { 10, 9, 0, 0, 0 }, tenth = { 10, 10, 10, 9, 0, 0, 0 };
		Play.Rolls(Enumerable.Repeat(frame, 9).SelectMany(f => f).Concat(tenth).ToArray());
		Play.CloseCard();
		Play.WaitFor(() => Play.Shows("The Winner is"));
		Assert.True(Play.Shows("Scores are like this"));
		Assert.True(Play.Shows("Player 1 :\nPlayer 2 :\nPlayer 3 :"));
		Assert.True(Play.Shows("300\n90\n0"));
		Assert.Equal("Player 1", Device.Drawn.Last(d => d.kind == "label").text);
		Assert.Equal(0, PlayerPrefs.GetInt("totalStrikesVal"));
	}

	[Fact]
	public void TwoEqualTotalsAreADraw()
	{
		Play.ToLane("Pass n Play", "2 Players");
		// Twenty 4-5 pairs give each of the two players ten frames of 9, so both total 90.
		Play.Rolls(Enumerable.Repeat(new[] { 4, 5 }, 20).SelectMany(f => f).ToArray());
		Play.CloseCard();
		Play.WaitFor(() => Play.Shows("Draw"));
		Assert.True(Play.Shows("The Game is a"));
	}

	[Fact]
	public void TheCpuRollsItsOwnFramesAndWinsAGutterGame()
	{
		Play.ToLane("VS. CPU");
		bool thinking = false;
		for (int frame = 0; frame < 10; frame++)
		{
			Play.Knock(0);
			Play.CloseCard();
			Play.Knock(0);
			Play.CloseCard();
			// The OR keeps thinking true once the CPU's label shows in any frame, and the wait
			// ends when Player 1's turn returns.
			Play.WaitFor(() => (thinking |= Play.Shows("Thinking...")) && Play.Shows("Player 1"), 60);
		}
		Play.WaitFor(() => Play.Shows("With the Score of"));
		Assert.True(thinking);
		Assert.True(Play.Shows("The Winner is") && Play.Shows("CPU"));
		Assert.NotEqual("0", Device.Drawn.Last(d => d.kind == "label").text);
	}
}
