/*
 * A Windows Forms window that logs off, shuts down, reboots, powers off, sleeps or hibernates the
 * machine, either at once from the second tab or when a scheduled condition is met. On the first
 * tab, button_Doit_Click checks the input and has SdDt compute the target time, then starts
 * timer2. timer2 ticks once a second until the remaining time reaches zero. If the CPU option is
 * checked, timer3 then samples processor load every 10 seconds, and ByeNowDoItSchedule runs once
 * the load is at or below the threshold. Otherwise ByeNowDoItSchedule runs at once. ByeNowDoIt
 * maps the mode index to the actual action. The button's text, CpuAveMode and TabSelectFlg
 * together hold the running state, and minimizing hides the window to the tray icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using MyCsLib;

namespace ByeNow_Csharp
{
    /// <summary>
    /// メイン Form 
    /// </summary>
    public class Form_main : Form
    {
        /// <summary>
        /// Owns the three timers, the tray icon and the tooltip, so Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox_Time;
        private System.Windows.Forms.DateTimePicker dateTimePicker_Date;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RadioButton radioButton_countDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radioButton_setTime;
        private System.Windows.Forms.ComboBox comboBox_setMinute;
        private System.Windows.Forms.ComboBox comboBox_setHour;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_minutes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_hours;
        /// <summary>
        /// Enabled in the designer with a 1 s interval; it only refreshes the clock label and keeps
        /// running until Exit.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.Label Label_NowTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label Label_SetTime;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label Label_RemainTime;
        /// <summary>
        /// Countdown timer; it is switched on only while a schedule is running and off again when
        /// time is up or the schedule is stopped.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.CheckBox checkBox_force;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Reads total "% Processor Time"; each NextValue call yields the average since the
        /// previous call, so the interval between calls sets the averaging window.
        /// </summary>
        private System.Diagnostics.PerformanceCounter performanceCounter1;
        /// <summary>
        /// Has two roles: a 1 s live CPU display while the checkbox is checked, and 10 s threshold
        /// checks once CpuAveMode is set.
        /// </summary>
        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.GroupBox groupBox_LoadAve;
        private System.Windows.Forms.CheckBox checkBox_LoadAve;
        private System.Windows.Forms.NumericUpDown numericUpDown_LoadAve;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label_LoadAve;
        private System.Windows.Forms.Button button_reboot;
        private System.Windows.Forms.Button button_sleep;
        private System.Windows.Forms.Button button_poweroff;
        private System.Windows.Forms.Button button_hibernation;
        private System.Windows.Forms.Button button_logoff;
        private System.Windows.Forms.Button button_shutdown;
        private System.Windows.Forms.Button button_Doit;
        private System.Windows.Forms.GroupBox groupBox_mode;
        private System.Windows.Forms.ComboBox comboBox_ShutDownMode;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem byeNowについてToolStripMenuItem;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label_debug;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolTip toolTip1;

        // CPU使用率判定中フラグ
        private bool CpuAveMode;

        // デバッグモード（1 のとき）
        private int debug;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern; managed components are released only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The item order of comboBox_ShutDownMode (log off, shutdown, reboot,
        /// power off, sleep, hibernate, test) gives the indices that ByeNowDoIt switches on, so
        /// reordering items changes which action runs. The CPU threshold defaults to 10, and the
        /// countdown radio starts checked, so the date and time inputs start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_main));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox_mode = new System.Windows.Forms.GroupBox();
            this.comboBox_ShutDownMode = new System.Windows.Forms.ComboBox();
            this.button_Doit = new System.Windows.Forms.Button();
            this.groupBox_LoadAve = new System.Windows.Forms.GroupBox();
            this.label_LoadAve = new System.Windows.Forms.Label();
            this.checkBox_LoadAve = new System.Windows.Forms.CheckBox();
            this.numericUpDown_LoadAve = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox_Time = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButton_setTime = new System.Windows.Forms.RadioButton();
            this.comboBox_setMinute = new System.Windows.Forms.ComboBox();
            this.comboBox_setHour = new System.Windows.Forms.ComboBox();
            this.radioButton_countDown = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_minutes = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_hours = new System.Windows.Forms.ComboBox();
            this.dateTimePicker_Date = new System.Windows.Forms.DateTimePicker();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.button_reboot = new System.Windows.Forms.Button();
            this.button_sleep = new System.Windows.Forms.Button();
            this.button_poweroff = new System.Windows.Forms.Button();
            this.button_hibernation = new System.Windows.Forms.Button();
            this.button_logoff = new System.Windows.Forms.Button();
            this.button_shutdown = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.byeNowについてToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Label_NowTime = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.Label_SetTime = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.Label_RemainTime = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.checkBox_force = new System.Windows.Forms.CheckBox();
            this.performanceCounter1 = new System.Diagnostics.PerformanceCounter();
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.label_debug = new System.Windows.Forms.Label();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox_mode.SuspendLayout();
            this.groupBox_LoadAve.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LoadAve)).BeginInit();
            this.groupBox_Time.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.performanceCounter1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 75);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(362, 262);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Deselecting);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox_mode);
            this.tabPage1.Controls.Add(this.button_Doit);
            this.tabPage1.Controls.Add(this.groupBox_LoadAve);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.groupBox_Time);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(354, 236);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "予約";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox_mode
            // 
            this.groupBox_mode.Controls.Add(this.comboBox_ShutDownMode);
            this.groupBox_mode.Location = new System.Drawing.Point(6, 168);
            this.groupBox_mode.Name = "groupBox_mode";
            this.groupBox_mode.Size = new System.Drawing.Size(160, 51);
            this.groupBox_mode.TabIndex = 12;
            this.groupBox_mode.TabStop = false;
            this.groupBox_mode.Text = "条件が整った時";
            // 
            // comboBox_ShutDownMode
            // 
            this.comboBox_ShutDownMode.DisplayMember = "0,1,2,3,4,5";
            this.comboBox_ShutDownMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ShutDownMode.Items.AddRange(new object[] {
            "ログオフ",
            "シャットダウン",
            "リブート",
            "電源オフ",
            "スリープ（スタンバイ）",
            "ハイバネーション（休止）",
            "動作テスト"});
            this.comboBox_ShutDownMode.Location = new System.Drawing.Point(9, 18);
            this.comboBox_ShutDownMode.Name = "comboBox_ShutDownMode";
            this.comboBox_ShutDownMode.Size = new System.Drawing.Size(141, 20);
            this.comboBox_ShutDownMode.TabIndex = 10;
            this.comboBox_ShutDownMode.ValueMember = "0,1,2,3,4,5,6";
            // 
            // button_Doit
            // 
            this.button_Doit.Location = new System.Drawing.Point(194, 172);
            this.button_Doit.Name = "button_Doit";
            this.button_Doit.Size = new System.Drawing.Size(131, 47);
            this.button_Doit.TabIndex = 13;
            this.button_Doit.Text = "実\u3000行";
            this.button_Doit.UseVisualStyleBackColor = true;
            this.button_Doit.Click += new System.EventHandler(this.button_Doit_Click);
            // 
            // groupBox_LoadAve
            // 
            this.groupBox_LoadAve.Controls.Add(this.label_LoadAve);
            this.groupBox_LoadAve.Controls.Add(this.checkBox_LoadAve);
            this.groupBox_LoadAve.Controls.Add(this.numericUpDown_LoadAve);
            this.groupBox_LoadAve.Controls.Add(this.label12);
            this.groupBox_LoadAve.Controls.Add(this.label10);
            this.groupBox_LoadAve.Controls.Add(this.label11);
            this.groupBox_LoadAve.Location = new System.Drawing.Point(8, 103);
            this.groupBox_LoadAve.Name = "groupBox_LoadAve";
            this.groupBox_LoadAve.Size = new System.Drawing.Size(338, 48);
            this.groupBox_LoadAve.TabIndex = 10;
            this.groupBox_LoadAve.TabStop = false;
            this.groupBox_LoadAve.Text = "第二条件\u3000（10秒間の平均）";
            // 
            // label_LoadAve
            // 
            this.label_LoadAve.AutoSize = true;
            this.label_LoadAve.Location = new System.Drawing.Point(282, 22);
            this.label_LoadAve.Name = "label_LoadAve";
            this.label_LoadAve.Size = new System.Drawing.Size(21, 12);
            this.label_LoadAve.TabIndex = 15;
            this.label_LoadAve.Text = "\u3000\u3000";
            // 
            // checkBox_LoadAve
            // 
            this.checkBox_LoadAve.AutoSize = true;
            this.checkBox_LoadAve.Location = new System.Drawing.Point(11, 21);
            this.checkBox_LoadAve.Name = "checkBox_LoadAve";
            this.checkBox_LoadAve.Size = new System.Drawing.Size(83, 16);
            this.checkBox_LoadAve.TabIndex = 8;
            this.checkBox_LoadAve.Text = "CPU使用率";
            this.checkBox_LoadAve.UseVisualStyleBackColor = true;
            this.checkBox_LoadAve.CheckedChanged += new System.EventHandler(this.checkBox_LoadAve_CheckedChanged);
            // 
            // numericUpDown_LoadAve
            // 
            this.numericUpDown_LoadAve.Location = new System.Drawing.Point(107, 20);
            this.numericUpDown_LoadAve.Name = "numericUpDown_LoadAve";
            this.numericUpDown_LoadAve.Size = new System.Drawing.Size(51, 19);
            this.numericUpDown_LoadAve.TabIndex = 9;
            this.numericUpDown_LoadAve.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_LoadAve.ValueChanged += new System.EventHandler(this.numericUpDown_LoadAve_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(309, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(19, 12);
            this.label12.TabIndex = 12;
            this.label12.Text = "% )";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(231, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 12);
            this.label10.TabIndex = 11;
            this.label10.Text = "（現在";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(164, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(39, 12);
            this.label11.TabIndex = 10;
            this.label11.Text = "% 以下";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 184);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 12);
            this.label5.TabIndex = 5;
            // 
            // groupBox_Time
            // 
            this.groupBox_Time.Controls.Add(this.label4);
            this.groupBox_Time.Controls.Add(this.label3);
            this.groupBox_Time.Controls.Add(this.radioButton_setTime);
            this.groupBox_Time.Controls.Add(this.comboBox_setMinute);
            this.groupBox_Time.Controls.Add(this.comboBox_setHour);
            this.groupBox_Time.Controls.Add(this.radioButton_countDown);
            this.groupBox_Time.Controls.Add(this.label2);
            this.groupBox_Time.Controls.Add(this.comboBox_minutes);
            this.groupBox_Time.Controls.Add(this.label1);
            this.groupBox_Time.Controls.Add(this.comboBox_hours);
            this.groupBox_Time.Controls.Add(this.dateTimePicker_Date);
            this.groupBox_Time.Location = new System.Drawing.Point(8, 16);
            this.groupBox_Time.Name = "groupBox_Time";
            this.groupBox_Time.Size = new System.Drawing.Size(338, 81);
            this.groupBox_Time.TabIndex = 3;
            this.groupBox_Time.TabStop = false;
            this.groupBox_Time.Text = "第一条件";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(309, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "分";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(238, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "時";
            // 
            // radioButton_setTime
            // 
            this.radioButton_setTime.AutoSize = true;
            this.radioButton_setTime.Location = new System.Drawing.Point(6, 49);
            this.radioButton_setTime.Name = "radioButton_setTime";
            this.radioButton_setTime.Size = new System.Drawing.Size(71, 16);
            this.radioButton_setTime.TabIndex = 4;
            this.radioButton_setTime.Text = "日時指定";
            this.radioButton_setTime.UseVisualStyleBackColor = true;
            this.radioButton_setTime.CheckedChanged += new System.EventHandler(this.radioButton_setTime_CheckedChanged);
            // 
            // comboBox_setMinute
            // 
            this.comboBox_setMinute.Enabled = false;
            this.comboBox_setMinute.FormattingEnabled = true;
            this.comboBox_setMinute.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31",
            "32",
            "33",
            "34",
            "35",
            "36",
            "37",
            "38",
            "39",
            "40",
            "41",
            "42",
            "43",
            "44",
            "45",
            "46",
            "47",
            "48",
            "49",
            "50",
            "51",
            "52",
            "53",
            "54",
            "55",
            "56",
            "57",
            "58",
            "59"});
            this.comboBox_setMinute.Location = new System.Drawing.Point(260, 48);
            this.comboBox_setMinute.Name = "comboBox_setMinute";
            this.comboBox_setMinute.Size = new System.Drawing.Size(43, 20);
            this.comboBox_setMinute.TabIndex = 7;
            this.comboBox_setMinute.Text = "0";
            // 
            // comboBox_setHour
            // 
            this.comboBox_setHour.Enabled = false;
            this.comboBox_setHour.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_setHour.FormattingEnabled = true;
            this.comboBox_setHour.Items.AddRange(new object[] {
            " 0",
            " 1",
            " 2",
            " 3",
            " 4",
            " 5",
            " 6",
            " 7",
            " 8",
            " 9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23"});
            this.comboBox_setHour.Location = new System.Drawing.Point(191, 48);
            this.comboBox_setHour.Name = "comboBox_setHour";
            this.comboBox_setHour.Size = new System.Drawing.Size(41, 20);
            this.comboBox_setHour.TabIndex = 6;
            this.comboBox_setHour.Text = "0";
            // 
            // radioButton_countDown
            // 
            this.radioButton_countDown.Checked = true;
            this.radioButton_countDown.Location = new System.Drawing.Point(7, 18);
            this.radioButton_countDown.Name = "radioButton_countDown";
            this.radioButton_countDown.Size = new System.Drawing.Size(85, 16);
            this.radioButton_countDown.TabIndex = 1;
            this.radioButton_countDown.TabStop = true;
            this.radioButton_countDown.Text = "カウントダウン";
            this.radioButton_countDown.UseVisualStyleBackColor = true;
            this.radioButton_countDown.CheckedChanged += new System.EventHandler(this.radioButton_countDown_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(239, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "分後";
            // 
            // comboBox_minutes
            // 
            this.comboBox_minutes.FormattingEnabled = true;
            this.comboBox_minutes.Items.AddRange(new object[] {
            " 0",
            " 5",
            "10",
            "15",
            "20",
            "25",
            "30",
            "35",
            "40",
            "45",
            "50",
            "55"});
            this.comboBox_minutes.Location = new System.Drawing.Point(191, 17);
            this.comboBox_minutes.Name = "comboBox_minutes";
            this.comboBox_minutes.Size = new System.Drawing.Size(42, 20);
            this.comboBox_minutes.TabIndex = 3;
            this.comboBox_minutes.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(151, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "時間";
            // 
            // comboBox_hours
            // 
            this.comboBox_hours.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_hours.FormattingEnabled = true;
            this.comboBox_hours.Items.AddRange(new object[] {
            " 0",
            " 1",
            " 2",
            " 3",
            " 4",
            " 5",
            " 6",
            " 7",
            " 8",
            " 9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24"});
            this.comboBox_hours.Location = new System.Drawing.Point(97, 17);
            this.comboBox_hours.Name = "comboBox_hours";
            this.comboBox_hours.Size = new System.Drawing.Size(42, 20);
            this.comboBox_hours.TabIndex = 2;
            this.comboBox_hours.Text = "0";
            this.comboBox_hours.SelectedIndexChanged += new System.EventHandler(this.comboBox_hours_SelectedIndexChanged);
            // 
            // dateTimePicker_Date
            // 
            this.dateTimePicker_Date.Enabled = false;
            this.dateTimePicker_Date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_Date.Location = new System.Drawing.Point(98, 49);
            this.dateTimePicker_Date.Name = "dateTimePicker_Date";
            this.dateTimePicker_Date.Size = new System.Drawing.Size(87, 19);
            this.dateTimePicker_Date.TabIndex = 5;
            this.dateTimePicker_Date.Value = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.button_reboot);
            this.tabPage2.Controls.Add(this.button_sleep);
            this.tabPage2.Controls.Add(this.button_poweroff);
            this.tabPage2.Controls.Add(this.button_hibernation);
            this.tabPage2.Controls.Add(this.button_logoff);
            this.tabPage2.Controls.Add(this.button_shutdown);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(354, 236);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "今すぐ";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(33, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(282, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "！！注意！！\u3000ボタンを押すと即時実行されます";
            // 
            // button_reboot
            // 
            this.button_reboot.Location = new System.Drawing.Point(25, 169);
            this.button_reboot.Name = "button_reboot";
            this.button_reboot.Size = new System.Drawing.Size(136, 51);
            this.button_reboot.TabIndex = 3;
            this.button_reboot.Text = "リブート";
            this.button_reboot.UseVisualStyleBackColor = true;
            this.button_reboot.Click += new System.EventHandler(this.button_reboot_Click);
            // 
            // button_sleep
            // 
            this.button_sleep.Location = new System.Drawing.Point(188, 112);
            this.button_sleep.Name = "button_sleep";
            this.button_sleep.Size = new System.Drawing.Size(137, 51);
            this.button_sleep.TabIndex = 5;
            this.button_sleep.Text = "スリープ";
            this.button_sleep.UseVisualStyleBackColor = true;
            this.button_sleep.Click += new System.EventHandler(this.button_sleep_Click);
            // 
            // button_poweroff
            // 
            this.button_poweroff.Location = new System.Drawing.Point(25, 112);
            this.button_poweroff.Name = "button_poweroff";
            this.button_poweroff.Size = new System.Drawing.Size(136, 51);
            this.button_poweroff.TabIndex = 2;
            this.button_poweroff.Text = "電源オフ";
            this.button_poweroff.UseVisualStyleBackColor = true;
            this.button_poweroff.Click += new System.EventHandler(this.button_poweroff_Click);
            // 
            // button_hibernation
            // 
            this.button_hibernation.Location = new System.Drawing.Point(188, 169);
            this.button_hibernation.Name = "button_hibernation";
            this.button_hibernation.Size = new System.Drawing.Size(137, 51);
            this.button_hibernation.TabIndex = 6;
            this.button_hibernation.Text = "ハイバネーション";
            this.button_hibernation.UseVisualStyleBackColor = true;
            this.button_hibernation.Click += new System.EventHandler(this.button_hibernation_Click);
            // 
            // button_logoff
            // 
            this.button_logoff.Location = new System.Drawing.Point(188, 55);
            this.button_logoff.Name = "button_logoff";
            this.button_logoff.Size = new System.Drawing.Size(137, 51);
            this.button_logoff.TabIndex = 4;
            this.button_logoff.Text = "ログオフ";
            this.button_logoff.UseVisualStyleBackColor = true;
            this.button_logoff.Click += new System.EventHandler(this.button_logoff_Click);
            // 
            // button_shutdown
            // 
            this.button_shutdown.Location = new System.Drawing.Point(25, 55);
            this.button_shutdown.Name = "button_shutdown";
            this.button_shutdown.Size = new System.Drawing.Size(136, 51);
            this.button_shutdown.TabIndex = 1;
            this.button_shutdown.Text = "シャットダウン";
            this.button_shutdown.UseVisualStyleBackColor = true;
            this.button_shutdown.Click += new System.EventHandler(this.button_shutdown_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(359, 26);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(40, 22);
            this.toolStripMenuItem1.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.byeNowについてToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(46, 22);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // byeNowについてToolStripMenuItem
            // 
            this.byeNowについてToolStripMenuItem.Name = "byeNowについてToolStripMenuItem";
            this.byeNowについてToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.byeNowについてToolStripMenuItem.Text = "ByeNowについて";
            this.byeNowについてToolStripMenuItem.Click += new System.EventHandler(this.byeNowについてToolStripMenuItem_Click);
            // 
            // Label_NowTime
            // 
            this.Label_NowTime.AutoSize = true;
            this.Label_NowTime.Location = new System.Drawing.Point(72, 39);
            this.Label_NowTime.Name = "Label_NowTime";
            this.Label_NowTime.Size = new System.Drawing.Size(69, 12);
            this.Label_NowTime.TabIndex = 6;
            this.Label_NowTime.Text = "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(8, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 7;
            this.label6.Text = "現在時間：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(8, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "設定時間：";
            // 
            // Label_SetTime
            // 
            this.Label_SetTime.AutoSize = true;
            this.Label_SetTime.Location = new System.Drawing.Point(72, 51);
            this.Label_SetTime.Name = "Label_SetTime";
            this.Label_SetTime.Size = new System.Drawing.Size(77, 12);
            this.Label_SetTime.TabIndex = 6;
            this.Label_SetTime.Text = "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(190, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 9;
            this.label9.Text = "残り時間：";
            // 
            // Label_RemainTime
            // 
            this.Label_RemainTime.AutoSize = true;
            this.Label_RemainTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label_RemainTime.Location = new System.Drawing.Point(252, 51);
            this.Label_RemainTime.Name = "Label_RemainTime";
            this.Label_RemainTime.Size = new System.Drawing.Size(77, 12);
            this.Label_RemainTime.TabIndex = 10;
            this.Label_RemainTime.Text = "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // checkBox_force
            // 
            this.checkBox_force.AutoSize = true;
            this.checkBox_force.Location = new System.Drawing.Point(12, 343);
            this.checkBox_force.Name = "checkBox_force";
            this.checkBox_force.Size = new System.Drawing.Size(119, 16);
            this.checkBox_force.TabIndex = 12;
            this.checkBox_force.Text = "プロセスの強制終了";
            this.checkBox_force.UseVisualStyleBackColor = true;
            // 
            // performanceCounter1
            // 
            this.performanceCounter1.CategoryName = "Processor";
            this.performanceCounter1.CounterName = "% Processor Time";
            this.performanceCounter1.InstanceName = "_Total";
            // 
            // timer3
            // 
            this.timer3.Interval = 1000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // label_debug
            // 
            this.label_debug.AutoSize = true;
            this.label_debug.Location = new System.Drawing.Point(196, 344);
            this.label_debug.Name = "label_debug";
            this.label_debug.Size = new System.Drawing.Size(29, 12);
            this.label_debug.TabIndex = 12;
            this.label_debug.Text = "      ";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipText = "タイマーは動作していません";
            this.notifyIcon1.BalloonTipTitle = "ByeNow   (^_^)／~ ";
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.InitialDelay = 700;
            this.toolTip1.ReshowDelay = 100;
            // 
            // Form_main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 366);
            this.Controls.Add(this.label_debug);
            this.Controls.Add(this.checkBox_force);
            this.Controls.Add(this.Label_RemainTime);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.Label_SetTime);
            this.Controls.Add(this.Label_NowTime);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form_main";
            this.Text = "ByeNow   (^_^)／~ ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_main_FormClosing);
            this.Load += new System.EventHandler(this.Form_main_Load);
            this.Resize += new System.EventHandler(this.Form_main_Resize);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox_mode.ResumeLayout(false);
            this.groupBox_LoadAve.ResumeLayout(false);
            this.groupBox_LoadAve.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LoadAve)).EndInit();
            this.groupBox_Time.ResumeLayout(false);
            this.groupBox_Time.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.performanceCounter1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // ShutDownDateTime
        private ShutDownDateTime SdDt = new ShutDownDateTime();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Form_main()
        {
            // Must come first, because the statements below write into controls that it creates.
            InitializeComponent();

            // フォームの表示位置
            this.StartPosition = FormStartPosition.CenterScreen;

            // デフォルトの設定
            dateTimePicker_Date.Value = DateTime.Now;
            // Gives date-time mode the current hour and minute as its default. The text is
            // unpadded, for example "7", while the list holds " 7"; both parse to the same number.
            comboBox_setHour.Text = (DateTime.Now).Hour.ToString();
            comboBox_setMinute.Text = (DateTime.Now).Minute.ToString();

            // debug
            if (debug == 1)
            {
                // The debug value also makes ByeNowDoIt skip the real power actions and makes
                // popupMessage modal.
                this.label_debug.Text = "デバッグモード";
            }

            // comboBox_ShutDwnMode
            comboBox_ShutDownMode.SelectedIndex = 1;
        }

        /// <summary>
        /// 現在時間表示 
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The quoted colons in the format force ':' as the separator whatever the culture, and
            // HH gives a 24-hour clock.
            Label_NowTime.Text = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToString("HH':'mm':'ss");
        }

        /// <summary>
        /// 実行ボタン 
        /// </summary>
        private void button_Doit_Click(object sender, EventArgs e)
        {
            // 第一条件の設定時間チェック
            int int_hour, int_minute;

            DateTime setDateTime;
            DialogResult dirRslt;
            // An empty string means no confirmation is needed; the checks further down compare
            // against "" to decide whether to prompt.
            string popupWarringMsg="";

            //  「実行」処理のパシャーン
            if (radioButton_countDown.Checked)  // カウントダウン指定のとき
            {
                // Int32.Parse accepts the space-padded list entries such as " 5". Non-numeric text
                // raises FormatException and a too-large number raises OverflowException; both
                // derive from SystemException, so both end in the error box. Typed values up to
                // 999 hours and 999 minutes pass, so 0 h 90 min is accepted.
                try
                {
                    int_hour = Int32.Parse(comboBox_hours.Text);
                    int_minute = Int32.Parse(comboBox_minutes.Text);
                    if ((int_hour < 0) || (999 < int_hour)) throw new FormatException();
                    if ((int_minute < 0) || (999 < int_minute)) throw new FormatException();
                }
                catch (SystemException)
                {
                    MessageBox.Show("第一条件のカウントダウン指定は、\n0～999時、0～999分の範囲で入力して下さい。"
                        , "カウントダウン時間設定エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            else  // 時刻指定のとき
            {
                // Same validation for date-time mode, but restricted to a real clock time: 0–23
                // hours and 0–59 minutes.
                try
                {
                    int_hour = Int32.Parse(comboBox_setHour.Text);
                    int_minute = Int32.Parse(comboBox_setMinute.Text);
                    if ((int_hour < 0) || (23 < int_hour)) throw new FormatException();
                    if ((int_minute < 0) || (59 < int_minute)) throw new FormatException();
                }
                catch
                {
                    MessageBox.Show("第一条件の日時設定は、\n0～23時、0～59分の範囲で入力して下さい。"
                        , "日時指定設定エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // Taken before any dialog is shown, so the 3 s and 1 min warning windows are measured
            // from the moment of the click.
            DateTime nowDateTime = DateTime.Now;

            //  「実行」処理のパシャーン
            if (button_Doit.Text == "実\u3000行")
            {
                // 条件部をdiableへ
                this.groupBox_Time.Enabled = false;
                this.groupBox_LoadAve.Enabled = false;
                this.groupBox_mode.Enabled = false;
                // While this flag is true, tabControl1_Deselecting cancels any tab change, which
                // keeps the "now" buttons out of reach during a schedule.
                this.TabSelectFlg = true;

                // The button text is the run/stop state: the next click sees this text and takes
                // the stop branch below.
                button_Doit.Text = "中\u3000止";

                // シリテン時間を求める
                if (radioButton_countDown.Checked)
                {
                    // These values were already validated above, so parsing them again cannot
                    // throw here. GetRemainTime is later called with no arguments, so SdDt keeps
                    // the target it returns here.
                    int_hour = Int32.Parse(comboBox_hours.Text);
                    int_minute = Int32.Parse(comboBox_minutes.Text);
                    setDateTime = SdDt.SetTimeDiff(int_hour, int_minute);
                }
                else
                {
                    int_hour = Int32.Parse(comboBox_setHour.Text);
                    int_minute = Int32.Parse(comboBox_setMinute.Text);

                    // yyyy/mm/dd hh:MM の文字
                    string strDateTime = dateTimePicker_Date.Value.ToShortDateString()
                            + " " + String.Format("{0:00}:{1:00}", int_hour, int_minute);
                    // Rebuilds a date-time string from the picker's date plus the time zero-padded
                    // by {0:00}, for example hour 7 and minute 5 give "07:05", then parses it back
                    // in the same culture.
                    setDateTime = SdDt.SetDateTime(DateTime.Parse(strDateTime));
                }

                this.Label_SetTime.Text = setDateTime.ToShortDateString() + " " + setDateTime.ToString("HH':'mm':'ss");

                // The format shows days, then hh:mm:ss; a remaining time of 1 h 30 min displays as
                // "0.01:30:00".
                this.Label_RemainTime.Text = SdDt.GetRemainTime().ToString("d'.'hh':'mm':'ss");

                // 3秒以内だと実行してしまう、したがって確認をだせっと
                if ((nowDateTime.AddSeconds(3)).CompareTo(setDateTime) >= 0)
                {
                    // Any target no later than 3 s from now, a past time included, gets this
                    // stronger prompt.
                    popupWarringMsg = "即実行されます。よろしいですか？";
                }
                // Only one message is shown; the one-minute test would also match every case
                // above, so it runs only when no message has been set yet.
                if (popupWarringMsg == "")
                {
                   // 予定実行する日時が近い場合は注意メッセージ表示
                   if ((nowDateTime.AddMinutes(1)).CompareTo(setDateTime) >= 0)
                   {
                       popupWarringMsg = "１分以内に実行となります。よろしいですか？";
                   }
                }

                // Defaults to Yes, so when no message was set the timer starts without asking.
                dirRslt = DialogResult.Yes;
                if (popupWarringMsg != "")
                {
                    dirRslt = MessageBox.Show(popupWarringMsg, "ByeNow", MessageBoxButtons.YesNo);
                }

                if (dirRslt == DialogResult.Yes)
                {
                    this.notifyIcon1.BalloonTipText = "タイマーは動作中です";
                    // Starts the per-second countdown handled by timer2_Tick.
                    this.timer2.Enabled = true;
                }
                else
                {
                    // On No, the handler calls itself; the button already shows the stop text, so
                    // this call takes the stop branch and unlocks the inputs again.
                    this.button_Doit_Click(sender, e);
                }
                return;
            }
            else
            {
                //  「中止」処理のパシャーン
                this.notifyIcon1.BalloonTipText = "タイマーは動作していません";
                this.notifyIcon1.Text = "";
                this.timer2.Enabled = false;
                // Also stops timer3, which halts the live CPU display even if the checkbox is
                // still checked, until the checkbox is toggled.
                this.timer3.Enabled = false;

                button_Doit.Text = "実\u3000行";
                this.groupBox_Time.Enabled = true;
                this.groupBox_LoadAve.Enabled = true;
                this.groupBox_mode.Enabled = true;
                // Allows switching tabs again; this mirrors the lock set when the schedule
                // started.
                this.TabSelectFlg = false;
                this.Label_SetTime.Text = "";
                this.Label_RemainTime.Text = "" ;
            }
        }

        /// <summary>
        /// 設定時間 - 現在時刻
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Read once for display; the zero test below reads the value again.
            TimeSpan ts = SdDt.GetRemainTime();

            // 残り時間を表示
            if (ts < System.TimeSpan.FromSeconds(60.0))
            {
                this.Label_RemainTime.ForeColor = Color.Red;
            }
            else
            {
                this.Label_RemainTime.ForeColor = Color.Black;
            }
            this.Label_RemainTime.Text = ts.ToString("d'.'hh':'mm':'ss");
            // Tray tooltip text, shown when the window is hidden to the tray.
            this.notifyIcon1.Text = "ByeNow (^_^)／~" + '\n' + "動作までの残り時間" + '\n' + ts.ToString("d'.'hh':'mm':'ss");

            // 指定時刻になると此処から実際の動作へ
            if (SdDt.GetRemainTime() == TimeSpan.Zero)  // System.TimeSpan(0)
            {
                // The action path runs only when GetRemainTime returns exactly TimeSpan.Zero.
                // Disabling timer2 first makes sure this path runs once.
                this.timer2.Enabled = false;
                // Compares the checkbox with the form's own Enabled; while the form is enabled,
                // this is true exactly when the CPU condition is checked.
                if (this.checkBox_LoadAve.Checked == this.Enabled)
                {
                    // 負荷率チェック（動作中を表記する）
                    this.Label_RemainTime.Text = "CPU使用率測定中";
                    this.notifyIcon1.Text = "ByeNow (^_^)／~" + '\n' + "CPU使用率測定中";

                    LoadAveCheck();    // 負荷なし初回はいつも0が返るのを対処する
                    // Both return values are discarded; the two calls only set the counter's
                    // starting sample, so timer3's first reading covers the following 10 seconds.
                    LoadAveCheck();
                    
                    // A 10 s interval makes each NextValue in timer3_Tick an average over the last
                    // 10 seconds, which matches the group label.
                    this.timer3.Interval = 1000 * 10;
                    // Tells timer3_Tick to compare readings against the threshold instead of only
                    // displaying them.
                    this.CpuAveMode = true;
                    this.timer3.Enabled = true;
                    return;
                }
                else
                {
                    ByeNowDoItSchedule(sender, e);
                }
            }
        }

        /// <summary>
        /// CPU使用率を取得する
        /// </summary>
        private int LoadAveCheck()
        {
            // The cast truncates, so 9.9 becomes 9.
            return (int)performanceCounter1.NextValue();
        }

        /// <summary>
        /// Shared endpoint for both timer2 (no CPU condition) and timer3 (threshold met). It turns
        /// CPU judging off first so timer3 cannot trigger it a second time.
        /// </summary>
        private void ByeNowDoItSchedule(object sender, EventArgs e)
        {
            int ShutDnFlgInt = 0;
            bool ShutDnFlgBol = false;
            if (this.CpuAveMode)
            {
                this.timer3.Enabled = false;
                this.CpuAveMode = false;
            }

            if (checkBox_force.Checked)
            {
                // 4 is added to the action code as the force bit, and the same choice is passed to
                // SetSuspendState as a bool.
                ShutDnFlgInt = 4;
                ShutDnFlgBol = true;
            }
            // ウィンドウを表に出す（予期せぬ最小化対策
            this.WindowState = FormWindowState.Normal;

            // ByeNowDoIt returns false only in test mode; calling the click handler while the
            // button shows the stop text resets the form to idle.
            if (!ByeNowDoIt(this.comboBox_ShutDownMode.SelectedIndex, ShutDnFlgInt, ShutDnFlgBol))
            {
                // 中止選択のときの後始末
                this.button_Doit_Click(sender, e);
            }
        }


        /// <summary>
        /// 終了動作実行
        /// </summary>
        public  bool ByeNowDoIt(int mode, int flgForce, bool flgForceBool)
        {
            bool RetCode = true;
            // mode is the ShutDownMode index. Action codes 0, 1, 2 and 8, plus 4 when forced,
            // match the flags of WMI's Win32Shutdown, so a forced reboot passes 6. An index
            // outside 0–6 does nothing and returns true.
            switch (mode)
            {
                case 0:  // "ログオフ",
                    popupMessage("ログオフしています");
                    if (debug != 1) /// Debugの実験用
                    {
                        WMI_Win32ShutDown.DoExitWindows(flgForce);
                    }
                    break;

                case 1:  // "シャットダウン";

                    popupMessage("シャットダウンしています");
                    if (debug != 1) /// Debugの実験用
                    {
                        WMI_Win32ShutDown.DoExitWindows(1 + flgForce);
                    }
                    break;

                case 2:  // "リブート",
                    popupMessage("リブート（再起動）しています");
                    if (debug != 1) /// Debugの実験用
                    {
                        WMI_Win32ShutDown.DoExitWindows(2 + flgForce);
                    }
                    break;

                case 3:  // "電源オフ";
                    popupMessage("電源オフしています");
                    if (debug != 1) /// Debugの実験用
                    {
                        WMI_Win32ShutDown.DoExitWindows(8 + flgForce);
                    }
                    break;

                case 4: // "スリープ（スタンバイ）"

                    popupMessage("スタンバイに遷移しています");
                    if (debug != 1) /// Debugの実験用
                    {
                        // Both force and disableWakeEvent are passed; here force follows the
                        // checkbox and wake events are always disabled.
                        Application.SetSuspendState(PowerState.Suspend, flgForceBool, true);
                    }

                    // Exits even in debug mode, so a scheduled sleep ends the program rather than
                    // re-arming it after wake.
                    Application.Exit();
                    break;

                case 5: // "ハイバネーション（休止）",

                    popupMessage("ハイバネーション（休止）に遷移しています");
                    if (debug != 1) /// Debugの実験用
                    {
                        Application.SetSuspendState(PowerState.Hibernate, flgForceBool, true);
                    }

                    Application.Exit();
                    break;

                case 6: // "動作テスト"

                    // ウィンドウを表に出す
                    this.Visible = true;
                    if (this.WindowState == FormWindowState.Minimized)
                        this.WindowState = FormWindowState.Normal;
                    // Test mode brings the window back exactly as a tray double-click would, then
                    // reports success.
                    this.notifyIcon1.Visible = false;

                    this.Activate();
                    MessageBox.Show("条件が整い予約が実行されました。", "ByeNow/テストモード" , MessageBoxButtons.OK);

                    // Signals ByeNowDoItSchedule to reset the form, since nothing was shut down.
                    RetCode = false;
                    break;
             }
            return RetCode;
        }

        /// <summary>
        /// In debug mode the notice is modal and closable, which pauses the flow. Otherwise Show
        /// returns at once, so the power action follows while the notice is on screen.
        /// </summary>
        private void popupMessage(string msg)
        {
            Form_Message p_f = new Form_Message();
            p_f.label_message.Text = msg;
            // フォームの表示位置
            p_f.StartPosition = FormStartPosition.CenterScreen;

            if (debug == 1)
            {
                p_f.ControlBox = true;
                p_f.ShowDialog();
            }
            else
            {
                p_f.Show();
            }
        }

        private void popupAbout()
        {
            // The using block disposes the about form after its modal dialog closes.
            using (Form_about p_f = new Form_about())
            {
                // フォームの表示位置
                p_f.StartPosition = FormStartPosition.CenterScreen;
                p_f.ShowDialog();
            }
        }

        /// <summary>
        /// ラジオボタン値エラー回避
        /// </summary>
        private void radioButton_countDown_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the form's Enabled rather than a constant, so the inputs stay disabled while
            // the whole form is disabled.
            this.comboBox_hours.Enabled = this.Enabled;
            this.comboBox_minutes.Enabled = this.Enabled; ;
            this.dateTimePicker_Date.Enabled = false;
            this.comboBox_setHour.Enabled = false;
            this.comboBox_setMinute.Enabled = false;
        }

        private void radioButton_setTime_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the countdown handler: enables the date and time inputs and disables the
            // countdown boxes.
            this.dateTimePicker_Date.Enabled = this.Enabled;
            this.comboBox_setHour.Enabled = this.Enabled;
            this.comboBox_setMinute.Enabled = this.Enabled;
            this.comboBox_hours.Enabled = false;
            this.comboBox_minutes.Enabled = false;
        }

        /// <summary>
        ///  /// CPUの平均使用率を得る
        /// </summary>

        private void timer3_Tick(object sender, EventArgs e)
        {
            // CPU負荷の計測・表示
            this.label_LoadAve.Text = String.Format("{0:0}", performanceCounter1.NextValue());

            // Before the countdown ends, CpuAveMode is false and this tick only refreshes the
            // display.
            if (CpuAveMode)
            {
                try
                {
                    // Compares the rounded text rather than the raw reading; "{0:0}" turns 9.6
                    // into "10", which passes a threshold of 10. A conversion failure is swallowed
                    // and the next tick tries again.
                    if (Convert.ToInt32(this.label_LoadAve.Text) <= numericUpDown_LoadAve.Value)
                    {
                        ByeNowDoItSchedule(sender, e);
                    }
                }
                catch
                {
                    ;
                }
            }
        }

        private void checkBox_LoadAve_CheckedChanged(object sender, EventArgs e)
        {
            // 現在のCPU使用率の表示を開始・停止する
            this.timer3.Enabled = this.checkBox_LoadAve.Checked;
        }

        /// <summary>
        /// Stops all three timers before Exit so no tick can start an action while the application
        /// closes.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            /// タイマーを全て停止
            timer1.Enabled = false;
            timer2.Enabled = false;
            timer3.Enabled = false;
            Application.Exit();
        }


        /// <summary>
        /// The immediate buttons all follow the same pattern: disable the whole form to block
        /// repeat clicks, then set the force values as the scheduled path does.
        /// </summary>
        private void button_poweroff_Click(object sender, EventArgs e)
        {
            int ShutDnFlgInt = 0;
            bool ShutDnFlgBol = false;

            this.Enabled = false;
            if (checkBox_force.Checked)
            {
                ShutDnFlgInt = 4;
                ShutDnFlgBol = true;
            }
            // 3 is the power-off index in ByeNowDoIt.
            ByeNowDoIt(3, ShutDnFlgInt, ShutDnFlgBol);
        }

        private void button_reboot_Click(object sender, EventArgs e)
        {
            int ShutDnFlgInt = 0;
            bool ShutDnFlgBol = false;

            this.Enabled = false;
            if (checkBox_force.Checked)
            {
                ShutDnFlgInt = 4;
                ShutDnFlgBol = true;
            }
            // 2 is the reboot index.
            ByeNowDoIt(2, ShutDnFlgInt, ShutDnFlgBol);
        }

        private void button_logoff_Click(object sender, EventArgs e)
        {
            int ShutDnFlgInt = 0;
            bool ShutDnFlgBol = false;

            this.Enabled = false;
            if (checkBox_force.Checked)
            {
                ShutDnFlgInt = 4;
                ShutDnFlgBol = true;
            }
            // 0 is the log-off index.
            ByeNowDoIt(0, ShutDnFlgInt, ShutDnFlgBol);
        }

        private void button_sleep_Click(object sender, EventArgs e)
        {
            int ShutDnFlgInt = 0;
            bool ShutDnFlgBol = false;

            this.Enabled = false;
            if (checkBox_force.Checked)
            {
                ShutDnFlgInt = 4;
                ShutDnFlgBol = true;
            }
            // 4 is the sleep index; ByeNowDoIt also exits the application after the suspend
            // request.
            ByeNowDoIt(4, ShutDnFlgInt, ShutDnFlgBol);
        }

        private void button_hibernation_Click(object sender, EventArgs e)
        {
            int ShutDnFlgInt = 0;
            bool ShutDnFlgBol = false;

            this.Enabled = false;
            if (checkBox_force.Checked)
            {
                ShutDnFlgInt = 4;
                ShutDnFlgBol = true;
            }
            // 5 is the hibernate index.
            ByeNowDoIt(5, ShutDnFlgInt, ShutDnFlgBol);
        }

        private void button_shutdown_Click(object sender, EventArgs e)
        {
            int ShutDnFlgInt = 0;
            bool ShutDnFlgBol = false;

            this.Enabled = false;
            if (checkBox_force.Checked)
            {
                ShutDnFlgInt = 4;
                ShutDnFlgBol = true;
            }
            // 1 is the shutdown index.
            ByeNowDoIt(1, ShutDnFlgInt, ShutDnFlgBol);
        }

        private void byeNowについてToolStripMenuItem_Click(object sender, EventArgs e)
        {
            popupAbout();
        }

        /// <summary>
        /// Set and cleared only by button_Doit_Click.
        /// </summary>
        private bool TabSelectFlg = false;
        private void tabControl1_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            if (TabSelectFlg)
            {
                // Cancelling the deselect keeps the reservation tab in front while a schedule
                // runs.
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }


        /// <summary>
        /// ロード
        /// </summary>
        private void Form_main_Load(object sender, EventArgs e)
        {
            // Balloon-style tooltips are set up at load; their long texts need the 20 s
            // AutoPopDelay set in InitializeComponent.
            this.toolTip1.IsBalloon = true;

            this.toolTip1.SetToolTip(this.button_shutdown, "OSを終了させます。" + '\n'
                + "OSから電源を制御できない仕様のパソコンで利用すると、" + '\n'
                + "OS終了後に「電源を切断しても安全です」と表示されます。" + '\n'
                + "OSから電源を制御できるパソコンの場合、「電源オフ］と" + '\n' + "同じ動作になります。");

            this.toolTip1.SetToolTip(this.button_poweroff, "OSを終了させパソコンの電源を切ります。" + '\n'
                + "OSから電源を制御できない仕様のパソコンで利用すると、" + '\n'
                + "OS終了後画面は消えますが電源は切れません。");

            this.toolTip1.SetToolTip(this.button_logoff, "ユーザログオフします。");
            this.toolTip1.SetToolTip(this.button_reboot, "パソコンを再起動します。");

            this.toolTip1.SetToolTip(this.button_sleep, "メモリ以外への電源供給を停止させパソコンを休眠状態に" + '\n'
                + "させます。" + '\n'
                + "メモリ上の情報はそのまま維持されるので、次回起動時は" + '\n'
                + "素早くスリープ直前の状態を再現（レジューム）できます。" + '\n'
                + "スリープしている間はメモリへの電源供給が必須であり、" + '\n'
                + "電源供給が切れるとOSは異常終了となります。" + '\n'
                + "「スタンバイ」、「サスペンド」とも呼びます。");

            this.toolTip1.SetToolTip(this.button_hibernation, "メモリの情報をハードディスクに保存してパソコンの電源を" + '\n'
                + "切ります。" + '\n'
                + "次回起動時は、ハードディスクからメモリの状態を読出し" + '\n'
                + "ハイバネーション直前の状態を復元（レジューム）します。" + '\n'
                + "ハイバネーションの状態はパソコンに電源が供給されなくても" + '\n'
                + "維持されます。" + '\n'
                + "「休止状態」とも言います。");

            this.toolTip1.SetToolTip(this.checkBox_force, "OSがシャットダウンする際に、OSから実行中の" + '\n'
                + "各アプリケーションへ処理終了の通知を行います。" + '\n'
                + "その際、アプリケーションの都合により終了しない" + '\n'
                + "場合があります。" + '\n'
                + "この状態になると人手を介して状況に対処するまで" + '\n'
                + "パソコンはシャットダウンせずに止った状態になり" + '\n'
                + "ます。" + '\n'
                + "「プロセスの強制終了」にチェックを入れるとOSが" + '\n'
                + "そのようなアプリケーションを強制終了させます。");

            // Says typing allows up to 999, which matches the range checked in button_Doit_Click,
            // while the lists stop at 24 and 55.
            this.toolTip1.SetToolTip(this.comboBox_hours, "直接手入力することで、" + '\n' + "0～999時間まで設定できます。");
            this.toolTip1.SetToolTip(this.comboBox_minutes, "直接手入力することで、" + '\n' + "0～999分まで設定できます。");


        }
        /// <summary>
        /// ダブルクリックで再表示する
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //ウィンドウを表示
            this.Visible = true;
            if (this.WindowState == FormWindowState.Minimized)
                this.WindowState = FormWindowState.Normal;
            // Undoes what Form_main_Resize did when the window was minimized.
            this.notifyIcon1.Visible = false;

            this.Activate();

        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void Form_main_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// 画面操作時の制御
        /// </summary>
        private void Form_main_Resize(object sender, EventArgs e)
        {
            //最小化の時は通知を表示して非表示にする
            if (WindowState == FormWindowState.Minimized)
            {
                // Minimizing hides the window into the tray; the balloon shows whether a timer is
                // running, using text that button_Doit_Click keeps up to date.
                this.Visible = false;
                this.notifyIcon1.Visible = true;
                this.notifyIcon1.ShowBalloonTip(30);
            }
        }

        private void comboBox_hours_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void numericUpDown_LoadAve_ValueChanged(object sender, EventArgs e)
        {

        }
    }
}
