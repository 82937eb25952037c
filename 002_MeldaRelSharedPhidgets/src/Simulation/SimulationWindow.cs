using System;
using System.Drawing;
using System.Windows.Forms;

namespace MeldaRel.SharedPhidgets.Simulation
{
    /// <summary>
    /// A window that hosts the simulation of one device, so a person can play that device in the
    /// shared dictionary.
    /// </summary>
    public class SimulationWindow : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UserControl simulation;

        public SimulationWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hosts the simulation of the type, preset to the serial. It attaches itself whenever
        /// the dictionary opens, or when its Attach button is pressed. DialogResult is OK when the
        /// type has a simulation and stays None otherwise.
        /// </summary>
        public void CreateSimulation(string type, string serial)
        {
            simulation = new SimulationFactory().GetSimulation(type, serial, false, true);
            if (simulation == null)
                return;

            this.Controls.Add(simulation);
            this.ClientSize = new Size(simulation.Width, simulation.Height);
            this.Text = "Simulation: " + type + " (" + serial + ")";
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SimulationWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(382, 521);
            this.Name = "SimulationWindow";
            this.Text = "Simulation";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
