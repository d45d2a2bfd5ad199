using UnityEngine;
using Xunit;

public class RollTests
{
	[Fact]
	public void StraightSwipeUpScoresThePinsThatFell()
	{
		Play.ToLane("Single Player");
		Play.Roll(320, 1000, 320, 600);
		// A strike stands all the pins again; other rolls take the fallen ones away.
		int standing = Play.PinsStanding();
		Assert.True(standing <= 5 || standing == 10, standing + " pins standing");
		// After the pause button, the arrow, the name box and label and the card comes the first box.
		Assert.Equal(standing == 10 ? "X" : (10 - standing).ToString(), Play.Texts()[5]);
	}

	[Fact]
	public void SwipeFarToTheSideIsAGutterball()
	{
		Play.ToLane("Single Player");
		Play.Roll(320, 1000, 100, 600);
		Assert.Equal(10, Play.PinsStanding());
		Assert.True(Play.Shows("0") || Play.Shows("-"));
		Assert.True(Play.Shows("gutterball"));
	}
}
