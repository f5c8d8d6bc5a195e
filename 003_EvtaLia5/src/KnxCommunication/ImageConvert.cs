/*
 * Turns monochrome images, colour images and infrared codes into byte blocks for the device.
 * ImageToByte scales the image and sets one bit per dark pixel, reading only the red channel. It
 * packs the bits either along rows or in vertical 8-row pages, depending on format. It then passes
 * the packed bytes to Block, which puts a 4-byte header in front: a 16-bit id and a 16-bit data
 * length, each high byte first. GetDownloadByte uses the same header for an infrared code. The
 * colour path returns the shared routine's bytes with no header.
 */
using System.Collections.Generic;
using System.Drawing;

namespace KnxCommunication
{
    /// <summary>
    /// 把图片和红外码转换为设备存储的数据块
    /// 每块：[位置/ID 高, 低, 数据长度 高, 低] + 数据（下载时按顺序连续写入设备的起始地址）
    /// </summary>
    public static class ImageConvert
    {
        /// <summary>
        /// 单色图片：format 1 = D3/D6 面板，按行、每字节 8 个横向像素（高位在左）；
        /// format 2 = MPT-LC（OLED），按 8 行一页、每字节 8 个纵向像素（低位在上）。深色像素（R&lt;230）为 1
        /// </summary>
        public static byte[] ImageToByte(int imagePosition, Image img, int width, int height, int format)
        {
            if (img == null)
                return new byte[0];
            // If either size is zero or negative, both width and height fall back to the image's
            // own size, so passing 0, 0 keeps the original dimensions.
            if (width <= 0 || height <= 0)
            {
                width = img.Width;
                height = img.Height;
            }
            // The Bitmap constructor scales img to width×height, so every pixel below is read at
            // the target resolution.
            Bitmap bmp = new Bitmap(img, width, height);
            List<byte> data = new List<byte>();
            if (format == 2)
            {
                // The page count rounds up. With height 20 there are 3 pages, and in the last page
                // rows 16–19 fill bits 0–3 while bits 4–7 stay 0. Each page adds width bytes, so a
                // 128×64 image gives 8×128 = 1024 bytes.
                for (int page = 0; page < (height + 7) / 8; page++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        byte b = 0;
                        for (int bit = 0; bit < 8 && page * 8 + bit < height; bit++)
                        {
                            // Only red is compared, so a pure blue or green pixel (R = 0) still
                            // counts as dark.
                            if (bmp.GetPixel(x, page * 8 + bit).R < 230)
                                b |= (byte)(1 << bit);
                        }
                        data.Add(b);
                    }
                }
            }
            else
            {
                for (int y = 0; y < height; y++)
                {
                    // Each row takes (width+7)/8 bytes and never shares a byte with the next row.
                    // With width 12, the second byte holds pixels 8–11 in bits 7–4 and its low
                    // four bits stay 0.
                    for (int x = 0; x < width; x += 8)
                    {
                        byte b = 0;
                        for (int bit = 0; bit < 8 && x + bit < width; bit++)
                        {
                            if (bmp.GetPixel(x + bit, y).R < 230)
                                b |= (byte)(0x80 >> bit);
                        }
                        data.Add(b);
                    }
                }
            }
            // The header counts only the data bytes. For example, 1024 bytes at position 3 are
            // written as 00 03 04 00 followed by the data.
            return Block(imagePosition, data.ToArray());
        }

        /// <summary>
        /// 彩色图片（K52 / Fineline），与 PublicFunction.ColorfulImageToByte 相同
        /// </summary>
        public static byte[] ColorfulImageToByte(Bitmap pic, int width, int height)
        {
            // The result comes back without the id/length header that Block adds to the other two
            // outputs.
            return EvtaLia._5.PublicFunction.ColorfulImageToByte(pic, width, height);
        }

        /// <summary>
        /// 一条红外码：ID（类型 1 的 ID 已加 150）+ 码
        /// </summary>
        public static byte[] GetDownloadByte(int irId, byte[] code)
        {
            // irId goes into the header as given, so any offset has to be applied before this
            // call.
            return Block(irId, code);
        }

        /// <summary>
        /// The byte casts keep only the low 16 bits of id and of data.Length, and each is written
        /// high byte first.
        /// </summary>
        private static byte[] Block(int id, byte[] data)
        {
            List<byte> block = new List<byte>();
            block.Add((byte)(id >> 8));
            block.Add((byte)id);
            block.Add((byte)(data.Length >> 8));
            block.Add((byte)data.Length);
            block.AddRange(data);
            return block.ToArray();
        }
    }
}
