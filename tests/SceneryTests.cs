/*
 * Checks scenery behaviours that run on their own over time: a car following waypoints, shaking
 * and falling objects, clickable coins that respawn, and help, spark and fish motions. Components
 * are added to fresh objects and their fields set directly, then frames are run and positions,
 * rotations and active flags are compared with expected values.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : Scene
{
	[Fact]
	public void TheCarDrivesToEachPointTurningWhereToldThenLoadsLoading()
	{
		XeMove car = Ob("car").AddComponent<XeMove>();
		car.points = new[] { Ob("p0"), Ob("p1"), Ob("p2") };
		for (int i = 0; i < 3; i++)
			car.points[i].transform.position = new Vector3(i + 1, 0, 0);
		car.finish = 2;
		car.cua = new[] { 1 };
		Send(car, "Move");
		// 66 frames bring the car to the first point at x 1, and with cua holding 1 it must
		// already be turned to y 180. 135 more frames take it to the last point at x 3, where the
		// Loading level must be loaded.
		Run(1.32f);
		Assert.Equal(1, car.transform.position.x, 2);
		Assert.Equal(180, car.transform.eulerAngles.y);
		Run(2.7f);
		Assert.Equal(3, car.transform.position.x, 2);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void SceneryShakesFallsAndRespawns()
	{
		GameObject bell = Ob("bell"), off = Ob("off"), next = Ob("next");
		next.SetActive(false);
		HShake shake = Ob("shake").AddComponent<HShake>();
		shake.list = new[] { bell };
		shake.obOff = off;
		shake.next = next;
		EffectBegin drop = Ob("drop").AddComponent<EffectBegin>();
		drop.transform.position = new Vector3(1, 3, 0);
		drop.delayTime = 0.5f;
		drop.gameObject.AddComponent<DrapController>();
		GameObject coin = Ob("coin");
		coin.AddComponent<Rigidbody2D>();
		coin.AddComponent<GoiEff>();
		CoinCreate coins = Ob("coins").AddComponent<CoinCreate>();
		coins.listCoin = new[] { coin };
		Draw draw = Ob("draw").AddComponent<Draw>();
		draw.gameObject.AddComponent<SpriteRenderer>();
		draw.render = Show(Ob("picture"));
		// All these components run together. After 50 frames the bell has turned, and the drop,
		// delayed 0.5 s, has fallen from y 3 to 0.
		Run(1);
		Assert.NotEqual(0, bell.transform.eulerAngles.z);
		Assert.Equal(0, drop.transform.position.y);
		drop.transform.position = Vector3.zero;
		// Dont is expected to put the drop back at x 1, where it started, while leaving y at 0.
		Send(drop, "Dont");
		Assert.True(new Vector3(1, 0, 0) == drop.transform.position);
		Assert.Same(draw.render.sprite.texture, draw.GetComponent<SpriteRenderer>().sprite.texture);

		GameObject copy = GameObject.Find("coin(Clone)");
		// Two presses on a spawned coin must leave it moving upward at 1, with a sideways speed
		// between -2 and 2.
		Send(copy.transform, "OnMouseDown");
		Send(copy.transform, "OnMouseDown");
		Vector2 v = copy.GetComponent<Rigidbody2D>().velocity;
		Assert.Equal(1, v.y);
		Assert.InRange(v.x, -2, 2);
		copy.SetActive(false);
		Host.Frame(0.02f);
		// Unity's == reports a destroyed object as null. This checks that the hidden coin was
		// destroyed within one frame and that a new copy took its place.
		Assert.True(copy == null);
		Assert.NotNull(GameObject.Find("coin(Clone)"));

		// 205 more frames, about 5.1 s from the start, must show next, hide off and turn the bell
		// back upright.
		Run(4.1f);
		Assert.True(next.activeSelf);
		Assert.False(off.activeSelf);
		Assert.Equal(0, bell.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void HelpPulsesOrSlidesSparkBobsAndFishSwims()
	{
		HelpControl pulse = Ob("pulse").AddComponent<HelpControl>();
		HelpControl slide = Ob("slide").AddComponent<HelpControl>();
		slide.drap = true;
		slide.x = 2;
		EffectSparke spark = Ob("spark").AddComponent<EffectSparke>();
		spark.time = 0.5f;
		// After 0.45 s the pulse is near its 1.15 peak and the slide, given x 2, is partway there.
		// After 0.9 s the pulse must be back near 1.
		Run(0.45f);
		Assert.InRange(pulse.transform.localScale.y, 1.14f, 1.16f);
		Assert.InRange(slide.transform.position.x, 1.1f, 1.2f);
		Assert.InRange(spark.transform.position.y, -0.07f, -0.055f);
		Run(0.45f);
		Assert.InRange(pulse.transform.localScale.y, 1, 1.02f);
		Assert.InRange(slide.transform.position.x, 1.5f, 1.8f);
		Fish fish = Ob("fish").AddComponent<Fish>();
		fish.transform.position = new Vector3(-4, 0, 0);
		// The loop stops as soon as the fish turns, or after at most 450 frames. At that point the
		// fish must be at x 4 and facing y 180.
		for (int i = 0; i < 450 && fish.transform.eulerAngles.y == 0; i++)
			Host.Frame(0.02f);
		Assert.Equal(4, fish.transform.position.x, 2);
		Assert.Equal(180, fish.transform.eulerAngles.y);
	}
}
