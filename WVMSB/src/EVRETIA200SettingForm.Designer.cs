namespace WVMSB
{
    partial class EVRETIA200SettingForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EVRETIA200SettingForm));
            this.comboBoxEdit_COM_Port = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl_COM_Port = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_Connect = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Up = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Left = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Right = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Down = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Enter = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Exit = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_COM_Port.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEdit_COM_Port
            // 
            this.comboBoxEdit_COM_Port.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEdit_COM_Port.Location = new System.Drawing.Point(76, 12);
            this.comboBoxEdit_COM_Port.Name = "comboBoxEdit_COM_Port";
            this.comboBoxEdit_COM_Port.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_COM_Port.Size = new System.Drawing.Size(225, 20);
            this.comboBoxEdit_COM_Port.TabIndex = 1;
            // 
            // labelControl_COM_Port
            // 
            this.labelControl_COM_Port.Location = new System.Drawing.Point(18, 15);
            this.labelControl_COM_Port.Name = "labelControl_COM_Port";
            this.labelControl_COM_Port.Size = new System.Drawing.Size(52, 14);
            this.labelControl_COM_Port.TabIndex = 0;
            this.labelControl_COM_Port.Text = "COM Port";
            // 
            // simpleButton_Connect
            // 
            this.simpleButton_Connect.Location = new System.Drawing.Point(18, 38);
            this.simpleButton_Connect.Name = "simpleButton_Connect";
            this.simpleButton_Connect.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_Connect.TabIndex = 2;
            this.simpleButton_Connect.Text = "Connect";
            this.simpleButton_Connect.Click += new System.EventHandler(this.simpleButton_Connect_Click);
            // 
            // simpleButton_Up
            // 
            this.simpleButton_Up.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("simpleButton_Up.ImageOptions.SvgImage")));
            this.simpleButton_Up.Location = new System.Drawing.Point(137, 50);
            this.simpleButton_Up.Name = "simpleButton_Up";
            this.simpleButton_Up.Size = new System.Drawing.Size(39, 37);
            this.simpleButton_Up.TabIndex = 3;
            this.simpleButton_Up.Click += new System.EventHandler(this.simpleButton_Up_Click);
            // 
            // simpleButton_Left
            // 
            this.simpleButton_Left.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("simpleButton_Left.ImageOptions.SvgImage")));
            this.simpleButton_Left.Location = new System.Drawing.Point(92, 93);
            this.simpleButton_Left.Name = "simpleButton_Left";
            this.simpleButton_Left.Size = new System.Drawing.Size(39, 37);
            this.simpleButton_Left.TabIndex = 5;
            this.simpleButton_Left.Click += new System.EventHandler(this.simpleButton_Left_Click);
            // 
            // simpleButton_Right
            // 
            this.simpleButton_Right.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("simpleButton_Right.ImageOptions.SvgImage")));
            this.simpleButton_Right.Location = new System.Drawing.Point(182, 93);
            this.simpleButton_Right.Name = "simpleButton_Right";
            this.simpleButton_Right.Size = new System.Drawing.Size(39, 37);
            this.simpleButton_Right.TabIndex = 6;
            this.simpleButton_Right.Click += new System.EventHandler(this.simpleButton_Right_Click);
            // 
            // simpleButton_Down
            // 
            this.simpleButton_Down.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("simpleButton_Down.ImageOptions.SvgImage")));
            this.simpleButton_Down.Location = new System.Drawing.Point(137, 136);
            this.simpleButton_Down.Name = "simpleButton_Down";
            this.simpleButton_Down.Size = new System.Drawing.Size(39, 37);
            this.simpleButton_Down.TabIndex = 4;
            this.simpleButton_Down.Click += new System.EventHandler(this.simpleButton_Down_Click);
            // 
            // simpleButton_Enter
            // 
            this.simpleButton_Enter.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("simpleButton_Enter.ImageOptions.SvgImage")));
            this.simpleButton_Enter.Location = new System.Drawing.Point(137, 93);
            this.simpleButton_Enter.Name = "simpleButton_Enter";
            this.simpleButton_Enter.Size = new System.Drawing.Size(39, 37);
            this.simpleButton_Enter.TabIndex = 7;
            this.simpleButton_Enter.Click += new System.EventHandler(this.simpleButton_Enter_Click);
            // 
            // simpleButton_Exit
            // 
            this.simpleButton_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton_Exit.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("simpleButton_Exit.ImageOptions.SvgImage")));
            this.simpleButton_Exit.Location = new System.Drawing.Point(262, 50);
            this.simpleButton_Exit.Name = "simpleButton_Exit";
            this.simpleButton_Exit.Size = new System.Drawing.Size(39, 37);
            this.simpleButton_Exit.TabIndex = 8;
            this.simpleButton_Exit.Click += new System.EventHandler(this.simpleButton_Exit_Click);
            // 
            // EVRETIA200SettingForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(313, 193);
            this.Controls.Add(this.simpleButton_Down);
            this.Controls.Add(this.simpleButton_Exit);
            this.Controls.Add(this.simpleButton_Enter);
            this.Controls.Add(this.simpleButton_Right);
            this.Controls.Add(this.simpleButton_Left);
            this.Controls.Add(this.simpleButton_Up);
            this.Controls.Add(this.simpleButton_Connect);
            this.Controls.Add(this.labelControl_COM_Port);
            this.Controls.Add(this.comboBoxEdit_COM_Port);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("EVRETIA200SettingForm.IconOptions.SvgImage")));
            this.Name = "EVRETIA200SettingForm";
            this.Text = "EVRETIA200 Setting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EVRETIA200SettingForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EVRETIA200SettingForm_FormClosed);
            this.Load += new System.EventHandler(this.EVRETIA200SettingForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EVRETIA200SettingForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_COM_Port.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_COM_Port;
        private DevExpress.XtraEditors.LabelControl labelControl_COM_Port;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Connect;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Up;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Left;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Right;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Down;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Enter;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Exit;
    }
}
