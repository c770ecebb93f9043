/*
 * Each test loads the menu, presses the start button, lets one 0.1 s frame pass, and then drives
 * the game with the same commands the console takes, checking the status line or the health held
 * by Lifebar._lifebar. The scene list, Time.now and Lifebar._lifebar are static, so each test
 * relies on LoadLevel clearing the scene, while the clock carries over the time from earlier
 * tests. xUnit runs the facts of one class one after another, so two tests never touch this shared
 * state at once.
 */
using UnityEngine;
using Xunit;

// A test a job, through the example's scenes, frames, clicks and status line.
public class GameTests
{
	static bool Shows(string text)
	{
		return Player.Status().Contains(text);
	}

	static float Health()
	{
		return Lifebar._lifebar.GetActualHealt();
	}

	static void StartMainScene(int stopAlarmsFrom = 4)
	{
		Player.Start();
		Player.Run("StartButton DoButtonAction");
		Player.Run("wait 0.1");
		// Alarms from stopAlarmsFrom up to 3 are stopped: the default of 4 stops none, 2 leaves
		// only Alarm1 running, and 1 stops all three.
		for (int i = stopAlarmsFrom; i <= 3; i++)
			GameObject.scene.Find(g => g.name == "Alarm" + i).GetComponent<Timer>().isTimerRunning = false;
	}

	static void WaitUntil(string text)
	{
		// At most 110 frames (11 s of game time) pass; if the text never appears, the method
		// returns anyway and the next assertion fails.
		for (int i = 0; i < 110 && !Shows(text); i++)
			Player.Run("wait 0.1");
	}

	[Fact]
	public void StartButtonLoadsMainScene()
	{
		StartMainScene();
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shows("Alarm3[00 : 0"));
	}

	[Fact]
	public void RestartMakesTheNewSceneShared()
	{
		StartMainScene();
		Player.Run("Life TakeDamage 101");
		Player.Run("wait 1");
		Player.Run("GameOver DoButtonAction");
		Player.Run("wait 0.1");
		// MainScene creates Life first, so scene[0] holds the new scene's Lifebar.
		Assert.Same(GameObject.scene[0].GetComponent<Lifebar>(), Lifebar._lifebar);
		Assert.Equal(100, Health());
		Player.Run("Life TakeDamage 101");
		Player.Run("wait 1");
		Assert.True(Shows("GameOver"));
	}

	[Fact]
	public void RunOutAlarmDrainsMoreEachSecond()
	{
		StartMainScene(2);
		WaitUntil("Alarm1[00 : 00 red]");
		Player.Run("wait 3");
		// 94 is 6 points below the total of 100, and Alarm1 is the only alarm left running.
		Assert.Equal(94, Health());
	}

	[Fact]
	public void ResetOnlyAfterRunningOut()
	{
		StartMainScene(2);
		WaitUntil("Alarm1[00 : 01");
		Player.Run("Alarm1 Reset");
		Player.Run("wait 2.2");
		Assert.True(Shows("Alarm1[00 : 00 red]"));
		Player.Run("Alarm1 Reset");
		float health = Health();
		Player.Run("wait 4.8");
		// The reset timer counts again in black, and health stays where it was.
		Assert.Matches(@"Alarm1\[00 : 0. black", Player.Status());
		Assert.Equal(health, Health());
	}

	[Fact]
	public void GameClockCountsUp()
	{
		StartMainScene(1);
		// 75.3 s is 753 frames; 75 s reads as 01 : 15.
		Player.Run("wait 75.3");
		Assert.True(Shows("Clock[01 : 15"));
	}

	[Fact]
	public void LifebarFillsAndKeepsHealthAtTotal()
	{
		StartMainScene();
		Player.Run("Life TakeDamage 70");
		// 70 damage leaves 30 of 100, a fill of 0.3.
		Assert.True(Shows("Life[0.3]"));
		Player.Run("Life RecoverHealth 90");
		// 30 plus 90 would be 120, but health is held at the total of 100.
		Assert.Equal(100, Health());
	}

	[Fact]
	public void GameOverShowsItsScreenAfterOneSecond()
	{
		StartMainScene();
		Player.Run("Life TakeDamage 99");
		Player.Run("Damage MakeDamageMethod");
		Assert.True(Shows("Character[isDead]"));
		// The 99 damage plus the button's single point bring health to 0; the screen must not show
		// before one second has passed.
		Player.Run("wait 0.9");
		Assert.False(Shows("GameOver"));
		Player.Run("wait 0.1");
		Assert.True(Shows("GameOver"));
		Assert.False(Shows("Clock"));
	}

	[Fact]
	public void CharacterTurnsAngryAtHalfHealth()
	{
		StartMainScene();
		// 51 of 100 is still happy; 50, exactly half, turns angry.
		Player.Run("Life TakeDamage 49");
		Player.Run("wait 0.1");
		Assert.True(Shows("Character[isHappy]"));
		Player.Run("Life TakeDamage 1");
		Player.Run("wait 0.1");
		Assert.True(Shows("Character[isAngry]"));
	}

	[Fact]
	public void DamageButtonTakesOnePoint()
	{
		StartMainScene();
		Player.Run("Damage MakeDamageMethod");
		Assert.Equal(99, Health());
	}
}
