/*
 * Form built on BaseForm4 that repositions its inherited okButton, cancelButton and
 * separatorLabel, and adds a caption and a ChoicePanel that holds the value.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

public sealed class TextEntryPanel : BaseForm4 {
   private IContainer components = null;
   private Label captionLabel;
   private ChoicePanel choicePanel;
   private string text;

   public TextEntryPanel() {
      this.InitializeComponent();
   }
   protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
         this.components.Dispose();
      }
      base.Dispose(disposing);
   }
   private void InitializeComponent() {
      this.captionLabel = new Label();
      this.choicePanel = new ChoicePanel();
      this.SuspendLayout();
      this.cancelButton.Location = new Point(0x80, 0x48);
      this.cancelButton.TabIndex = 4;
      this.okButton.Location = new Point(8, 0x48);
      this.okButton.TabIndex = 3;
      this.separatorLabel.Location = new Point(4, 0x40);
      this.separatorLabel.Size = new Size(0xd0, 2);
      this.separatorLabel.TabIndex = 2;
      this.captionLabel.Location = new Point(8, 8);
      this.captionLabel.Name = StringTable.agv(-76190195);
      this.captionLabel.Size = new Size(0x80, 0x18);
      this.captionLabel.TabIndex = 0;
      this.captionLabel.Text = StringTable.agv(-76217456);
      this.captionLabel.TextAlign = ContentAlignment.MiddleLeft;
      this.choicePanel.Location = new Point(8, 0x20);
      this.choicePanel.Name = StringTable.agv(-76217560);
      this.choicePanel.Size = new Size(200, 0x1a);
      this.choicePanel.TabIndex = 1;
      base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
      base.AutoScaleMode = AutoScaleMode.Font;
      base.ClientSize = new System.Drawing.Size(0xd8, 0x6c);
      base.Controls.Add(this.choicePanel);
      base.Controls.Add(this.captionLabel);
      this.Text = StringTable.agv(-76217001);
      base.Name = StringTable.agv(-76217001);
      base.Controls.SetChildIndex(this.okButton, 0);
      base.Controls.SetChildIndex(this.cancelButton, 0);
      base.Controls.SetChildIndex(this.separatorLabel, 0);
      base.Controls.SetChildIndex(this.captionLabel, 0);
      base.Controls.SetChildIndex(this.choicePanel, 0);
      base.ResumeLayout(false);
   }
   /// <summary>
   /// Re-reads the ChoicePanel on each call, so the result reflects the user's current pick, not
   /// just the last SetText.
   /// </summary>
   internal string GetText() {
      this.text = this.choicePanel.GetSelectedValue();
      return this.text;
   }

   internal void SetText(string value) {
      this.text = value;
      this.choicePanel.SetSelectedValue(this.text);
   }
}
