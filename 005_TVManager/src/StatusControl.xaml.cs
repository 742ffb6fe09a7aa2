/*
 * Shows a status message with a progress bar inside a root layout that can be shown or hidden. The
 * progress setters and Show/Hide queue their changes through Dispatcher.BeginInvoke, so background
 * threads can drive them. The status text and all getters touch the controls directly, so they
 * belong on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TVManager
{
    public partial class StatusControl : UserControl
    {
        public string StatusText
        {
            get { return statusTextBlock.Text; }
            // The text is set at once without the dispatcher, unlike the progress setters below.
            set { statusTextBlock.Text = value; }
        }

        public bool IsIndeterminate
        {
            get { return StatusProgressBar.IsIndeterminate; }
            set
            {
                // The update is queued rather than applied at once, so reading IsIndeterminate
                // right after setting it can still return the old value.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                                                (System.Action)(() =>
                                                                                    {StatusProgressBar.IsIndeterminate= value;}));
            }
        }

        public double ProgressBarValue
        {
            get { return StatusProgressBar.Value; }
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                                                (System.Action)(() =>
                                                                                    {StatusProgressBar.Value = value;}));
            }
        }

        public StatusControl()
        {
            InitializeComponent();
        }

        public void Show()
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                                                (System.Action)(() =>
                                                                                    {
                                                                                        // Show always switches the bar back to
                                                                                        // indeterminate, replacing any determinate value set
                                                                                        // earlier.
                                                                                        StatusProgressBar.IsIndeterminate = true;
                                                                                        rootLayout.Visibility = Visibility.Visible;
                                                                                    }));
        }
        public void Hide()
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                                                (System.Action)(() =>
                                                                {
                                                                    // Hidden keeps the control's layout space reserved,
                                                                    // so nearby elements do not shift.
                                                                    rootLayout.Visibility = Visibility.Hidden;
                                                                }));
        }
    }
}
