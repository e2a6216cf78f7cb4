/*
 * Provides the base form for the trending dialogs; it creates a component container during
 * construction and disposes of it with the form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RENLEZA.Win.UI;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
   
    public class TrendingDialogBase : CTForm
    {
        private IContainer components;

        protected TrendingDialogBase()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the container; a finalizer call with disposing false
            // goes straight to the base.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Text = "TrendingDialogBase";
        }
    }
}
