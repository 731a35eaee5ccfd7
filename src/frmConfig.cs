/*
 * Lets the user edit the settings held by the ConfigManager singleton and saves them as XML. On
 * load the form lists the MIDI input devices and the two fade types. LoadConfig then replaces the
 * singleton with the deserialized config file, if one can be read, and UpdateConfigWindow copies
 * its values into the controls. OK runs SaveConfig, which copies the controls back into the
 * singleton and overwrites the file. Cancel only closes, but a file read at load has already
 * replaced the in-memory instance.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace MelbeTro
{
    public partial class frmConfig : Form
    {
        public frmConfig()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // SaveConfig's result is not checked, so the dialog also closes after a failed save,
            // once the error box is dismissed.
            SaveConfig();
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmConfig_Load(object sender, EventArgs e)
        {
            // Both lists must be filled before UpdateConfigWindow sets their SelectedIndex. A
            // device's position in this list is the number stored in MidiInDeviceNo.
            for (int i = 0; i < NAudio.Midi.MidiIn.NumberOfDevices; i++)
            {
                cmbMidiInDevices.Items.Add(NAudio.Midi.MidiIn.DeviceInfo(i).ProductName);
            }
            if (0 < cmbMidiInDevices.Items.Count)
            {
                cmbMidiInDevices.SelectedIndex = 0;
            }
            // Item order matters: SaveConfig converts the selected index to FadeMultipleType by
            // numeric value, so the first item stands for value 0 and the second for value 1.
            cmbFadeType.Items.Add("db線形");
            cmbFadeType.Items.Add("音圧線形");
            // Loading must come first, because UpdateConfigWindow reads whichever instance
            // GetInstance returns after a possible replacement.
            LoadConfig();
            UpdateConfigWindow();
        }

        private void chkUseMidiInDevice_CheckedChanged(object sender, EventArgs e)
        {
            // Only the combo's enabled state follows the checkbox; SaveConfig stores the selected
            // device index either way.
            if (chkUseMidiInDevice.Checked)
            {
                cmbMidiInDevices.Enabled = true;
            }
            else
            {
                cmbMidiInDevices.Enabled = false;
            }
        }



        private void chkDontSleep_CheckedChanged(object sender, EventArgs e)
        {

        }

        private bool SaveConfig()
        {
            ConfigManager.GetInstance().IsRestoreWindow = chkRestoreWindowPos.Checked;
            ConfigManager.GetInstance().IsDontSleep = chkDontSleep.Checked;
            // A timer interval that does not parse, or that the timer cannot take (zero or less),
            // falls back to 100 ms.
            Int32 timerTick = 100;
            if (!Int32.TryParse(txtTimerTick.Text, out timerTick) || timerTick <= 0)
            {
                timerTick = 100;
            }
            ConfigManager.GetInstance().TimerTick = timerTick;
            ConfigManager.GetInstance().MidiInDeviceNo = cmbMidiInDevices.SelectedIndex;
            ConfigManager.GetInstance().IsUseMidiInDevice = chkUseMidiInDevice.Checked;
            // When no fade type is selected (index -1), the first fade type, value 0, is saved.
            int fadeTypeSelIndex = cmbFadeType.SelectedIndex;
            if (fadeTypeSelIndex < 0)
            {
                fadeTypeSelIndex = 0;
            }
            ConfigManager.GetInstance().FadeType =
                (NAudio.Wave.SampleProviders.FadeInOutSampleProviderEx.FadeMultipleType)Enum.ToObject(
                typeof(NAudio.Wave.SampleProviders.FadeInOutSampleProviderEx.FadeMultipleType),
                fadeTypeSelIndex);
            ConfigManager.GetInstance().WheelToVolumeAmount = cmbWheelToVolumeAmount.SelectedIndex;
            ConfigManager.GetInstance().IsUseWaveformTool = chkUseWaveformTool.Checked;
            ConfigManager.GetInstance().WaveformToolFileName = txtWaveformTool.Text;
            System.IO.FileStream fs = null;
            System.IO.StreamWriter sw = null;
            try
            {
                // FileMode.Create creates the file or truncates an existing one before the new XML
                // is written.
                fs = new System.IO.FileStream(ConfigManager.GetInstance().ConfigFileName, System.IO.FileMode.Create);
                sw = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8);

                System.Xml.Serialization.XmlSerializerNamespaces ns = new System.Xml.Serialization.XmlSerializerNamespaces();
                // An empty prefix and namespace stop XmlSerializer from writing the xsi and xsd
                // namespace declarations on the root element.
                ns.Add("", "");
                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(ConfigManager));
                xs.Serialize(sw, ConfigManager.GetInstance(), ns);
                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                // Any failure to open, write or serialize is shown in a message box and returns
                // false; the singleton already holds the new values either way.
                MessageBox.Show(e.ToString());
                return false;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return true;
        }

        private bool LoadConfig()
        {
            System.IO.FileStream fs = null;
            try
            {
                // A missing file returns false and leaves the current instance, with whatever
                // values it holds, in place.
                if (!System.IO.File.Exists(ConfigManager.GetInstance().ConfigFileName))
                {
                    return false;
                }
                fs = new System.IO.FileStream(ConfigManager.GetInstance().ConfigFileName, System.IO.FileMode.Open);
                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(ConfigManager));
                // The singleton is replaced only after Deserialize returns. Any exception leaves
                // the previous instance and returns false.
                ConfigManager.SetNewInstance((ConfigManager)xs.Deserialize(fs));
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return true;
        }

        private void UpdateConfigWindow()
        {
            chkRestoreWindowPos.Checked = ConfigManager.GetInstance().IsRestoreWindow;
            chkDontSleep.Checked = ConfigManager.GetInstance().IsDontSleep;
            txtTimerTick.Text = ConfigManager.GetInstance().TimerTick.ToString();
            // A stored device number that is not below the current device count is skipped, so the
            // first device selected in the load handler stays selected.
            if (ConfigManager.GetInstance().MidiInDeviceNo < cmbMidiInDevices.Items.Count)
            {
                cmbMidiInDevices.SelectedIndex = ConfigManager.GetInstance().MidiInDeviceNo;
            }
            chkUseMidiInDevice.Checked = ConfigManager.GetInstance().IsUseMidiInDevice;
            // Setting Checked to its current value raises no CheckedChanged, so the handler is
            // called directly to bring the device combo's enabled state in line.
            this.chkUseMidiInDevice_CheckedChanged(this.chkUseMidiInDevice, EventArgs.Empty);
            // A FadeType or WheelToVolumeAmount outside the combo range makes SelectedIndex throw;
            // LoadConfig does not range-check them.
            cmbFadeType.SelectedIndex = (int)ConfigManager.GetInstance().FadeType;
            cmbWheelToVolumeAmount.SelectedIndex = ConfigManager.GetInstance().WheelToVolumeAmount;
            chkUseWaveformTool.Checked = ConfigManager.GetInstance().IsUseWaveformTool;
            // The designer leaves the path box and browse button enabled while this checkbox
            // starts unchecked. Without this call, a stored false would leave them enabled.
            this.chkUseWaveformTool_CheckedChanged(this.chkUseWaveformTool, EventArgs.Empty);
            txtWaveformTool.Text = ConfigManager.GetInstance().WaveformToolFileName;
        }

        private void txtTimerTick_TextChanged(object sender, EventArgs e)
        {
            Int32 timerTick;
            // Any text that is not an Int32, including an empty box, is replaced with 100. That
            // assignment raises this handler again, and the second pass parses. Zero and negative
            // values pass here.
            if (!Int32.TryParse(txtTimerTick.Text, out timerTick))
            {
                txtTimerTick.Text = "100";
            }
        }

        private void cmdRefFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            //はじめのファイル名を指定する
            //はじめに「ファイル名」で表示されるようになります
            ofd.FileName = "";
            //[ファイルの種類]に表示される選択肢を指定する
            //指定しないとすべてのファイルが表示される
            ofd.Filter =
                "波形編集ツール(*.exe)|*.exe|" +
                "すべてのファイル(*.*)|*.*";
            //[ファイルの種類]ではじめに
            //「すべてのファイル」が選択されているようにする
            ofd.FilterIndex = 2;
            //タイトルを設定する
            ofd.Title = "形編集ツールを選択してください";
            //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            ofd.RestoreDirectory = true;

            //ダイアログを表示する
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // FileInfo.FullName turns the chosen name into an absolute path before it is shown
                // and later saved.
                System.IO.FileInfo fi = new System.IO.FileInfo(ofd.FileName);
                txtWaveformTool.Text = fi.FullName;
            }
        }

        private void chkUseWaveformTool_CheckedChanged(object sender, EventArgs e)
        {
            // The path box and browse button are enabled together; SaveConfig stores the path even
            // while they are disabled.
            if (chkUseWaveformTool.Checked)
            {
                txtWaveformTool.Enabled = true;
                cmdRefFile.Enabled = true;
            }
            else
            {
                txtWaveformTool.Enabled = false;
                cmdRefFile.Enabled = false;
            }
        }


    }


}
