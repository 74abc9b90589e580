namespace StepDirConfig
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LBPri = new System.Windows.Forms.Label();
            this.LBSec = new System.Windows.Forms.Label();
            this.LBMotorStepsPerAxisRev = new System.Windows.Forms.Label();
            this.TBMotorStepsPerAxisRevPri = new System.Windows.Forms.TextBox();
            this.TBMotorStepsPerAxisRevSec = new System.Windows.Forms.TextBox();
            this.LBScopeEncoderTicksPerRev = new System.Windows.Forms.Label();
            this.TBScopeEncoderTicksPerRevPri = new System.Windows.Forms.TextBox();
            this.TBScopeEncoderTicksPerRevSec = new System.Windows.Forms.TextBox();
            this.LBSlewVelocity = new System.Windows.Forms.Label();
            this.TBSlewVelocityPri = new System.Windows.Forms.TextBox();
            this.TBSlewVelocitySec = new System.Windows.Forms.TextBox();
            this.LBSlewVelocityDPS = new System.Windows.Forms.Label();
            this.TBSlewVelocityDPSPri = new System.Windows.Forms.TextBox();
            this.TBSlewVelocityDPSSec = new System.Windows.Forms.TextBox();
            this.LBPanVelocity = new System.Windows.Forms.Label();
            this.TBPanVelocityPri = new System.Windows.Forms.TextBox();
            this.TBPanVelocitySec = new System.Windows.Forms.TextBox();
            this.LBPanVelocityMPS = new System.Windows.Forms.Label();
            this.TBPanVelocityMPSPri = new System.Windows.Forms.TextBox();
            this.TBPanVelocityMPSSec = new System.Windows.Forms.TextBox();
            this.LBGuideVelocity = new System.Windows.Forms.Label();
            this.TBGuideVelocityPri = new System.Windows.Forms.TextBox();
            this.TBGuideVelocitySec = new System.Windows.Forms.TextBox();
            this.LBGuideVelocitySPS = new System.Windows.Forms.Label();
            this.TBGuideVelocitySPSPri = new System.Windows.Forms.TextBox();
            this.TBGuideVelocitySPSSec = new System.Windows.Forms.TextBox();
            this.LBAcceleration = new System.Windows.Forms.Label();
            this.TBAccelerationPri = new System.Windows.Forms.TextBox();
            this.TBAccelerationSec = new System.Windows.Forms.TextBox();
            this.LBAccelerationDPSPS = new System.Windows.Forms.Label();
            this.TBAccelerationDPSPSPri = new System.Windows.Forms.TextBox();
            this.TBAccelerationDPSPSSec = new System.Windows.Forms.TextBox();
            this.LBErrorGain = new System.Windows.Forms.Label();
            this.TBErrorGainPri = new System.Windows.Forms.TextBox();
            this.TBErrorGainSec = new System.Windows.Forms.TextBox();
            this.CBInvertMotorPri = new System.Windows.Forms.CheckBox();
            this.CBInvertMotorSec = new System.Windows.Forms.CheckBox();
            this.CBInvertLimitsPri = new System.Windows.Forms.CheckBox();
            this.CBInvertLimitsSec = new System.Windows.Forms.CheckBox();
            this.CBScopeEncoderReversePri = new System.Windows.Forms.CheckBox();
            this.CBScopeEncoderReverseSec = new System.Windows.Forms.CheckBox();
            this.CBScopeEncoderAbsolutePri = new System.Windows.Forms.CheckBox();
            this.CBScopeEncoderAbsoluteSec = new System.Windows.Forms.CheckBox();
            this.LB32Bit = new System.Windows.Forms.Label();
            this.BT32BitPri = new System.Windows.Forms.Button();
            this.BT32BitSec = new System.Windows.Forms.Button();
            this.LBOffTime = new System.Windows.Forms.Label();
            this.TBOffTime = new System.Windows.Forms.TextBox();
            this.CBAutoTrack = new System.Windows.Forms.CheckBox();
            this.BTSave = new System.Windows.Forms.Button();
            this.LBPort = new System.Windows.Forms.Label();
            this.NUPort = new System.Windows.Forms.NumericUpDown();
            this.BTConnect = new System.Windows.Forms.Button();
            this.LBStatus = new System.Windows.Forms.Label();
            this.TBCommand = new System.Windows.Forms.TextBox();
            this.BTSend = new System.Windows.Forms.Button();
            this.LBReply = new System.Windows.Forms.Label();
            this.BTRead = new System.Windows.Forms.Button();
            this.BTWrite = new System.Windows.Forms.Button();
            this.LBConfig = new System.Windows.Forms.Label();
            this.TMStatus = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.NUPort)).BeginInit();
            this.SuspendLayout();
            // 
            // LBPri
            // 
            this.LBPri.Location = new System.Drawing.Point(200, 12);
            this.LBPri.Name = "LBPri";
            this.LBPri.Size = new System.Drawing.Size(110, 20);
            this.LBPri.Text = "Primary (Az)";
            this.LBPri.TabIndex = 0;
            // 
            // LBSec
            // 
            this.LBSec.Location = new System.Drawing.Point(320, 12);
            this.LBSec.Name = "LBSec";
            this.LBSec.Size = new System.Drawing.Size(110, 20);
            this.LBSec.Text = "Secondary (Al)";
            this.LBSec.TabIndex = 1;
            // 
            // LBMotorStepsPerAxisRev
            // 
            this.LBMotorStepsPerAxisRev.Location = new System.Drawing.Point(12, 41);
            this.LBMotorStepsPerAxisRev.Name = "LBMotorStepsPerAxisRev";
            this.LBMotorStepsPerAxisRev.Size = new System.Drawing.Size(182, 20);
            this.LBMotorStepsPerAxisRev.Text = "Motor steps per axis rev";
            this.LBMotorStepsPerAxisRev.TabIndex = 2;
            // 
            // TBMotorStepsPerAxisRevPri
            // 
            this.TBMotorStepsPerAxisRevPri.Location = new System.Drawing.Point(200, 38);
            this.TBMotorStepsPerAxisRevPri.Name = "TBMotorStepsPerAxisRevPri";
            this.TBMotorStepsPerAxisRevPri.Size = new System.Drawing.Size(110, 20);
            this.TBMotorStepsPerAxisRevPri.TabIndex = 3;
            // 
            // TBMotorStepsPerAxisRevSec
            // 
            this.TBMotorStepsPerAxisRevSec.Location = new System.Drawing.Point(320, 38);
            this.TBMotorStepsPerAxisRevSec.Name = "TBMotorStepsPerAxisRevSec";
            this.TBMotorStepsPerAxisRevSec.Size = new System.Drawing.Size(110, 20);
            this.TBMotorStepsPerAxisRevSec.TabIndex = 4;
            // 
            // LBScopeEncoderTicksPerRev
            // 
            this.LBScopeEncoderTicksPerRev.Location = new System.Drawing.Point(12, 67);
            this.LBScopeEncoderTicksPerRev.Name = "LBScopeEncoderTicksPerRev";
            this.LBScopeEncoderTicksPerRev.Size = new System.Drawing.Size(182, 20);
            this.LBScopeEncoderTicksPerRev.Text = "Scope encoder ticks per rev";
            this.LBScopeEncoderTicksPerRev.TabIndex = 5;
            // 
            // TBScopeEncoderTicksPerRevPri
            // 
            this.TBScopeEncoderTicksPerRevPri.Location = new System.Drawing.Point(200, 64);
            this.TBScopeEncoderTicksPerRevPri.Name = "TBScopeEncoderTicksPerRevPri";
            this.TBScopeEncoderTicksPerRevPri.Size = new System.Drawing.Size(110, 20);
            this.TBScopeEncoderTicksPerRevPri.TabIndex = 6;
            // 
            // TBScopeEncoderTicksPerRevSec
            // 
            this.TBScopeEncoderTicksPerRevSec.Location = new System.Drawing.Point(320, 64);
            this.TBScopeEncoderTicksPerRevSec.Name = "TBScopeEncoderTicksPerRevSec";
            this.TBScopeEncoderTicksPerRevSec.Size = new System.Drawing.Size(110, 20);
            this.TBScopeEncoderTicksPerRevSec.TabIndex = 7;
            // 
            // LBSlewVelocity
            // 
            this.LBSlewVelocity.Location = new System.Drawing.Point(12, 93);
            this.LBSlewVelocity.Name = "LBSlewVelocity";
            this.LBSlewVelocity.Size = new System.Drawing.Size(182, 20);
            this.LBSlewVelocity.Text = "Slew velocity";
            this.LBSlewVelocity.TabIndex = 8;
            // 
            // TBSlewVelocityPri
            // 
            this.TBSlewVelocityPri.Location = new System.Drawing.Point(200, 90);
            this.TBSlewVelocityPri.Name = "TBSlewVelocityPri";
            this.TBSlewVelocityPri.Size = new System.Drawing.Size(110, 20);
            this.TBSlewVelocityPri.TabIndex = 9;
            // 
            // TBSlewVelocitySec
            // 
            this.TBSlewVelocitySec.Location = new System.Drawing.Point(320, 90);
            this.TBSlewVelocitySec.Name = "TBSlewVelocitySec";
            this.TBSlewVelocitySec.Size = new System.Drawing.Size(110, 20);
            this.TBSlewVelocitySec.TabIndex = 10;
            // 
            // LBSlewVelocityDPS
            // 
            this.LBSlewVelocityDPS.Location = new System.Drawing.Point(12, 119);
            this.LBSlewVelocityDPS.Name = "LBSlewVelocityDPS";
            this.LBSlewVelocityDPS.Size = new System.Drawing.Size(182, 20);
            this.LBSlewVelocityDPS.Text = "Slew (deg/s)";
            this.LBSlewVelocityDPS.TabIndex = 11;
            // 
            // TBSlewVelocityDPSPri
            // 
            this.TBSlewVelocityDPSPri.Location = new System.Drawing.Point(200, 116);
            this.TBSlewVelocityDPSPri.Name = "TBSlewVelocityDPSPri";
            this.TBSlewVelocityDPSPri.Size = new System.Drawing.Size(110, 20);
            this.TBSlewVelocityDPSPri.ReadOnly = true;
            this.TBSlewVelocityDPSPri.TabIndex = 12;
            // 
            // TBSlewVelocityDPSSec
            // 
            this.TBSlewVelocityDPSSec.Location = new System.Drawing.Point(320, 116);
            this.TBSlewVelocityDPSSec.Name = "TBSlewVelocityDPSSec";
            this.TBSlewVelocityDPSSec.Size = new System.Drawing.Size(110, 20);
            this.TBSlewVelocityDPSSec.ReadOnly = true;
            this.TBSlewVelocityDPSSec.TabIndex = 13;
            // 
            // LBPanVelocity
            // 
            this.LBPanVelocity.Location = new System.Drawing.Point(12, 145);
            this.LBPanVelocity.Name = "LBPanVelocity";
            this.LBPanVelocity.Size = new System.Drawing.Size(182, 20);
            this.LBPanVelocity.Text = "Pan velocity";
            this.LBPanVelocity.TabIndex = 14;
            // 
            // TBPanVelocityPri
            // 
            this.TBPanVelocityPri.Location = new System.Drawing.Point(200, 142);
            this.TBPanVelocityPri.Name = "TBPanVelocityPri";
            this.TBPanVelocityPri.Size = new System.Drawing.Size(110, 20);
            this.TBPanVelocityPri.TabIndex = 15;
            // 
            // TBPanVelocitySec
            // 
            this.TBPanVelocitySec.Location = new System.Drawing.Point(320, 142);
            this.TBPanVelocitySec.Name = "TBPanVelocitySec";
            this.TBPanVelocitySec.Size = new System.Drawing.Size(110, 20);
            this.TBPanVelocitySec.TabIndex = 16;
            // 
            // LBPanVelocityMPS
            // 
            this.LBPanVelocityMPS.Location = new System.Drawing.Point(12, 171);
            this.LBPanVelocityMPS.Name = "LBPanVelocityMPS";
            this.LBPanVelocityMPS.Size = new System.Drawing.Size(182, 20);
            this.LBPanVelocityMPS.Text = "Pan (arcmin/s)";
            this.LBPanVelocityMPS.TabIndex = 17;
            // 
            // TBPanVelocityMPSPri
            // 
            this.TBPanVelocityMPSPri.Location = new System.Drawing.Point(200, 168);
            this.TBPanVelocityMPSPri.Name = "TBPanVelocityMPSPri";
            this.TBPanVelocityMPSPri.Size = new System.Drawing.Size(110, 20);
            this.TBPanVelocityMPSPri.ReadOnly = true;
            this.TBPanVelocityMPSPri.TabIndex = 18;
            // 
            // TBPanVelocityMPSSec
            // 
            this.TBPanVelocityMPSSec.Location = new System.Drawing.Point(320, 168);
            this.TBPanVelocityMPSSec.Name = "TBPanVelocityMPSSec";
            this.TBPanVelocityMPSSec.Size = new System.Drawing.Size(110, 20);
            this.TBPanVelocityMPSSec.ReadOnly = true;
            this.TBPanVelocityMPSSec.TabIndex = 19;
            // 
            // LBGuideVelocity
            // 
            this.LBGuideVelocity.Location = new System.Drawing.Point(12, 197);
            this.LBGuideVelocity.Name = "LBGuideVelocity";
            this.LBGuideVelocity.Size = new System.Drawing.Size(182, 20);
            this.LBGuideVelocity.Text = "Guide velocity";
            this.LBGuideVelocity.TabIndex = 20;
            // 
            // TBGuideVelocityPri
            // 
            this.TBGuideVelocityPri.Location = new System.Drawing.Point(200, 194);
            this.TBGuideVelocityPri.Name = "TBGuideVelocityPri";
            this.TBGuideVelocityPri.Size = new System.Drawing.Size(110, 20);
            this.TBGuideVelocityPri.TabIndex = 21;
            // 
            // TBGuideVelocitySec
            // 
            this.TBGuideVelocitySec.Location = new System.Drawing.Point(320, 194);
            this.TBGuideVelocitySec.Name = "TBGuideVelocitySec";
            this.TBGuideVelocitySec.Size = new System.Drawing.Size(110, 20);
            this.TBGuideVelocitySec.TabIndex = 22;
            // 
            // LBGuideVelocitySPS
            // 
            this.LBGuideVelocitySPS.Location = new System.Drawing.Point(12, 223);
            this.LBGuideVelocitySPS.Name = "LBGuideVelocitySPS";
            this.LBGuideVelocitySPS.Size = new System.Drawing.Size(182, 20);
            this.LBGuideVelocitySPS.Text = "Guide (arcsec/s)";
            this.LBGuideVelocitySPS.TabIndex = 23;
            // 
            // TBGuideVelocitySPSPri
            // 
            this.TBGuideVelocitySPSPri.Location = new System.Drawing.Point(200, 220);
            this.TBGuideVelocitySPSPri.Name = "TBGuideVelocitySPSPri";
            this.TBGuideVelocitySPSPri.Size = new System.Drawing.Size(110, 20);
            this.TBGuideVelocitySPSPri.ReadOnly = true;
            this.TBGuideVelocitySPSPri.TabIndex = 24;
            // 
            // TBGuideVelocitySPSSec
            // 
            this.TBGuideVelocitySPSSec.Location = new System.Drawing.Point(320, 220);
            this.TBGuideVelocitySPSSec.Name = "TBGuideVelocitySPSSec";
            this.TBGuideVelocitySPSSec.Size = new System.Drawing.Size(110, 20);
            this.TBGuideVelocitySPSSec.ReadOnly = true;
            this.TBGuideVelocitySPSSec.TabIndex = 25;
            // 
            // LBAcceleration
            // 
            this.LBAcceleration.Location = new System.Drawing.Point(12, 249);
            this.LBAcceleration.Name = "LBAcceleration";
            this.LBAcceleration.Size = new System.Drawing.Size(182, 20);
            this.LBAcceleration.Text = "Acceleration";
            this.LBAcceleration.TabIndex = 26;
            // 
            // TBAccelerationPri
            // 
            this.TBAccelerationPri.Location = new System.Drawing.Point(200, 246);
            this.TBAccelerationPri.Name = "TBAccelerationPri";
            this.TBAccelerationPri.Size = new System.Drawing.Size(110, 20);
            this.TBAccelerationPri.TabIndex = 27;
            // 
            // TBAccelerationSec
            // 
            this.TBAccelerationSec.Location = new System.Drawing.Point(320, 246);
            this.TBAccelerationSec.Name = "TBAccelerationSec";
            this.TBAccelerationSec.Size = new System.Drawing.Size(110, 20);
            this.TBAccelerationSec.TabIndex = 28;
            // 
            // LBAccelerationDPSPS
            // 
            this.LBAccelerationDPSPS.Location = new System.Drawing.Point(12, 275);
            this.LBAccelerationDPSPS.Name = "LBAccelerationDPSPS";
            this.LBAccelerationDPSPS.Size = new System.Drawing.Size(182, 20);
            this.LBAccelerationDPSPS.Text = "Acceleration (deg/s/s)";
            this.LBAccelerationDPSPS.TabIndex = 29;
            // 
            // TBAccelerationDPSPSPri
            // 
            this.TBAccelerationDPSPSPri.Location = new System.Drawing.Point(200, 272);
            this.TBAccelerationDPSPSPri.Name = "TBAccelerationDPSPSPri";
            this.TBAccelerationDPSPSPri.Size = new System.Drawing.Size(110, 20);
            this.TBAccelerationDPSPSPri.ReadOnly = true;
            this.TBAccelerationDPSPSPri.TabIndex = 30;
            // 
            // TBAccelerationDPSPSSec
            // 
            this.TBAccelerationDPSPSSec.Location = new System.Drawing.Point(320, 272);
            this.TBAccelerationDPSPSSec.Name = "TBAccelerationDPSPSSec";
            this.TBAccelerationDPSPSSec.Size = new System.Drawing.Size(110, 20);
            this.TBAccelerationDPSPSSec.ReadOnly = true;
            this.TBAccelerationDPSPSSec.TabIndex = 31;
            // 
            // LBErrorGain
            // 
            this.LBErrorGain.Location = new System.Drawing.Point(12, 301);
            this.LBErrorGain.Name = "LBErrorGain";
            this.LBErrorGain.Size = new System.Drawing.Size(182, 20);
            this.LBErrorGain.Text = "Error gain";
            this.LBErrorGain.TabIndex = 32;
            // 
            // TBErrorGainPri
            // 
            this.TBErrorGainPri.Location = new System.Drawing.Point(200, 298);
            this.TBErrorGainPri.Name = "TBErrorGainPri";
            this.TBErrorGainPri.Size = new System.Drawing.Size(110, 20);
            this.TBErrorGainPri.TabIndex = 33;
            // 
            // TBErrorGainSec
            // 
            this.TBErrorGainSec.Location = new System.Drawing.Point(320, 298);
            this.TBErrorGainSec.Name = "TBErrorGainSec";
            this.TBErrorGainSec.Size = new System.Drawing.Size(110, 20);
            this.TBErrorGainSec.TabIndex = 34;
            // 
            // CBInvertMotorPri
            // 
            this.CBInvertMotorPri.Location = new System.Drawing.Point(200, 324);
            this.CBInvertMotorPri.Name = "CBInvertMotorPri";
            this.CBInvertMotorPri.Size = new System.Drawing.Size(110, 20);
            this.CBInvertMotorPri.Text = "Invert motor";
            this.CBInvertMotorPri.TabIndex = 35;
            // 
            // CBInvertMotorSec
            // 
            this.CBInvertMotorSec.Location = new System.Drawing.Point(320, 324);
            this.CBInvertMotorSec.Name = "CBInvertMotorSec";
            this.CBInvertMotorSec.Size = new System.Drawing.Size(110, 20);
            this.CBInvertMotorSec.Text = "Invert motor";
            this.CBInvertMotorSec.TabIndex = 36;
            // 
            // CBInvertLimitsPri
            // 
            this.CBInvertLimitsPri.Location = new System.Drawing.Point(200, 350);
            this.CBInvertLimitsPri.Name = "CBInvertLimitsPri";
            this.CBInvertLimitsPri.Size = new System.Drawing.Size(110, 20);
            this.CBInvertLimitsPri.Text = "Invert limits";
            this.CBInvertLimitsPri.TabIndex = 37;
            // 
            // CBInvertLimitsSec
            // 
            this.CBInvertLimitsSec.Location = new System.Drawing.Point(320, 350);
            this.CBInvertLimitsSec.Name = "CBInvertLimitsSec";
            this.CBInvertLimitsSec.Size = new System.Drawing.Size(110, 20);
            this.CBInvertLimitsSec.Text = "Invert limits";
            this.CBInvertLimitsSec.TabIndex = 38;
            // 
            // CBScopeEncoderReversePri
            // 
            this.CBScopeEncoderReversePri.Location = new System.Drawing.Point(200, 376);
            this.CBScopeEncoderReversePri.Name = "CBScopeEncoderReversePri";
            this.CBScopeEncoderReversePri.Size = new System.Drawing.Size(110, 20);
            this.CBScopeEncoderReversePri.Text = "Reverse encoder";
            this.CBScopeEncoderReversePri.TabIndex = 39;
            // 
            // CBScopeEncoderReverseSec
            // 
            this.CBScopeEncoderReverseSec.Location = new System.Drawing.Point(320, 376);
            this.CBScopeEncoderReverseSec.Name = "CBScopeEncoderReverseSec";
            this.CBScopeEncoderReverseSec.Size = new System.Drawing.Size(110, 20);
            this.CBScopeEncoderReverseSec.Text = "Reverse encoder";
            this.CBScopeEncoderReverseSec.TabIndex = 40;
            // 
            // CBScopeEncoderAbsolutePri
            // 
            this.CBScopeEncoderAbsolutePri.Location = new System.Drawing.Point(200, 402);
            this.CBScopeEncoderAbsolutePri.Name = "CBScopeEncoderAbsolutePri";
            this.CBScopeEncoderAbsolutePri.Size = new System.Drawing.Size(110, 20);
            this.CBScopeEncoderAbsolutePri.Text = "Absolute encoder";
            this.CBScopeEncoderAbsolutePri.TabIndex = 41;
            // 
            // CBScopeEncoderAbsoluteSec
            // 
            this.CBScopeEncoderAbsoluteSec.Location = new System.Drawing.Point(320, 402);
            this.CBScopeEncoderAbsoluteSec.Name = "CBScopeEncoderAbsoluteSec";
            this.CBScopeEncoderAbsoluteSec.Size = new System.Drawing.Size(110, 20);
            this.CBScopeEncoderAbsoluteSec.Text = "Absolute encoder";
            this.CBScopeEncoderAbsoluteSec.TabIndex = 42;
            // 
            // LB32Bit
            // 
            this.LB32Bit.Location = new System.Drawing.Point(12, 433);
            this.LB32Bit.Name = "LB32Bit";
            this.LB32Bit.Size = new System.Drawing.Size(182, 20);
            this.LB32Bit.Text = "Absolute encoder bits";
            this.LB32Bit.TabIndex = 43;
            // 
            // BT32BitPri
            // 
            this.BT32BitPri.Location = new System.Drawing.Point(200, 428);
            this.BT32BitPri.Name = "BT32BitPri";
            this.BT32BitPri.Size = new System.Drawing.Size(110, 24);
            this.BT32BitPri.Text = "32 Bit";
            this.BT32BitPri.TabIndex = 44;
            this.BT32BitPri.Click += new System.EventHandler(this.BT32Bit_Click);
            // 
            // BT32BitSec
            // 
            this.BT32BitSec.Location = new System.Drawing.Point(320, 428);
            this.BT32BitSec.Name = "BT32BitSec";
            this.BT32BitSec.Size = new System.Drawing.Size(110, 24);
            this.BT32BitSec.Text = "32 Bit";
            this.BT32BitSec.TabIndex = 45;
            this.BT32BitSec.Click += new System.EventHandler(this.BT32Bit_Click);
            // 
            // LBOffTime
            // 
            this.LBOffTime.Location = new System.Drawing.Point(12, 461);
            this.LBOffTime.Name = "LBOffTime";
            this.LBOffTime.Size = new System.Drawing.Size(182, 20);
            this.LBOffTime.Text = "Off time";
            this.LBOffTime.TabIndex = 46;
            // 
            // TBOffTime
            // 
            this.TBOffTime.Location = new System.Drawing.Point(200, 458);
            this.TBOffTime.Name = "TBOffTime";
            this.TBOffTime.Size = new System.Drawing.Size(110, 20);
            this.TBOffTime.TabIndex = 47;
            // 
            // CBAutoTrack
            // 
            this.CBAutoTrack.Location = new System.Drawing.Point(320, 458);
            this.CBAutoTrack.Name = "CBAutoTrack";
            this.CBAutoTrack.Size = new System.Drawing.Size(110, 20);
            this.CBAutoTrack.Text = "Auto track";
            this.CBAutoTrack.TabIndex = 48;
            // 
            // BTSave
            // 
            this.BTSave.Location = new System.Drawing.Point(200, 492);
            this.BTSave.Name = "BTSave";
            this.BTSave.Size = new System.Drawing.Size(110, 24);
            this.BTSave.Text = "Save";
            this.BTSave.TabIndex = 49;
            this.BTSave.Click += new System.EventHandler(this.BTSave_Click);
            // 
            // LBPort
            // 
            this.LBPort.Location = new System.Drawing.Point(460, 15);
            this.LBPort.Name = "LBPort";
            this.LBPort.Size = new System.Drawing.Size(40, 20);
            this.LBPort.Text = "Port";
            this.LBPort.TabIndex = 50;
            // 
            // NUPort
            // 
            this.NUPort.Location = new System.Drawing.Point(505, 12);
            this.NUPort.Name = "NUPort";
            this.NUPort.Size = new System.Drawing.Size(60, 20);
            this.NUPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NUPort.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.NUPort.TabIndex = 51;
            // 
            // BTConnect
            // 
            this.BTConnect.Location = new System.Drawing.Point(575, 10);
            this.BTConnect.Name = "BTConnect";
            this.BTConnect.Size = new System.Drawing.Size(100, 24);
            this.BTConnect.Text = "Connect";
            this.BTConnect.TabIndex = 52;
            this.BTConnect.Click += new System.EventHandler(this.BTConnect_Click);
            // 
            // LBStatus
            // 
            this.LBStatus.Location = new System.Drawing.Point(460, 46);
            this.LBStatus.Name = "LBStatus";
            this.LBStatus.Size = new System.Drawing.Size(300, 200);
            this.LBStatus.Text = "Not connected";
            this.LBStatus.TabIndex = 53;
            // 
            // TBCommand
            // 
            this.TBCommand.Location = new System.Drawing.Point(460, 256);
            this.TBCommand.Name = "TBCommand";
            this.TBCommand.Size = new System.Drawing.Size(190, 20);
            this.TBCommand.TabIndex = 54;
            // 
            // BTSend
            // 
            this.BTSend.Location = new System.Drawing.Point(660, 254);
            this.BTSend.Name = "BTSend";
            this.BTSend.Size = new System.Drawing.Size(100, 24);
            this.BTSend.Text = "Send";
            this.BTSend.TabIndex = 55;
            this.BTSend.Click += new System.EventHandler(this.BTSend_Click);
            // 
            // LBReply
            // 
            this.LBReply.Location = new System.Drawing.Point(460, 286);
            this.LBReply.Name = "LBReply";
            this.LBReply.Size = new System.Drawing.Size(300, 40);
            this.LBReply.TabIndex = 56;
            // 
            // BTRead
            // 
            this.BTRead.Location = new System.Drawing.Point(460, 342);
            this.BTRead.Name = "BTRead";
            this.BTRead.Size = new System.Drawing.Size(145, 24);
            this.BTRead.Text = "Read From Controller";
            this.BTRead.TabIndex = 57;
            this.BTRead.Click += new System.EventHandler(this.BTRead_Click);
            // 
            // BTWrite
            // 
            this.BTWrite.Location = new System.Drawing.Point(615, 342);
            this.BTWrite.Name = "BTWrite";
            this.BTWrite.Size = new System.Drawing.Size(145, 24);
            this.BTWrite.Text = "Write To Controller";
            this.BTWrite.TabIndex = 58;
            this.BTWrite.Click += new System.EventHandler(this.BTWrite_Click);
            // 
            // LBConfig
            // 
            this.LBConfig.Location = new System.Drawing.Point(460, 376);
            this.LBConfig.Name = "LBConfig";
            this.LBConfig.Size = new System.Drawing.Size(300, 20);
            this.LBConfig.TabIndex = 59;
            // 
            // TMStatus
            // 
            this.TMStatus.Tick += new System.EventHandler(this.TMStatus_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 532);
            this.Controls.Add(this.LBPri);
            this.Controls.Add(this.LBSec);
            this.Controls.Add(this.LBMotorStepsPerAxisRev);
            this.Controls.Add(this.TBMotorStepsPerAxisRevPri);
            this.Controls.Add(this.TBMotorStepsPerAxisRevSec);
            this.Controls.Add(this.LBScopeEncoderTicksPerRev);
            this.Controls.Add(this.TBScopeEncoderTicksPerRevPri);
            this.Controls.Add(this.TBScopeEncoderTicksPerRevSec);
            this.Controls.Add(this.LBSlewVelocity);
            this.Controls.Add(this.TBSlewVelocityPri);
            this.Controls.Add(this.TBSlewVelocitySec);
            this.Controls.Add(this.LBSlewVelocityDPS);
            this.Controls.Add(this.TBSlewVelocityDPSPri);
            this.Controls.Add(this.TBSlewVelocityDPSSec);
            this.Controls.Add(this.LBPanVelocity);
            this.Controls.Add(this.TBPanVelocityPri);
            this.Controls.Add(this.TBPanVelocitySec);
            this.Controls.Add(this.LBPanVelocityMPS);
            this.Controls.Add(this.TBPanVelocityMPSPri);
            this.Controls.Add(this.TBPanVelocityMPSSec);
            this.Controls.Add(this.LBGuideVelocity);
            this.Controls.Add(this.TBGuideVelocityPri);
            this.Controls.Add(this.TBGuideVelocitySec);
            this.Controls.Add(this.LBGuideVelocitySPS);
            this.Controls.Add(this.TBGuideVelocitySPSPri);
            this.Controls.Add(this.TBGuideVelocitySPSSec);
            this.Controls.Add(this.LBAcceleration);
            this.Controls.Add(this.TBAccelerationPri);
            this.Controls.Add(this.TBAccelerationSec);
            this.Controls.Add(this.LBAccelerationDPSPS);
            this.Controls.Add(this.TBAccelerationDPSPSPri);
            this.Controls.Add(this.TBAccelerationDPSPSSec);
            this.Controls.Add(this.LBErrorGain);
            this.Controls.Add(this.TBErrorGainPri);
            this.Controls.Add(this.TBErrorGainSec);
            this.Controls.Add(this.CBInvertMotorPri);
            this.Controls.Add(this.CBInvertMotorSec);
            this.Controls.Add(this.CBInvertLimitsPri);
            this.Controls.Add(this.CBInvertLimitsSec);
            this.Controls.Add(this.CBScopeEncoderReversePri);
            this.Controls.Add(this.CBScopeEncoderReverseSec);
            this.Controls.Add(this.CBScopeEncoderAbsolutePri);
            this.Controls.Add(this.CBScopeEncoderAbsoluteSec);
            this.Controls.Add(this.LB32Bit);
            this.Controls.Add(this.BT32BitPri);
            this.Controls.Add(this.BT32BitSec);
            this.Controls.Add(this.LBOffTime);
            this.Controls.Add(this.TBOffTime);
            this.Controls.Add(this.CBAutoTrack);
            this.Controls.Add(this.BTSave);
            this.Controls.Add(this.LBPort);
            this.Controls.Add(this.NUPort);
            this.Controls.Add(this.BTConnect);
            this.Controls.Add(this.LBStatus);
            this.Controls.Add(this.TBCommand);
            this.Controls.Add(this.BTSend);
            this.Controls.Add(this.LBReply);
            this.Controls.Add(this.BTRead);
            this.Controls.Add(this.BTWrite);
            this.Controls.Add(this.LBConfig);
            this.Name = "Form1";
            this.Text = "Step/Direction Configuration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.NUPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LBPri;
        private System.Windows.Forms.Label LBSec;
        private System.Windows.Forms.Label LBMotorStepsPerAxisRev;
        internal System.Windows.Forms.TextBox TBMotorStepsPerAxisRevPri;
        internal System.Windows.Forms.TextBox TBMotorStepsPerAxisRevSec;
        private System.Windows.Forms.Label LBScopeEncoderTicksPerRev;
        internal System.Windows.Forms.TextBox TBScopeEncoderTicksPerRevPri;
        internal System.Windows.Forms.TextBox TBScopeEncoderTicksPerRevSec;
        private System.Windows.Forms.Label LBSlewVelocity;
        internal System.Windows.Forms.TextBox TBSlewVelocityPri;
        internal System.Windows.Forms.TextBox TBSlewVelocitySec;
        private System.Windows.Forms.Label LBSlewVelocityDPS;
        internal System.Windows.Forms.TextBox TBSlewVelocityDPSPri;
        internal System.Windows.Forms.TextBox TBSlewVelocityDPSSec;
        private System.Windows.Forms.Label LBPanVelocity;
        internal System.Windows.Forms.TextBox TBPanVelocityPri;
        internal System.Windows.Forms.TextBox TBPanVelocitySec;
        private System.Windows.Forms.Label LBPanVelocityMPS;
        internal System.Windows.Forms.TextBox TBPanVelocityMPSPri;
        internal System.Windows.Forms.TextBox TBPanVelocityMPSSec;
        private System.Windows.Forms.Label LBGuideVelocity;
        internal System.Windows.Forms.TextBox TBGuideVelocityPri;
        internal System.Windows.Forms.TextBox TBGuideVelocitySec;
        private System.Windows.Forms.Label LBGuideVelocitySPS;
        internal System.Windows.Forms.TextBox TBGuideVelocitySPSPri;
        internal System.Windows.Forms.TextBox TBGuideVelocitySPSSec;
        private System.Windows.Forms.Label LBAcceleration;
        internal System.Windows.Forms.TextBox TBAccelerationPri;
        internal System.Windows.Forms.TextBox TBAccelerationSec;
        private System.Windows.Forms.Label LBAccelerationDPSPS;
        internal System.Windows.Forms.TextBox TBAccelerationDPSPSPri;
        internal System.Windows.Forms.TextBox TBAccelerationDPSPSSec;
        private System.Windows.Forms.Label LBErrorGain;
        internal System.Windows.Forms.TextBox TBErrorGainPri;
        internal System.Windows.Forms.TextBox TBErrorGainSec;
        internal System.Windows.Forms.CheckBox CBInvertMotorPri;
        internal System.Windows.Forms.CheckBox CBInvertMotorSec;
        internal System.Windows.Forms.CheckBox CBInvertLimitsPri;
        internal System.Windows.Forms.CheckBox CBInvertLimitsSec;
        internal System.Windows.Forms.CheckBox CBScopeEncoderReversePri;
        internal System.Windows.Forms.CheckBox CBScopeEncoderReverseSec;
        internal System.Windows.Forms.CheckBox CBScopeEncoderAbsolutePri;
        internal System.Windows.Forms.CheckBox CBScopeEncoderAbsoluteSec;
        private System.Windows.Forms.Label LB32Bit;
        internal System.Windows.Forms.Button BT32BitPri;
        internal System.Windows.Forms.Button BT32BitSec;
        private System.Windows.Forms.Label LBOffTime;
        internal System.Windows.Forms.TextBox TBOffTime;
        internal System.Windows.Forms.CheckBox CBAutoTrack;
        internal System.Windows.Forms.Button BTSave;
        private System.Windows.Forms.Label LBPort;
        internal System.Windows.Forms.NumericUpDown NUPort;
        internal System.Windows.Forms.Button BTConnect;
        internal System.Windows.Forms.Label LBStatus;
        internal System.Windows.Forms.TextBox TBCommand;
        internal System.Windows.Forms.Button BTSend;
        internal System.Windows.Forms.Label LBReply;
        internal System.Windows.Forms.Button BTRead;
        internal System.Windows.Forms.Button BTWrite;
        internal System.Windows.Forms.Label LBConfig;
        private System.Windows.Forms.Timer TMStatus;
    }
}
