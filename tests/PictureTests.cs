/*
 * Checks the Capture, Save and UseNextImage button states. Capture renders the main camera into a
 * render texture and shows the result as a sprite, Save writes that picture to disk as a PNG, and
 * UseNextImage steps through the level's sprites in turn.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PictureTests : Scene
{
	[Fact]
	public void CaptureShowsTheCameraPictureAndSaveWritesItAsPng()
	{
		Camera cam = Cam();
		cam.backgroundColor = new Color(0, 1, 0, 1);
		GameObject open = Ob("open");
		open.AddComponent<SpriteRenderer>();
		open.AddComponent<ImageControl>();
		open.SetActive(false);
		ButtonController b = Ob().AddComponent<ButtonController>();
		b.curentState = ButtonController.State.Capture;
		b.rt = new RenderTexture(8, 4, 24);
		b.obOpen = open;
		b.source = Sound(b.gameObject);
		// The green background lets the pixel check prove that the sprite came from the camera.
		// targetTexture must be null again afterwards so the camera renders to the screen.
		Click(b);
		Texture2D shot = open.GetComponent<SpriteRenderer>().sprite.texture;
		Assert.True(open.activeSelf);
		Assert.Equal(8, shot.width);
		Assert.Equal(cam.backgroundColor, shot.GetPixel(5, 2));
		Assert.Null(cam.targetTexture);

		Directory.CreateDirectory("/mnt/sdcard");
		string[] before = Directory.GetFiles("/mnt/sdcard");
		b.curentState = ButtonController.State.Save;
		b.obClose = Ob("close");
		Click(b);
		// Only a file that was not in the listing before counts, and Single fails unless exactly
		// one new file appeared. The file is read back through a file URL and deleted before the
		// asserts.
		string file = Directory.GetFiles("/mnt/sdcard").Except(before).Single();
		Texture2D saved = new WWW("file://" + file).texture;
		File.Delete(file);
		Assert.Equal(cam.backgroundColor, saved.GetPixel(5, 2));
		Assert.False(b.obClose.activeSelf);
	}

	[Fact]
	public void UseNextImageStepsThroughTheLevelImages()
	{
		GameObject open = Ob("open");
		SpriteRenderer shown = open.AddComponent<SpriteRenderer>();
		// The three sprites look alike but are distinct objects, so Assert.Same tells them apart.
		// With level 3, the fourth click wraps back to the first image.
		Sprite[] images = { Sp(Tex(1, 1, Color.white)), Sp(Tex(1, 1, Color.white)), Sp(Tex(1, 1, Color.white)) };
		open.AddComponent<UseImageControl>().images = images;
		ButtonController b = Ob().AddComponent<ButtonController>();
		b.curentState = ButtonController.State.UseNextImage;
		b.obOpen = open;
		b.level = 3;
		foreach (int i in new[] { 0, 1, 2, 0 })
		{
			Click(b);
			Assert.Same(images[i], shown.sprite);
		}
	}
}
