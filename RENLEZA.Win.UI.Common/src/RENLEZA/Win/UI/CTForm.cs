using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RENLEZA.Core.Environment;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common.Interfaces;

namespace RENLEZA.Win.UI
{
    /// <summary>
    /// Form capable of operating in the application environment: the counterpart of <see cref="CTUserControl"/>
    /// for windows. <see cref="InitControl"/> runs once when the form loads, <see cref="CleanUp"/> once when it
    /// closes or is disposed (after the <see cref="Disposables"/> are disposed).
    /// </summary>
    public class CTForm : Form, ICTForm
    {
        private string _title;

        public CTForm()
        {
            Disposables = new List<IDisposable>();
        }

        protected bool IsDesignMode
        {
            get { return DesignMode; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ICTEnvironment AppEnvironment
        {
            get { return CTEnvironmentPlugin.Instance; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected bool CleanUpCalled { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected List<IDisposable> Disposables { get; set; }

        /// <summary>
        /// Shows the licensee behind the form's own title ("Title - licensedTo"); an empty text restores the title.
        /// </summary>
        public void SetTitle(string licensedTo)
        {
            if (_title == null)
            {
                _title = Text;
            }
            Text = string.IsNullOrEmpty(licensedTo) ? _title : string.Format("{0} - {1}", _title, licensedTo);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!IsDesignMode)
            {
                InitControl();
            }
        }

        protected virtual void InitControl()
        {
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            CleanUpInternal();
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUpInternal();
            }
            base.Dispose(disposing);
        }

        private void CleanUpInternal()
        {
            if (CleanUpCalled || IsDesignMode)
            {
                return;
            }
            CleanUpCalled = true;
            foreach (var disposable in Disposables)
            {
                disposable.Dispose();
            }
            CleanUp();
        }

        protected virtual void CleanUp()
        {
            CleanUpCalled = true;
        }
    }
}
