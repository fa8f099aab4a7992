/*
 * Plays practice bowling through the lane: unlocked power, ball, pin and room choices show up on
 * the ball, the pins and the room; the joystick moves the ball and its shadow together; and a
 * throw starts the ball, hides the controls and makes the camera follow. Pins knocked down count
 * toward the pin message and the score panel, and a gutter ball scores a dash. Two shorter tests
 * cover a player with no saved room and the gutter message shown by GutterIndication.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BowlTests : GameTest
{
	[Fact]
	public void BowlABallWithPowerAimAndThePlayersBallPinAndRoomThenAGutterBall()
	{
		Lane.NewPlayer();
		PlayerPrefs.SetInt("UnlockPower", 2);
		PlayerPrefs.SetInt("UnlockBall", 3);
		PlayerPrefs.SetInt("UnlockPin", 4);
		PlayerPrefs.SetInt("UnlockRoomNo", 2);
		Application.platform = RuntimePlatform.OSXEditor;
		PracticeScene s = new PracticeScene();
		Lane lane = s.Lane;
		GameObject ball = lane.WaitForBall();

		Slider power = lane.PowerSlider.GetComponent<Slider>();
		// The power slider starts at 0.8 before the player touches it.
		Assert.Equal(0.8f, power.value);
		power.value = 1f;
		s.Manager.GetComponent<P_GUIManager>().PowerSliderChange();
		// PowerSliderChange saves the slider as a whole number: 1 is saved as 8 and 0.5 as 5.
		Assert.Equal(8, PlayerPrefs.GetInt("PowerSliderValue"));
		power.value = 0.5f;
		s.Manager.GetComponent<P_GUIManager>().PowerSliderChange();
		Assert.Equal(5, PlayerPrefs.GetInt("PowerSliderValue"));
		Assert.Equal(8f, ball.GetComponent<Rigidbody>().mass);
		// UnlockBall 3 picks BallTextures[2] and UnlockPin 4 picks PinTextures[3]; UnlockRoomNo 2
		// loads Room02 under Rooms.
		Assert.Same(lane.BallTextures[2], ball.renderer.material.mainTexture);
		Assert.Same(lane.PinTextures[3], Lane.Pin(1).renderer.sharedMaterial.mainTexture);
		Assert.NotNull(GameObject.Find("Rooms/Room02(Clone)"));
		Assert.Equal(0.007f, GameObject.Find("PinShadow4").transform.position.y);

		float x = ball.transform.position.x;
		TouchControlsKit.InputManager.SetAxis("rightJoystick", "Horizontal", 1f);
		Host.Run(0.1f);
		TouchControlsKit.InputManager.SetAxis("rightJoystick", "Horizontal", 0f);
		// A tenth of a second of full right stick moves the ball more than 0.05 toward positive x,
		// and the shadow keeps the same x.
		Assert.True(ball.transform.position.x > x + 0.05f);
		Assert.Equal(ball.transform.position.x, lane.Shadow.transform.position.x);

		Time.fixedDeltaTime = 0.04f; // physics at half the frame rate: the release comes in a frame with no physics step
		Host.Step();
		Lane.Throw();
		Time.fixedDeltaTime = 0.02f;
		Host.Step();
		Rigidbody body = ball.GetComponent<Rigidbody>();
		Assert.True(body.useGravity);
		// With the saved power 5 and a ball of mass 8, the forward speed is (2250+3500)/8*0.02 =
		// 14.375 in the first physics step after the release.
		Assert.Equal((5 * 450 + 3500) / 8f * Time.fixedDeltaTime, body.velocity.z, 3);
		Assert.Null(GameObject.Find("PowerSlider"));
		Assert.Null(GameObject.Find("BallChangeButton"));
		Host.Run(0.5f);
		Vector3 gap = ball.transform.position - lane.MainCamera.transform.position;
		// Half a second later the camera is 10 units from the ball on the ground plane.
		Assert.Equal(10f, new Vector2(gap.x, gap.z).magnitude, 2);

		// Pins 1 to 3 fall onto the ground and the ball reaches the end wall, which ends the roll
		// and counts 3 pins.
		foreach (int n in new[] { 1, 2, 3 }) Host.Touch(Lane.Pin(n).transform.Find("PinfallCount").gameObject, "OnTriggerEnter", lane.Ground);
		Host.Touch(lane.EndWall, "OnTriggerEnter", ball);
		Assert.Equal(3, PlayerPrefs.GetInt("PinCount"));
		// Fallen pin 3 shows PinSprites[1] on the pin panel; standing pin 4 keeps PinSprites[0].
		Assert.Same(lane.PinSprites[1], GameObject.Find("Image3").GetComponent<Image>().sprite);
		Assert.Same(lane.PinSprites[0], GameObject.Find("Image4").GetComponent<Image>().sprite);
		Host.Run(1.1f);
		// About a second after the roll, the fallen pin's shadow is gone and the standing pin's
		// shadow stays.
		Assert.Null(GameObject.Find("PinShadow3"));
		Assert.NotNull(GameObject.Find("PinShadow4"));
		Assert.True(Host.RunUntil(() => s.PinMsg.activeSelf, 3f));
		Assert.Equal("3 PINS", s.PinNumber.text + " " + s.PinText.text);
		Assert.True(Host.RunUntil(() => s.ScorePanel.activeSelf, 3f));
		Assert.Equal("3", s.Rounds[0].text);

		// The second ball goes in the gutter: its round shows "-" and the frame total stays 3.
		lane.GutterBall();
		Assert.True(Host.RunUntil(() => GameObject.Find("gutterCanvas(Clone)") != null, 1f));
		Assert.True(Host.RunUntil(() => s.ScorePanel.activeSelf, 3f));
		Assert.Equal("3 - 3", s.Rounds[0].text + " " + s.Rounds[1].text + " " + s.Frames[0].text);
	}

	[Fact]
	public void APlayerWhoHasChosenNoRoomYetBowlsInTheFirstRoom()
	{
		// With no UnlockRoomNo saved, the practice lane loads Room01.
		Application.loadedLevelName = "Practice";
		new Lane();
		Host.Step();
		Assert.NotNull(GameObject.Find("Rooms/Room01(Clone)"));
	}

	[Fact]
	public void AGutterWithItsIndicationShowsTheMessageAndThenTheScorePanel()
	{
		Lane lane = new Lane();
		GutterIndication gutter = lane.Gutter.AddComponent<GutterIndication>();
		gutter.Msgbg = Build.Inactive("Msgbg");
		gutter.IngameGutterMsg = Build.Inactive("GutterMsg");
		gutter.Score_Panel = Build.Inactive("Score_Panel");
		PlayerPrefs.SetInt("PinCount", 4);
		GameObject ball = Object.Instantiate(lane.BallPrefab);
		Host.Step();

		// The gutter contact is sent to both sides, as a collision reaches both objects.
		Host.Touch(ball, "OnCollisionEnter", lane.Gutter);
		Host.Touch(lane.Gutter, "OnCollisionEnter", ball);
		Assert.True(ball.GetComponent<BallSwipe>().isGutterTouch);
		Assert.True(gutter.Msgbg.activeSelf && gutter.IngameGutterMsg.activeSelf);
		Host.Run(1.45f);
		// After 1.45 seconds the ball has been destroyed and the gutter messages are hidden again.
		Assert.False(ball);
		Assert.False(gutter.Msgbg.activeSelf || gutter.IngameGutterMsg.activeSelf);
		Assert.True(Host.RunUntil(() => gutter.Score_Panel.activeSelf, 1f));
		// The gutter resets the saved pin count from 4 to 0 before the score panel shows.
		Assert.Equal(0, PlayerPrefs.GetInt("PinCount"));
	}
}
