// Stand-in for Squish/SquishFlags, a .NET wrapper of the libsquish DXT compressor (outside code).
// This replacement is a small DXT1 compressor for the one member the code calls: for each 4x4 block the two colours
// farthest apart become the RGB565 end points, every pixel takes the nearest of the four palette colours.
using System;

public enum SquishFlags
{
    kDxt1 = 1
}

public static class Squish
{
    // rgba: width*height pixels as R, G, B, A row by row; blocks: 8 bytes per 4x4 block (c0, c1 little-endian, then
    // 2-bit indices, LSB first, row by row), blocks left to right then top to bottom
    public static void CompressImage(byte[] rgba, int width, int height, ref byte[] blocks, SquishFlags flags)
    {
        if (flags != SquishFlags.kDxt1)
            throw new NotSupportedException("Only DXT1 is supported");
        int bw = (width + 3) / 4, bh = (height + 3) / 4;
        if (blocks == null || blocks.Length < bw * bh * 8)
            blocks = new byte[bw * bh * 8];
        int[][] px = new int[16][];
        for (int by = 0; by < bh; by++)
        {
            for (int bx = 0; bx < bw; bx++)
            {
                for (int i = 0; i < 16; i++)
                {
                    int x = Math.Min(bx * 4 + i % 4, width - 1), y = Math.Min(by * 4 + i / 4, height - 1);
                    int o = (y * width + x) * 4;
                    px[i] = new int[] { rgba[o], rgba[o + 1], rgba[o + 2] };
                }
                int a = 0, b = 0, best = -1;
                for (int i = 0; i < 16; i++)
                {
                    for (int j = i + 1; j < 16; j++)
                    {
                        int d = Distance(px[i], px[j]);
                        if (d > best)
                        {
                            best = d;
                            a = i;
                            b = j;
                        }
                    }
                }
                int c0 = To565(px[a]), c1 = To565(px[b]);
                if (c0 < c1)
                {
                    int t = c0;
                    c0 = c1;
                    c1 = t;
                }
                int[] e0 = From565(c0), e1 = From565(c1);
                int[][] palette = { e0, e1, Mix(e0, e1, 2, 1), Mix(e0, e1, 1, 2) };
                int o8 = (by * bw + bx) * 8;
                blocks[o8] = (byte)c0;
                blocks[o8 + 1] = (byte)(c0 >> 8);
                blocks[o8 + 2] = (byte)c1;
                blocks[o8 + 3] = (byte)(c1 >> 8);
                for (int r = 0; r < 4; r++)
                {
                    int bits = 0;
                    for (int c = 0; c < 4; c++)
                    {
                        int k = 0;
                        if (c0 != c1)
                        {
                            for (int p = 1; p < 4; p++)
                            {
                                if (Distance(px[r * 4 + c], palette[p]) < Distance(px[r * 4 + c], palette[k]))
                                    k = p;
                            }
                        }
                        bits |= k << (c * 2);
                    }
                    blocks[o8 + 4 + r] = (byte)bits;
                }
            }
        }
    }

    private static int Distance(int[] p, int[] q)
    {
        int dr = p[0] - q[0], dg = p[1] - q[1], db = p[2] - q[2];
        return dr * dr + dg * dg + db * db;
    }

    private static int To565(int[] p)
    {
        return ((p[0] * 31 + 127) / 255) << 11 | ((p[1] * 63 + 127) / 255) << 5 | (p[2] * 31 + 127) / 255;
    }

    private static int[] From565(int c)
    {
        int r = c >> 11 & 31, g = c >> 5 & 63, b = c & 31;
        return new[] { r << 3 | r >> 2, g << 2 | g >> 4, b << 3 | b >> 2 };
    }

    private static int[] Mix(int[] p, int[] q, int wp, int wq)
    {
        return new[] { (p[0] * wp + q[0] * wq) / 3, (p[1] * wp + q[1] * wq) / 3, (p[2] * wp + q[2] * wq) / 3 };
    }
}
