using UnityEngine;
using Xunit;

public class RollTests
{
	static Vector3 BallAt { get { return Play.Ball.transform.position; } }
	static Vector3 BallSpeed { get { return Play.Ball.rigidbody.velocity; } }

	[Fact]
	public void DraggingInTheBottomThirdAimsWithinTheLane()
	{
		Play.ToLane("Single Player");
		Device.Wait(1);
		Device.Swipe(300, 1000, 400, 1000, 0.3f);
		Assert.InRange(BallAt.x, 0.9f, 1.3f);
		Device.Swipe(100, 1000, 600, 1000, 0.5f);
		Assert.Equal(4.5f, BallAt.x);
		Device.Swipe(600, 1000, 20, 1000, 0.5f);
		Device.Swipe(600, 1000, 20, 1000, 0.5f);
		Assert.Equal(-4.5f, BallAt.x);
		Assert.Equal(Vector3.zero, BallSpeed);
	}

	[Fact]
	public void SwipeUpThrowsByItsLengthAndTimeAndTooShortThrowsNothing()
	{
		Play.ToLane("Single Player");
		Device.Wait(1);
		// Released above the bottom third, but 15 pixels is under the 20 that a throw needs.
		Device.Swipe(320, 770, 320, 755, 0.1f);
		Assert.Equal(Vector3.zero, BallSpeed);
		Device.Wait(0.5f);
		// Thrown on release, 300 pixels up and 64 across.
		Device.Swipe(320, 800, 384, 500, 0.2f);
		Assert.InRange(BallSpeed.z, 30, 70);
		Assert.Equal(64 / 640f * 25, BallSpeed.x, 3);
		Assert.Equal(1, PlayerPrefs.GetInt("totalThrowsVal"));
		Assert.Contains("sound ballRolling", Device.TakeHappened());
	}

	[Fact]
	public void DraggingWhileTheBallRollsCurvesItAndTheCameraAndShadowFollow()
	{
		Play.ToLane("Single Player");
		Device.Wait(1);
		Device.Swipe(320, 1000, 320, 600, 0.2f);
		Device.Touch(100, 500, true);
		Device.Frame();
		Device.Touch(300, 500, true);
		Device.Frame();
		Device.Touch(300, 500, false);
		Device.Frame();
		Assert.Equal(200 * 0.03f / 2, BallSpeed.x, 3);
		Device.Wait(0.5f);
		Transform camera = GameObject.Find("camera").transform;
		Assert.True(camera.position.z > 0 && camera.position.z < BallAt.z - 10);
		Assert.True(Camera.main.fieldOfView > 60);
		Vector3 shadow = GameObject.Find("ballShadow").transform.position;
		Assert.Equal(new Vector3(BallAt.x, 0, BallAt.z), shadow);
	}

	[Fact]
	public void StraightSwipeUpScoresThePinsThatFell()
	{
		Play.ToLane("Single Player");
		Play.Roll(320, 1000, 320, 600);
		// A strike stands all the pins again; other rolls take the fallen ones away.
		int standing = Play.PinsStanding();
		Assert.True(standing <= 5 || standing == 10, standing + " pins standing");
		Assert.Equal(standing == 10 ? "X" : (10 - standing).ToString(), Play.Boxes()[0]);
	}

	[Fact]
	public void SwipeFarToTheSideIsAGutterball()
	{
		Play.ToLane("Single Player");
		Play.Roll(320, 1000, 100, 600);
		Assert.Equal(10, Play.PinsStanding());
		Assert.Equal("0", Play.Boxes()[0]);
		Assert.Equal("gutterball", Play.Term());
		Device.Wait(3);
		Assert.Null(Play.Term());
	}
}
