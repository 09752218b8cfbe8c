using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlaza.DRAMEVAN.UI.Controls
{
    /// <summary>
    /// Aviso pequeño sin borde junto a la bandeja del sistema (esquina inferior derecha del área de
    /// trabajo), que se cierra solo a los pocos segundos o al pulsarlo
    /// </summary>
    public class PopupNotify : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pbIcon;
        private Label lblTitle;
        private Label lblMessage;
        private Timer timerClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pbIcon = new PictureBox();
            lblTitle = new Label();
            lblMessage = new Label();
            timerClose = new Timer(components);
            ((System.ComponentModel.ISupportInitialize)(pbIcon)).BeginInit();
            SuspendLayout();
            // 
            // pbIcon
            // 
            pbIcon.BackColor = Color.Transparent;
            pbIcon.Location = new Point(8, 8);
            pbIcon.Name = "pbIcon";
            pbIcon.Size = new Size(48, 48);
            pbIcon.SizeMode = PictureBoxSizeMode.Zoom;
            pbIcon.TabStop = false;
            // 
            // lblTitle
            // 
            lblTitle.BackColor = Color.Transparent;
            lblTitle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            lblTitle.Location = new Point(64, 8);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(226, 16);
            // 
            // lblMessage
            // 
            lblMessage.BackColor = Color.Transparent;
            lblMessage.Cursor = Cursors.Hand;
            lblMessage.Location = new Point(64, 28);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(226, 58);
            // 
            // timerClose
            // 
            timerClose.Interval = 5000;
            timerClose.Tick += new EventHandler(timerClose_Tick);
            // 
            // PopupNotify
            // 
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(300, 94);
            Controls.Add(pbIcon);
            Controls.Add(lblTitle);
            Controls.Add(lblMessage);
            Cursor = Cursors.Hand;
            FormBorderStyle = FormBorderStyle.None;
            Name = "PopupNotify";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(pbIcon)).EndInit();
            ResumeLayout(false);
        }

        public PopupNotify()
        {
            InitializeComponent();
            // Pulsar el aviso lo cierra; quien lo muestra escucha Click y NotifyMessageLabel.Click.
            Click += popup_Click;
            lblMessage.Click += popup_Click;
            pbIcon.Click += part_Click;
            lblTitle.Click += part_Click;
        }

        /// <summary>
        /// Etiqueta con el texto del aviso
        /// </summary>
        public Label NotifyMessageLabel
        {
            get { return lblMessage; }
        }

        /// <summary>
        /// No quita el foco a la ventana activa
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// Muestra el aviso en la esquina inferior derecha del área de trabajo
        /// </summary>
        public void Show(string title, string message, Image icon, Image background, Color backColor)
        {
            lblTitle.Text = title;
            lblMessage.Text = message;
            pbIcon.Image = icon;
            BackgroundImage = background;
            BackColor = backColor;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width - 8, area.Bottom - Height - 8);
            Show();
            timerClose.Start();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Stop();
            // Mono ignores Close while a message box is modal, which would leave the notice up.
            Dispose();
        }

        /// <summary>
        /// El título y la imagen pasan su clic al aviso
        /// </summary>
        private void part_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        /// <summary>
        /// El cierre espera a que terminen los demás manejadores del clic
        /// </summary>
        private void popup_Click(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(Close));
        }
    }
}
