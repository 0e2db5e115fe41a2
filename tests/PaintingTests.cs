/*
 * Tests the painting canvas in its modes by pressing, moving and releasing the pointer over a
 * sprite texture and reading pixels back. Strokes paint only while the tool object is active. The
 * tests also cover the stamp, colour cycling, replacing and clearing the canvas, and copying the
 * result to the end sprites.
 */
using UnityEngine;
using Xunit;

public class PaintingTests : Scene
{
	static readonly Color Blue = new Color(0, 0, 1, 1), Clear = new Color(1, 1, 1, 0);

	// A 100 x 100 canvas, opaque white on its left half and clear on its right.
	static DrawnFinal Canvas(DrawnFinal.MODE mode)
	{
		Cam();
		Texture2D t = Tex(100, 100, Color.white);
		t.SetPixels(50, 0, 50, 100, Tex(50, 100, Clear).GetPixels());
		GameObject g = Ob("canvas");
		g.AddComponent<SpriteRenderer>().sprite = Sp(t);
		DrawnFinal d = g.AddComponent<DrawnFinal>();
		d.mode = mode;
		d.R = 10;
		d.myColor = Blue;
		d.thing2Checks = new[] { Ob("tool") };
		Host.Frame(0.02f);
		return d;
	}

	static Color Pixel(DrawnFinal d, int x, int y)
	{
		return d.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(x, y);
	}

	// Points at texture pixel (x, y), as the brush of radius 10 reads it.
	static void At(float x, float y, int shift = 5)
	{
		// Example: pixel (40, 50) with the default shift of 5 becomes pointer (-0.045, 0.055).
		PointAt((x - 50 + shift + 0.5f) / 100, (y - 50 + shift + 0.5f) / 100);
		Host.Frame(0.02f);
	}

	static void Stroke(DrawnFinal d, params float[] xs)
	{
		At(xs[0], 50);
		Send(d, "OnMouseDown");
		foreach (float x in xs)
			At(x, 50);
		Send(d, "OnMouseUp");
	}

	[Fact]
	public void PressingPaintsStrokesWhileAToolIsActive()
	{
		DrawnFinal d = Canvas(DrawnFinal.MODE.CO);
		ColorPen pen = Ob("pen").AddComponent<ColorPen>();
		pen.cl = new Color(1, 0, 0, 1);
		pen.table = d.gameObject;
		Click(pen);
		d.thing2Checks[0].SetActive(false);
		Stroke(d, 20, 80);
		Assert.Equal(Color.white, Pixel(d, 40, 50));
		d.thing2Checks[0].SetActive(true);
		// The stroke from 20 to 80 paints red over both halves; (12, 41) is 12 pixels from the
		// start (20, 50), beyond radius 10, so it stays white, and moving unpressed paints
		// nothing.
		Stroke(d, 20, 80);
		Assert.Equal(Color.white, Pixel(d, 12, 41));
		Assert.Equal(pen.cl, Pixel(d, 40, 50));
		Assert.Equal(pen.cl, Pixel(d, 70, 50));
		Assert.Equal(Color.white, Pixel(d, 40, 70));
		At(40, 80);
		Assert.Equal(Color.white, Pixel(d, 40, 80));

		ButtonController use = Ob().AddComponent<ButtonController>();
		use.curentState = ButtonController.State.UseOb;
		use.obOpen = d.gameObject;
		use.nextButton = Ob("next");
		use.nextButton.SetActive(false);
		d.obEnd = Ob("end").AddComponent<SpriteRenderer>();
		d.obEnd2 = Ob("end2").AddComponent<SpriteRenderer>();
		// UseOb copies the painting to both end sprites and shows the next button.
		Click(use);
		Assert.Equal(pen.cl, d.obEnd.sprite.texture.GetPixel(40, 50));
		Assert.Equal(pen.cl, d.obEnd2.sprite.texture.GetPixel(40, 50));
		Assert.True(use.nextButton.activeSelf);
	}

	// A stroke from (10, 50) to (90, 50); cover is green.
	[Theory]
	[InlineData(DrawnFinal.MODE.TEXT, 70, 50, 0, 1, 0, 1)]
	[InlineData(DrawnFinal.MODE.DEL, 70, 50, 0, 0, 0, 0.02f)]
	[InlineData(DrawnFinal.MODE.YELLOWBOUND, 30, 58, 1, 0.92f, 0.016f, 1)]
	[InlineData(DrawnFinal.MODE.YELLOWBOUND, 70, 50, 1, 1, 1, 0)]
	[InlineData(DrawnFinal.MODE.INVISIONBOUND, 30, 55, 0.2f, 0.2f, 1.2f, 0.5f)]
	[InlineData(DrawnFinal.MODE.INVISIONBOUND, 30, 50, 0, 0, 1, 1)]
	[InlineData(DrawnFinal.MODE.BIGCO, 98, 59, 0, 0, 1, 1)]
	[InlineData(DrawnFinal.MODE.CO, 98, 59, 1, 1, 1, 0)]
	public void EachModePaintsItsOwnWay(DrawnFinal.MODE mode, int x, int y, float r, float g, float b, float a)
	{
		DrawnFinal d = Canvas(mode);
		d.coverTex = Tex(100, 100, new Color(0, 1, 0, 1));
		// At (98, 59), 12 pixels from the stroke's end (90, 50), CO leaves the canvas clear while
		// BIGCO paints it.
		Stroke(d, 10, 50, 90);
		Assert.Equal(new Color(r, g, b, a), Pixel(d, x, y));
	}

	[Fact]
	public void AddTextStampsAndKeepsTheCanvasWhereTheStampIsClear()
	{
		DrawnFinal d = Canvas(DrawnFinal.MODE.ADDTEXT);
		d.muc = Tex(10, 10, Clear);
		d.muc.SetPixels(0, 0, 5, 10, Tex(5, 10, Blue).GetPixels());
		// The stamp, blue on its left five columns, makes pixel 17 blue and leaves 22 white; after
		// moves to x 2 and off the canvas at x 120, pixel 0 is blue.
		At(20, 50, 0);
		Send(d, "OnMouseDown");
		At(20, 50, 0);
		Assert.Equal(Blue, Pixel(d, 17, 50));
		Assert.Equal(Color.white, Pixel(d, 22, 50));
		At(2, 50, 0);
		At(120, 50, 0);
		Assert.Equal(Blue, Pixel(d, 0, 50));
	}

	[Fact]
	public void SevelChangesColourAndTheCanvasCanBeReplacedOrCleared()
	{
		Random.seed = 1;
		DrawnFinal d = Canvas(DrawnFinal.MODE.SEVEL);
		Run(0.06f);
		Color first = d.myColor;
		Run(0.06f);
		Assert.NotEqual(first, d.myColor);

		// changeAllText writes the 10 x 10 texture into the lower-left corner only, so (9, 9) is
		// blue and (10, 10) stays white; clearEraseTex then sets (9, 9) to white at alpha 0.002.
		d.changeAllText(Tex(10, 10, Blue));
		Assert.Equal(Blue, Pixel(d, 9, 9));
		Assert.Equal(Color.white, Pixel(d, 10, 10));
		d.clearEraseTex();
		Assert.Equal(new Color(1, 1, 1, 0.002f), Pixel(d, 9, 9));
		Sprite s = Sp(Tex(1, 1, Blue));
		d.SetText(s);
		Assert.Same(s, d.GetComponent<SpriteRenderer>().sprite);
	}
}
