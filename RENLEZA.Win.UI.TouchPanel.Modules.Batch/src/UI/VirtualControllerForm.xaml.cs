/*
 * Dialog for editing a VirtualControllerDescriptor. It binds a VirtualControllerViewModel over the
 * given descriptor and lets that view model set DialogResult through a callback.
 */
using System;
using System.Windows;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.UI
{
    /// <summary>
    /// Interaction logic for VirtualControllerForm.xaml
    /// </summary>
    public partial class VirtualControllerForm
    {
        private readonly VirtualControllerDescriptor _virtualController;

        public VirtualControllerForm(VirtualControllerDescriptor virtualController)
        {
            // InitializeComponent runs before the null check, so a null descriptor fails with
            // ArgumentNullException only after the XAML has loaded.
            InitializeComponent();

            if (virtualController == null)
            {
                throw new ArgumentNullException("virtualController");
            }

            _virtualController = virtualController;

            DataContext = new VirtualControllerViewModel(_virtualController, dialogResult => DialogResult = dialogResult);
        }
    }
}
