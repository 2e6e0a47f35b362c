/*
 * Builds 32-bit WinForms ImageLists keyed by string-table entries, drawing on four sources. These
 * are a designer image list restored from embedded resources, icons associated with system program
 * paths, images held by RegistryImageStore, and images from ImageLoader for a window handle.
 * BuildCombinedImageList merges the designer list, the system icons, the stored images and one
 * extra image into a new list. It copies every image with Clone, so the source lists can be
 * disposed afterwards. Most keys in the merged list are the same entries
 * PowerControl.ExecuteAction matches actions against, so one key can name both an image and an
 * action.
 */
using System;
using System.ComponentModel;
using System.Drawing;

#pragma warning disable 0219
#pragma warning disable 0618
#pragma warning disable 1591
#pragma warning disable 1634, 1691

internal sealed class ImageCatalog : System.ComponentModel.Component
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList imageList;


    internal ImageCatalog()
    {
        //Required for Windows Form Designer support
        InitializeComponent();
    }

    /// <summary>
    /// Adding this component to the container lets the container dispose it together with its other
    /// members.
    /// </summary>
    internal ImageCatalog(System.ComponentModel.IContainer container)
    {
        ///
        /// Required for Windows.Forms Class Composition Designer support
        ///
        container.Add(this);
        InitializeComponent();
    }



    /// <summary>
    /// Loads 18 images through ImageLoader in key order. The exception is one key, for which
    /// RegistryImageStore is searched first under two resource names; ImageLoader is used only when
    /// neither name is present. Every image is added as a clone, so the list holds its own copies.
    /// </summary>
    internal System.Windows.Forms.ImageList BuildImageList(IntPtr handle)
    {
        System.Windows.Forms.ImageList list = new System.Windows.Forms.ImageList();
        list.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

        string[] keys = new string[18] { StringTable.agv(-76168220), StringTable.agv(-76168202), StringTable.agv(-76168249), StringTable.agv(-76168233), StringTable.agv(-76168281), StringTable.agv(-76168267), StringTable.agv(-76168318), StringTable.agv(-76168300), 
            StringTable.agv(-76168382), StringTable.agv(-76168404), StringTable.agv(-76168391), StringTable.agv(-76168441), StringTable.agv(-76167991), StringTable.agv(-76167980), StringTable.agv(-76168028), StringTable.agv(-76168007), StringTable.agv(-76168056), StringTable.agv(-76168036)};
        Image image = null;

        for (int i = 0; i < keys.Length; i++)
        {
            string key = keys[i];

            if (StringTable.agv(-76168056) == key)
            {
                image = null;
                string[] names = new string[2] { NumberFormats.ResourceGroup.ResourceM, NumberFormats.ResourceGroup.ResourceN };
                RegistryImageStore store = new RegistryImageStore();
                System.Windows.Forms.ImageList storedImages = store.CreateImageListWithFallback(false, names);

                // Both names are tried in order, and a later match replaces an earlier one, so the
                // second name wins when both exist. Names are uppercased before lookup. Lookup
                // errors are caught and ignored, which leaves the ImageLoader fallback below to
                // supply the image.
                for (int j = 0; j < names.Length; j++)
                {
                    string name = names[j].ToUpper();

                    try
                    {
                        if (storedImages.Images.ContainsKey(name))
                        {
                            image = (Image)storedImages.Images[name].Clone();
                        }
                    }
                    catch (Exception ex) { string message = ex.Message; }
                }

                if (image == null)
                {
                    image = ImageLoader.LoadImage(handle, key);
                }
            }
            else
            {
                image = ImageLoader.LoadImage(handle, key);
            }

            list.Images.Add(key, (Image)image.Clone());
        }

        image.Dispose();
        image = null;

        return list;
    }


    /// <summary>
    /// Returns null instead of throwing when the designer list cannot provide the keyed image.
    /// </summary>
    private System.Drawing.Image GetImage(string key)
    {
        try { return imageList.Images[key]; }
        catch { return null; }
    }


    private System.Windows.Forms.ImageList BuildSystemIconList()
    {
        return BuildSystemIconList(null);
    }

    /// <summary>
    /// A null keys array selects the default nine keys. Keys whose icon is null, or whose lookup
    /// throws, are skipped. The result can therefore hold fewer images than keys, and index
    /// positions are not guaranteed.
    /// </summary>
    private System.Windows.Forms.ImageList BuildSystemIconList(string[] keys)
    {
        if (keys == null)
        {
            keys = new string[9] { StringTable.agv(-76167096), StringTable.agv(-76211278), StringTable.agv(-76167532), StringTable.agv(-76167598), StringTable.agv(-76167610), StringTable.agv(-76167555),
                StringTable.agv(-76167648), StringTable.agv(-76167672), StringTable.agv(-76167658)};
        }

        System.Windows.Forms.ImageList list = new System.Windows.Forms.ImageList();
        list.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

        foreach (string key in keys)
        {
            try
            {
                Icon icon = LoadIcon(key);
                if (icon != null)
                {
                    list.Images.Add(key, icon);
                }
            }
            catch { }
        }

        return list;
    }


    /// <summary>
    /// Turns the key into a file path with PowerControl.ResolveSystemPath and returns the icon
    /// associated with that file. A key that method does not recognise resolves to the separator
    /// alone.
    /// </summary>
    private System.Drawing.Icon LoadIcon(string key)
    {
        Icon icon = null;

        string path = PowerControl.ResolveSystemPath(key);
        icon = IconLoader.GetAssociatedIcon(path);

        return icon;
    }


    private Image LoadBitmap(string key)
    {
        Icon icon = LoadIcon(key);
        return icon.ToBitmap();
    }


    /// <summary>
    /// Static counterpart of LoadIcon, for callers that have no instance.
    /// </summary>
    internal static Icon GetIcon(string key)
    {
        Icon icon = null;

        string path = PowerControl.ResolveSystemPath(key);
        icon = IconLoader.GetAssociatedIcon(path);

        return icon;
    }


    internal static Image GetBitmap(string key)
    {
        Icon icon = GetIcon(key);
        return icon.ToBitmap();
    }


    /// <summary>
    /// names and keys are parallel arrays: the stored image found under names[i] in upper case is
    /// added under keys[i]. When nothing is stored, ContentSession supplies a blank image, so each
    /// key still gets an entry. An exception for one pair skips only that pair.
    /// </summary>
    private System.Windows.Forms.ImageList BuildStoredImageList()
    {
        string[] names = new string[3] { NumberFormats.ResourceGroup.ResourceJ, NumberFormats.ResourceGroup.ResourceL, NumberFormats.ResourceGroup.ResourceK };
        string[] keys = new string[3] { StringTable.agv(-76167503), StringTable.agv(-76167032), StringTable.agv(-76167472) };

        ContentSession session = new ContentSession();
        RegistryImageStore store = new RegistryImageStore();
        System.Windows.Forms.ImageList storedImages = store.CreateImageList(names);
        System.Windows.Forms.ImageList list = new System.Windows.Forms.ImageList();
        list.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

        for (int i = 0; i < names.Length; i++)
        {
            string name = names[i].ToUpper();
            string key = keys[i];
            Image image = null;

            try
            {
                if (storedImages.Images.ContainsKey(name))
                {
                    image = (Image)storedImages.Images[name].Clone();
                }

                if (image == null)
                {
                    image = session.CreateBlankImage();
                }
                list.Images.Add(key, image);
            }
            catch (Exception ex) { string message = ex.Message; }
        }

        // The stored list can be disposed here because list holds clones of its images.
        store = null;
        storedImages.Dispose();
        storedImages = null;

        return list;
    }


    /// <summary>
    /// Order matters for anyone who uses indexes: the 13 designer images come first, then the
    /// system icons, then the stored images, then one extra image. Example: with all nine system
    /// icons and three stored images present, the extra image sits at index 13 + 9 + 3 = 25.
    /// </summary>
    internal System.Windows.Forms.ImageList BuildCombinedImageList(IntPtr handle)
    {
        System.Windows.Forms.ImageList systemIcons = BuildSystemIconList();
        System.Windows.Forms.ImageList storedImages = BuildStoredImageList();
        System.Windows.Forms.ImageList list = new System.Windows.Forms.ImageList();
        list.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

        int i = 0;
        while (i < imageList.Images.Count)
        {
            list.Images.Add(imageList.Images.Keys[i], (Image)imageList.Images[i].Clone());
            i += 1;
        }

        int j = 0;
        while (j < systemIcons.Images.Count)
        {

            list.Images.Add(systemIcons.Images.Keys[j], (Image)systemIcons.Images[j].Clone());
            j += 1;
        }

        int k = 0;
        while (k < storedImages.Images.Count)
        {
            list.Images.Add(storedImages.Images.Keys[k], (Image)storedImages.Images[k].Clone());
            k += 1;
        }

        // This image is loaded under one table key but added under another, which is the same
        // entry ExecuteAction treats as an action.
        Image extraImage = ImageLoader.LoadImage(handle, StringTable.agv(-76168220));
        list.Images.Add(StringTable.agv(-76166980), (Image)extraImage.Clone());

        // The sources are disposed only after cloning, since the new list owns its copies.
        systemIcons.Dispose();
        systemIcons = null;
        storedImages.Dispose();
        storedImages = null;
        extraImage.Dispose();
        extraImage = null;

        return list;
    }


    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if ((components != null))
            {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Key names are assigned by index, so their order must follow the order of images in the
    /// resource stream. These 13 keys become the first entries of BuildCombinedImageList.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageCatalog));

        this.imageList = new System.Windows.Forms.ImageList(this.components);
        this.imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(StringTable.agv(-76167077));
        this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList.Images.SetKeyName(0, StringTable.agv(-76167416));
        this.imageList.Images.SetKeyName(1, StringTable.agv(-76167397));
        this.imageList.Images.SetKeyName(2, StringTable.agv(-76166932));
        this.imageList.Images.SetKeyName(3, StringTable.agv(-76166943));
        this.imageList.Images.SetKeyName(4, StringTable.agv(-76166925));
        this.imageList.Images.SetKeyName(5, StringTable.agv(-76167113));
        this.imageList.Images.SetKeyName(6, StringTable.agv(-76167783));
        this.imageList.Images.SetKeyName(7, StringTable.agv(-76167849));
        this.imageList.Images.SetKeyName(8, StringTable.agv(-76167837));
        this.imageList.Images.SetKeyName(9, StringTable.agv(-76167862));
        this.imageList.Images.SetKeyName(10, StringTable.agv(-76166994));
        this.imageList.Images.SetKeyName(11, StringTable.agv(-76167904));
        this.imageList.Images.SetKeyName(12, StringTable.agv(-76167922));
    }
}
