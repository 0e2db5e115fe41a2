/*
 * Lets the player paint with the pointer on a private copy (eraseTex) of this sprite's texture.
 * Start builds the copy, either as a blank near-transparent texture the size of coverTex or from
 * the sprite's own texture, and shows it as the sprite. While the button is held and any
 * thing2Checks object was active at the press, Update maps the pointer to pixel coordinates (100
 * per world unit, origin at the texture centre). It then paints a capsule from the previous point
 * (from) to the current one (to) in the colour rule of mode, and ADDTEXT stamps muc instead.
 * inReset marks the first frame of a stroke.
 */
using UnityEngine;

public class DrawnFinal : MonoBehaviour {

	public enum MODE
	{
		TEXT,
		ADDTEXT,
		CO,
		BIGCO,
		DEL,
		SEVEL,
		YELLOWBOUND,
		INVISIONBOUND
	}
	public MODE mode;
	/// <summary>
	/// Brush radius in pixels; half of it is also subtracted when mapping the pointer to pixels.
	/// </summary>
	public int R = 30;
	[Header("4 add(add text)")]
	public Texture2D muc;
	[Header("4 drawn(-_-)")]
	public Texture2D coverTex;
	[Header("just active if things active:")]
	public GameObject[] thing2Checks;
	/// <summary>
	/// True until the first painted frame of a stroke, and set again on release or by Reset.
	/// </summary>
	private bool inReset = true;

	public Color myColor;	
	private Vector3 adjust;

	private SpriteRenderer render;
	private Texture2D eraseTex;
	private Texture2D currentTex;
	private bool isClear;
	private bool isFill;
	public SpriteRenderer obEnd, obEnd2;
	public bool check;
	public GameObject obCheck;
	private Vector3 from, to;

	void Start () {     
			
		myColor.a = 1f;
		render = GetComponent<SpriteRenderer> ();
		if (render.sprite == null && coverTex != null) {
			currentTex = new Texture2D (coverTex.width, coverTex.height);
			for (int i = 0; i < coverTex.width; ++i) {
				for (int j = 0; j < coverTex.height; ++j) {
					// Fills the blank texture with almost fully transparent white.
					currentTex.SetPixel (i, j, new Color (1f, 1f, 1f, 0.002f));
				}
			}
			currentTex.Apply ();
		} else {
			// This branch needs render.sprite to be set.
			currentTex = render.sprite.texture;
			currentTex.Apply ();
		}

		if (eraseTex == null) {
			eraseTex = new Texture2D (currentTex.width, currentTex.height);
		}
		// Painting writes only to eraseTex; currentTex keeps its pixels.
		eraseTex.SetPixels (currentTex.GetPixels ());
		eraseTex.Apply ();

		// Sprite.Create uses 100 pixels per unit by default, which matches the ×100 pointer
		// mapping below.
		render.sprite = Sprite.Create (eraseTex, new Rect (0, 0, currentTex.width, currentTex.height), new Vector2 (0.5f, 0.5f));
		// Calls changemMaiCo every 0.05 seconds, starting 0.05 seconds after Start.
		InvokeRepeating ("changemMaiCo", 0.05f, 0.05f);
		Debug.Log ("Color:" + eraseTex.GetPixel (0, 0));
		Debug.Log ("W=" + currentTex.width + "H =" + currentTex.height);
	}

	public void setObEnd()
	{
		// Both end sprites share eraseTex, so later painting also shows on them.
		obEnd.sprite = Sprite.Create (eraseTex, new Rect (0, 0, eraseTex.width, eraseTex.height), new Vector2 (0.5f, 0.5f));
		obEnd2.sprite = Sprite.Create (eraseTex, new Rect (0, 0, eraseTex.width, eraseTex.height), new Vector2 (0.5f, 0.5f));
	}
	public void setAdjust(Vector3 v)
	{
		adjust = v;
	}
	public void setCoverText(Texture2D cover)
	{
		coverTex = cover;
	}
	public void setCanClear(bool bo)
	{
		// bo is not read; the pointer's pixel position becomes the stroke start. Example: 0.5
		// units right of centre on a 256-pixel-wide texture with R=30 gives px = 50 + 128 − 15 =
		// 163.
		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		pos = pos - this.transform.position + adjust;
		int px = (int)(pos.x * 100)+eraseTex.width/2 - R /2;
		int py = (int)(pos.y * 100)+eraseTex.height/2 - R /2;
		from.x = px;
		from.y = py;
		
	}
	public void setCanFill(bool bo)
	{
		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		pos = pos - this.transform.position + adjust;
		int px = (int)(pos.x * 100)+eraseTex.width/2 - R /2;
		int py = (int)(pos.y * 100)+eraseTex.height/2 - R /2;
		from.x = px;
		from.y = py;
		
	}
	public void setFrom(Vector3 v)
	{
		from = v;
	}
	private bool checkActive ()
	{
		// An empty array returns false, so nothing is painted.
		foreach (GameObject ob in thing2Checks) 
		{
			if(ob.activeSelf)
			{
				return true;
			}
		}
		return false;
	}
	private void OnMouseDown()
	{
		check = checkActive();
	}
	
	private void OnMouseUp()
	{
		check = false;
	}
	
	void Update () {
		if (!check)
		{
			// A release re-arms inReset so the next stroke is not joined to the last one.
			if (!inReset) 
			{
				inReset = true;
			}
			return;
		}
		if (mode == MODE.ADDTEXT) 
		{
			// This local R shadows the field; (int)R / 2 is 0, so the stamp is centred on the
			// pointer pixel.
			float R = 1;
			Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			pos -= transform.position;
			int px = (int)(pos.x * 100) + eraseTex.width / 2 - (int)R / 2;
			int py = (int)(pos.y * 100) + eraseTex.height / 2 - (int)R / 2;
			// Clamps the stamp so it does not run past any edge; a pointer off the texture stamps nothing.
			px = Mathf.Clamp (px, 0, eraseTex.width);
			py = Mathf.Clamp (py, 0, eraseTex.height);
			// Example: width 256, px 10 and muc 64 wide gives rx = min(64, 246, 20) = 20, covering
			// columns 0 to 19.
			int rx = Mathf.Clamp (muc.width, 0, Mathf.Min (eraseTex.width - px, 2 * px));
			int ry = Mathf.Clamp (muc.height, 0, Mathf.Min (eraseTex.height - py, 2 * py));
			Debug.Log (rx + "," + ry);
			Color[] r = muc.GetPixels (0, 0, rx, ry, 0);
			Color[] currColor = eraseTex.GetPixels (px - rx / 2, py - ry / 2, rx, ry, 0);
			for (int i=0; i<r.Length; ++i) {
				// Transparent stamp pixels keep the current colour, so only the opaque part of muc
				// is stamped.
				if (r [i].a == 0) {
					r [i] = currColor [i];
				}
			}
			eraseTex.SetPixels (px - rx / 2, py - ry / 2, rx, ry, r, 0);
			eraseTex.Apply ();
		} else {
			
			Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			pos = pos - this.transform.position + adjust;
			int px = (int)(pos.x * 100) + eraseTex.width / 2 - R / 2;
			int py = (int)(pos.y * 100) + eraseTex.height / 2 - R / 2;

			to.x = px;
			to.y = py;

			if (inReset) 
			{
				// On the first frame from equals to, so the capsule reduces to a round dot.
				from.x = to.x;
				from.y = to.y;
				inReset = false;
			}

			float radius = R;

			// The block is the segment's bounding box grown by R and clamped to the texture.
			// Example: from (100,100), to (120,110), R=30 gives x 70–150 and y 70–140, an 80×70
			// block.
			int minY = (int)Mathf.Clamp (Mathf.Min (from.y, to.y) - radius, 0, eraseTex.height);
			int minX = (int)Mathf.Clamp (Mathf.Min (from.x, to.x) - radius, 0, eraseTex.width);
			float maxY = Mathf.Clamp (Mathf.Max (from.y, to.y) + radius, 0, eraseTex.height);
			float maxX = Mathf.Clamp (Mathf.Max (from.x, to.x) + radius, 0, eraseTex.width);

			int distX = (int)(maxX - minX);
			int distY = (int)(maxY - minY);
			// A pixel is painted when its squared distance to the segment is at most (R+1)², which
			// is 961 for R=30; BIGCO uses (3R+1)² instead.
			float r12 = (R + 1) * (R + 1);
			if (mode == MODE.BIGCO) {
				r12 = (R * 3 + 1) * (R * 3 + 1);
			}

			Color[] erase = eraseTex.GetPixels (minX, minY, distX, distY, 0);
			Color[] color = erase;
			if (mode == MODE.TEXT) {
				// TEXT reads coverTex at the same coordinates, so coverTex must be at least as
				// large as eraseTex; in other modes color is the same array as erase.
				color = coverTex.GetPixels (minX, minY, distX, distY, 0);
			}
			Color myApha = new Color (0, 0, 0, 0.002f);
			Vector2 vec2min = new Vector2 (minX, minY);
			for (int j = 0; j < distY; ++j) {
				for (int i = 0; i < distX; ++i) {
					Vector2 pixluv = new Vector2 (i, j) + vec2min;
					// The distance is measured from the pixel centre, offset by half a pixel.
					Vector2 pixluv2 = pixluv + new Vector2 (.5f, .5f);
					float dist = (pixluv2 - NearestPointStrict (from, to, pixluv2)).sqrMagnitude;
					if (dist > r12)
						continue;
					switch (mode) {
					case MODE.TEXT:
						{
							// TEXT reveals the cover pixel, and a transparent cover pixel becomes
							// black with alpha 0.002.
							if (color [j * distX + i].a != 0) {
								erase [j * distX + i] = color [j * distX + i];
							} else {
								erase [j * distX + i] = myApha;
							}
							break;
						}
					case MODE.DEL:
						{
							// DEL writes black at alpha 0.02 into the brushed pixels.
							myApha = new Color (0, 0, 0, 0.02f);
							dist = GaussFalloff (Mathf.Sqrt (dist), R);
							if (dist > 0) {
							} else {
								myApha = erase [j * distX + i];
							}
							erase [j * distX + i] = myApha;
							break;
						}
					case MODE.YELLOWBOUND:
						{
							myColor.a = 1;
							myApha = myColor;
							myApha.a = 1;
							dist = GaussFalloff (Mathf.Sqrt (dist), R);
							if (dist > 0) {
								if (ColorDes.Compare (erase [j * distX + i], myColor)) {
								} else {
									// The falloff drops below .05 once distance exceeds about
									// 0.76R. Example: for R=30, distance 30 gives about 0.003,
									// which is drawn yellow, while distance 15 gives about 0.33,
									// which is drawn in myColor.
									if (dist < .05) {
										myApha = Color.yellow;
									}
								}
							} else {
								myApha = erase [j * distX + i];
							}

							// Only pixels more than 10% opaque are changed, so the
							// near-transparent background stays unpainted.
							if (erase [j * distX + i].a > .1f) {
								erase [j * distX + i] = myApha;
							}
							break;
						}
					case MODE.INVISIONBOUND:
						{
							myColor.a = 1;
							myApha = myColor;
							myApha.a = 1;
							dist = GaussFalloff (Mathf.Sqrt (dist), R);
							if (dist > 0) {
								if (ColorDes.Compare (erase [j * distX + i], myColor)) {
									myApha = ColorDes.ColorFaceUp (myApha);
								} else {
									// Example: the falloff is above .8 within about 0.27R, so
									// those pixels get plain myColor; from there to about 0.53R
									// colours are lifted by .1 at alpha .8, and beyond that by .2
									// at alpha .5.
									if (dist < .8f) {
										myApha.r = myColor.r + .1f;
										myApha.g = myColor.g + .1f;
										myApha.b = myColor.b + .1f;
										myApha.a = .8f;
									}
									if (dist < .3f) {
										myApha.r = myColor.r + .2f;
										myApha.g = myColor.g + .2f;
										myApha.b = myColor.b + .2f;
										myApha.a = .5f;
									}
								}
							} else {
								myApha = erase [j * distX + i];
							}

							if (erase [j * distX + i].a > .1f) {
								erase [j * distX + i] = myApha;
							}
							break;
						}
					default:
						{
							// CO, BIGCO and SEVEL fill every pixel within the threshold with
							// opaque myColor.
							myApha = myColor;
							myApha.a = 1;
							dist = GaussFalloff (Mathf.Sqrt (dist), R);
							erase [j * distX + i] = myApha;
							break;
						}
					}
				}
			}
			eraseTex.SetPixels (minX, minY, distX, distY, erase, 0);
			eraseTex.Apply ();	
			// The next frame starts at this point, so fast pointer moves still leave a continuous
			// line.
			from = to;
		}
	}
	void changemMaiCo()
	{
		if (mode == MODE.SEVEL) 
		{
			// In SEVEL the brush colour changes randomly every 0.05 seconds.
			myColor = new Color (Random.Range (0f, 1f), Random.Range (0f, 1f), Random.Range (0f, 1f), 1);
		}
	}
	public void clearEraseTex()
	{
		// Resets the canvas to the same near-transparent white used for a blank cover.
		Color myApha = new Color (1, 1, 1, 0.002f);
		for (int j = 0; j < eraseTex.height; ++j) {
			for (int i = 0; i < eraseTex.width; ++i) {
				eraseTex.SetPixel (i, j, myApha);
			}
		}
		eraseTex.Apply ();
	}
	
	static Vector2 Normalize(Vector2 p)
	{
		float mag = p.magnitude;
		return p / mag;
	}
	
	static float GaussFalloff(float distance, float inRadius)
	{
		// Computes 360^−((d/R)^2.5) − 0.01, clamped to 0–1. Example: d=0 gives about 0.943, and
		// d=R gives about 0.003.
		return Mathf.Clamp01( Mathf.Pow( 360, -Mathf.Pow( distance / inRadius, 2.5f ) - 0.01f));
	}
	
	static Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point)
	{
		Vector2 fullDirection = lineEnd - lineStart;
		// When from equals to, Normalize would divide by zero; the stroke is then a round dot.
		if (fullDirection.sqrMagnitude == 0)
			return lineStart;
		Vector2 lineDirection = Normalize(fullDirection);
		// The unit direction dotted with itself is 1; clamping to 0 through the segment length
		// keeps the result on the segment, which gives the stroke round ends.
		float closestPoint = Vector2.Dot(point - lineStart, lineDirection) / Vector2.Dot(lineDirection, lineDirection);
		return lineStart + Mathf.Clamp( closestPoint, 0.0f, fullDirection.magnitude ) * lineDirection;
	}

	public void Reset ()
	{
		inReset = true;
	}

	public void changeAllText(Texture2D inputText)
	{
		if (eraseTex != null) 
		{
			// Copies over inputText's width and height, so inputText must not be larger than
			// eraseTex.
			for(int i=0;i<inputText.width;++i)
			{
				for(int j=0;j<inputText.height;++j)
				{
					eraseTex.SetPixel(i,j,inputText.GetPixel(i,j));
				}
			}
			
			eraseTex.Apply();
		}
		else
		{
			// Before eraseTex exists, the input is shown as the sprite instead, and Start takes
			// that sprite's texture as its source if it runs afterwards.
			SetText(Sprite.Create(inputText, new Rect(0,0,inputText.width, inputText.height), new Vector2(0.5f, 0.5f)));
		}
	}
	public void SetText(Sprite inputSprite)
	{
		gameObject.GetComponent<SpriteRenderer>().sprite=inputSprite;
	}
}
