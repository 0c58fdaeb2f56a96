// Stand-in for the Unity engine's assets: Texture, Texture2D (a real pixel array, PNG in and out), TextureFormat, Material, Shader and AudioClip (silent).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4,
	}

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	// Pixels are held bottom row first, as in Unity; coordinates out of range wrap round (Unity's default Repeat wrap mode).
	public class Texture2D : Texture
	{
		int m_Width;
		int m_Height;
		TextureFormat m_Format;
		Color[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			m_Width = width;
			m_Height = height;
			m_Format = format;
			m_Pixels = new Color[width * height];
		}

		public override int width { get { return m_Width; } }
		public override int height { get { return m_Height; } }
		public TextureFormat format { get { return m_Format; } }

		int Index(int x, int y)
		{
			x %= m_Width;
			if (x < 0)
				x += m_Width;
			y %= m_Height;
			if (y < 0)
				y += m_Height;
			return y * m_Width + x;
		}

		public Color GetPixel(int x, int y)
		{
			return m_Pixels[Index(x, y)];
		}

		public void SetPixel(int x, int y, Color color)
		{
			m_Pixels[Index(x, y)] = color;
		}

		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * m_Width - 0.5f;
			float fy = v * m_Height - 0.5f;
			int x0 = (int)Math.Floor(fx);
			int y0 = (int)Math.Floor(fy);
			float tx = fx - x0;
			float ty = fy - y0;
			Color c00 = GetPixel(x0, y0), c10 = GetPixel(x0 + 1, y0);
			Color c01 = GetPixel(x0, y0 + 1), c11 = GetPixel(x0 + 1, y0 + 1);
			return Mix(Mix(c00, c10, tx), Mix(c01, c11, tx), ty);
		}

		static Color Mix(Color a, Color b, float t)
		{
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		/// <summary>
		/// miplevel is ignored and the full-size pixels come back, unlike Unity, which returns the
		/// smaller image of that mip level; no mip levels are ever made.
		/// </summary>
		public Color[] GetPixels(int miplevel)
		{
			return (Color[])m_Pixels.Clone();
		}

		public void SetPixels(Color[] colors, int miplevel)
		{
			Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length));
		}

		// Nothing is uploaded anywhere: the pixel array is the texture.
		public void Apply() { }

		// There is no screen to read back: the pixels stay as they are.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }

		public byte[] EncodeToPNG()
		{
			// Always written as 8-bit RGBA, whatever the format, whereas Unity writes an RGB24
			// texture without an alpha channel.
			return Png.Encode(m_Width, m_Height, m_Pixels);
		}

		// Takes the size and pixels of a PNG image; false (texture unchanged) for anything else.
		public bool LoadImage(byte[] data)
		{
			int w, h;
			// JPEG data also fails here, unlike Unity, which loads JPEG as well as PNG.
			Color[] pixels = Png.Decode(data, out w, out h);
			if (pixels == null)
				return false;
			m_Width = w;
			m_Height = h;
			m_Pixels = pixels;
			return true;
		}

		// 8-bit, non-interlaced PNG: writes RGBA; reads grey, RGB, palette, grey+alpha and RGBA.
		static class Png
		{
			static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
			static uint[] s_CrcTable;

			public static byte[] Encode(int width, int height, Color[] pixels)
			{
				byte[] raw = new byte[height * (width * 4 + 1)];
				int o = 0;
				for (int row = height - 1; row >= 0; row--)
				{
					raw[o++] = 0;
					for (int x = 0; x < width; x++)
					{
						Color c = pixels[row * width + x];
						raw[o++] = ToByte(c.r);
						raw[o++] = ToByte(c.g);
						raw[o++] = ToByte(c.b);
						raw[o++] = ToByte(c.a);
					}
				}
				MemoryStream packed = new MemoryStream();
				using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Fastest, true))
					z.Write(raw, 0, raw.Length);

				MemoryStream png = new MemoryStream();
				png.Write(Signature, 0, Signature.Length);
				byte[] header = new byte[13];
				WriteUInt(header, 0, (uint)width);
				WriteUInt(header, 4, (uint)height);
				header[8] = 8;
				header[9] = 6;
				WriteChunk(png, "IHDR", header);
				WriteChunk(png, "IDAT", packed.ToArray());
				WriteChunk(png, "IEND", new byte[0]);
				return png.ToArray();
			}

			public static Color[] Decode(byte[] data, out int width, out int height)
			{
				width = 0;
				height = 0;
				if (data == null || data.Length < 8)
					return null;
				for (int i = 0; i < 8; i++)
					if (data[i] != Signature[i])
						return null;

				int depth = 0, colorType = 0, interlace = 0;
				byte[] palette = null, paletteAlpha = null;
				MemoryStream idat = new MemoryStream();
				int p = 8;
				while (p + 8 <= data.Length)
				{
					int length = (int)ReadUInt(data, p);
					string type = System.Text.Encoding.ASCII.GetString(data, p + 4, 4);
					int start = p + 8;
					if (length < 0 || start + length > data.Length)
						return null;
					if (type == "IHDR")
					{
						width = (int)ReadUInt(data, start);
						height = (int)ReadUInt(data, start + 4);
						depth = data[start + 8];
						colorType = data[start + 9];
						interlace = data[start + 12];
					}
					else if (type == "PLTE")
						palette = Slice(data, start, length);
					else if (type == "tRNS")
						paletteAlpha = Slice(data, start, length);
					else if (type == "IDAT")
						idat.Write(data, start, length);
					else if (type == "IEND")
						break;
					p = start + length + 4;
				}

				int channels;
				switch (colorType)
				{
				case 0: channels = 1; break;
				case 2: channels = 3; break;
				case 3: channels = 1; break;
				case 4: channels = 2; break;
				case 6: channels = 4; break;
				default: return null;
				}
				if (depth != 8 || interlace != 0 || width <= 0 || height <= 0 || (colorType == 3 && palette == null))
					return null;

				int stride = width * channels;
				byte[] raw = new byte[height * (stride + 1)];
				try
				{
					idat.Position = 0;
					using (ZLibStream z = new ZLibStream(idat, CompressionMode.Decompress))
						z.ReadExactly(raw, 0, raw.Length);
				}
				catch (Exception)
				{
					return null;
				}

				byte[] prev = new byte[stride];
				byte[] cur = new byte[stride];
				Color[] pixels = new Color[width * height];
				for (int row = 0; row < height; row++)
				{
					int o = row * (stride + 1);
					byte filter = raw[o];
					for (int i = 0; i < stride; i++)
					{
						int a = i >= channels ? cur[i - channels] : 0;
						int b = prev[i];
						int c = i >= channels ? prev[i - channels] : 0;
						int v = raw[o + 1 + i];
						switch (filter)
						{
						case 1: v += a; break;
						case 2: v += b; break;
						case 3: v += (a + b) / 2; break;
						case 4: v += Paeth(a, b, c); break;
						}
						cur[i] = (byte)v;
					}
					int dest = (height - 1 - row) * width;
					for (int x = 0; x < width; x++)
					{
						int s = x * channels;
						Color col;
						switch (colorType)
						{
						case 0: col = new Color(cur[s] / 255f, cur[s] / 255f, cur[s] / 255f, 1f); break;
						case 2: col = new Color(cur[s] / 255f, cur[s + 1] / 255f, cur[s + 2] / 255f, 1f); break;
						case 3:
							int k = cur[s] * 3;
							if (k + 2 >= palette.Length)
								return null;
							float alpha = paletteAlpha != null && cur[s] < paletteAlpha.Length ? paletteAlpha[cur[s]] / 255f : 1f;
							col = new Color(palette[k] / 255f, palette[k + 1] / 255f, palette[k + 2] / 255f, alpha);
							break;
						case 4: col = new Color(cur[s] / 255f, cur[s] / 255f, cur[s] / 255f, cur[s + 1] / 255f); break;
						default: col = new Color(cur[s] / 255f, cur[s + 1] / 255f, cur[s + 2] / 255f, cur[s + 3] / 255f); break;
						}
						pixels[dest + x] = col;
					}
					byte[] t = prev;
					prev = cur;
					cur = t;
				}
				return pixels;
			}

			static int Paeth(int a, int b, int c)
			{
				int p = a + b - c;
				int pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
				if (pa <= pb && pa <= pc)
					return a;
				return pb <= pc ? b : c;
			}

			static byte ToByte(float f)
			{
				return (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);
			}

			static byte[] Slice(byte[] data, int start, int length)
			{
				byte[] r = new byte[length];
				Array.Copy(data, start, r, 0, length);
				return r;
			}

			static uint ReadUInt(byte[] b, int o)
			{
				return (uint)(b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3]);
			}

			static void WriteUInt(byte[] b, int o, uint v)
			{
				b[o] = (byte)(v >> 24);
				b[o + 1] = (byte)(v >> 16);
				b[o + 2] = (byte)(v >> 8);
				b[o + 3] = (byte)v;
			}

			static void WriteChunk(Stream s, string type, byte[] body)
			{
				byte[] len = new byte[4];
				WriteUInt(len, 0, (uint)body.Length);
				s.Write(len, 0, 4);
				byte[] typeAndBody = new byte[4 + body.Length];
				System.Text.Encoding.ASCII.GetBytes(type, 0, 4, typeAndBody, 0);
				Array.Copy(body, 0, typeAndBody, 4, body.Length);
				s.Write(typeAndBody, 0, typeAndBody.Length);
				byte[] crc = new byte[4];
				WriteUInt(crc, 0, Crc32(typeAndBody));
				s.Write(crc, 0, 4);
			}

			static uint Crc32(byte[] bytes)
			{
				if (s_CrcTable == null)
				{
					uint[] table = new uint[256];
					for (uint n = 0; n < 256; n++)
					{
						uint c = n;
						for (int k = 0; k < 8; k++)
							c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
						table[n] = c;
					}
					s_CrcTable = table;
				}
				uint crc = 0xFFFFFFFFu;
				foreach (byte b in bytes)
					crc = s_CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
				return crc ^ 0xFFFFFFFFu;
			}
		}
	}

	public class Material : Object
	{
		/// <summary>
		/// The shader argument is dropped, whereas Unity's Material keeps it as its shader.
		/// </summary>
		public Material(Shader shader) { }

		public Texture mainTexture { get; set; }
	}

	public class Shader : Object
	{
	}

	// Silent: holds nothing to play.
	public class AudioClip : Object
	{
	}
}
