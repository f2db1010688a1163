/*
 * Lets the user reserve and release the "polygel" license feature through native functions in
 * FlexDll.dll, and reports each result in the window. Main runs the form, and the constructor
 * builds the controls before calling Initialize once. Toggling the first checkbox checks the
 * feature out or back in. It also colours the first picture box and puts the DLL's message or a
 * fixed text in the label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace VeldaTix
{
    public class Form1 : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBoxF2;
        private System.Windows.Forms.PictureBox pictureBoxF1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelFlexMsgs;
        private System.Windows.Forms.CheckBox checkBoxF2;
        private System.Windows.Forms.CheckBox checkBoxF1;

        /// <summary>
        /// CharSet.Ansi marshals the managed strings as single-byte ANSI text, and the DLL is
        /// loaded on the first call to any of these imports.
        /// </summary>
        [DllImport("FlexDll.dll", CharSet = CharSet.Ansi)]
        public static extern int Initialize();

        /// <summary>
        /// The StringBuilder's capacity sets the size of the writable buffer the DLL can write its
        /// message into.
        /// </summary>
        [DllImport("FlexDll.dll", CharSet = CharSet.Ansi)]
        public static extern int CheckOut(string FeatureName, StringBuilder OutMsg);

        [DllImport("FlexDll.dll", CharSet = CharSet.Ansi)]
        public static extern int CheckIn(string FeatureName);

        [DllImport("FlexDll.dll", CharSet = CharSet.Ansi)]
        public static extern int CleanUp();

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        public Form1()
        {
            this.InitializeComponent();
            // The return code is ignored, and an exception such as a missing DLL escapes the
            // constructor, so Application.Run never starts.
            Initialize();
        }

        private void checkBoxF1_CheckedChanged(object sender, EventArgs e)
        {
            // Checking reserves the "polygel" feature and unchecking releases it.
            if (this.checkBoxF1.Checked)
            {
                // CheckOut runs on the UI thread, so the window is blocked until it returns.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                StringBuilder OutMsg = new StringBuilder(200);
                // Only a return of 0 counts as success; any other value takes the red branch.
                if (CheckOut("polygel", OutMsg) == 0)
                { 
                    this.pictureBoxF1.BackColor = System.Drawing.Color.Lime;
                    this.labelFlexMsgs.Text = OutMsg.ToString();
                }
                else
                {
                    // Clearing the box from inside its own handler raises CheckedChanged again,
                    // and that nested call runs the uncheck path and sets the colour and message,
                    // which the red and the text below then overwrite.
                    this.checkBoxF1.Checked = false;
                    this.pictureBoxF1.BackColor = System.Drawing.Color.Red;
                    this.labelFlexMsgs.Text = "polygel not checked out.";
                }

                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            else
            {
                // Free app "polygel"
                CheckIn("polygel");
                // CheckIn's return code is ignored, so grey and "checked in" show even if the
                // release failed.
                this.pictureBoxF1.BackColor = System.Drawing.Color.LightGray;
                this.labelFlexMsgs.Text = "polygel checked in.";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only checkBoxF1 gets a CheckedChanged handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxF2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxF1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelFlexMsgs = new System.Windows.Forms.Label();
            this.checkBoxF2 = new System.Windows.Forms.CheckBox();
            this.checkBoxF1 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxF2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxF1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxF2
            // 
            this.pictureBoxF2.BackColor = System.Drawing.Color.Silver;
            this.pictureBoxF2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxF2.Location = new System.Drawing.Point(49, 66);
            this.pictureBoxF2.Name = "pictureBoxF2";
            this.pictureBoxF2.Size = new System.Drawing.Size(32, 30);
            this.pictureBoxF2.TabIndex = 21;
            this.pictureBoxF2.TabStop = false;
            // 
            // pictureBoxF1
            // 
            this.pictureBoxF1.BackColor = System.Drawing.Color.Silver;
            this.pictureBoxF1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxF1.Location = new System.Drawing.Point(49, 24);
            this.pictureBoxF1.Name = "pictureBoxF1";
            this.pictureBoxF1.Size = new System.Drawing.Size(32, 30);
            this.pictureBoxF1.TabIndex = 20;
            this.pictureBoxF1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelFlexMsgs);
            this.groupBox1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(49, 101);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(453, 147);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "FLEXnet messages";
            // 
            // labelFlexMsgs
            // 
            this.labelFlexMsgs.AutoSize = true;
            this.labelFlexMsgs.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFlexMsgs.Location = new System.Drawing.Point(11, 21);
            this.labelFlexMsgs.Name = "labelFlexMsgs";
            this.labelFlexMsgs.Size = new System.Drawing.Size(45, 18);
            this.labelFlexMsgs.TabIndex = 0;
            this.labelFlexMsgs.Text = "Ready.";
            // 
            // checkBoxF2
            // 
            this.checkBoxF2.AutoSize = true;
            this.checkBoxF2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxF2.Location = new System.Drawing.Point(95, 70);
            this.checkBoxF2.Name = "checkBoxF2";
            this.checkBoxF2.Size = new System.Drawing.Size(121, 22);
            this.checkBoxF2.TabIndex = 18;
            this.checkBoxF2.Text = "Use polygel\u2002239";
            this.checkBoxF2.UseVisualStyleBackColor = true;
            // 
            // checkBoxF1
            // 
            this.checkBoxF1.AutoSize = true;
            this.checkBoxF1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxF1.Location = new System.Drawing.Point(95, 29);
            this.checkBoxF1.Name = "checkBoxF1";
            this.checkBoxF1.Size = new System.Drawing.Size(92, 22);
            this.checkBoxF1.TabIndex = 17;
            this.checkBoxF1.Text = "Use polygel";
            this.checkBoxF1.UseVisualStyleBackColor = true;
            this.checkBoxF1.CheckedChanged += new System.EventHandler(this.checkBoxF1_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 309);
            this.Controls.Add(this.pictureBoxF2);
            this.Controls.Add(this.pictureBoxF1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxF2);
            this.Controls.Add(this.checkBoxF1);
            this.Name = "Form1";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxF2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxF1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
