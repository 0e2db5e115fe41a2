/*
 * Tests the start dialog and the camera follower by building objects in code, stepping frames and
 * faking pointer and key input. While the dialog is active it must hold Time.timeScale at 0 and
 * AudioListener.pause on, until No closes it, and Yes sets Host.quit.
 */
using UnityEngine;
using Xunit;

public class DialogTests : Scene
{
	[Fact]
	public void AnOpenDialogStopsTimeAndSoundUntilNoClosesIt()
	{
		GameObject dialog = Ob("dialog");
		dialog.AddComponent<StartDialog>();
		GameObject buttons = Ob("buttons", dialog);
		YesNoController no = Ob("no", buttons).AddComponent<YesNoController>();
		YesNoController yes = Ob("yes", buttons).AddComponent<YesNoController>();
		yes.yes = true;
		Host.Frame(0.02f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Send(no, "OnMouseEnter");
		Assert.Equal(1.2f, no.transform.localScale.x);
		Click(no);
		Assert.Equal(1, no.transform.localScale.x);
		Assert.False(dialog.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		dialog.SetActive(true);
		Host.Frame(0.02f);
		Assert.Equal(0, Time.timeScale);
		Click(yes);
		Assert.True(Host.quit);
	}

	[Fact]
	public void CameraFollowSetsTheAspectPansAndEscapeTogglesAction()
	{
		Camera cam = Cam();
		cam.aspect = 2;
		CameraFollow follow = cam.gameObject.AddComponent<CameraFollow>();
		follow.checkcam = true;
		follow.action = Ob("action");
		Host.Frame(0.02f);
		// The camera forces its aspect to 5/3 whatever it started at, then reaches an x between 23
		// and 24 by about 2.9 s and is back at (0, 0, -20) 2.3 s later.
		Assert.Equal(5f / 3, cam.aspect);
		Run(2.9f);
		Assert.InRange(cam.transform.position.x, 23, 24);
		Run(2.3f);
		Assert.True(new Vector3(0, 0, -20) == cam.transform.position);
		Host.Press(KeyCode.Escape);
		Host.Frame(0.02f);
		Assert.False(follow.action.activeSelf);
		Host.Press(KeyCode.Escape);
		Host.Frame(0.02f);
		Assert.True(follow.action.activeSelf);
	}
}
