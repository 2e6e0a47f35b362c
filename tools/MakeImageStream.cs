// Makes a resx <data> entry holding an ImageListStreamer of N blank (fully transparent)
// placeholder images, for designer code that reads "X.ImageStream" from resources and then
// calls Images.SetKeyName(0..N-1, ...). Not part of the program's build.
//
// Lines end in CRLF like the resx files in src/. Build and run (Mono):
//   mcs tools/MakeImageStream.cs -r:System.Windows.Forms -r:System.Drawing -out:/tmp/MakeImageStream.exe
//   mono /tmp/MakeImageStream.exe NAME COUNT [WIDTH HEIGHT]
// NAME is the exact key the designer passes to GetObject; where that is StringTable.agv(id),
// it is the stand-in's "#id" (e.g. "#-76192585"). COUNT is the highest SetKeyName index + 1.
//
// The blob is the ordinary binary-serialised System.Windows.Forms.ImageListStreamer: one member
// "Data" = "MSFt" + run-length pairs (count, byte) of: the image list header ('IL', version 0x101,
// count, max, grow, cx, cy, background CLR_NONE, flags ILC_COLOR32|ILC_MASK, 4 overlays -1),
// a 32bpp bitmap of the images (4 a row, all pixels transparent) and its 1bpp mask (all set).
// Mono's ImageListStreamer cannot serialise itself (its GetObjectData fails), so the member is
// written here through a serialisable stand-in whose type is set to ImageListStreamer.
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

[Serializable]
sealed class StreamerData : ISerializable
{
    private readonly byte[] data;

    public StreamerData(byte[] data)
    {
        this.data = data;
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.SetType(typeof(ImageListStreamer));
        info.AddValue("Data", this.data);
    }
}

static class MakeImageStream
{
    const int Columns = 4;

    static void Main(string[] args)
    {
        string name = args[0];
        int count = int.Parse(args[1]);
        int cx = args.Length > 2 ? int.Parse(args[2]) : 16;
        int cy = args.Length > 3 ? int.Parse(args[3]) : 16;

        MemoryStream raw = new MemoryStream();
        BinaryWriter w = new BinaryWriter(raw);
        int rows = Math.Max(1, (count + Columns - 1) / Columns);
        int width = cx * Columns;
        int height = cy * rows;

        // ILHEADER (28 bytes)
        w.Write((ushort)0x4C49);        // 'IL'
        w.Write((ushort)0x0101);        // version
        w.Write((ushort)count);         // cCurImage
        w.Write((ushort)(rows * Columns)); // cMaxImage
        w.Write((ushort)Columns);       // cGrow
        w.Write((ushort)cx);
        w.Write((ushort)cy);
        w.Write(0xFFFFFFFFu);           // bkcolor CLR_NONE
        w.Write((ushort)0x0021);        // ILC_COLOR32 | ILC_MASK
        for (int i = 0; i < 4; i++)
        {
            w.Write((short)-1);         // overlays
        }

        // 32bpp image bitmap, all pixels 0 (transparent black)
        int imageBits = width * 4 * height;
        WriteBitmapHeader(w, width, height, 32, imageBits, 0);
        w.Write(new byte[imageBits]);

        // 1bpp mask, all bits set (every pixel transparent); rows padded to 4 bytes
        int maskStride = ((width + 31) / 32) * 4;
        int maskBits = maskStride * height;
        WriteBitmapHeader(w, width, height, 1, maskBits, 2);
        w.Write(new byte[] { 0, 0, 0, 0, 0xFF, 0xFF, 0xFF, 0 }); // palette: black, white
        byte[] mask = new byte[maskBits];
        for (int i = 0; i < mask.Length; i++)
        {
            mask[i] = 0xFF;
        }
        w.Write(mask);
        w.Flush();

        byte[] plain = raw.ToArray();
        MemoryStream packed = new MemoryStream();
        packed.Write(Encoding.ASCII.GetBytes("MSFt"), 0, 4);
        for (int i = 0; i < plain.Length; )
        {
            byte b = plain[i];
            int run = 1;
            while (i + run < plain.Length && run < 255 && plain[i + run] == b)
            {
                run++;
            }
            packed.WriteByte((byte)run);
            packed.WriteByte(b);
            i += run;
        }

        MemoryStream blob = new MemoryStream();
        new BinaryFormatter().Serialize(blob, new StreamerData(packed.ToArray()));

        // Check: Mono reads it back as an image list of COUNT images of cx x cy.
        ImageList check = new ImageList();
        blob.Position = 0;
        check.ImageStream = (ImageListStreamer)new BinaryFormatter().Deserialize(blob);
        if (check.Images.Count != count || check.ImageSize.Width != cx || check.ImageSize.Height != cy)
        {
            throw new InvalidOperationException("read back " + check.Images.Count + " images of " + check.ImageSize);
        }

        string text = Convert.ToBase64String(blob.ToArray());
        StringBuilder sb = new StringBuilder();
        sb.Append("  <data name=\"").Append(name).Append("\" mimetype=\"application/x-microsoft.net.object.binary.base64\">\r\n");
        sb.Append("    <value>\r\n");
        for (int i = 0; i < text.Length; i += 80)
        {
            sb.Append("        ").Append(text.Substring(i, Math.Min(80, text.Length - i))).Append("\r\n");
        }
        sb.Append("</value>\r\n");
        sb.Append("  </data>\r\n");
        Console.Out.Write(sb.ToString());
    }

    static void WriteBitmapHeader(BinaryWriter w, int width, int height, int bits, int imageSize, int colors)
    {
        int offBits = 14 + 40 + colors * 4;
        // BITMAPFILEHEADER: bfSize holds the headers' size; readers add biSizeImage.
        w.Write((ushort)0x4D42);        // 'BM'
        w.Write(offBits);               // bfSize
        w.Write(0);                     // reserved
        w.Write(offBits);               // bfOffBits
        // BITMAPINFOHEADER
        w.Write(40);
        w.Write(width);
        w.Write(height);
        w.Write((ushort)1);
        w.Write((ushort)bits);
        w.Write(0);                     // BI_RGB
        w.Write(imageSize);
        w.Write(0);
        w.Write(0);
        w.Write(colors);
        w.Write(0);
    }
}
