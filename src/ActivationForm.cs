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
        private IContainer components;

        private Button _btnActivation;

        private Panel _panel1;

        private Label _actIdLabel;

        private Label _emailLabel;

        private Label _nameLabel;

        private TextBox _activationCodeTextBox;

        private TextBox _txtEmail;

        private TextBox _txtName;

        private TabPage _tabPage2;

        private Panel _panelOtp;

        private Label _label6;

        private Label _label8;

        private TextBox _textBox1;

        private TabControl _tabControl1;

        private LinkLabel _linkLabel1;

        private string _responseText;

        public ActivationForm()
        {
            Load += new EventHandler(ActivationForm_Load);
            _responseText = GetString35();
            InitializeComponent();
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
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

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resourceManager = new ComponentResourceManager(typeof(ActivationForm));
            SetBtnActivation(new Button());
            SetPanel1(new Panel());
            SetActIdLabel(new Label());
            SetEmailLabel(new Label());
            SetNameLabel(new Label());
            SetActivationCodeTextBox(new TextBox());
            SetTxtEmail(new TextBox());
            SetTxtName(new TextBox());
            SetTabPage2(new TabPage());
            SetPanelOtp(new Panel());
            SetLabel6(new Label());
            SetLabel8(new Label());
            SetTextBox1(new TextBox());
            SetTabControl1(new TabControl());
            SetLinkLabel1(new LinkLabel());
            GetTabPage2().SuspendLayout();
            GetPanelOtp().SuspendLayout();
            GetTabControl1().SuspendLayout();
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
            GetPanel1().BackColor = Color.Firebrick;
            GetPanel1().Location = new Point(13, 143);
            GetPanel1().Margin = new Padding(3, 4, 3, 4);
            GetPanel1().Name = GetString40();
            GetPanel1().Size = new Size(595, 1);
            GetPanel1().TabIndex = 30;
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
            GetTabPage2().Controls.Add(GetPanelOtp());
            GetTabPage2().Controls.Add(GetBtnActivation());
            GetTabPage2().Controls.Add(GetPanel1());
            GetTabPage2().Controls.Add(GetActIdLabel());
            GetTabPage2().Controls.Add(GetEmailLabel());
            GetTabPage2().Controls.Add(GetNameLabel());
            GetTabPage2().Controls.Add(GetActivationCodeTextBox());
            GetTabPage2().Controls.Add(GetTxtEmail());
            GetTabPage2().Controls.Add(GetTxtName());
            GetTabPage2().Location = new Point(4, 25);
            GetTabPage2().Margin = new Padding(3, 4, 3, 4);
            GetTabPage2().Name = GetString50();
            GetTabPage2().Padding = new Padding(3, 4, 3, 4);
            GetTabPage2().Size = new Size(624, 276);
            GetTabPage2().TabIndex = 1;
            GetTabPage2().Text = GetString51();
            GetTabPage2().UseVisualStyleBackColor = true;
            GetPanelOtp().BorderStyle = BorderStyle.FixedSingle;
            GetPanelOtp().Controls.Add(GetLabel6());
            GetPanelOtp().Controls.Add(GetLabel8());
            GetPanelOtp().Location = new Point(211, 97);
            GetPanelOtp().Margin = new Padding(3, 4, 3, 4);
            GetPanelOtp().Name = GetString52();
            GetPanelOtp().Size = new Size(200, 63);
            GetPanelOtp().TabIndex = 81;
            GetPanelOtp().Visible = false;
            GetLabel6().AutoSize = true;
            GetLabel6().BackColor = Color.Transparent;
            GetLabel6().Font = new Font(GetString5(), 8.25f);
            GetLabel6().ForeColor = Color.Black;
            GetLabel6().ImeMode = ImeMode.NoControl;
            GetLabel6().Location = new Point(57, 23);
            GetLabel6().Margin = new Padding(2, 0, 2, 0);
            GetLabel6().Name = GetString53();
            GetLabel6().Size = new Size(94, 17);
            GetLabel6().TabIndex = 60;
            GetLabel6().Text = GetString54();
            GetLabel8().BackColor = Color.White;
            GetLabel8().BorderStyle = BorderStyle.FixedSingle;
            GetLabel8().Image = (Image)resourceManager.GetObject(GetString55());
            GetLabel8().ImeMode = ImeMode.NoControl;
            GetLabel8().Location = new Point(3, 4);
            GetLabel8().Margin = new Padding(3, 5, 3, 5);
            GetLabel8().Name = GetString10();
            GetLabel8().Size = new Size(45, 51);
            GetLabel8().TabIndex = 59;
            GetTextBox1().BorderStyle = BorderStyle.None;
            GetTextBox1().Enabled = false;
            GetTextBox1().Font = new Font(GetString1(), 9.75f, FontStyle.Bold);
            GetTextBox1().Location = new Point(417, 15);
            GetTextBox1().Margin = new Padding(3, 4, 3, 4);
            GetTextBox1().Name = GetString56();
            GetTextBox1().Size = new Size(223, 22);
            GetTextBox1().TabIndex = 86;
            GetTextBox1().TextAlign = HorizontalAlignment.Right;
            GetTabControl1().Controls.Add(GetTabPage2());
            GetTabControl1().Location = new Point(12, 13);
            GetTabControl1().Margin = new Padding(3, 4, 3, 4);
            GetTabControl1().Name = GetString57();
            GetTabControl1().SelectedIndex = 0;
            GetTabControl1().Size = new Size(632, 305);
            GetTabControl1().TabIndex = 84;
            GetTabControl1().TabStop = false;
            GetLinkLabel1().AutoSize = true;
            GetLinkLabel1().ImeMode = ImeMode.NoControl;
            GetLinkLabel1().Location = new Point(138, 339);
            GetLinkLabel1().Name = GetString58();
            GetLinkLabel1().Size = new Size(356, 17);
            GetLinkLabel1().TabIndex = 85;
            GetLinkLabel1().TabStop = true;
            GetLinkLabel1().Text = GetString59();
            AutoScaleDimensions = new SizeF(8f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(653, 373);
            Controls.Add(GetTextBox1());
            Controls.Add(GetTabControl1());
            Controls.Add(GetLinkLabel1());
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MinimizeBox = false;
            Name = GetString60();
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = GetString61();
            GetTabPage2().ResumeLayout(false);
            GetTabPage2().PerformLayout();
            GetPanelOtp().ResumeLayout(false);
            GetPanelOtp().PerformLayout();
            GetTabControl1().ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        [SpecialName]
        private Button GetBtnActivation()
        {
            return _btnActivation;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetBtnActivation(Button value)
        {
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
        private Panel GetPanel1()
        {
            return _panel1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetPanel1(Panel value)
        {
            _panel1 = value;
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
        private TabPage GetTabPage2()
        {
            return _tabPage2;
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SetTabPage2(TabPage value)
        {
            _tabPage2 = value;
        }

        [SpecialName]
        private Panel GetPanelOtp()
        {
            return _panelOtp;
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SetPanelOtp(Panel value)
        {
            _panelOtp = value;
        }

        [SpecialName]
        private Label GetLabel6()
        {
            return _label6;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetLabel6(Label value)
        {
            _label6 = value;
        }

        [SpecialName]
        private Label GetLabel8()
        {
            return _label8;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetLabel8(Label value)
        {
            _label8 = value;
        }

        [SpecialName]
        private TextBox GetTextBox1()
        {
            return _textBox1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetTextBox1(TextBox value)
        {
            _textBox1 = value;
        }

        [SpecialName]
        private TabControl GetTabControl1()
        {
            return _tabControl1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetTabControl1(TabControl value)
        {
            _tabControl1 = value;
        }

        [SpecialName]
        private LinkLabel GetLinkLabel1()
        {
            return _linkLabel1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        private void SetLinkLabel1(LinkLabel value)
        {
            LinkLabelLinkClickedEventHandler linkLabelLinkClickedEventHandler = new LinkLabelLinkClickedEventHandler(LinkLabel1_LinkClicked);
            LinkLabel linkLabel = _linkLabel1;
            if (linkLabel != null)
            {
                linkLabel.LinkClicked -= linkLabelLinkClickedEventHandler;
            }
            _linkLabel1 = value;
            linkLabel = _linkLabel1;
            if (linkLabel != null)
            {
                linkLabel.LinkClicked += linkLabelLinkClickedEventHandler;
            }
        }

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
                if ((registryKey != null))
                {
                    GetTxtEmail().Text = registryKey.GetValue(GetString63()).ToString();
                    if (AppConfig.IsActivated)
                    {
                        GetTabPage2().Text = GetString64() + AppConfig.ProductName;
                        GetActivationCodeTextBox().Text = AppConfig.ActivationKey;
                        GetActivationCodeTextBox().Enabled = false;
                        GetBtnActivation().Enabled = false;
                    }
                    else
                    {
                        GetTabPage2().Text = GetString64() + AppConfig.ProductName;
                        GetActivationCodeTextBox().Enabled = true;
                        GetBtnActivation().Enabled = true;
                        GetLinkLabel1().Visible = false;
                    }
                    GetTextBox1().Text = GetString65() + AppConfig.HddId;
                    GetTxtName().Text = registryKey.GetValue(GetString66()).ToString();
                }
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
            finally
            {
                registryKey?.Close();
            }
        }

        private void SaveRegistration()
        {
            RegistryKey registryKey = null;
            RegistryKey registryKey2 = null;
            try
            {
                registryKey = RegistryHelper.OpenRegistryKey();
                if (registryKey != null)
                {
                    registryKey2 = registryKey.OpenSubKey(GetString62(), true);
                }
                if (registryKey2 == null)
                {
                    registryKey2 = registryKey.CreateSubKey(GetString62());
                }
                registryKey = registryKey2;
                registryKey?.SetValue(GetString66(), GetTxtName().Text);
                registryKey?.SetValue(GetString63(), GetTxtEmail().Text);
            }
            finally
            {
                registryKey?.Close();
                registryKey2?.Close();
            }
        }

        private string ValidateKey()
        {
            WebHelper.KeyValidationRequest request = new WebHelper.KeyValidationRequest();
            request.Email = GetTxtEmail().Text;
            request.ProductCode = AppConfig.ProductCode;
            request.KeyCode = GetActivationCodeTextBox().Text;
            request.HddID = AppConfig.HddId;
            request.MacID = AppConfig.MacId;
            request.ProcID = AppConfig.ProcId;
            WebHelper.KeyValidationRequest payload = request;
            return WebHelper.PostJson(GetString67(), payload);
        }

        private void BtnActivation_Click(object sender, EventArgs e)
        {
            string responseText = GetString35();
            GetPanelOtp().Visible = true;
            GetBtnActivation().Enabled = false;
            ThreadStart threadStart = () =>
            {
                responseText = ValidateKey();
                GetTxtEmail().Invoke(new MethodInvoker(() =>
                {
                    new Func<object>(() =>
                    {
                        GetPanelOtp().Visible = false;
                        GetBtnActivation().Enabled = true;
                        if (responseText.Contains(GetString98()))
                        {
                            MessageBox.Show(GetString99());
                            return null;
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
                                WebHelper.ServerResponse response = new WebHelper.ServerResponse();
                                response = (JsonConvert.DeserializeObject<WebHelper.ServerResponse>(responseText));
                                if ((response != null))
                                {
                                    MessageBox.Show(response.Data);
                                }
                                else
                                {
                                    MessageBox.Show(GetString100());
                                }
                            }
                            catch (Exception ex)
                            {
                                ProjectData.SetProjectError(ex);
                                Exception ex2 = ex;
                                if (string.IsNullOrEmpty(responseText))
                                {
                                    MessageBox.Show(GetString104() + ex2.Message);
                                }
                                else
                                {
                                    MessageBox.Show(GetString104() + responseText);
                                }
                                ProjectData.ClearProjectError();
                            }
                        }
                        return null;
                    }).Invoke();
                }));
            };
            new Thread(threadStart)
            {
                IsBackground = true
            }.Start();
        }

        private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(AppConfig.WebsiteUrl);
        }
    }
}
