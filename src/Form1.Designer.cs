namespace DosismessgeraetFormsApp
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private NoFocusButton readDeviceButton;
        private NoFocusButton openFileButton;
        private NoFocusButton saveCsvButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.readDeviceButton = createButton("readDeviceButton", "Read device", 12);
            this.readDeviceButton.Click += new System.EventHandler(this.readDeviceButton_Click);
            this.openFileButton = createButton("openFileButton", "Open file...", 132);
            this.openFileButton.Click += new System.EventHandler(this.openFileButton_Click);
            this.saveCsvButton = createButton("saveCsvButton", "Save as CSV...", 252);
            this.saveCsvButton.Click += new System.EventHandler(this.saveCsvButton_Click);
            this.saveCsvButton.Enabled = false;
            this.groupBox2 = createGroupBox("groupBox2", "Statistics", 12, 4,
                "Sessions count", "Dose min", "Dose max", "Dose average", "Dose standard deviation", "Dose coefficient of variation");
            this.groupBox4 = createGroupBox("groupBox4", "General", 312, 10,
                "Reading date", "Firmware version", "Foil type", "Foil factor", "Device factor");
            this.ClientSize = new System.Drawing.Size(612, 266);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.readDeviceButton, this.openFileButton, this.saveCsvButton, this.groupBox2, this.groupBox4 });
            this.Name = "Form1";
            this.Text = "DR030 dose reader";
        }

        private NoFocusButton createButton(string name, string text, int left)
        {
            var button = new NoFocusButton();
            button.Name = name;
            button.Text = text;
            button.Location = new System.Drawing.Point(left, 12);
            button.Size = new System.Drawing.Size(110, 25);
            return button;
        }

        // One read-only text box a label, named textBox<firstTextBox>, textBox<firstTextBox + 1>, ...
        private System.Windows.Forms.GroupBox createGroupBox(string name, string text, int left, int firstTextBox, params string[] labels)
        {
            var groupBox = new System.Windows.Forms.GroupBox();
            groupBox.Name = name;
            groupBox.Text = text;
            groupBox.Location = new System.Drawing.Point(left, 50);
            groupBox.Size = new System.Drawing.Size(288, 30 + 28 * labels.Length);
            for (int i = 0; i < labels.Length; i++)
            {
                var label = new System.Windows.Forms.Label();
                label.Text = labels[i];
                label.Location = new System.Drawing.Point(8, 23 + 28 * i);
                label.Size = new System.Drawing.Size(160, 20);
                var textBox = new System.Windows.Forms.TextBox();
                textBox.Name = "textBox" + (firstTextBox + i);
                textBox.ReadOnly = true;
                textBox.Location = new System.Drawing.Point(172, 20 + 28 * i);
                textBox.Size = new System.Drawing.Size(108, 20);
                groupBox.Controls.Add(label);
                groupBox.Controls.Add(textBox);
            }
            return groupBox;
        }
    }
}
