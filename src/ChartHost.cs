/*
 * Hosts a single WeekCalendar set up once in InitializeComponent; other code reaches that calendar
 * through GetCalendar.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

public sealed class ChartHost : UserControl {
   private IContainer components = null;
   private WeekCalendar calendar;
   public ChartHost() {
      this.InitializeComponent();
   }
   /// <summary>
   /// Returns the instance created by InitializeComponent, or null if InitializeComponent has not
   /// run.
   /// </summary>
   internal WeekCalendar GetCalendar() {
      return this.calendar;
   }
   protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
         this.components.Dispose();
      }
      base.Dispose(disposing);
   }
   private void InitializeComponent() {
      this.calendar = new WeekCalendar();
      this.SuspendLayout();
      this.calendar.SetHeaderColor(System.Drawing.Color.FromArgb(0x7f, 0x9d, 0xb9));
      this.calendar.SetGridColor(System.Drawing.Color.Silver);
      this.calendar.SetDate(new DateTime(0x7db, 8, 0x13, 0, 0, 0, 0));
      this.calendar.SetCellFormat(StringTable.agv(-76191477));
      this.calendar.SetImageList(null);
      this.calendar.SetOrientation(Orientation.Vertical);
      this.calendar.Location = new System.Drawing.Point(4, 4);
      this.calendar.Name = StringTable.agv(-76162012);
      this.calendar.SetCellsEnabled(true);
      this.calendar.Size = new System.Drawing.Size(0x288, 0x1e7);
      this.calendar.TabIndex = 0;
      base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
      base.AutoScaleMode = AutoScaleMode.Font;
      base.Controls.Add(this.calendar);
      base.Name = StringTable.agv(-76161995);
      base.Size = new System.Drawing.Size(0x292, 0x1fc);
      base.ResumeLayout(false);
   }
}
