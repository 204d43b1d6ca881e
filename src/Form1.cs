/*
 * Windows Forms front end that opens a serial port with PACNET's UART.Open and writes a
 * hexadecimal digital-output value to a remote module at a typed address and channel. Panel1
 * collects the port number, address and baud rate. Panel2 collects the channel and data and offers
 * two write buttons, one calling PAC_IO.WriteDO and the other PAC_IO.WriteDO_MF. The handle from
 * opening is kept in hPort and shared by both write handlers and the close handler, so Open COM
 * must succeed before a write reaches a real port. Control properties hook each button's Click
 * handler when InitializeComponent assigns the control, and every PACNET failure is reported
 * through ShowLastError.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PACNET;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace I7k_do
{
    [DesignerGenerated]
    public class Form1 : Form
    {
        /// <summary>
        /// Container for non-control components; nothing in this class assigns it, so it stays null
        /// and Dispose skips it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Each control lives in an underscore field reached through the property of the same name.
        /// Button setters attach the Click handlers, so code should assign the property rather than
        /// the field, or the handler is lost.
        /// </summary>
        [AccessedThroughProperty("Panel1")]
        private Panel _Panel1;

        [AccessedThroughProperty("btnOpen")]
        private Button _btnOpen;

        [AccessedThroughProperty("txtBuadRate")]
        private TextBox _txtBuadRate;

        [AccessedThroughProperty("Label5")]
        private Label _Label5;

        [AccessedThroughProperty("txtAddress")]
        private TextBox _txtAddress;

        [AccessedThroughProperty("Label4")]
        private Label _Label4;

        [AccessedThroughProperty("Label3")]
        private Label _Label3;

        [AccessedThroughProperty("cmbPort")]
        private ComboBox _cmbPort;

        [AccessedThroughProperty("Label2")]
        private Label _Label2;

        [AccessedThroughProperty("Label1")]
        private Label _Label1;

        [AccessedThroughProperty("btnClose")]
        private Button _btnClose;

        [AccessedThroughProperty("Panel2")]
        private Panel _Panel2;

        [AccessedThroughProperty("btnWrite")]
        private Button _btnWrite;

        [AccessedThroughProperty("txtWriteData")]
        private TextBox _txtWriteData;

        [AccessedThroughProperty("Label8")]
        private Label _Label8;

        [AccessedThroughProperty("Label6")]
        private Label _Label6;

        [AccessedThroughProperty("txtChannel")]
        private TextBox _txtChannel;

        [AccessedThroughProperty("Label7")]
        private Label _Label7;

        [AccessedThroughProperty("Label9")]
        private Label _Label9;

        [AccessedThroughProperty("Button1")]
        private Button _Button1;

        [AccessedThroughProperty("textBox2")]
        private TextBox _textBox2;

        /// <summary>
        /// Serial port handle returned by UART.Open, where -1 marks a failed open. It starts as
        /// IntPtr.Zero and btnClose_Click does not reset it, so it keeps the closed handle's value.
        /// </summary>
        private IntPtr hPort;

        [DebuggerNonUserCode()]
        public Form1()
            : base()
        {
            // Builds and lays out all controls, and its assignments to the button properties are
            // what wire the four Click handlers.
            this.InitializeComponent();
        }

        public static void Main()
        {
            // Runs the message loop on the Form1 instance supplied by My.MyProject.Forms; Run
            // returns when that form closes.
            Application.Run(My.MyProject.Forms.Form1);
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true, and the null check is needed
            // because components is never assigned.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout and ResumeLayout bracket the setup so layout runs once at the end. cmbPort
        /// offers the strings 0 to 5, which btnOpen_Click prefixes with COM. The baud box starts at
        /// 38400 and the address box at 01. btnClose starts disabled so Close COM cannot run before
        /// a port is opened, and textBox2's text is loaded from the form's resources.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            this.Panel1 = new Panel();
            this.btnClose = new Button();
            this.btnOpen = new Button();
            this.txtBuadRate = new TextBox();
            this.Label5 = new Label();
            this.txtAddress = new TextBox();
            this.Label4 = new Label();
            this.Label3 = new Label();
            this.cmbPort = new ComboBox();
            this.Label2 = new Label();
            this.Label1 = new Label();
            this.Panel2 = new Panel();
            this.btnWrite = new Button();
            this.txtWriteData = new TextBox();
            this.Label8 = new Label();
            this.Label6 = new Label();
            this.txtChannel = new TextBox();
            this.Label7 = new Label();
            this.Label9 = new Label();
            this.Button1 = new Button();
            this.textBox2 = new TextBox();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.SuspendLayout();
            //
            //Panel1
            //
            this.Panel1.BackColor = Color.FromArgb(255, 255, 128);
            this.Panel1.Controls.Add(this.btnClose);
            this.Panel1.Controls.Add(this.btnOpen);
            this.Panel1.Controls.Add(this.txtBuadRate);
            this.Panel1.Controls.Add(this.Label5);
            this.Panel1.Controls.Add(this.txtAddress);
            this.Panel1.Controls.Add(this.Label4);
            this.Panel1.Controls.Add(this.Label3);
            this.Panel1.Controls.Add(this.cmbPort);
            this.Panel1.Controls.Add(this.Label2);
            this.Panel1.Controls.Add(this.Label1);
            this.Panel1.Location = new Point(14, 27);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new Size(320, 298);
            //
            //btnClose
            //
            this.btnClose.Enabled = false;
            this.btnClose.Font = new Font("Tahoma", 14f, FontStyle.Regular);
            this.btnClose.Location = new Point(155, 251);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(116, 34);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "Close COM";
            //
            //btnOpen
            //
            this.btnOpen.Font = new Font("Tahoma", 14f, FontStyle.Regular);
            this.btnOpen.Location = new Point(20, 251);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(116, 34);
            this.btnOpen.TabIndex = 11;
            this.btnOpen.Text = "Open COM";
            //
            //txtBuadRate
            //
            this.txtBuadRate.Font = new Font("Tahoma", 16f, FontStyle.Regular);
            this.txtBuadRate.Location = new Point(128, 206);
            this.txtBuadRate.Name = "txtBuadRate";
            this.txtBuadRate.Size = new Size(125, 32);
            this.txtBuadRate.TabIndex = 10;
            this.txtBuadRate.Text = "38400";
            //
            //Label5
            //
            this.Label5.Font = new Font("Tahoma", 14f, FontStyle.Regular);
            this.Label5.Location = new Point(20, 206);
            this.Label5.Name = "Label5";
            this.Label5.Size = new Size(98, 29);
            this.Label5.Text = "Buad Rate";
            //
            //txtAddress
            //
            this.txtAddress.Font = new Font("Tahoma", 16f, FontStyle.Regular);
            this.txtAddress.Location = new Point(128, 161);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new Size(125, 32);
            this.txtAddress.TabIndex = 7;
            this.txtAddress.Text = "01";
            //
            //Label4
            //
            this.Label4.Font = new Font("Tahoma", 14f, FontStyle.Regular);
            this.Label4.Location = new Point(20, 164);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(98, 29);
            this.Label4.Text = "Address";
            //
            //Label3
            //
            this.Label3.Font = new Font("Tahoma", 14f, FontStyle.Regular);
            this.Label3.Location = new Point(20, 110);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(98, 29);
            this.Label3.Text = "COM Port";
            //
            //cmbPort
            //
            this.cmbPort.Font = new Font("Tahoma", 14f, FontStyle.Regular);
            this.cmbPort.Items.Add("0");
            this.cmbPort.Items.Add("1");
            this.cmbPort.Items.Add("2");
            this.cmbPort.Items.Add("3");
            this.cmbPort.Items.Add("4");
            this.cmbPort.Items.Add("5");
            this.cmbPort.Location = new Point(128, 110);
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.Size = new Size(125, 29);
            this.cmbPort.TabIndex = 3;
            //
            //Label2
            //
            this.Label2.Font = new Font("Tahoma", 12f, FontStyle.Regular);
            this.Label2.Location = new Point(104, 24);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(181, 67);
            this.Label2.Text = "Select com port and input address, baud rate to open com port";
            //
            //Label1
            //
            this.Label1.Font = new Font("Tahoma", 16f, FontStyle.Regular);
            this.Label1.Location = new Point(20, 24);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(78, 32);
            this.Label1.Text = "Step 1:";
            //
            //Panel2
            //
            this.Panel2.BackColor = Color.FromArgb(128, 255, 128);
            this.Panel2.Controls.Add(this.Button1);
            this.Panel2.Controls.Add(this.btnWrite);
            this.Panel2.Controls.Add(this.txtWriteData);
            this.Panel2.Controls.Add(this.Label8);
            this.Panel2.Controls.Add(this.Label6);
            this.Panel2.Controls.Add(this.txtChannel);
            this.Panel2.Controls.Add(this.Label7);
            this.Panel2.Controls.Add(this.Label9);
            this.Panel2.Location = new Point(339, 27);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new Size(320, 298);
            //
            //btnWrite
            //
            this.btnWrite.Font = new Font("Tahoma", 14f, FontStyle.Regular);
            this.btnWrite.Location = new Point(15, 201);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new Size(149, 34);
            this.btnWrite.TabIndex = 13;
            this.btnWrite.Text = "Write DO(HEX)";
            //
            //txtWriteData
            //
            this.txtWriteData.Font = new Font("Tahoma", 16f, FontStyle.Regular);
            this.txtWriteData.Location = new Point(183, 145);
            this.txtWriteData.Name = "txtWriteData";
            this.txtWriteData.Size = new Size(125, 32);
            this.txtWriteData.TabIndex = 16;
            //
            //Label8
            //
            this.Label8.Font = new Font("Tahoma", 14f, FontStyle.Regular);
            this.Label8.Location = new Point(15, 145);
            this.Label8.Name = "Label8";
            this.Label8.Size = new Size(98, 29);
            this.Label8.Text = "Write data";
            //
            //Label6
            //
            this.Label6.Font = new Font("Tahoma", 12f, FontStyle.Regular);
            this.Label6.Location = new Point(91, 24);
            this.Label6.Name = "Label6";
            this.Label6.Size = new Size(205, 67);
            this.Label6.Text = "input your write channel and press button to read data";
            //
            //txtChannel
            //
            this.txtChannel.Font = new Font("Tahoma", 16f, FontStyle.Regular);
            this.txtChannel.Location = new Point(183, 100);
            this.txtChannel.Name = "txtChannel";
            this.txtChannel.Size = new Size(125, 32);
            this.txtChannel.TabIndex = 15;
            //
            //Label7
            //
            this.Label7.Font = new Font("Tahoma", 16f, FontStyle.Regular);
            this.Label7.Location = new Point(7, 24);
            this.Label7.Name = "Label7";
            this.Label7.Size = new Size(78, 32);
            this.Label7.Text = "Step 2:";
            //
            //Label9
            //
            this.Label9.Font = new Font("Tahoma", 14f, FontStyle.Regular);
            this.Label9.Location = new Point(15, 103);
            this.Label9.Name = "Label9";
            this.Label9.Size = new Size(131, 29);
            this.Label9.Text = "Write Channel";
            //
            //Button1
            //
            this.Button1.Font = new Font("Tahoma", 14f, FontStyle.Regular);
            this.Button1.ForeColor = Color.Blue;
            this.Button1.Location = new Point(15, 251);
            this.Button1.Name = "Button1";
            this.Button1.Size = new Size(224, 34);
            this.Button1.TabIndex = 21;
            this.Button1.Text = "Write DO(HEX)_MF";
            //
            //textBox2
            //
            this.textBox2.Location = new Point(14, 331);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ScrollBars = ScrollBars.Vertical;
            this.textBox2.Size = new Size(645, 153);
            this.textBox2.TabIndex = 9;
            this.textBox2.Text = resources.GetString("textBox2.Text");
            //
            //Form1
            //
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            base.ClientSize = new Size(677, 496);
            base.Controls.Add(this.textBox2);
            base.Controls.Add(this.Panel2);
            base.Controls.Add(this.Panel1);
            base.Name = "Form1";
            this.Text = "7k_do";
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        internal virtual Panel Panel1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Panel1;
            }
            // Synchronized locks on the form instance, so concurrent setters of any control
            // property run one at a time.
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _Panel1 = value;
            }
        }

        internal virtual Button btnOpen
        {
            [DebuggerNonUserCode()]
            get
            {
                return _btnOpen;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                // The new delegate equals the one attached earlier because its target and method
                // match, so the -= below removes the handler from the previous assignment.
                EventHandler handler = new EventHandler(this.btnOpen_Click);
                // Detaching from the old button first stops a replaced button from still firing
                // btnOpen_Click and keeps a reassigned button from getting the handler twice.
                if (_btnOpen != null)
                {
                    _btnOpen.Click -= handler;
                }
                _btnOpen = value;
                if (_btnOpen != null)
                {
                    _btnOpen.Click += handler;
                }
            }
        }

        internal virtual TextBox txtBuadRate
        {
            [DebuggerNonUserCode()]
            get
            {
                return _txtBuadRate;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _txtBuadRate = value;
            }
        }

        internal virtual Label Label5
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label5;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _Label5 = value;
            }
        }

        internal virtual TextBox txtAddress
        {
            [DebuggerNonUserCode()]
            get
            {
                return _txtAddress;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _txtAddress = value;
            }
        }

        internal virtual Label Label4
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label4;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _Label4 = value;
            }
        }

        internal virtual Label Label3
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label3;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _Label3 = value;
            }
        }

        internal virtual ComboBox cmbPort
        {
            [DebuggerNonUserCode()]
            get
            {
                return _cmbPort;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _cmbPort = value;
            }
        }

        internal virtual Label Label2
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label2;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _Label2 = value;
            }
        }

        internal virtual Label Label1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _Label1 = value;
            }
        }

        internal virtual Button btnClose
        {
            [DebuggerNonUserCode()]
            get
            {
                return _btnClose;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                // Same detach-then-attach wiring as btnOpen, here for btnClose_Click.
                EventHandler handler = new EventHandler(this.btnClose_Click);
                if (_btnClose != null)
                {
                    _btnClose.Click -= handler;
                }
                _btnClose = value;
                if (_btnClose != null)
                {
                    _btnClose.Click += handler;
                }
            }
        }

        internal virtual Panel Panel2
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Panel2;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _Panel2 = value;
            }
        }

        internal virtual Button btnWrite
        {
            [DebuggerNonUserCode()]
            get
            {
                return _btnWrite;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                // Same detach-then-attach wiring as btnOpen, here for btnWrite_Click.
                EventHandler handler = new EventHandler(this.btnWrite_Click);
                if (_btnWrite != null)
                {
                    _btnWrite.Click -= handler;
                }
                _btnWrite = value;
                if (_btnWrite != null)
                {
                    _btnWrite.Click += handler;
                }
            }
        }

        internal virtual TextBox txtWriteData
        {
            [DebuggerNonUserCode()]
            get
            {
                return _txtWriteData;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _txtWriteData = value;
            }
        }

        internal virtual Label Label8
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label8;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _Label8 = value;
            }
        }

        internal virtual Label Label6
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label6;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _Label6 = value;
            }
        }

        internal virtual TextBox txtChannel
        {
            [DebuggerNonUserCode()]
            get
            {
                return _txtChannel;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _txtChannel = value;
            }
        }

        internal virtual Label Label7
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label7;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _Label7 = value;
            }
        }

        internal virtual Label Label9
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label9;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _Label9 = value;
            }
        }

        internal virtual Button Button1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Button1;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                // Same detach-then-attach wiring as btnOpen, here for Button1_Click, the
                // WriteDO_MF path.
                EventHandler handler = new EventHandler(this.Button1_Click);
                if (_Button1 != null)
                {
                    _Button1.Click -= handler;
                }
                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += handler;
                }
            }
        }

        /// <summary>
        /// Unlike the other controls, this property is private and attaches no events; textBox2
        /// only displays its resource text.
        /// </summary>
        private TextBox textBox2
        {
            [DebuggerNonUserCode()]
            get
            {
                return _textBox2;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                _textBox2 = value;
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Builds the open string from the port number and baud rate, so port 1 at 38400 gives
            // COM1,38400. Both values are passed as typed, so a bad value shows up only as a
            // failed open.
            this.hPort = UART.Open("COM" + this.cmbPort.Text + "," + this.txtBuadRate.Text);
            // A handle of -1 means failure. The buttons are left unchanged so the user can retry
            // with other settings.
            if (this.hPort == new IntPtr(-1))
            {
                ShowLastError();
                return;
            }
            // Toggling the buttons allows only one open at a time and enables closing only after a
            // successful open.
            this.btnOpen.Enabled = false;
            this.btnClose.Enabled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes whatever handle is stored. The field keeps that value, so a write after
            // closing still passes this handle.
            UART.Close(this.hPort);
            this.btnOpen.Enabled = true;
            this.btnClose.Enabled = false;
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            bool written;
            try
            {
                // Conversions.ToInteger parses the text, so 01 gives 1. Non-numeric text raises
                // InvalidCastException, which the filter below catches.
                int address = Conversions.ToInteger(this.txtAddress.Text);
                int channel = Conversions.ToInteger(this.txtChannel.Text);
                // The write data is parsed as base 16, so 0F gives 15 and FF gives 255, and more
                // than eight hex digits overflow UInt32. The address goes through PAC_REMOTE_IO
                // before the call.
                written = PAC_IO.WriteDO(hPort, PAC_IO.PAC_REMOTE_IO(address), channel, Convert.ToUInt32(this.txtWriteData.Text, 16));
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException || ex is ArgumentException)
            {
                // Only cast, format, overflow and argument exceptions are shown here. Any other
                // exception propagates out of the Click handler.
                MessageBox.Show(ex.Message);
                return;
            }
            // A false return means PACNET rejected the write, and ShowLastError reports the reason
            // it recorded.
            if (!written)
            {
                ShowLastError();
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            bool written;
            try
            {
                int address = Conversions.ToInteger(this.txtAddress.Text);
                int channel = Conversions.ToInteger(this.txtChannel.Text);
                // Parsing and error handling match btnWrite_Click exactly, and only the call
                // differs (WriteDO_MF instead of WriteDO). Any change to input handling must be
                // made in both handlers.
                written = PAC_IO.WriteDO_MF(hPort, PAC_IO.PAC_REMOTE_IO(address), channel, Convert.ToUInt32(this.txtWriteData.Text, 16));
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException || ex is ArgumentException)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            if (!written)
            {
                ShowLastError();
            }
        }

        /// <summary>Shows the name and hex code of PACNET's last error.</summary>
        private static void ShowLastError()
        {
            // The code is cast to ErrCode for its name, and Enum.ToString prints the decimal
            // number when no member matches. The hex form is uppercase and unpadded, so 255
            // becomes 0xFF.
            uint lastError = ErrHandling.GetLastError();
            MessageBox.Show(((ErrCode)lastError).ToString() + "\nError Code: 0x" + lastError.ToString("X"));
        }

    }
}
