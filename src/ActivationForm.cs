/*
 * Collects a user's name, email and activation code in a Windows Forms dialog, shows the machine
 * identifier, and sends the code for validation on a background thread. On load it reads the
 * stored name and email from a registry subkey. Depending on AppConfig.IsActivated, it either
 * locks the code box and button or unlocks them. Clicking the button shows a wait panel and posts
 * a request built from the form fields and AppConfig hardware ids through WebHelper. It then
 * returns to the UI thread to interpret the raw response text. One response marker writes the name
 * and email back to the same registry values and closes the form. Controls are reached only
 * through getter and setter pairs, and the setters for the button and the link label move their
 * event handlers whenever the control instance is replaced.
 */
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

using static StringTable;

namespace Activation
{
    [DesignerGenerated]
    public class ActivationForm : Form
    {
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private IContainer components;

        private Button _btnActivation;

        private Panel _separatorPanel;

        private Label _actIdLabel;

        private Label _emailLabel;

        private Label _nameLabel;

        private TextBox _activationCodeTextBox;

        private TextBox _txtEmail;

        private TextBox _txtName;

        private TabPage _activationTabPage;

        private Panel _waitPanel;

        private Label _waitLabel;

        private Label _waitImageLabel;

        private TextBox _machineIdTextBox;

        private TabControl _tabControl;

        private LinkLabel _websiteLinkLabel;

        /// <summary>
        /// Assigned in the constructor before InitializeComponent runs. The click handler keeps its
        /// response in its own local variable instead.
        /// </summary>
        private string _responseText;

        public ActivationForm()
        {
            // Load is raised only when the form is first shown, after InitializeComponent has
            // built every control, so the handler can subscribe before the controls exist.
            Load += new EventHandler(ActivationForm_Load);
            _responseText = GetString35();
            // Each control is created through its Set method here, so the Click and LinkClicked
            // handlers are attached as part of construction.
            InitializeComponent();
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even if disposing the container throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Creates every control, suspends layout on the tab page, wait panel, tab control and
        /// form, then sets properties and nests the controls before resuming layout. The wait panel
        /// is added to the tab page first, so it sits on top of the fields it overlaps. It starts
        /// hidden and is shown only while a validation request is running.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resourceManager = new ComponentResourceManager(typeof(ActivationForm));
            SetBtnActivation(new Button());
            SetSeparatorPanel(new Panel());
            SetActIdLabel(new Label());
            SetEmailLabel(new Label());
            SetNameLabel(new Label());
            SetActivationCodeTextBox(new TextBox());
            SetTxtEmail(new TextBox());
            SetTxtName(new TextBox());
            SetActivationTabPage(new TabPage());
            SetWaitPanel(new Panel());
            SetWaitLabel(new Label());
            SetWaitImageLabel(new Label());
            SetMachineIdTextBox(new TextBox());
            SetTabControl(new TabControl());
            SetWebsiteLinkLabel(new LinkLabel());
            GetActivationTabPage().SuspendLayout();
            GetWaitPanel().SuspendLayout();
            GetTabControl().SuspendLayout();
            SuspendLayout();
            GetBtnActivation().Font = new Font(GetString5(), 9f, FontStyle.Bold);
            GetBtnActivation().ForeColor = Color.SteelBlue;
            GetBtnActivation().ImeMode = ImeMode.NoControl;
            GetBtnActivation().Location = new Point(486, 191);
            GetBtnActivation().Margin = new Padding(3, 4, 3, 4);
            GetBtnActivation().Name = GetString38();
            GetBtnActivation().Size = new Size(114, 40);
            GetBtnActivation().TabIndex = 2;
            GetBtnActivation().Text = GetString39();
            GetBtnActivation().UseVisualStyleBackColor = true;
            GetSeparatorPanel().BackColor = Color.Firebrick;
            GetSeparatorPanel().Location = new Point(13, 143);
            GetSeparatorPanel().Margin = new Padding(3, 4, 3, 4);
            GetSeparatorPanel().Name = GetString40();
            GetSeparatorPanel().Size = new Size(595, 1);
            GetSeparatorPanel().TabIndex = 30;
            GetActIdLabel().AutoSize = true;
            GetActIdLabel().Font = new Font(GetString5(), 8.25f, FontStyle.Bold);
            GetActIdLabel().ForeColor = Color.FromArgb(64, 64, 64);
            GetActIdLabel().ImeMode = ImeMode.NoControl;
            GetActIdLabel().Location = new Point(22, 159);
            GetActIdLabel().Name = GetString41();
            GetActIdLabel().Size = new Size(188, 17);
            GetActIdLabel().TabIndex = 13;
            GetActIdLabel().Text = GetString42();
            GetEmailLabel().AutoSize = true;
            GetEmailLabel().Font = new Font(GetString5(), 8.25f, FontStyle.Bold);
            GetEmailLabel().ForeColor = Color.DimGray;
            GetEmailLabel().ImeMode = ImeMode.NoControl;
            GetEmailLabel().Location = new Point(24, 85);
            GetEmailLabel().Name = GetString43();
            GetEmailLabel().Size = new Size(84, 17);
            GetEmailLabel().TabIndex = 7;
            GetEmailLabel().Text = GetString44();
            GetNameLabel().AutoSize = true;
            GetNameLabel().Font = new Font(GetString5(), 8.25f, FontStyle.Bold);
            GetNameLabel().ForeColor = Color.DimGray;
            GetNameLabel().ImeMode = ImeMode.NoControl;
            GetNameLabel().Location = new Point(19, 35);
            GetNameLabel().Name = GetString45();
            GetNameLabel().Size = new Size(94, 17);
            GetNameLabel().TabIndex = 2;
            GetNameLabel().Text = GetString46();
            GetActivationCodeTextBox().BackColor = SystemColors.Info;
            GetActivationCodeTextBox().CharacterCasing = CharacterCasing.Upper;
            GetActivationCodeTextBox().Font = new Font(GetString5(), 12f, FontStyle.Bold);
            GetActivationCodeTextBox().Location = new Point(23, 193);
            GetActivationCodeTextBox().Margin = new Padding(3, 4, 3, 4);
            GetActivationCodeTextBox().Name = GetString47();
            GetActivationCodeTextBox().Size = new Size(455, 32);
            GetActivationCodeTextBox().TabIndex = 1;
            GetTxtEmail().Enabled = false;
            GetTxtEmail().Font = new Font(GetString5(), 8.25f);
            GetTxtEmail().Location = new Point(125, 81);
            GetTxtEmail().Margin = new Padding(3, 4, 3, 4);
            GetTxtEmail().Name = GetString48();
            GetTxtEmail().Size = new Size(475, 24);
            GetTxtEmail().TabIndex = 2;
            GetTxtName().Font = new Font(GetString5(), 8.25f);
            GetTxtName().Location = new Point(125, 29);
            GetTxtName().Margin = new Padding(3, 4, 3, 4);
            GetTxtName().Name = GetString49();
            GetTxtName().Size = new Size(268, 24);
            GetTxtName().TabIndex = 0;
            GetActivationTabPage().Controls.Add(GetWaitPanel());
            GetActivationTabPage().Controls.Add(GetBtnActivation());
            GetActivationTabPage().Controls.Add(GetSeparatorPanel());
            GetActivationTabPage().Controls.Add(GetActIdLabel());
            GetActivationTabPage().Controls.Add(GetEmailLabel());
            GetActivationTabPage().Controls.Add(GetNameLabel());
            GetActivationTabPage().Controls.Add(GetActivationCodeTextBox());
            GetActivationTabPage().Controls.Add(GetTxtEmail());
            GetActivationTabPage().Controls.Add(GetTxtName());
            GetActivationTabPage().Location = new Point(4, 25);
            GetActivationTabPage().Margin = new Padding(3, 4, 3, 4);
            GetActivationTabPage().Name = GetString50();
            GetActivationTabPage().Padding = new Padding(3, 4, 3, 4);
            GetActivationTabPage().Size = new Size(624, 276);
            GetActivationTabPage().TabIndex = 1;
            GetActivationTabPage().Text = GetString51();
            GetActivationTabPage().UseVisualStyleBackColor = true;
            GetWaitPanel().BorderStyle = BorderStyle.FixedSingle;
            GetWaitPanel().Controls.Add(GetWaitLabel());
            GetWaitPanel().Controls.Add(GetWaitImageLabel());
            GetWaitPanel().Location = new Point(211, 97);
            GetWaitPanel().Margin = new Padding(3, 4, 3, 4);
            GetWaitPanel().Name = GetString52();
            GetWaitPanel().Size = new Size(200, 63);
            GetWaitPanel().TabIndex = 81;
            GetWaitPanel().Visible = false;
            GetWaitLabel().AutoSize = true;
            GetWaitLabel().BackColor = Color.Transparent;
            GetWaitLabel().Font = new Font(GetString5(), 8.25f);
            GetWaitLabel().ForeColor = Color.Black;
            GetWaitLabel().ImeMode = ImeMode.NoControl;
            GetWaitLabel().Location = new Point(57, 23);
            GetWaitLabel().Margin = new Padding(2, 0, 2, 0);
            GetWaitLabel().Name = GetString53();
            GetWaitLabel().Size = new Size(94, 17);
            GetWaitLabel().TabIndex = 60;
            GetWaitLabel().Text = GetString54();
            GetWaitImageLabel().BackColor = Color.White;
            GetWaitImageLabel().BorderStyle = BorderStyle.FixedSingle;
            GetWaitImageLabel().Image = (Image)resourceManager.GetObject(GetString55());
            GetWaitImageLabel().ImeMode = ImeMode.NoControl;
            GetWaitImageLabel().Location = new Point(3, 4);
            GetWaitImageLabel().Margin = new Padding(3, 5, 3, 5);
            GetWaitImageLabel().Name = GetString10();
            GetWaitImageLabel().Size = new Size(45, 51);
            GetWaitImageLabel().TabIndex = 59;
            GetMachineIdTextBox().BorderStyle = BorderStyle.None;
            GetMachineIdTextBox().Enabled = false;
            GetMachineIdTextBox().Font = new Font(GetString1(), 9.75f, FontStyle.Bold);
            GetMachineIdTextBox().Location = new Point(417, 15);
            GetMachineIdTextBox().Margin = new Padding(3, 4, 3, 4);
            GetMachineIdTextBox().Name = GetString56();
            GetMachineIdTextBox().Size = new Size(223, 22);
            GetMachineIdTextBox().TabIndex = 86;
            GetMachineIdTextBox().TextAlign = HorizontalAlignment.Right;
            GetTabControl().Controls.Add(GetActivationTabPage());
            GetTabControl().Location = new Point(12, 13);
            GetTabControl().Margin = new Padding(3, 4, 3, 4);
            GetTabControl().Name = GetString57();
            GetTabControl().SelectedIndex = 0;
            GetTabControl().Size = new Size(632, 305);
            GetTabControl().TabIndex = 84;
            GetTabControl().TabStop = false;
            GetWebsiteLinkLabel().AutoSize = true;
            GetWebsiteLinkLabel().ImeMode = ImeMode.NoControl;
            GetWebsiteLinkLabel().Location = new Point(138, 339);
            GetWebsiteLinkLabel().Name = GetString58();
            GetWebsiteLinkLabel().Size = new Size(356, 17);
            GetWebsiteLinkLabel().TabIndex = 85;
            GetWebsiteLinkLabel().TabStop = true;
            GetWebsiteLinkLabel().Text = GetString59();
            AutoScaleDimensions = new SizeF(8f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(653, 373);
            Controls.Add(GetMachineIdTextBox());
            Controls.Add(GetTabControl());
            Controls.Add(GetWebsiteLinkLabel());
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MinimizeBox = false;
            Name = GetString60();
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = GetString61();
            GetActivationTabPage().ResumeLayout(false);
            GetActivationTabPage().PerformLayout();
            GetWaitPanel().ResumeLayout(false);
            GetWaitPanel().PerformLayout();
            GetTabControl().ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        [SpecialName]
        private Button GetBtnActivation()
        {
            return _btnActivation;
        }

        /// <summary>
        /// Synchronized locks on the form instance for the whole call. The same applies to every
        /// setter below.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetBtnActivation(Button value)
        {
            // A new delegate for the same method on the same instance compares equal to the
            // earlier one. That is why the -= on the old button removes the handler attached when
            // that button was set.
            EventHandler eventHandler = new EventHandler(BtnActivation_Click);
            Button button = _btnActivation;
            if (button != null)
            {
                button.Click -= eventHandler;
            }
            _btnActivation = value;
            button = _btnActivation;
            if (button != null)
            {
                button.Click += eventHandler;
            }
        }

        [SpecialName]
        private Panel GetSeparatorPanel()
        {
            return _separatorPanel;
        }

        /// <summary>
        /// Plain setters like this one only store the control; only the button and link label
        /// setters manage events.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetSeparatorPanel(Panel value)
        {
            _separatorPanel = value;
        }

        [SpecialName]
        private Label GetActIdLabel()
        {
            return _actIdLabel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetActIdLabel(Label value)
        {
            _actIdLabel = value;
        }

        [SpecialName]
        private Label GetEmailLabel()
        {
            return _emailLabel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetEmailLabel(Label value)
        {
            _emailLabel = value;
        }

        [SpecialName]
        private Label GetNameLabel()
        {
            return _nameLabel;
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SetNameLabel(Label value)
        {
            _nameLabel = value;
        }

        [SpecialName]
        private TextBox GetActivationCodeTextBox()
        {
            return _activationCodeTextBox;
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SetActivationCodeTextBox(TextBox value)
        {
            _activationCodeTextBox = value;
        }

        [SpecialName]
        private TextBox GetTxtEmail()
        {
            return _txtEmail;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetTxtEmail(TextBox value)
        {
            _txtEmail = value;
        }

        [SpecialName]
        private TextBox GetTxtName()
        {
            return _txtName;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetTxtName(TextBox value)
        {
            _txtName = value;
        }

        [SpecialName]
        private TabPage GetActivationTabPage()
        {
            return _activationTabPage;
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SetActivationTabPage(TabPage value)
        {
            _activationTabPage = value;
        }

        [SpecialName]
        private Panel GetWaitPanel()
        {
            return _waitPanel;
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SetWaitPanel(Panel value)
        {
            _waitPanel = value;
        }

        [SpecialName]
        private Label GetWaitLabel()
        {
            return _waitLabel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetWaitLabel(Label value)
        {
            _waitLabel = value;
        }

        [SpecialName]
        private Label GetWaitImageLabel()
        {
            return _waitImageLabel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetWaitImageLabel(Label value)
        {
            _waitImageLabel = value;
        }

        [SpecialName]
        private TextBox GetMachineIdTextBox()
        {
            return _machineIdTextBox;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetMachineIdTextBox(TextBox value)
        {
            _machineIdTextBox = value;
        }

        [SpecialName]
        private TabControl GetTabControl()
        {
            return _tabControl;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetTabControl(TabControl value)
        {
            _tabControl = value;
        }

        [SpecialName]
        private LinkLabel GetWebsiteLinkLabel()
        {
            return _websiteLinkLabel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetWebsiteLinkLabel(LinkLabel value)
        {
            // Same detach-then-attach pattern as SetBtnActivation, applied to LinkClicked. It
            // ensures a replaced link label no longer calls WebsiteLinkLabel_LinkClicked.
            LinkLabelLinkClickedEventHandler linkLabelLinkClickedEventHandler = new LinkLabelLinkClickedEventHandler(WebsiteLinkLabel_LinkClicked);
            LinkLabel linkLabel = _websiteLinkLabel;
            if (linkLabel != null)
            {
                linkLabel.LinkClicked -= linkLabelLinkClickedEventHandler;
            }
            _websiteLinkLabel = value;
            linkLabel = _websiteLinkLabel;
            if (linkLabel != null)
            {
                linkLabel.LinkClicked += linkLabelLinkClickedEventHandler;
            }
        }

        /// <summary>
        /// Focuses and selects the code box first, so the user can type a code even if the registry
        /// read below fails.
        /// </summary>
        private void ActivationForm_Load(object sender, EventArgs e)
        {
            GetActivationCodeTextBox().Focus();
            GetActivationCodeTextBox().SelectAll();
            RegistryKey registryKey = null;
            try
            {
                registryKey = RegistryHelper.OpenRegistryKey();
                if (registryKey != null)
                {
                    registryKey = registryKey.OpenSubKey(GetString62());
                }
                // When the subkey is absent, every field keeps its designer state: the code box
                // and button stay enabled and the link stays visible.
                if (registryKey != null)
                {
                    // If the stored value is missing, GetValue returns null and ToString throws.
                    // The catch below then swallows it, so the tab text, button state, machine id
                    // and name are all left unset.
                    GetTxtEmail().Text = registryKey.GetValue(GetString63()).ToString();
                    // When activated, the stored key is shown read-only and the button is
                    // disabled, so it cannot be validated again. Otherwise both are enabled and
                    // the website link is hidden.
                    if (AppConfig.IsActivated)
                    {
                        GetActivationTabPage().Text = GetString64() + AppConfig.ProductName;
                        GetActivationCodeTextBox().Text = AppConfig.ActivationKey;
                        GetActivationCodeTextBox().Enabled = false;
                        GetBtnActivation().Enabled = false;
                    }
                    else
                    {
                        GetActivationTabPage().Text = GetString64() + AppConfig.ProductName;
                        GetActivationCodeTextBox().Enabled = true;
                        GetBtnActivation().Enabled = true;
                        GetWebsiteLinkLabel().Visible = false;
                    }
                    GetMachineIdTextBox().Text = GetString65() + AppConfig.HddId;
                    GetTxtName().Text = registryKey.GetValue(GetString66()).ToString();
                }
            }
            catch (Exception exception)
            {
                // Records and immediately clears the Visual Basic error state. The exception is
                // otherwise ignored, so the form still opens.
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
            finally
            {
                registryKey?.Close();
            }
        }

        /// <summary>
        /// Opens the same subkey the load step reads, this time writable, and creates it when it
        /// does not exist. It writes the name and email under the value names ActivationForm_Load
        /// reads back. There is no catch, so any registry exception propagates into the UI-thread
        /// callback in BtnActivation_Click.
        /// </summary>
        private void SaveRegistration()
        {
            RegistryKey registryKey = null;
            RegistryKey registrationKey = null;
            try
            {
                registryKey = RegistryHelper.OpenRegistryKey();
                if (registryKey != null)
                {
                    registrationKey = registryKey.OpenSubKey(GetString62(), true);
                }
                if (registrationKey == null)
                {
                    registrationKey = registryKey.CreateSubKey(GetString62());
                }
                registryKey = registrationKey;
                registryKey?.SetValue(GetString66(), GetTxtName().Text);
                registryKey?.SetValue(GetString63(), GetTxtEmail().Text);
            }
            finally
            {
                registryKey?.Close();
                registrationKey?.Close();
            }
        }

        /// <summary>
        /// Combines the typed email and code with the product code and three hardware ids from
        /// AppConfig. It returns the server's raw response text unparsed. The code is already
        /// uppercase because the text box uses CharacterCasing.Upper.
        /// </summary>
        private string ValidateKey()
        {
            WebHelper.KeyValidationRequest request = new WebHelper.KeyValidationRequest();
            request.Email = GetTxtEmail().Text;
            request.ProductCode = AppConfig.ProductCode;
            request.KeyCode = GetActivationCodeTextBox().Text;
            request.HddID = AppConfig.HddId;
            request.MacID = AppConfig.MacId;
            request.ProcID = AppConfig.ProcId;
            return WebHelper.PostJson(GetString67(), request);
        }

        /// <summary>
        /// Runs the network call on a worker thread so the dialog stays responsive. All control
        /// updates and message boxes happen back on the UI thread.
        /// </summary>
        private void BtnActivation_Click(object sender, EventArgs e)
        {
            string responseText = GetString35();
            // Disabling the button before the thread starts stops a second click from launching
            // another request while one is pending.
            GetWaitPanel().Visible = true;
            GetBtnActivation().Enabled = false;
            ThreadStart threadStart = () =>
            {
                responseText = ValidateKey();
                // Invoke runs the callback on the thread that owns the controls and blocks the
                // worker until the callback returns.
                GetTxtEmail().Invoke(new MethodInvoker(() =>
                {
                    GetWaitPanel().Visible = false;
                    GetBtnActivation().Enabled = true;
                    // The checks run in order. The first marker shows a message and returns with
                    // the form still open. The second marker saves the registration and closes the
                    // form. Any other text is parsed as JSON.
                    if (responseText.Contains(GetString98()))
                    {
                        MessageBox.Show(GetString99());
                        return;
                    }
                    if (responseText.Contains(GetString101()))
                    {
                        SaveRegistration();
                        Close();
                    }
                    else
                    {
                        try
                        {
                            WebHelper.ServerResponse response = JsonConvert.DeserializeObject<WebHelper.ServerResponse>(responseText);
                            if (response != null)
                            {
                                // For a response that parses, the server-supplied Data text is
                                // shown as is, and the form stays open for another attempt.
                                MessageBox.Show(response.Data);
                            }
                            else
                            {
                                // Reached when deserialization returns null rather than throwing.
                                MessageBox.Show(GetString100());
                            }
                        }
                        catch (Exception ex)
                        {
                            // Parsing failed. The message shows the raw response after a fixed
                            // prefix, or the exception message when the response text is null or
                            // empty.
                            ProjectData.SetProjectError(ex);
                            if (string.IsNullOrEmpty(responseText))
                            {
                                MessageBox.Show(GetString104() + ex.Message);
                            }
                            else
                            {
                                MessageBox.Show(GetString104() + responseText);
                            }
                            ProjectData.ClearProjectError();
                        }
                    }
                }));
            };
            // IsBackground means a pending request does not keep the process alive after the last
            // foreground thread ends. No timeout is applied here.
            new Thread(threadStart)
            {
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// The link is hidden on load when the product is not activated. This handler is therefore
        /// reached only when activated, or when the load step stopped before that branch.
        /// </summary>
        private void WebsiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(AppConfig.WebsiteUrl);
        }
    }
}
