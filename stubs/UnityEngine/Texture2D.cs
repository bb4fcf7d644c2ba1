// Stand-in for the Unity engine: Texture2D (pixels kept in memory; a blank one is 64 x 64 opaque white).
namespace UnityEngine {
	public class Texture2D : Texture {
		Color[] pixels;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		internal static Texture2D Blank(string name) {
			Texture2D t = new Texture2D(64, 64);
			for (int i = 0; i < t.pixels.Length; i++) t.pixels[i] = Color.white;
			t.name = name;
			return t;
		}

		/// <summary>
		/// Coordinates outside the texture are always clamped here; Unity clamps or repeats them by
		/// the wrap mode, which this stub lacks.
		/// </summary>
		public Color GetPixel(int x, int y) {
			if (width == 0 || height == 0) return Color.clear;
			x = x < 0 ? 0 : (x >= width ? width - 1 : x);
			y = y < 0 ? 0 : (y >= height ? height - 1 : y);
			return pixels[y * width + x];
		}

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) {
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = GetPixel(x + i, y + j);
			return block;
		}

		public void SetPixels(Color[] colors) { SetPixels(0, 0, width, height, colors); }

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors) {
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) {
					int px = x + i, py = y + j;
					if (px >= 0 && px < width && py >= 0 && py < height) pixels[py * width + px] = colors[j * blockWidth + i];
				}
		}

		public void Apply() { }

		// No image decoder here: the texture stays as it is.
		public bool LoadImage(byte[] data) { return false; }

		internal override void CopyTo(Object copy) { ((Texture2D)copy).pixels = (Color[])pixels.Clone(); }
	}
}
