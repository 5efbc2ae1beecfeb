/*
 * Drives the MainMenu and GamePlayNew scenes through SceneTest's Run commands and checks visual
 * effects against elapsed time: fades, image fills, looping menu animations, tweened scale pops,
 * the eye that follows the mouse, sorting layers, pop-ups that pause the game, and ad placements.
 * Each test loads its own scene after the SceneTest constructor has cleared saved prefs and
 * reseeded Random, so every wait counts from that load. Most timings are checked as ranges around
 * a half-way point.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Fades, fills, small animations, pop-ups and ads, through both scenes.
/// </summary>
public class DressingTests : SceneTest
{
	[Fact]
	public void FadeClearsTheScreenOnLoadAndFadesInAndOut ()
	{
		// One second after the load the fade is near half alpha, and by 2.1 seconds its image is
		// disabled, so the opening fade clears the screen in about two seconds.
		Run ("load MainMenu", "wait 1");
		Image fade = Get<Image> ("Fade");
		Assert.InRange (fade.alpha, 0.4f, 0.6f);
		Run ("wait 1.1");
		Assert.False (fade.enabled);

		// FadeIn and FadeOut each pass half alpha at 0.5 s; the 0.6-second waits carry past the
		// end of each fade before the next call or check.
		Run ("click Fade FadeIn", "wait 0.5");
		Assert.True (fade.enabled);
		Assert.InRange (fade.alpha, 0.4f, 0.6f);
		Run ("wait 0.6", "click Fade FadeOut", "wait 0.5");
		Assert.InRange (fade.alpha, 0.4f, 0.6f);
		Run ("wait 0.6");
		Assert.False (fade.enabled);

		// FadeInFadeOut is at full alpha at 1.1 s, about half-way back down at 1.7 s, and disabled
		// by 2.3 s.
		Run ("click Fade FadeInFadeOut", "wait 1.1");
		Assert.Equal (1f, fade.alpha);
		Run ("wait 0.6");
		Assert.True (fade.enabled);
		Assert.InRange (fade.alpha, 0.3f, 0.7f);
		Run ("wait 0.6");
		Assert.False (fade.enabled);
	}

	[Fact]
	public void FillsGrowOverTheirTime ()
	{
		Run ("load GamePlayNew", "wait 1");
		// At one second LevelProgress is near a quarter and Timer near a sixth, so the two fill
		// over different times; seven seconds in, both are full.
		Assert.InRange (Get<Image> ("LevelProgress").fillAmount, 0.2f, 0.3f);
		Assert.InRange (Get<Image> ("Timer").fillAmount, 0.15f, 0.2f);
		Run ("wait 6");
		Assert.InRange (Get<Image> ("LevelProgress").fillAmount, 0.95f, 1f);
		Assert.Equal (1f, Get<Image> ("Timer").fillAmount, 3);

		// Deactivating and reactivating Timer restarts its fill, since one second later it reads
		// the same as one second after the load.
		Run ("click Timer SetActive false", "click Timer SetActive true", "wait 1");
		Assert.InRange (Get<Image> ("Timer").fillAmount, 0.15f, 0.2f);
	}

	[Fact]
	public void MainMenuAnimationsCycle ()
	{
		Run ("load MainMenu");
		HashSet<bool> blinks = new HashSet<bool> ();
		HashSet<string> dots = new HashSet<string> ();
		List<string> frames = new List<string> ();
		// A hundred samples 0.03 s apart cover three seconds; frames only records sprite changes,
		// so it reads as the sequence of wave frames shown.
		for (int i = 0; i < 100; i++)
		{
			Run ("wait 0.03");
			blinks.Add (Get<Image> ("EyeBlink").enabled);
			dots.Add (string.Concat (new[] { "Dot1", "Dot2", "Dot3" }.Select (d => Shown (d) ? "1" : "0")));
			string sprite = Get<Image> ("Character").sprite.name;
			if (frames.Count == 0 || frames.Last () != sprite)
				frames.Add (sprite);
		}
		Assert.Equal (2, blinks.Count);
		// Dots light up one after another from the left, so exactly four on/off patterns appear;
		// sorting the set makes it comparable.
		Assert.Equal (new[] { "000", "100", "110", "111" }, dots.OrderBy (d => d));
		// The wave runs 1, 2, 3 and back down, then climbs again.
		Assert.Equal (new[] { "CharacterWave1", "CharacterWave2", "CharacterWave3", "CharacterWave2", "CharacterWave1", "CharacterWave2" }, frames.Take (6));
	}

	[Fact]
	public void StarPopsIn ()
	{
		Run ("load GamePlayNew");
		// Right after the load the star is still small; by 0.6 s its pop-in has ended at scale
		// 1.2.
		Assert.True (Commands.Find ("Star").transform.localScale.x < 0.5f);
		Run ("wait 0.6");
		Assert.Equal (1.2f, Commands.Find ("Star").transform.localScale.x, 3);
	}

	[Fact]
	public void EyeFollowsTheMouseWithinMaxDistance ()
	{
		// However far the pointer goes, the eye stops at distance 1 from the origin in the
		// pointer's direction; a nearer pointer gives a shorter offset, 0.5 in y here.
		Run ("load GamePlayNew", "mouse 1280 720", "wait 3");
		Vector3 eye = Commands.Find ("Eye").transform.position;
		Assert.Equal (1f, eye.magnitude, 2);
		Assert.True (eye.x > 0f && eye.y > 0f);
		Run ("mouse 640 396", "wait 3");
		Assert.Equal (0.5f, Commands.Find ("Eye").transform.position.y, 2);
	}

	[Fact]
	public void ItemsArrangeOnKeyA ()
	{
		Run ("load GamePlayNew");
		// posItems stays null until A is pressed, then holds four positions one unit apart centred
		// on zero.
		Assert.Null (Get<ItemsArrange> ("ItemsArrange").posItems);
		Run ("key A");
		Assert.Equal (new[] { 1.5f, 0.5f, -0.5f, -1.5f }, Get<ItemsArrange> ("ItemsArrange").posItems);
	}

	[Fact]
	public void PriceTextIsSortedIntoItsLayer ()
	{
		Run ("load GamePlayNew");
		MeshRenderer price = Get<MeshRenderer> ("Price");
		Assert.Equal ("MainGamePlay", price.sortingLayerName);
		Assert.Equal (3, price.sortingOrder);
	}

	[Fact]
	public void PopUpOpensOnTopPausedAndClosesHidden ()
	{
		// One saved basket keeps the basket-required pop-up from opening at load, so the opened
		// pop-up is the last child.
		MyPrefs.SetInt (MyConstants.MYCURRENT_BASKETSCOUNT, 1);
		Run ("load GamePlayNew", "click CreditCardMachinePopUp SetActive true");
		Assert.False (GamePlayManager.isGameActive);
		// Opening pauses the game and moves the pop-up to the last sibling, drawing it above the
		// other selection pop-ups.
		Assert.Equal ("CreditCardMachinePopUp", Children ("SelectionPopUps").Last ().name);
		Run ("wait 0.6");
		Assert.Equal (1f, Commands.Find ("CreditCardMachinePopUp").transform.localScale.x);

		// Closing resumes the game at once, while the pop-up only hides after its 0.6-second
		// close.
		Run ("click CreditCardMachinePopUp DisablePopUpFunction");
		Assert.True (GamePlayManager.isGameActive);
		Run ("wait 0.6");
		Assert.False (Shown ("CreditCardMachinePopUp"));
	}

	[Fact]
	public void AdsShowEachMomentsPlacementAndSurviveASceneLoad ()
	{
		Run ("load MainMenu");
		string[] moments = { "SHOW_MAINMENU_AD", "SHOW_LOADING_1_AD", "SHOW_LOADING_2_AD", "SHOW_ON_PAUSE_AD", "SHOW_ON_SUCCESS", "SHOW_ON_FAIL", "SHOW_REWARDED", "SHOW_ON_EXIT" };
		// Each moment prints its own index as the placement; only index 6, SHOW_REWARDED, is
		// expected to show a rewarded video.
		for (int i = 0; i < moments.Length; i++)
			Assert.Contains ((i == 6 ? "rewarded video" : "interstitial") + " at placement " + i, Run ("click AdsController " + moments [i]));
		// The reference is taken before loading GamePlayNew and must still be live and active
		// afterwards.
		GameObject ads = Commands.Find ("AdsController");
		Run ("load GamePlayNew");
		Assert.True (ads && ads.activeInHierarchy);
	}
}
