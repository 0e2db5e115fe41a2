/*
 * Lets a sprite be rubbed out or painted in along the path of the pointer or a pen object. Start
 * copies the sprite's texture, or a near-transparent blank sized like coverTex, into a private
 * eraseTex that the sprite then shows. Each Update that Check_bool allows stamps the segment from
 * the last point to the current one with radius R: clearing writes near-transparent pixels,
 * filling copies coverTex pixels. After each stroke a coarse sample tests whether the texture is
 * mostly cleared or matches the cover, and subclasses get Before_Drawn, Finish_Clear and
 * Finish_Fill.
 */
using UnityEngine;

public abstract class CanEraseable : MonoBehaviour
{
    public Texture2D coverTex;
    public bool canClear;
    public bool canFill;
    public GameObject pen;
    /// <summary>
    /// Brush radius in texture pixels; the edit box pads by R and the hit test uses (R + 1)
    /// squared.
    /// </summary>
    public int R=30;
    /// <summary>
    /// Offset added to the hit point before it is converted to texture pixels.
    /// </summary>
    private Vector3 adjust;
    private SpriteRenderer render;
    private Texture2D eraseTex;
    public Texture2D currentTex;
    private bool isClear;
    private bool isFill;
    private Vector3 from;
    private Vector3 to;
    private bool isCleaning;
    public abstract void Before_Drawn();
    public abstract bool Check_bool();
    public abstract void Finish_Fill();
    public abstract void Finish_Clear();
    void Start()
    {
        isCleaning = false;
        render = GetComponent<SpriteRenderer>();
        // With no sprite, the start image is a near-transparent white texture the size of
        // coverTex, so filling draws the cover onto a blank.
        if (render.sprite == null && coverTex != null)
        {
            currentTex = new Texture2D(coverTex.width, coverTex.height);
            for (int i = 0; i < coverTex.width; i++)
            {
                for (int j = 0; j < coverTex.height; j++)
                {
                    currentTex.SetPixel(i, j, new Color(1, 1, 1, 0.002f)); // convert pixel to transparent
                }
            }
            currentTex.Apply();                                              //finish export image
        }
        else
            currentTex = render.sprite.texture;

        if (eraseTex == null)                                                   // convert the image to have the same size with currentTex 
        {
            eraseTex = new Texture2D(currentTex.width, currentTex.height);

        }

        // The sprite is rebuilt on this copy so strokes never write into the source texture;
        // Sprite.Create's default 100 pixels per unit is what the ×100 conversion relies on.
        eraseTex.SetPixels(currentTex.GetPixels());
        eraseTex.Apply();
        render.sprite = Sprite.Create(eraseTex, new Rect(0.0f, 0.0f, currentTex.width, currentTex.height), new Vector2(0.5f, 0.5f));
        Before_Drawn();
    }
    public void setAdjust(Vector3 v)
    {
        this.adjust = v;
    }
    public void setCoverText(Texture2D cover)
    {
        this.coverTex = cover;
    }
    public void setCanClear(bool bo)
    {
        this.canClear = bo;
        // Turning clearing on resets the done flag and seeds from at the current pen or pointer
        // position, so the first stroke doesn't join an old point.
        if (bo)
        {
            isClear = false;
        }

        Vector3 hitPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);//cho biến hitPost =vị triSS trong thế giơi'
        if (pen != null)
            hitPos = pen.transform.position;
        hitPos = hitPos - transform.position + adjust;

        // World offset from the sprite centre times 100 gives pixels, shifted by half the texture
        // and half R; x = 0.5, width 512 and R 30 give 50 + 256 - 15 = 291.
        int realX = (int)(hitPos.x * 100) + eraseTex.width / 2 - R / 2;

        int realY = (int)(hitPos.y * 100) + eraseTex.height / 2 - R / 2;
        from.x = realX;
        from.y = realY;
    }

    public void setCanFill(bool bo)
    {
        this.canFill = bo;
        // Same seeding as setCanClear, for fill mode.
        if (bo)
            isFill = false;
        Vector3 hitPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);//cho biến hitPost =vị triSS trong thế giơi'
        if (pen != null)
            hitPos = pen.transform.position;
        hitPos = hitPos - transform.position + adjust;

        int realX = (int)(hitPos.x * 100) + eraseTex.width / 2 - R / 2;

        int realY = (int)(hitPos.y * 100) + eraseTex.height / 2 - R / 2;
        from.x = realX;
        from.y = realY;
    }

    public void setFrom(Vector3 v)
    {
        from = v;
    }

    void Update()
    {
        if (!Check_bool())
        {
            return;
        }
        // Runs only until the current mode reports done; isClear or isFill then stops further
        // edits.
        if ((canClear && !isClear) || (canFill && !isFill))
        {
            Vector3 hitPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);//cho biến hitPost =vị triSS trong thế giơi'
            if (pen != null)
                hitPos = pen.transform.position;
            hitPos = hitPos - transform.position + adjust;

            // Convert the position on the texture
            int realX = (int)(hitPos.x * 100) + eraseTex.width / 2 - R / 2;

            int realY = (int)(hitPos.y * 100) + eraseTex.height / 2 - R / 2;

            to.x = realX;
            to.y = realY;


            float radius = R;

            // Only the box around the segment, padded by the radius and clamped to the texture, is
            // read and written; from (100, 100) to (120, 90) with R 30 gives x 70 to 150 and y 60
            // to 130.
            int minY = (int)Mathf.Clamp(Mathf.Min(from.y, to.y) - radius, 0, eraseTex.height);
            int minX = (int)Mathf.Clamp(Mathf.Min(from.x, to.x) - radius, 0, eraseTex.width);
            float maxY = Mathf.Clamp(Mathf.Max(from.y, to.y) + radius, 0, eraseTex.height);
            float maxX = Mathf.Clamp(Mathf.Max(from.x, to.x) + radius, 0, eraseTex.width);
            int width = (int)(maxX - minX);
            int height = (int)(maxY - minY);

            float r12 = (R + 1) * (R + 1);
            Color[] originCols = eraseTex.GetPixels(minX, minY, width, height);
            // Without fill, newCols is the same array as originCols.
            Color[] newCols = originCols;
            if (canFill)
                newCols = coverTex.GetPixels(minX, minY, width, height);
            // Near-transparent black, written to cleared pixels and to fill pixels where the cover
            // has zero alpha.
            Color temp = new Color(0, 0, 0, 0.002f);
            Vector2 startP = new Vector2(minX, minY);

            for (int j = 0; j < height; j++)
            {
                for (int i = 0; i < width; i++)
                {
                    Vector2 pixelPos = new Vector2(i, j) + startP;
                    // for circle ,check all pixels in square(if it is on the line then rendered)
                    Vector2 tempPos = pixelPos + new Vector2(0.5f, 0.5f); // make the result smooth

                    // Squared distance from the pixel centre to the nearest point of the segment,
                    // tested against (R + 1) squared, 961 for R 30.
                    float dist = (tempPos - NearestPointStrict(from, to, tempPos)).sqrMagnitude;
                    if (!(dist <= r12))// ignore the pixels outside the drawed line, and all (NaN) for a zero-length stroke
                    {
                        continue;
                    }

                    if (canFill)
                    {
                        // Fill copies the cover's pixel wherever it has any alpha.
                        if (newCols[j * width + i].a != 0)
                        {
                            originCols[j * width + i] = newCols[j * width + i];
                        }
                        else
                        {
                            originCols[j * width + i] = temp;
                        }
                    }
                    else if (canClear)
                    {
                        isCleaning = true;
                        // A positive falloff leaves temp as the near-transparent colour; otherwise
                        // temp takes this pixel's own colour and keeps it for later pixels.
                        dist = GaussFalloff(Mathf.Sqrt(dist), radius);
                        if (dist > 0)
                        {
                        }
                        else
                        {
                            temp = originCols[j * width + i];
                        }
                        originCols[j * width + i] = temp;
                    }
                }


            }

            // Apply the change, not all pixels, but the edited pixels (minX, minY, width, height)
            eraseTex.SetPixels(minX, minY, width, height, originCols);
            eraseTex.Apply();
            // The end point becomes the next start, so consecutive frames join into one stroke.
            from = to;
            if (!isClear && canClear)
            {
                checkClear();
            }
            else if (!isFill && canFill)
                checkFill();
        }
    }

    public void clearEraseTex()
    {
        // Resets every pixel to near-transparent white, the same blank Start makes.
        Color temp = new Color(1, 1, 1, 0.002f);
        for (int j = 0; j < eraseTex.height; j++)
        {
            for (int i = 0; i < eraseTex.width; i++)
            {
                eraseTex.SetPixel(i, j, temp);
            }
        }
        eraseTex.Apply();
    }
    public bool checkClear()
    {
        int s = 0;
        int demTong = 0;
        // Samples every tenth of each side, about 10 by 10 points (11 by 11 at width 512: step 51,
        // 0 to 510); more than 5% with alpha above 0.02 means not yet clear.
        int widthStep = eraseTex.width / 10;
        int heightStep = eraseTex.height / 10;

        // isClear is set before sampling and reset only on failure, so Update stops drawing once
        // this succeeds.
        isClear = true;
        for (int i = 0; i < eraseTex.width; i += widthStep)
        {
            for (int j = 0; j < eraseTex.height; j += heightStep)
            {
                demTong++;
                if (eraseTex.GetPixel(i, j).a > 0.02f)
                {
                    s++;
                }
            }
        }
        if ((float)s / (float)demTong > 0.05)
        {
            isClear = false;
            return false;
        }
        clearEraseTex();
        Finish_Clear();

        return true;
    }
    public bool checkFill()
    {
        int widthStep = eraseTex.width / 10;
        int heightStep = eraseTex.height / 10;

        isFill = true;
        for (int i = 0; i < eraseTex.width; i += widthStep)
        {
            for (int j = 0; j < eraseTex.height; j += heightStep)
            {
                // Fails at the first sampled point where the cover is visible but the drawn pixel
                // is not exactly equal; points where the cover is transparent are skipped.
                if (coverTex.GetPixel(i, j).a > 0.02f && eraseTex.GetPixel(i, j) != coverTex.GetPixel(i, j))
                {
                    isFill = false;
                    return false;
                }
            }
        }

        // On success the whole cover is copied in, covering spots the sampling missed.
        eraseTex.SetPixels(coverTex.GetPixels());
        eraseTex.Apply();
        Finish_Fill();
        return true;
    }
    private static Vector2 Normalize(Vector2 p)
    {
        float l = p.magnitude;
        // A zero vector gives NaN components here.
        return p / l;
    }

    private static float GaussFalloff(float distance, float inRadius)
    {
        // 360 to the power -((d/r)^2.5 + 0.01), clamped to 0..1: about 0.94 at the centre and
        // 0.0026 at d = r.
        return Mathf.Clamp01(Mathf.Pow(360, -Mathf.Pow(distance / inRadius, 2.5f) - 0.01f));
    }

    private static Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point)
    {
        Vector2 fullDirection = lineEnd - lineStart;
        Vector2 lineDirection = Normalize(fullDirection);
        // lineDirection has unit length, so the divisor is 1 and this is the projection along the
        // segment; clamping to 0..length keeps the point on the segment.
        float closestPoint = Vector2.Dot(point - lineStart, lineDirection) / Vector2.Dot(lineDirection, lineDirection);
        return lineStart + (Mathf.Clamp(closestPoint, 0.0f, fullDirection.magnitude) * lineDirection);
    }
}
