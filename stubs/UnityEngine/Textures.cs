// Stand-ins for Unity's textures and sprites: float RGBA pixels, row 0 at the bottom. PNG coding is
// handed to the StbImageWriteSharp and StbImageSharp packages.
using System;
using System.IO;

namespace UnityEngine
{
	public enum TextureFormat { ARGB32 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
		internal Color[] pixels;

		protected Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) : base(width, height) { }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : base(width, height) { }
		/// <summary>
		/// This stub ignores the format and mipmap arguments, so every texture holds float RGBA
		/// pixels; in Unity they set the stored format and whether mip levels exist.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : base(width, height) { }

		// Coordinates outside the texture are clamped to its edge.
		public Color GetPixel(int x, int y)
		{
			return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height)
				pixels[y * width + x] = color;
		}

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel = 0)
		{
			Check(x, y, blockWidth, blockHeight);
			var block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(Color[] colors) { SetPixels(0, 0, width, height, colors); }

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel = 0)
		{
			Check(x, y, blockWidth, blockHeight);
			for (int j = 0; j < blockHeight; j++)
				Array.Copy(colors, j * blockWidth, pixels, (y + j) * width + x, blockWidth);
		}

		void Check(int x, int y, int blockWidth, int blockHeight)
		{
			if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > width || y + blockHeight > height)
				throw new ArgumentException("Texture rectangle is out of bounds");
		}

		/// <summary>
		/// Apply does nothing in this stub because reads come straight from the pixel array; in
		/// Unity it uploads changes made by SetPixel and SetPixels to the GPU.
		/// </summary>
		public void Apply() { }

		// Copies a block of the active render texture to (destX, destY).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture from = RenderTexture.active;
			for (int j = 0; j < (int)source.height; j++)
				for (int i = 0; i < (int)source.width; i++)
					SetPixel(destX + i, destY + j, from.pixels[((int)source.y + j) * from.width + (int)source.x + i]);
		}

		public byte[] EncodeToPNG()
		{
			var data = new byte[width * height * 4];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[(height - 1 - y) * width + x];
					int at = (y * width + x) * 4;
					data[at] = Byte(c.r);
					data[at + 1] = Byte(c.g);
					data[at + 2] = Byte(c.b);
					data[at + 3] = Byte(c.a);
				}
			var png = new MemoryStream();
			new StbImageWriteSharp.ImageWriter().WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray();
		}

		static byte Byte(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255); }

		internal static Texture2D FromPNG(byte[] png)
		{
			var image = StbImageSharp.ImageResult.FromMemory(png, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			var t = new Texture2D(image.Width, image.Height);
			for (int y = 0; y < t.height; y++)
				for (int x = 0; x < t.width; x++)
				{
					int at = ((t.height - 1 - y) * t.width + x) * 4;
					t.pixels[y * t.width + x] = new Color(image.Data[at] / 255f, image.Data[at + 1] / 255f, image.Data[at + 2] / 255f, image.Data[at + 3] / 255f);
				}
			return t;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		/// <summary>
		/// This stub keeps only the texture and ignores rect and pivot, while Unity stores both on
		/// the sprite.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture };
		}
	}
}
