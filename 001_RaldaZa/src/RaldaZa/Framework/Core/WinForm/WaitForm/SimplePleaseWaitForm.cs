/*
 * Implements a smaller wait form with one label and a progress bar, plus an elapsed-time label and
 * timer, and works like PleaseWaitForm. When shown, it runs _parent's worker off the UI thread and
 * posts Close when the worker ends. Caption and description both write the same label, so a
 * description replaces the caption, and the image, flat-style and append members do nothing. Each
 * Set and Get member marshals through TryInvoke or TryWithResult and acts only once the handle
 * exists. Closing stops the timer and disposes the parent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace RaldaZa.Framework.Core.WinForm.WaitForm
{
	/// <summary>
	///     Simple wait form with please wait image 
	/// </summary>
	public class SimplePleaseWaitForm : PleaseWaitBaseForm
	{
		/// <summary>
		/// Supplies the worker in OnShown and is disposed in PleaseWaitForm_FormClosed.
		/// </summary>
		private PleaseWaitWindow _parent;
		private bool _mWaitToClose;
		#region Form Implementation

		private delegate T FunctionInvoker<T>();

		private System.Threading.Thread _workThread;

		#region Events

		/// <summary>
		/// Created in BindControls inside components, so it is disposed along with them.
		/// </summary>
		private System.Windows.Forms.Timer timer;
		int second;
		int minute;

		/// <summary>
		/// pWaitToClose has the same meaning as in PleaseWaitForm. False runs the worker on the
		/// thread pool, and true runs it inside OnShown's action on its pool thread.
		/// </summary>
		public SimplePleaseWaitForm(PleaseWaitWindow pParent, bool pWaitToClose)
		{
			InitializeComponent();
			
			_parent = pParent;
			this.FormClosed += PleaseWaitForm_FormClosed;
			this._mWaitToClose = pWaitToClose;
			// InitializeComponent in this class does not call BindControls, so this is the only
			// binding of PleaseWaitLabel and the timer.
			BindControls();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		private void TryInvoke(Action action)
		{
			if (IsHandleCreated)
			{
				this.Invoke(action);
			}
		}
		/// <summary>
		/// Runs the function on the UI thread and returns its result; before the window handle
		/// exists it is skipped and gives the default value.
		/// </summary>
		private object TryWithResult<T>(FunctionInvoker<T> function)
		{
			if (IsHandleCreated)
			{
				return this.Invoke(function);
			}
			return default(T);
		}

		private void TryBeginInvoke(Action action)
		{
			if (IsHandleCreated)
			{
				this.BeginInvoke(action);
			}
		}

		protected override void OnShown(EventArgs e)
		{
            // Keeps a caption set earlier and fills in the default only when the label is empty;
            // the designer text makes the label non-empty at first.
            if (String.IsNullOrEmpty(PleaseWaitLabel.Text))
                PleaseWaitLabel.Text = PleaseWaitWindow.PleaseWaitDefaultMessage;
			Action mAction = () => {
				if (_parent.MWorkerMethod != null)
				{
					WaitForm.PleaseWaitWindowEventArgs eventArgs = new WaitForm.PleaseWaitWindowEventArgs(_parent);
					if (!this._mWaitToClose)
					{
						// A separate pool work item, so mAction ends at once when pWaitToClose is
						// false.
						System.Threading.ThreadPool.QueueUserWorkItem(
						  new System.Threading.WaitCallback((obj) =>
						  {
							  try
							  {
								  _parent.MWorkerMethod(null, eventArgs);
							  }
							  catch (Exception ex)
							  {
								  // Exceptions are only traced; finally still closes the form.
								  System.Diagnostics.Trace.WriteLine(ex.ToString());
							  }
							  finally
							  {
								  // Posted because this runs on a pool thread; nothing is posted
								  // once the handle is gone.
								  TryBeginInvoke(() => Close());
							  }
						  })
						);
					}
					else
					{
						try
						{
							_parent.MWorkerMethod(null, eventArgs);
						}
						catch (Exception ex)
						{
							System.Diagnostics.Trace.WriteLine(ex.ToString());
						}
						finally
						{
							TryBeginInvoke(() => Close());
						}
					}
				}
			};
			// mAction runs on a pool thread and OnShown returns without waiting for it, so the UI
			// thread stays free for calls from the worker. With pWaitToClose set, mAction includes the worker call.
			mAction.BeginInvoke(ar => mAction.EndInvoke(ar), null);
		}

		/// <summary>
		/// Always returns null; PleaseWaitWindow.Show hands this value back to its callers.
		/// </summary>
		internal object DoWork() 
		{
			return null;
		}

		private void WorkComplete(IAsyncResult results)
		{
			TryBeginInvoke(() => Close());
		}

		#endregion

		#region Member functions

		public override void SetCaption(string pMessage)
		{
			TryInvoke(() => {
                PleaseWaitLabel.Text = pMessage;
			});
		}

		internal string GetMessage()
		{
			// TryWithResult already runs this on the UI thread, so the direct read is taken; the
			// result is null before the handle exists.
			return (string)TryWithResult<string>(() => {
                if (PleaseWaitLabel.InvokeRequired)
				{
                    return (string)PleaseWaitLabel.Invoke(new Func<string>(() => PleaseWaitLabel.Text));
				}
				else
				{
                    return PleaseWaitLabel.Text;
				}
			});
		}

		public override void SetDescription(string pDescription)
		{
			TryInvoke(() => {
				// Null or blank descriptions are ignored and leave the caption in place; any other
				// description takes the caption's place in the single label.
				if (!String.IsNullOrEmpty(pDescription) && pDescription.Trim().Length > 0)
				{
					PleaseWaitLabel.Text = pDescription;
				}
			});
		}

		/// <summary>
		/// Does nothing; this form has no box for appended text.
		/// </summary>
		public override void AppendDescription(string pAdditionalDescription, bool addLine = true)
		{
		}

		/// <summary>
		/// Reads the shared label, so it returns whichever of caption or description was written
		/// last.
		/// </summary>
		internal string GetDescription()
		{
			return (string) TryWithResult<string>(() => {
			    return PleaseWaitLabel.Text;
			});
		}

		internal Image GetPleaseWaitImage()
		{
			return (Image) TryWithResult<Image>(() => {
			    if (this.PleaseWaitPictureBox.InvokeRequired)
			    {
			    	return (Image) this.PleaseWaitPictureBox.Invoke(new Func<Image>
			    	                                                 (() => 
			    	                                                  this
			    	                                                  .PleaseWaitPictureBox
			    	                                                  .Image));
			    }
			    else
			    {
			    	return this.PleaseWaitPictureBox.Image;
			    }
			});
		}

		/// <summary>
		/// Ignored, so a picture passed to Show never appears in this form.
		/// </summary>
		public override void SetPleaseWaitImage(Image pNewImage)
		{
		}

		public override void SetProgressValue(int pValue)
		{
			TryInvoke(() => {
                // Checked on the UI thread, and Invoke rethrows the exception to the caller. With
                // the default Maximum of 100, 100 is accepted and 101 or -1 throws.
                if (pValue > PWProgressBar.Maximum)
			    {
			    	throw new PleaseWaitWindowException("Value = " + pValue + 
			    	            " which is > than ProgressBar.Maximum which is " +
			    	            PWProgressBar.Maximum);
			    }
			    else if (pValue < 0)
			    {
			    	throw new PleaseWaitWindowException
			    	            ("Value passed into SetProgressValue is invalid: " + pValue);
			    }
			
			    PWProgressBar.Value = pValue;
			});
		}

		internal int GetProgressBarValue()
		{
			return (int) TryWithResult<int>(() => {
                if (PWProgressBar.InvokeRequired)
                {
                    return (int)PWProgressBar.Invoke
                            (new Func<int>(() => PWProgressBar.Value));
                }
                return PWProgressBar.Value;
            });
		}

		public override void Cancel()
		{
			// Close raises FormClosed, which stops the timer and disposes the parent; a worker
			// already on the pool keeps running.
			TryInvoke(() => {
			    if (this._workThread != null)
			    {
			        this._workThread.Abort();
			    }
			    this.Close();
			});
		}

		void CancelPWButton_Click(object sender, EventArgs e)
		{
			Cancel();
		}

		/// <summary>
		/// Does nothing here, so the bar keeps its style.
		/// </summary>
		public override void SetFlatStyle()
		{
		}
		public override void SetTimer()
		{
			TryInvoke(() => {
			    timer.Stop();
			    // An interval of 1000 ms makes each Tick one second of the minute:second display.
			    timer.Interval = 1000;
			    timer.Tick += Timer_Tick;
			    timer.Enabled = true;
			    timer.Start();
			});
		}

		void Timer_Tick(object sender, EventArgs e)
		{
			// Example: after 59 ticks the label reads 0:59 and the 60th gives 1:0; seconds are not
			// zero-padded.
			second ++;
			if(second==60)
			{
				minute ++;
				second = 0;
			}
			TimerLabel.Text = this.minute+":"+this.second;
		}
		
		/// <summary>
		/// Stops the timer so no further Tick reaches the closing form, then disposes the parent,
		/// which only marks itself disposed.
		/// </summary>
		void PleaseWaitForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (timer != null)
			{
				timer.Stop();
			}
			
			_parent.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Drawing.Color foreColor0 = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.PWProgressBar = new System.Windows.Forms.ProgressBar();
            this.TimerLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // PWProgressBar
            // 
            this.PWProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.PWProgressBar.ForeColor = System.Drawing.Color.Transparent;
            this.PWProgressBar.Location = new System.Drawing.Point(17, 60);
            this.PWProgressBar.Name = "PWProgressBar";
            this.PWProgressBar.Size = new System.Drawing.Size(371, 15);
            this.PWProgressBar.TabIndex = 0;
            // 
            // TimerLabel
            // 
            this.TimerLabel.BackColor = System.Drawing.Color.Transparent;
            this.TimerLabel.Location = new System.Drawing.Point(14, 64);
            this.TimerLabel.Name = "TimerLabel";
            this.TimerLabel.Size = new System.Drawing.Size(294, 54);
            this.TimerLabel.TabIndex = 1;
            this.TimerLabel.Text = "0:0";
            this.TimerLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.TimerLabel.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = foreColor0;
            this.label1.Location = new System.Drawing.Point(14, 13);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.label1.Size = new System.Drawing.Size(372, 41);
            this.label1.TabIndex = 1;
            this.label1.Text = "数据加载中...";
            // 
            // PleaseWaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 90);
            this.Controls.Add(this.PWProgressBar);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑",9F, System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Location = new System.Drawing.Point(360, 290);
            this.Name = "PleaseWaitForm";
            this.Padding = new System.Windows.Forms.Padding(14, 13, 14, 15);
            this.Load += new System.EventHandler(this.AnimatedPleaseWaitForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Points the base form's PleaseWaitLabel at label1, through which both caption and
        /// description pass; the null check keeps a single timer.
        /// </summary>
        private void BindControls()
        {
            PleaseWaitLabel = label1;
            if (timer == null)
            {
                timer = new System.Windows.Forms.Timer(components);
            }
        }

        internal override System.Windows.Forms.Label PleaseWaitLabel { get; set; }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar PWProgressBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label TimerLabel;
    }
}
