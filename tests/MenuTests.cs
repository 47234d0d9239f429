/*
 * The start-up, the splash and the main menu's buttons.
 */
using Activators;
using Buttons2D;
using UnityEngine;
using Xunit;

public class MenuTests : PlayTest
{
	[Fact]
	public void StartUpGoesFromLogoThroughSplashToMenu()
	{
		// Start-up shows Logo, reaches Splash after 2.1 seconds, sets both splash animators
		// running 1.2 seconds later, and reaches the menu 2.5 seconds after that, with the sign-in
		// logged.
		Assert.Equal("Logo", Host.sceneName);
		Program.Wait(2.1f);
		Assert.Equal("Splash", Host.sceneName);
		Program.Wait(1.2f);
		SplashScreenScr splash = Object.FindObjectsOfType<SplashScreenScr>()[0];
		Assert.True(splash.animators[0].GetBool("StartAnim") && splash.animators[1].GetBool("StartAnim"));
		Program.Wait(2.5f);
		Assert.Equal("MainMenu", Host.sceneName);
		Assert.True(WasLogged("signed in as the local player"));
		// Screen returns a text listing of what is shown, including each button's position.
		Assert.Contains("button Play at 960 700", Program.Screen());
	}

	[Fact]
	public void EscapeSkipsTheSplash()
	{
		Program.Wait(2.1f);
		// Escape during the splash goes straight to the menu.
		Program.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Host.sceneName);
	}

	[Fact]
	public void HelpButtonOpensHelpAndUnlocksInput()
	{
		ToMenu();
		Tap("Help");
		HelpScreenButtons help = Object.FindObjectsOfType<HelpScreenButtons>()[0];
		Assert.False(Button2DManager.manager.lockInput);

		// The pairs count's text takes a renderer for each leading space, and hides a glyph that
		// finds no line left: 13 digits fit its one line.
		SpriteText pairs = GameObject.Find("PairsCount").GetComponent<SpriteText>();
		pairs.text = "   ";
		pairs.text = "12345678901234";
		int shown = 0;
		// Counts only the enabled glyph renderers: the 14 characters leave 13 shown and one
		// hidden.
		for (int i = 0; i < pairs.transform.childCount; i++)
		{
			shown += pairs.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled ? 1 : 0;
		}
		Assert.Equal(13, shown);

		Tap("HelpNext");
		Tap("HelpNext");
		// Help has three pages: Next wraps from 2 to 0, Previous wraps from 0 to 2, and only the
		// current page is active.
		Assert.Equal(2, help.spriteIndex);
		Tap("HelpNext");
		Assert.Equal(0, help.spriteIndex);
		Tap("HelpPrevious");
		Assert.Equal(2, help.spriteIndex);
		Assert.True(help.sprites[2].gameObject.activeSelf && !help.sprites[0].gameObject.activeSelf);

		// While help is open, the Play tap does not leave the menu.
		Tap("Play");
		Program.Wait(1);
		Assert.Equal("MainMenu", Host.sceneName);
		Tap("HelpClose");
		Assert.False(help.gameObject.activeSelf);
	}

	[Fact]
	public void HelpDragSliderAndScrollWheelScrollThePages()
	{
		ToMenu();
		Tap("Help");
		Transform pages = GameObject.Find("HelpPages").transform;
		// A 600-pixel drag moves the pages, and a tap on the slider at 1650, 530 moves them
		// further.
		Program.Drag(960, 400, 960, 1000);
		Program.Wait(1);
		Assert.InRange(pages.position.y, 747, 749);
		Program.Tap(1650, 530);
		Program.Wait(1);
		Assert.InRange(pages.position.y, 860, 871);

		// The scroll wheel is read after switching to a Windows player, with the pointer resting
		// over the pages for a moment.
		Host.SetPlatform(RuntimePlatform.WindowsPlayer);
		Host.SetMouse(new Vector3(960, 720, 0), false, false);
		Program.Wait(0.1f);
		Host.SetAxis("Mouse ScrollWheel", 3);
		Program.Wait(1);
		Assert.InRange(pages.position.y, 719, 730);
	}

	[Fact]
	public void PublisherLinksFillTheIndexAndFallBack()
	{
		ToMenu();
		Tap("Category");
		// The category link carries an index taken from the publisher object, and falls back to
		// the bare site once that object is destroyed.
		Assert.True(WasLogged("OpenURL http://www.telronor.example/category/7"));

		Object.DestroyImmediate(TelroNorGame.instance.gameObject);
		Tap("Category");
		Assert.Contains("OpenURL http://www.telronor.example/", log);
	}

	[Fact]
	public void WebsiteLinkOpensOnceAndGoes()
	{
		ToMenu();
		Tap("Website");
		Program.Wait(0.1f);
		Assert.True(WasLogged("OpenURL http://www.telronor.example/"));
		// The Website button is gone after one tap, so the link opens only once, and input is left
		// unlocked.
		Assert.Null(Button("Website"));
		Assert.False(Button2DManager.manager.lockInput);
	}

	[Fact]
	public void SignInButtonReloadsTheMenu()
	{
		ToMenu();
		Tap("SignIn");
		// Sign In initializes again and reloads the menu, leaving no transition clone behind.
		Assert.True(WasLogged("Initialized"));
		Program.Wait(1);
		Assert.Equal("MainMenu", Host.sceneName);
		Assert.Null(GameObject.Find("Transition(Clone)"));
	}

	[Fact]
	public void MouseClicksButtonsOnPC()
	{
		ToMenu();
		Host.SetPlatform(RuntimePlatform.WindowsPlayer);
		// Two mouse states set on frames 1/30 of a second apart, at the Help button's spot, act as
		// a click on the PC platform.
		Host.SetMouse(new Vector3(960, 520, 0), true, false);
		Program.Wait(1f / 30);
		Host.SetMouse(new Vector3(960, 520, 0), false, true);
		Program.Wait(1f / 30);
		Assert.True(GameObject.Find("HelpScreen") != null);
	}

	[Fact]
	public void MenuHasMovingCloudsAndFlappingButterfly()
	{
		ToMenu();
		Program.Wait(6);
		Cloud cloud = Object.FindObjectsOfType<Cloud>()[0];
		Assert.Equal("EndPoint", cloud.endPoint.name);
		Assert.Equal(cloud.transform, cloud.endPoint.parent);
		float x = cloud.transform.position.x;
		Program.Wait(1);
		// The cloud's end point is its own child, and the cloud drifts right over the second.
		Assert.True(cloud.transform.position.x > x);
		Assert.True(Object.FindObjectsOfType<SpriteAnimator>()[0].isAnimating);
	}
}
