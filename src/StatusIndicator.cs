/*
 * Shows four stacked icon-and-label rows, each 24 pixels tall and 32 apart, with icons looked up
 * by key in an embedded ImageList. The constructor needs InitializeComponent to run first, since
 * that call loads the image stream and names the keys the icon panels read.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

public sealed class StatusIndicator : UserControl {
   private IContainer components = null;
   private Label label1;
   private Panel iconPanel1;
   private Panel iconPanel2;
   private Label label2;
   private Panel iconPanel3;
   private Label label3;
   private Panel iconPanel4;
   private Label label4;
   private ImageList imageList;
   private DisplayMode state;
   public StatusIndicator() {
      this.InitializeComponent();
      this.state = DisplayMode.None;
      this.iconPanel1.BackgroundImage = this.imageList.Images[StringTable.agv(-76216945)];
      this.iconPanel2.BackgroundImage = this.imageList.Images[StringTable.agv(-76216960)];
      this.iconPanel3.BackgroundImage = this.imageList.Images[StringTable.agv(-76216939)];
      this.iconPanel4.BackgroundImage = this.imageList.Images[StringTable.agv(-76216986)];
      // Keeps the indicator out of keyboard tab navigation.
      base.TabStop = false;
   }
   protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
         this.components.Dispose();
      }
      base.Dispose(disposing);
   }
   private void InitializeComponent() {
      this.components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(StatusIndicator));
      this.label1 = new Label();
      this.iconPanel1 = new Panel();
      this.iconPanel2 = new Panel();
      this.label2 = new Label();
      this.iconPanel3 = new Panel();
      this.label3 = new Label();
      this.iconPanel4 = new Panel();
      this.label4 = new Label();
      this.imageList = new ImageList(this.components);
      this.SuspendLayout();
      this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.label1.Location = new Point(0x1c, 0);
      this.label1.Name = StringTable.agv(-76190053);
      this.label1.Size = new Size(0x44, 0x18);
      this.label1.TabIndex = 1;
      this.label1.Text = StringTable.agv(-76212882);
      this.label1.TextAlign = ContentAlignment.MiddleLeft;
      this.iconPanel1.BackgroundImageLayout = ImageLayout.Center;
      this.iconPanel1.Location = new Point(0, 0);
      this.iconPanel1.Name = StringTable.agv(-76214158);
      this.iconPanel1.Size = new Size(0x18, 0x18);
      this.iconPanel1.TabIndex = 2;
      this.iconPanel2.BackgroundImageLayout = ImageLayout.Center;
      this.iconPanel2.Location = new Point(0, 0x20);
      this.iconPanel2.Name = StringTable.agv(-76213961);
      this.iconPanel2.Size = new Size(0x18, 0x18);
      this.iconPanel2.TabIndex = 4;
      this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.label2.Location = new Point(0x1c, 0x20);
      this.label2.Name = StringTable.agv(-76190195);
      this.label2.Size = new Size(0x44, 0x18);
      this.label2.TabIndex = 3;
      this.label2.Text = StringTable.agv(-76212865);
      this.label2.TextAlign = ContentAlignment.MiddleLeft;
      this.iconPanel3.BackgroundImageLayout = ImageLayout.Center;
      this.iconPanel3.Location = new Point(0, 0x40);
      this.iconPanel3.Name = StringTable.agv(-76213562);
      this.iconPanel3.Size = new Size(0x18, 0x18);
      this.iconPanel3.TabIndex = 6;
      this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.label3.Location = new Point(0x1c, 0x40);
      this.label3.Name = StringTable.agv(-76190185);
      this.label3.Size = new Size(0x44, 0x18);
      this.label3.TabIndex = 5;
      this.label3.Text = StringTable.agv(-76212878);
      this.label3.TextAlign = ContentAlignment.MiddleLeft;
      this.iconPanel4.BackgroundImageLayout = ImageLayout.Center;
      this.iconPanel4.Location = new Point(0, 0x60);
      this.iconPanel4.Name = StringTable.agv(-76212961);
      this.iconPanel4.Size = new Size(0x18, 0x18);
      this.iconPanel4.TabIndex = 8;
      this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.label4.Location = new Point(0x1c, 0x60);
      this.label4.Name = StringTable.agv(-76189764);
      this.label4.Size = new Size(0x44, 0x18);
      this.label4.TabIndex = 7;
      this.label4.Text = StringTable.agv(-76212925);
      this.label4.TextAlign = ContentAlignment.MiddleLeft;
      this.imageList.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.agv(-76192585));
      this.imageList.TransparentColor = Color.Transparent;
      this.imageList.Images.SetKeyName(0, StringTable.agv(-76217141));
      this.imageList.Images.SetKeyName(1, StringTable.agv(-76216945));
      this.imageList.Images.SetKeyName(2, StringTable.agv(-76216960));
      this.imageList.Images.SetKeyName(3, StringTable.agv(-76216939));
      this.imageList.Images.SetKeyName(4, StringTable.agv(-76216986));
      this.imageList.Images.SetKeyName(5, StringTable.agv(-76216965));
      base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
      base.AutoScaleMode = AutoScaleMode.Font;
      base.Controls.Add(this.iconPanel4);
      base.Controls.Add(this.label4);
      base.Controls.Add(this.iconPanel3);
      base.Controls.Add(this.label3);
      base.Controls.Add(this.iconPanel2);
      base.Controls.Add(this.label2);
      base.Controls.Add(this.iconPanel1);
      base.Controls.Add(this.label1);
      base.Name = StringTable.agv(-76212976);
      base.Size = new System.Drawing.Size(0x60, 120);
      base.ResumeLayout(false);
   }
   internal DisplayMode GetState() {
      return this.state;
   }

   /// <summary>
   /// Only Normal and Alternate change the fourth label's text; any other mode, None included, is
   /// stored but leaves the text as it was.
   /// </summary>
   internal void SetState(DisplayMode value) {
      this.state = value;
      if (DisplayMode.Normal == this.state) {
         this.label4.Text = StringTable.agv(-76212925);
      }
      if (DisplayMode.Alternate == this.state) {
         this.label4.Text = StringTable.agv(-76212953);
      }
   }
}
