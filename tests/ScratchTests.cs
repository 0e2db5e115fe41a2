/*
 * Checks EraseController, which changes a sprite's pixels under the pointer while the button is
 * held, either clearing them or filling them from a cover texture, and shows obNext once enough is
 * done. The pointer is placed by world position through the main camera, so the stroke tests
 * create a camera first, while the direct checkClear and checkFill calls need none.
 */
using UnityEngine;
using Xunit;

public class ScratchTests : Scene
{
	static EraseController Scratch(Texture2D picture, Texture2D cover)
	{
		GameObject g = Ob("scratch");
		g.AddComponent<SpriteRenderer>().sprite = Sp(picture);
		EraseController e = g.AddComponent<EraseController>();
		e.coverTex = cover;
		e.obNext = Ob("next");
		e.obNext.SetActive(false);
		// One frame runs here, before each test sets canClear, canFill or R.
		Host.Frame(0.02f);
		return e;
	}

	static Color Pixel(EraseController e, int x, int y)
	{
		return e.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(x, y);
	}

	// Sweeps the brush of radius 30 over a 100 x 100 picture, row by row.
	static void Sweep()
	{
		foreach (Vector2 p in new[] { new Vector2(0, 25), new Vector2(99, 25), new Vector2(99, 75), new Vector2(0, 75) })
		{
			// Picture pixels are turned into world units by dividing by 100. The four points run
			// along row 25 and then back along row 75.
			PointAt((p.x - 35) / 100, (p.y - 35) / 100);
			Host.Frame(0.02f);
		}
	}

	[Fact]
	public void HoldingThePointerClearsThePictureThenShowsNext()
	{
		Cam();
		EraseController e = Scratch(Tex(100, 100, Color.white), null);
		e.canClear = true;
		// Without a press, the same sweep must leave the picture unchanged.
		Sweep();
		Assert.Equal(Color.white, Pixel(e, 50, 50));
		Host.Press(0);
		Sweep();
		Assert.True(e.obNext.activeSelf);
		// A cleared pixel keeps its colour but is left with alpha 0.002.
		Assert.Equal(new Color(1, 1, 1, 0.002f), Pixel(e, 50, 50));
	}

	[Fact]
	public void HoldingThePointerFillsTheCoverThenShowsNext()
	{
		Cam();
		Texture2D cover = Tex(100, 100, new Color(0, 1, 0, 1));
		EraseController e = Scratch(Tex(100, 100, Color.white), cover);
		e.canFill = true;
		Host.Press(0);
		PointAt(0, 0);
		// One frame of holding at the origin must not yet reach pixel (6,6).
		Host.Frame(0.02f);
		Assert.Equal(Color.white, Pixel(e, 6, 6));
		Sweep();
		Assert.True(e.obNext.activeSelf);
		Assert.Equal(cover.GetPixel(5, 5), Pixel(e, 5, 5));
	}

	// Two short presses on a 200 x 200 picture with R 10: near texture pixels (160,155) and (160,45).
	[Fact]
	public void EachPressStrokesFromWhereThePointerIs()
	{
		Cam();
		EraseController e = Scratch(Tex(200, 200, Color.white), null);
		e.R = 10;
		e.canClear = true;
		foreach (float y in new[] { 0.6f, -0.5f })
		{
			PointAt(0.65f, y);
			Host.Press(0);
			// Each press is held through one move of 0.05 upward and then released.
			Host.Frame(0.02f);
			PointAt(0.65f, y + 0.05f);
			Host.Frame(0.02f);
			Host.Release(0);
			Host.Frame(0.02f);
		}
		// (155,100) lies between the two strokes. It stays white only if each new press starts
		// from where the pointer is, rather than joining on from the last release.
		Assert.NotEqual(Color.white, Pixel(e, 160, 160));
		Assert.Equal(Color.white, Pixel(e, 80, 80));
		Assert.Equal(Color.white, Pixel(e, 155, 100));
	}

	[Fact]
	public void ClearEndsBelowFivePercentOfSamplesLeftAndFillWhenEverySampleMatches()
	{
		// Row 0 gets white pixels at x 0, 10, 20, 30 and 40: five in one texture, four in the
		// other.
		Texture2D four = Tex(100, 100, Color.clear), five = Tex(100, 100, Color.clear);
		for (int i = 0; i < 5; i++)
		{
			five.SetPixel(i * 10, 0, Color.white);
			four.SetPixel(i * 10, 0, i < 4 ? Color.white : Color.clear);
		}
		EraseController left = Scratch(five, null), done = Scratch(four, null);
		// If samples fall every 10 pixels, a 100 x 100 picture has 100 of them. Five left is not
		// below five percent, but four is.
		Assert.False(left.checkClear());
		Assert.False(left.obNext.activeSelf);
		Assert.True(done.checkClear());
		Assert.True(done.obNext.activeSelf);

		Texture2D cover = Tex(100, 100, Color.white), between = Tex(100, 100, Color.white), onSample = Tex(100, 100, Color.white);
		between.SetPixel(15, 15, Color.clear);
		onSample.SetPixel(10, 10, Color.clear);
		// A clear pixel at (10,10) sits on a sample and blocks the fill. One at (15,15) falls
		// between samples, so the check passes and the fill writes the cover's white over it.
		Assert.False(Scratch(onSample, cover).checkFill());
		EraseController filled = Scratch(between, cover);
		Assert.True(filled.checkFill());
		Assert.Equal(Color.white, Pixel(filled, 15, 15));
	}
}
