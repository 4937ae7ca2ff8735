/*
 * A Windows Forms window that gathers the sender, server, credentials, recipients, subject, body,
 * port and a list of attachment paths, gives them to an ActiveX mail control and shows how the
 * send goes. The constructor hooks Load and FormClosed, and then InitializeComponent builds every
 * control through its property, which is where the setters attach the button and mail-control
 * handlers. Load calls Init on the control and FormClosed calls DeInit. Between those two, each
 * Send click copies the current field values onto the control and calls send. The control's events
 * then report back: Progress writes into the Status label, Status appends to the txtStatus log,
 * and SendSuccesful or SendFailed opens a message box.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EMAIL_ACTIVEX_SAMPLE
{
	[DesignerGenerated()]
	internal partial class frmMain : Form
	{
		/// <summary>
		/// Container for non-visual components; ToolTip1 is created with it.
		/// </summary>
		private IContainer components;
		[AccessedThroughProperty("cEmail1")]
		private AxEasy_Email_ActiveX.AxcEmail _cEmail1;

		/// <summary>
		/// InitializeComponent assigns through this property rather than the field, and that is
		/// what connects the four mail events to this form's handlers.
		/// </summary>
		public virtual AxEasy_Email_ActiveX.AxcEmail cEmail1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _cEmail1;
			}

			// Synchronized locks on the form instance, so a swap and its rewiring cannot
			// interleave with another setter call on this form.
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				// Handlers are taken from this form's methods, so the same delegates can both
				// detach from the old control and attach to the new one.
				AxEasy_Email_ActiveX.__cEmail_SendFailedEventHandler sendFailedHandler = this.cEmail1_SendFailed;
				// Each of these handler variables pairs one control event with a same-named method
				// below; all four must appear in both the detach and attach blocks, or a swap
				// leaves one attached twice or not at all.
				AxEasy_Email_ActiveX.__cEmail_ProgressEventHandler progressHandler = this.cEmail1_Progress;
				AxEasy_Email_ActiveX.__cEmail_StatusEventHandler statusHandler = this.cEmail1_Status;
				EventHandler sendSuccesfulHandler = this.cEmail1_SendSuccesful;
				// Unhook the previous control first; otherwise it keeps raising events into this
				// form, and re-assigning the same control would deliver every event twice.
				if (_cEmail1 != null)
				{
					_cEmail1.SendFailed -= sendFailedHandler;
					_cEmail1.Progress -= progressHandler;
					_cEmail1.Status -= statusHandler;
					_cEmail1.SendSuccesful -= sendSuccesfulHandler;
				}

				// Assigning null only detaches; no handlers are attached until a non-null control
				// is set.
				_cEmail1 = value;
				if (_cEmail1 != null)
				{
					_cEmail1.SendFailed += sendFailedHandler;
					_cEmail1.Progress += progressHandler;
					_cEmail1.Status += statusHandler;
					_cEmail1.SendSuccesful += sendSuccesfulHandler;
				}
			}
		}

		/// <summary>
		/// Public field with no wiring logic, so it needs no property; InitializeComponent gives it
		/// no tooltip text for any control.
		/// </summary>
		public ToolTip ToolTip1;
		[AccessedThroughProperty("txtFromEMail")]
		private TextBox _txtFromEMail;

		public virtual TextBox txtFromEMail
		{
			[DebuggerNonUserCode()]
			get
			{
				return _txtFromEMail;
			}

			// Setters like this one only store the value, because these controls have no handlers
			// in this form.
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_txtFromEMail = value;
			}
		}

		[AccessedThroughProperty("txtPassword")]
		private TextBox _txtPassword;

		public virtual TextBox txtPassword
		{
			[DebuggerNonUserCode()]
			get
			{
				return _txtPassword;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_txtPassword = value;
			}
		}

		[AccessedThroughProperty("txtUserName")]
		private TextBox _txtUserName;

		public virtual TextBox txtUserName
		{
			[DebuggerNonUserCode()]
			get
			{
				return _txtUserName;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_txtUserName = value;
			}
		}

		[AccessedThroughProperty("txtHost")]
		private TextBox _txtHost;

		public virtual TextBox txtHost
		{
			[DebuggerNonUserCode()]
			get
			{
				return _txtHost;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_txtHost = value;
			}
		}

		/// <summary>
		/// One dialog instance is reused for every Add click, so settings such as its starting
		/// folder carry over from one pick to the next.
		/// </summary>
		public OpenFileDialog CommonDialog1Open;
		[AccessedThroughProperty("cmdSendMail")]
		private Button _cmdSendMail;

		public virtual Button cmdSendMail
		{
			[DebuggerNonUserCode()]
			get
			{
				return _cmdSendMail;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				// Click handlers are wired in the setter, so any code that assigns the backing
				// field directly skips the wiring and the button does nothing.
				EventHandler eventHandler = this.cmdSendMail_Click;
				if (_cmdSendMail != null)
				{
					_cmdSendMail.Click -= eventHandler;
				}

				_cmdSendMail = value;
				if (_cmdSendMail != null)
				{
					_cmdSendMail.Click += eventHandler;
				}
			}
		}

		[AccessedThroughProperty("txtStatus")]
		private TextBox _txtStatus;

		public virtual TextBox txtStatus
		{
			[DebuggerNonUserCode()]
			get
			{
				return _txtStatus;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_txtStatus = value;
			}
		}

		[AccessedThroughProperty("txtTo")]
		private TextBox _txtTo;

		public virtual TextBox txtTo
		{
			[DebuggerNonUserCode()]
			get
			{
				return _txtTo;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_txtTo = value;
			}
		}

		[AccessedThroughProperty("lstAttachments")]
		private ListBox _lstAttachments;

		public virtual ListBox lstAttachments
		{
			[DebuggerNonUserCode()]
			get
			{
				return _lstAttachments;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_lstAttachments = value;
			}
		}

		[AccessedThroughProperty("cmdRemove")]
		private Button _cmdRemove;

		public virtual Button cmdRemove
		{
			[DebuggerNonUserCode()]
			get
			{
				return _cmdRemove;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				// Removal with -= works even though each call builds a new delegate, because
				// delegate equality compares target and method.
				EventHandler eventHandler = this.cmdRemove_Click;
				if (_cmdRemove != null)
				{
					_cmdRemove.Click -= eventHandler;
				}

				_cmdRemove = value;
				if (_cmdRemove != null)
				{
					_cmdRemove.Click += eventHandler;
				}
			}
		}

		[AccessedThroughProperty("cmdAddFile")]
		private Button _cmdAddFile;

		public virtual Button cmdAddFile
		{
			[DebuggerNonUserCode()]
			get
			{
				return _cmdAddFile;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				// Same detach-then-attach order as the other wired buttons, so assigning the same
				// button twice still leaves exactly one Click handler.
				EventHandler eventHandler = this.cmdAddFile_Click;
				if (_cmdAddFile != null)
				{
					_cmdAddFile.Click -= eventHandler;
				}

				_cmdAddFile = value;
				if (_cmdAddFile != null)
				{
					_cmdAddFile.Click += eventHandler;
				}
			}
		}

		[AccessedThroughProperty("Frame1")]
		private GroupBox _Frame1;

		public virtual GroupBox Frame1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Frame1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Frame1 = value;
			}
		}

		[AccessedThroughProperty("txtBcc")]
		private TextBox _txtBcc;

		public virtual TextBox txtBcc
		{
			[DebuggerNonUserCode()]
			get
			{
				return _txtBcc;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_txtBcc = value;
			}
		}

		[AccessedThroughProperty("txtSubject")]
		private TextBox _txtSubject;

		public virtual TextBox txtSubject
		{
			[DebuggerNonUserCode()]
			get
			{
				return _txtSubject;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_txtSubject = value;
			}
		}

		[AccessedThroughProperty("rtfMail")]
		private RichTextBox _rtfMail;

		public virtual RichTextBox rtfMail
		{
			[DebuggerNonUserCode()]
			get
			{
				return _rtfMail;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_rtfMail = value;
			}
		}

		[AccessedThroughProperty("Label7")]
		private Label _Label7;

		public virtual Label Label7
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label7;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label7 = value;
			}
		}

		[AccessedThroughProperty("Label6")]
		private Label _Label6;

		public virtual Label Label6
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label6;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label6 = value;
			}
		}

		[AccessedThroughProperty("Label5")]
		private Label _Label5;

		public virtual Label Label5
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label5;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label5 = value;
			}
		}

		[AccessedThroughProperty("Label3")]
		private Label _Label3;

		public virtual Label Label3
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label3;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label3 = value;
			}
		}

		[AccessedThroughProperty("Status")]
		private Label _Status;

		public virtual Label Status
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Status;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Status = value;
			}
		}

		[AccessedThroughProperty("Label4")]
		private Label _Label4;

		public virtual Label Label4
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label4;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label4 = value;
			}
		}

		[AccessedThroughProperty("Label2")]
		private Label _Label2;

		public virtual Label Label2
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label2;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label2 = value;
			}
		}

		[AccessedThroughProperty("Label1")]
		private Label _Label1;

		public virtual Label Label1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label1 = value;
			}
		}

		/// <summary>
		/// The ActiveX state is loaded between BeginInit and EndInit, so the control is configured
		/// before it is created. Assigning through the properties here wires all event handlers.
		/// </summary>
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.ToolTip1 = new ToolTip(components);
			this.cEmail1 = new AxEasy_Email_ActiveX.AxcEmail();
			this.txtFromEMail = new TextBox();
			this.txtPassword = new TextBox();
			this.txtUserName = new TextBox();
			this.txtHost = new TextBox();
			this.CommonDialog1Open = new OpenFileDialog();
			this.cmdSendMail = new Button();
			this.txtStatus = new TextBox();
			this.txtTo = new TextBox();
			this.lstAttachments = new ListBox();
			this.cmdRemove = new Button();
			this.cmdAddFile = new Button();
			this.Frame1 = new GroupBox();
			this.txtBcc = new TextBox();
			this.txtSubject = new TextBox();
			this.rtfMail = new RichTextBox();
			this.Label7 = new Label();
			this.Label6 = new Label();
			this.Label5 = new Label();
			this.Label3 = new Label();
			this.Status = new Label();
			this.Label4 = new Label();
			this.Label2 = new Label();
			this.Label1 = new Label();
			this.txtPort = new TextBox();
			this.Label8 = new Label();
			((System.ComponentModel.ISupportInitialize)this.cEmail1).BeginInit();
			this.SuspendLayout();
			//
			//cEmail1
			//
			this.cEmail1.Enabled = true;
			this.cEmail1.Location = new Point(464, 264);
			this.cEmail1.Name = "cEmail1";
			this.cEmail1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("cEmail1.OcxState")));
			this.cEmail1.Size = new Size(34, 34);
			this.cEmail1.TabIndex = 0;
			//
			//txtFromEMail
			//
			this.txtFromEMail.AcceptsReturn = true;
			this.txtFromEMail.BackColor = SystemColors.Window;
			this.txtFromEMail.Cursor = Cursors.IBeam;
			this.txtFromEMail.ForeColor = SystemColors.WindowText;
			this.txtFromEMail.Location = new Point(88, 192);
			this.txtFromEMail.MaxLength = 0;
			this.txtFromEMail.Name = "txtFromEMail";
			this.txtFromEMail.RightToLeft = RightToLeft.No;
			this.txtFromEMail.Size = new Size(265, 19);
			this.txtFromEMail.TabIndex = 0;
			this.txtFromEMail.Text = "admin@yourmail.com";
			//
			//txtPassword
			//
			this.txtPassword.AcceptsReturn = true;
			this.txtPassword.BackColor = SystemColors.Window;
			this.txtPassword.Cursor = Cursors.IBeam;
			this.txtPassword.ForeColor = SystemColors.WindowText;
			this.txtPassword.Location = new Point(88, 264);
			this.txtPassword.MaxLength = 0;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.RightToLeft = RightToLeft.No;
			this.txtPassword.Size = new Size(265, 19);
			this.txtPassword.TabIndex = 3;
			this.txtPassword.Text = "yourpassword";
			//
			//txtUserName
			//
			this.txtUserName.AcceptsReturn = true;
			this.txtUserName.BackColor = SystemColors.Window;
			this.txtUserName.Cursor = Cursors.IBeam;
			this.txtUserName.ForeColor = SystemColors.WindowText;
			this.txtUserName.Location = new Point(88, 240);
			this.txtUserName.MaxLength = 0;
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.RightToLeft = RightToLeft.No;
			this.txtUserName.Size = new Size(265, 19);
			this.txtUserName.TabIndex = 2;
			this.txtUserName.Text = "admin@yourmail.com";
			//
			//txtHost
			//
			this.txtHost.AcceptsReturn = true;
			this.txtHost.BackColor = SystemColors.Window;
			this.txtHost.Cursor = Cursors.IBeam;
			this.txtHost.ForeColor = SystemColors.WindowText;
			this.txtHost.Location = new Point(88, 216);
			this.txtHost.MaxLength = 0;
			this.txtHost.Name = "txtHost";
			this.txtHost.RightToLeft = RightToLeft.No;
			this.txtHost.Size = new Size(265, 19);
			this.txtHost.TabIndex = 1;
			this.txtHost.Text = "mail.yourmail.com";
			//
			//cmdSendMail
			//
			this.cmdSendMail.BackColor = SystemColors.Control;
			this.cmdSendMail.Cursor = Cursors.Default;
			this.cmdSendMail.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
			this.cmdSendMail.ForeColor = SystemColors.ControlText;
			this.cmdSendMail.Location = new Point(8, 368);
			this.cmdSendMail.Name = "cmdSendMail";
			this.cmdSendMail.RightToLeft = RightToLeft.No;
			this.cmdSendMail.Size = new Size(689, 25);
			this.cmdSendMail.TabIndex = 8;
			this.cmdSendMail.Text = "Send Mail";
			this.cmdSendMail.UseVisualStyleBackColor = false;
			//
			//txtStatus
			//
			this.txtStatus.AcceptsReturn = true;
			this.txtStatus.BackColor = SystemColors.Window;
			this.txtStatus.Cursor = Cursors.IBeam;
			this.txtStatus.ForeColor = SystemColors.WindowText;
			this.txtStatus.Location = new Point(8, 400);
			this.txtStatus.MaxLength = 0;
			this.txtStatus.Multiline = true;
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.RightToLeft = RightToLeft.No;
			this.txtStatus.ScrollBars = ScrollBars.Vertical;
			this.txtStatus.Size = new Size(689, 107);
			this.txtStatus.TabIndex = 17;
			//
			//txtTo
			//
			this.txtTo.AcceptsReturn = true;
			this.txtTo.BackColor = SystemColors.Window;
			this.txtTo.Cursor = Cursors.IBeam;
			this.txtTo.ForeColor = SystemColors.WindowText;
			this.txtTo.Location = new Point(424, 192);
			this.txtTo.MaxLength = 0;
			this.txtTo.Name = "txtTo";
			this.txtTo.RightToLeft = RightToLeft.No;
			this.txtTo.Size = new Size(265, 19);
			this.txtTo.TabIndex = 4;
			this.txtTo.Text = "to@mail.com";
			//
			//lstAttachments
			//
			this.lstAttachments.BackColor = SystemColors.Window;
			this.lstAttachments.Cursor = Cursors.Default;
			this.lstAttachments.ForeColor = SystemColors.WindowText;
			this.lstAttachments.Location = new Point(16, 312);
			this.lstAttachments.Name = "lstAttachments";
			this.lstAttachments.RightToLeft = RightToLeft.No;
			this.lstAttachments.Size = new Size(241, 43);
			this.lstAttachments.TabIndex = 16;
			//
			//cmdRemove
			//
			this.cmdRemove.BackColor = SystemColors.Control;
			this.cmdRemove.Cursor = Cursors.Default;
			this.cmdRemove.ForeColor = SystemColors.ControlText;
			this.cmdRemove.Location = new Point(272, 336);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.RightToLeft = RightToLeft.No;
			this.cmdRemove.Size = new Size(121, 17);
			this.cmdRemove.TabIndex = 15;
			this.cmdRemove.Text = "Remove";
			this.cmdRemove.UseVisualStyleBackColor = false;
			//
			//cmdAddFile
			//
			this.cmdAddFile.BackColor = SystemColors.Control;
			this.cmdAddFile.Cursor = Cursors.Default;
			this.cmdAddFile.ForeColor = SystemColors.ControlText;
			this.cmdAddFile.Location = new Point(272, 312);
			this.cmdAddFile.Name = "cmdAddFile";
			this.cmdAddFile.RightToLeft = RightToLeft.No;
			this.cmdAddFile.Size = new Size(121, 17);
			this.cmdAddFile.TabIndex = 14;
			this.cmdAddFile.Text = "Add...";
			this.cmdAddFile.UseVisualStyleBackColor = false;
			//
			//Frame1
			//
			this.Frame1.BackColor = SystemColors.Control;
			this.Frame1.ForeColor = SystemColors.ControlText;
			this.Frame1.Location = new Point(8, 296);
			this.Frame1.Name = "Frame1";
			this.Frame1.Padding = new Padding(0);
			this.Frame1.RightToLeft = RightToLeft.No;
			this.Frame1.Size = new Size(393, 65);
			this.Frame1.TabIndex = 12;
			this.Frame1.TabStop = false;
			this.Frame1.Text = "Attach file";
			//
			//txtBcc
			//
			this.txtBcc.AcceptsReturn = true;
			this.txtBcc.BackColor = SystemColors.Window;
			this.txtBcc.Cursor = Cursors.IBeam;
			this.txtBcc.ForeColor = SystemColors.WindowText;
			this.txtBcc.Location = new Point(424, 216);
			this.txtBcc.MaxLength = 0;
			this.txtBcc.Name = "txtBcc";
			this.txtBcc.RightToLeft = RightToLeft.No;
			this.txtBcc.Size = new Size(265, 19);
			this.txtBcc.TabIndex = 5;
			//
			//txtSubject
			//
			this.txtSubject.AcceptsReturn = true;
			this.txtSubject.BackColor = SystemColors.Window;
			this.txtSubject.Cursor = Cursors.IBeam;
			this.txtSubject.ForeColor = SystemColors.WindowText;
			this.txtSubject.Location = new Point(424, 240);
			this.txtSubject.MaxLength = 0;
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.RightToLeft = RightToLeft.No;
			this.txtSubject.Size = new Size(265, 19);
			this.txtSubject.TabIndex = 6;
			this.txtSubject.Text = "E-Mail Subject Test";
			//
			//rtfMail
			//
			this.rtfMail.BorderStyle = BorderStyle.None;
			this.rtfMail.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			this.rtfMail.Location = new Point(8, 8);
			this.rtfMail.Name = "rtfMail";
			this.rtfMail.ScrollBars = RichTextBoxScrollBars.Vertical;
			this.rtfMail.Size = new Size(673, 169);
			this.rtfMail.TabIndex = 7;
			this.rtfMail.Text = "HTML, RTF or TEXT Message.";
			//
			//Label7
			//
			this.Label7.AutoSize = true;
			this.Label7.BackColor = SystemColors.Control;
			this.Label7.Cursor = Cursors.Default;
			this.Label7.ForeColor = SystemColors.InfoText;
			this.Label7.Location = new Point(16, 192);
			this.Label7.Name = "Label7";
			this.Label7.RightToLeft = RightToLeft.No;
			this.Label7.Size = new Size(66, 13);
			this.Label7.TabIndex = 21;
			this.Label7.Text = "From E-Mail:";
			//
			//Label6
			//
			this.Label6.AutoSize = true;
			this.Label6.BackColor = SystemColors.Control;
			this.Label6.Cursor = Cursors.Default;
			this.Label6.ForeColor = SystemColors.InfoText;
			this.Label6.Location = new Point(16, 216);
			this.Label6.Name = "Label6";
			this.Label6.RightToLeft = RightToLeft.No;
			this.Label6.Size = new Size(67, 13);
			this.Label6.TabIndex = 20;
			this.Label6.Text = "POP3/SMTP:";
			//
			//Label5
			//
			this.Label5.AutoSize = true;
			this.Label5.BackColor = SystemColors.Control;
			this.Label5.Cursor = Cursors.Default;
			this.Label5.ForeColor = SystemColors.ControlText;
			this.Label5.Location = new Point(16, 240);
			this.Label5.Name = "Label5";
			this.Label5.RightToLeft = RightToLeft.No;
			this.Label5.Size = new Size(63, 13);
			this.Label5.TabIndex = 19;
			this.Label5.Text = "User Name:";
			//
			//Label3
			//
			this.Label3.AutoSize = true;
			this.Label3.BackColor = SystemColors.Control;
			this.Label3.Cursor = Cursors.Default;
			this.Label3.ForeColor = SystemColors.ControlText;
			this.Label3.Location = new Point(16, 264);
			this.Label3.Name = "Label3";
			this.Label3.RightToLeft = RightToLeft.No;
			this.Label3.Size = new Size(57, 13);
			this.Label3.TabIndex = 18;
			this.Label3.Text = "Password:";
			//
			//Status
			//
			this.Status.BackColor = SystemColors.Control;
			this.Status.Cursor = Cursors.Default;
			this.Status.ForeColor = SystemColors.ControlText;
			this.Status.Location = new Point(416, 304);
			this.Status.Name = "Status";
			this.Status.RightToLeft = RightToLeft.No;
			this.Status.Size = new Size(273, 49);
			this.Status.TabIndex = 13;
			this.Status.Text = "Status";
			//
			//Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.BackColor = SystemColors.Control;
			this.Label4.Cursor = Cursors.Default;
			this.Label4.ForeColor = SystemColors.ControlText;
			this.Label4.Location = new Point(376, 240);
			this.Label4.Name = "Label4";
			this.Label4.RightToLeft = RightToLeft.No;
			this.Label4.Size = new Size(47, 13);
			this.Label4.TabIndex = 11;
			this.Label4.Text = "Subject:";
			//
			//Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.BackColor = SystemColors.Control;
			this.Label2.Cursor = Cursors.Default;
			this.Label2.ForeColor = SystemColors.ControlText;
			this.Label2.Location = new Point(376, 216);
			this.Label2.Name = "Label2";
			this.Label2.RightToLeft = RightToLeft.No;
			this.Label2.Size = new Size(27, 13);
			this.Label2.TabIndex = 10;
			this.Label2.Text = "Bcc:";
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.BackColor = SystemColors.Control;
			this.Label1.Cursor = Cursors.Default;
			this.Label1.ForeColor = SystemColors.InfoText;
			this.Label1.Location = new Point(376, 192);
			this.Label1.Name = "Label1";
			this.Label1.RightToLeft = RightToLeft.No;
			this.Label1.Size = new Size(23, 13);
			this.Label1.TabIndex = 9;
			this.Label1.Text = "To:";
			//
			//txtPort
			//
			this.txtPort.AcceptsReturn = true;
			this.txtPort.BackColor = SystemColors.Window;
			this.txtPort.Cursor = Cursors.IBeam;
			this.txtPort.ForeColor = SystemColors.WindowText;
			this.txtPort.Location = new Point(424, 265);
			this.txtPort.MaxLength = 0;
			this.txtPort.Name = "txtPort";
			this.txtPort.RightToLeft = RightToLeft.No;
			this.txtPort.Size = new Size(265, 21);
			this.txtPort.TabIndex = 22;
			this.txtPort.Text = "25";
			//
			//Label8
			//
			this.Label8.AutoSize = true;
			this.Label8.BackColor = SystemColors.Control;
			this.Label8.Cursor = Cursors.Default;
			this.Label8.ForeColor = SystemColors.ControlText;
			this.Label8.Location = new Point(376, 265);
			this.Label8.Name = "Label8";
			this.Label8.RightToLeft = RightToLeft.No;
			this.Label8.Size = new Size(31, 13);
			this.Label8.TabIndex = 23;
			this.Label8.Text = "Port:";
			//
			//frmMain
			//
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			this.ClientSize = new Size(712, 518);
			this.Controls.Add(this.txtPort);
			this.Controls.Add(this.Label8);
			this.Controls.Add(this.cEmail1);
			this.Controls.Add(this.txtFromEMail);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.txtHost);
			this.Controls.Add(this.cmdSendMail);
			this.Controls.Add(this.txtStatus);
			this.Controls.Add(this.txtTo);
			this.Controls.Add(this.lstAttachments);
			this.Controls.Add(this.cmdRemove);
			this.Controls.Add(this.cmdAddFile);
			this.Controls.Add(this.Frame1);
			this.Controls.Add(this.txtBcc);
			this.Controls.Add(this.txtSubject);
			this.Controls.Add(this.rtfMail);
			this.Controls.Add(this.Label7);
			this.Controls.Add(this.Label6);
			this.Controls.Add(this.Label5);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.Status);
			this.Controls.Add(this.Label4);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.Label1);
			this.Cursor = Cursors.Default;
			this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Location = new Point(3, 26);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMain";
			this.RightToLeft = RightToLeft.No;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Easy E-Mail ActiveX Sample 1.0";
			((System.ComponentModel.ISupportInitialize)this.cEmail1).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Although declared after InitializeComponent, this is still assigned through the property
		/// there; SendEMail parses its text as the SMTP port.
		/// </summary>
		[AccessedThroughProperty("txtPort")]
		private TextBox _txtPort;

		public virtual TextBox txtPort
		{
			[DebuggerNonUserCode()]
			get
			{
				return _txtPort;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_txtPort = value;
			}
		}

		[AccessedThroughProperty("Label8")]
		private Label _Label8;

		public virtual Label Label8
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label8;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label8 = value;
			}
		}

		/// <summary>
		/// Runs the form's whole setup; the mail control is created here but not initialised until
		/// Load.
		/// </summary>
		[DebuggerNonUserCode()]
		public frmMain()
		{
			// Load and FormClosed are hooked before InitializeComponent, so Init and DeInit of the
			// mail control always pair with this form's lifetime.
			this.Load += this.frmMain_Load;
			this.FormClosed += this.frmMain_FormClosed;
			//This call is required by the Windows Form Designer.
			this.InitializeComponent();
		}

		/// <summary>
		/// With Disposing false only the base class runs, so no managed objects are touched.
		/// </summary>
		[DebuggerNonUserCode()]
		protected override void Dispose(bool Disposing)
		{
			// The components container owns ToolTip1. Child controls, including the ActiveX host,
			// are disposed by base.Dispose through the Controls collection.
			if (Disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(Disposing);
		}

		/// <summary>
		/// COM and ActiveX controls and the file dialog require a single-threaded apartment on the
		/// UI thread.
		/// </summary>
		[System.STAThread()]
		public static void Main()
		{
			// Application.Run blocks and pumps messages until the given form closes, so Load, the
			// button clicks and the mail events all run on this thread.
			Application.Run(My.MyProject.Forms.frmMain);
		}

		/// <summary>
		/// ShowDialog's return value is not examined; whether a file is added depends only on the
		/// error check and the trimmed name.
		/// </summary>
		private void cmdAddFile_Click(object eventSender, System.EventArgs eventArgs)
		{
			// Clearing the name first keeps an earlier pick from being added again when no new
			// file is chosen.
			CommonDialog1Open.FileName = "";
			CommonDialog1Open.ShowDialog();
			// Reads the Visual Basic Err object and goes on only when its Number is zero.
			if (Information.Err().Number == 0)
			{
				// Blank or whitespace-only names are not added. The same file can be added more
				// than once, because nothing checks for duplicates.
				if (Strings.Trim(CommonDialog1Open.FileName) != "")
				{
					lstAttachments.Items.Add(CommonDialog1Open.FileName);
				}
			}
		}

		/// <summary>
		/// Only acts when a row is selected; SelectedIndex is -1 when nothing is.
		/// </summary>
		private void cmdRemove_Click(object eventSender, System.EventArgs eventArgs)
		{
			if (lstAttachments.SelectedIndex != -1)
			{
				// Removes one row; later rows move up, so with three items, removing index 1 puts
				// the old index 2 at index 1.
				lstAttachments.Items.RemoveAt(lstAttachments.SelectedIndex);
			}
		}

		private void cmdSendMail_Click(object eventSender, System.EventArgs eventArgs)
		{
			// Sending goes only through SendEMail; the result arrives later through the
			// SendSuccesful or SendFailed event, not as a return value.
			SendEMail();
		}

		/// <summary>
		/// Reads every field at the moment of the click, so edits made between sends take effect on
		/// the next one; it relies on Init having run in frmMain_Load.
		/// </summary>
		private void SendEMail()
		{
			// The control offers the hosts only through its set_ methods, which take them by ref.
			string host = txtHost.Text;
			// The array is sized to the item count, so CopyTo fills it exactly, for example three
			// paths into three slots.
			string[] files = new string[lstAttachments.Items.Count];
			// Every item is a string, because cmdAddFile_Click adds only file names, so the copy
			// into a string array holds.
			lstAttachments.Items.CopyTo(files, 0);
			// The control keeps these values between sends, and each call overwrites all of them.
			cEmail1.from = txtFromEMail.Text;
			cEmail1.Recipient = txtTo.Text;
			cEmail1.BccRecipient = txtBcc.Text;
			cEmail1.Subject = txtSubject.Text;
			cEmail1.Username = txtUserName.Text;
			cEmail1.Password = txtPassword.Text;
			// Authentication is always switched on, whatever the user name and password fields
			// hold.
			cEmail1.UseAuthentication = true;
			// Text such as "25" becomes 25; text that is not a number makes the conversion throw,
			// and then send below is not reached, though the properties set above stay on the
			// control.
			cEmail1.SMTPPort = Conversions.ToInteger(txtPort.Text);
			cEmail1.Message = rtfMail.Text;
			// Paths are joined with the control's own delimiter, so two paths a and b become a,
			// the delimiter, then b, as one string.
			cEmail1.Attachment = Strings.Join(files, cEmail1.Delimiter);
			((Easy_Email_ActiveX._cEmail)cEmail1.GetOcx()).set_SMTPHost(ref host);
			((Easy_Email_ActiveX._cEmail)cEmail1.GetOcx()).set_POP3Host(ref host);
			// Called last, after both host setters, so the control sees the complete set of values
			// for this send.
			cEmail1.send();
		}

		/// <summary>
		/// Runs once, when the form first loads, before the user can press Send.
		/// </summary>
		private void frmMain_Load(object eventSender, System.EventArgs eventArgs)
		{
			string licenseKey = "Trial Mode.";
			// Init takes its argument by ref, so it must be a local variable rather than a
			// literal. It runs on Load, after the control has been created.
			cEmail1.Init(ref licenseKey);
		}

		private void frmMain_FormClosed(object eventSender, FormClosedEventArgs eventArgs)
		{
			// This is called after the form has closed but before disposal, so the control still
			// exists. It is the counterpart of Init in frmMain_Load.
			cEmail1.DeInit();
		}

		private void cEmail1_Progress(object eventSender, AxEasy_Email_ActiveX.__cEmail_ProgressEvent eventArgs)
		{
			// Shows the raw number only; for example, percentComplete 40 displays "40" with no
			// percent sign.
			Status.Text = Conversions.ToString(eventArgs.percentComplete);
		}

		private void cEmail1_SendFailed(object eventSender, AxEasy_Email_ActiveX.__cEmail_SendFailedEvent eventArgs)
		{
			// The failure reason is shown to the user and also written to debug output with the
			// same text, including a line break before the explanation.
			Interaction.MsgBox("Your attempt to send mail failed for the following reason(s): " + Microsoft.VisualBasic.Constants.vbCrLf + eventArgs.explanation);
			// Debug.Print is conditional on the DEBUG symbol, so it is dropped from builds without
			// it; because MsgBox is modal, this line runs only after the user closes the box.
			Debug.Print("Your attempt to send mail failed for the following reason(s): " + Microsoft.VisualBasic.Constants.vbCrLf + eventArgs.explanation);
		}

		/// <summary>
		/// The method name matches the event's own spelling, SendSuccesful, which the cEmail1
		/// setter uses for wiring.
		/// </summary>
		private void cEmail1_SendSuccesful(object eventSender, System.EventArgs eventArgs)
		{
			// Modal, so this handler does not return until the user dismisses the box.
			Interaction.MsgBox("SendSuccesful");
		}

		/// <summary>
		/// The log only grows; nothing in this form clears or trims it between sends.
		/// </summary>
		private void cEmail1_Status(object eventSender, AxEasy_Email_ActiveX.__cEmail_StatusEvent eventArgs)
		{
			// Each status message is appended after the text already there, so earlier lines are
			// kept, each one prefixed with the time of day and a colon and ended with CR LF.
			txtStatus.Text = txtStatus.Text + Conversions.ToString(DateAndTime.TimeOfDay) + ":" + eventArgs.status + "\r\n";
		}
	}
}
