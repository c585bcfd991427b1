/*
 * Implements the full wait window: a picture, a caption box, a description box, a progress bar, a
 * hidden elapsed-time label and a hidden cancel button, laid out in a two-column table.
 * PleaseWaitWindow creates the form and is kept as _parent. When the form is shown, OnShown reads
 * _parent.MWorkerMethod and runs it off the UI thread, then posts Close when the worker returns or
 * throws. Each Set and Get member goes through TryInvoke, TryBeginInvoke or TryWithResult, which
 * marshal onto the UI thread only once the window handle exists; before that they do nothing or
 * give the type's default. Closing stops the timer and disposes the parent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace RaldaZa.Framework.Core.WinForm.WaitForm
{
	/// <summary>
	///     Wait form with progress bar and please wait image
	/// </summary>
	public class PleaseWaitForm : PleaseWaitBaseForm
	{
		/// <summary>
		/// The owner that supplies the worker delegate in OnShown and is disposed in
		/// PleaseWaitForm_FormClosed.
		/// </summary>
		private PleaseWaitWindow _parent;
		/// <summary>
		/// False makes OnShown's action queue the worker as its own pool work item; true calls the
		/// worker directly inside that action, which already runs off the UI thread.
		/// </summary>
		private bool _mWaitToClose;
		#region Form Implementation

		private delegate T FunctionInvoker<T>();

		private System.Threading.Thread _workThread;

		/// <summary>
		/// Set once an image of the caller's replaces the default please-wait picture.
		/// </summary>
		private bool PleaseWaitImageUsed;

		#region Events

		/// <summary>
		/// Created in BindControls with components as its container, so disposing components also
		/// disposes the timer; SetTimer starts it.
		/// </summary>
		private System.Windows.Forms.Timer timer;
		/// <summary>
		/// Elapsed-time counters for Timer_Tick; second wraps at 60 into minute.
		/// </summary>
		int second;
		int minute;

		public PleaseWaitForm(PleaseWaitWindow pParent, bool pWaitToClose)
		{
			// InitializeComponent ends by calling BindControls, so the call below runs it a second
			// time; the null check there keeps a single timer.
			InitializeComponent();

			_parent = pParent;
			// Hooking FormClosed ties the parent's disposal to every way the form closes,
			// including Cancel and the posted Close after the worker.
			this.FormClosed += PleaseWaitForm_FormClosed;
			this._mWaitToClose = pWaitToClose;
			this.CancelPWButton.Click += CancelPWButton_Click;
			BindControls();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		/// <summary>
		/// Invoke blocks the calling thread until the UI thread has run the action; before the
		/// handle exists the action is dropped, not queued for later.
		/// </summary>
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
		/// <summary>
		/// Posts without waiting, so a pool thread that closes the form does not block on the UI
		/// thread.
		/// </summary>
		private void TryBeginInvoke(Action action)
		{
			if (IsHandleCreated)
			{
				this.BeginInvoke(action);
			}
		}

		/// <summary>
		/// Starts the worker once the form is visible. mAction runs on a pool thread through
		/// BeginInvoke, and OnShown returns without waiting for it, so the UI thread stays free
		/// to handle the worker's updates.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			// Replaces whatever caption was set before the form was shown with the default
			// message.
			PleaseWaitTextBox.Text = PleaseWaitWindow.PleaseWaitDefaultMessage;
			Action mAction = () => {
				if (_parent.MWorkerMethod != null)
				{
					WaitForm.PleaseWaitWindowEventArgs eventArgs = new WaitForm.PleaseWaitWindowEventArgs(_parent);
					if (!this._mWaitToClose)
					{
						// A second hop: mAction is already on a pool thread, and this queues the
						// worker separately so mAction itself finishes at once.
						System.Threading.ThreadPool.QueueUserWorkItem(
						  new System.Threading.WaitCallback((obj) =>
						  {
							  try
							  {
								  _parent.MWorkerMethod(null, eventArgs);
							  }
							  catch (Exception ex)
							  {
								  // Worker exceptions are only traced; the finally block still
								  // closes the form.
								  System.Diagnostics.Trace.WriteLine(ex.ToString());
							  }
							  finally
							  {
								  // Close has to run on the UI thread, so it is posted; if the
								  // handle no longer exists, nothing is posted.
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
			// EndInvoke in the completion callback finishes the asynchronous delegate call started
			// by BeginInvoke.
			mAction.BeginInvoke(ar => mAction.EndInvoke(ar), null);
		}

		/// <summary>
		/// Always returns null; PleaseWaitWindow.Show passes this value back to its callers.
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
			    PleaseWaitTextBox.Text = pMessage;
			});
		}

		internal string GetMessage()
		{
			// TryWithResult already runs this on the UI thread, so InvokeRequired is false and the
			// direct read is taken; before the handle exists the result is null.
			return (string)TryWithResult<string>(() => {
                if (PleaseWaitTextBox.InvokeRequired)
                {
                    return (string)PleaseWaitTextBox.Invoke(new Func<string>(() => PleaseWaitTextBox.Text));
                }
                else
                {
                    return PleaseWaitTextBox.Text;
                }
            });
		}

		public override void SetDescription(string pDescription)
		{
			TryInvoke(() => {
			    // A non-blank description switches the box from the designer's centre alignment to
			    // left; a blank one leaves the alignment unchanged but still replaces the text.
			    if (!String.IsNullOrEmpty(pDescription) && pDescription.Trim().Length > 0)
			    {
			    	PleaseWaitTextBox1.TextAlign = HorizontalAlignment.Left;
			    }
			    PleaseWaitTextBox1.Text = pDescription;
			});
		}

		public override void AppendDescription(string pAdditionalDescription, bool addLine = true)
        {
            TryInvoke(() => {
                // Example: the box holds the designer text "Please wait ...", and appending "Step
                // 1" with addLine true gives "Please wait ...", a newline, then "Step 1"; with
                // addLine false the two run together. An empty box takes the new text alone, with
                // no leading newline.
                string totalDescription = String.IsNullOrEmpty(this.PleaseWaitTextBox1.Text) ? pAdditionalDescription : this.PleaseWaitTextBox1.Text + (addLine ? Environment.NewLine : String.Empty) + pAdditionalDescription;
                if (!String.IsNullOrEmpty(totalDescription) && totalDescription.Trim().Length > 0)
                {
                    PleaseWaitTextBox1.TextAlign = HorizontalAlignment.Left;
                }
                PleaseWaitTextBox1.Text = totalDescription;
            });
        }

		internal string GetDescription()
		{
			return (string) TryWithResult<string>(() => {
			    if (PleaseWaitTextBox1.InvokeRequired)
			    {
			    	return (string) PleaseWaitTextBox1.Invoke
			    			(new Func<string>(() => PleaseWaitTextBox1.Text));
			    }
			    else
			    {
			    	return PleaseWaitTextBox1.Text;
			    }
			});
		}

		internal Image GetPleaseWaitImage()
		{
			return (Image) TryWithResult<Image>(() => {
			    if (this.PleaseWaitPictureBox1.InvokeRequired)
			    {
			    	return (Image) this.PleaseWaitPictureBox1.Invoke(new Func<Image>
			    	                                                 (() => 
			    	                                                  this
			    	                                                  .PleaseWaitPictureBox1
			    	                                                  .Image));
			    }
			    else
			    {
			    	return this.PleaseWaitPictureBox1.Image;
			    }
			});
		}

		public override void SetPleaseWaitImage(Image pNewImage)
		{
			TryInvoke(() => {
			    // The flag is set inside the invoked action, so it stays false when the handle
			    // does not exist yet.
			    PleaseWaitImageUsed = true;
			    this.PleaseWaitPictureBox1.Image = pNewImage;
			});
		}

		public override void SetProgressValue(int pValue)
		{
			TryInvoke(() => {
                // The range check runs on the UI thread, and Control.Invoke rethrows the exception
                // to the caller. With the default Maximum of 100, 100 is accepted and 101 or -1
                // throws.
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
			// Gives 0 before the handle exists; PleaseWaitWindow.Show adds 1 to this value and
			// takes the result modulo 100.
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
			// Close raises FormClosed, which stops the timer and disposes the parent; Close does
			// not stop a worker already running on the pool.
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

		public override void SetFlatStyle()
		{
			TryInvoke(() => {
			    // Marquee animates on its own and ignores Value, so later SetProgressValue calls
			    // no longer show.
			    PWProgressBar.Style = ProgressBarStyle.Marquee;
			    this.FlatStyle = FlatStyle.Standard;
			});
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

		/// <summary>
		/// A WinForms timer ticks on the UI thread, so the label is set directly. Example: after 59
		/// ticks the label reads 0:59 and the 60th tick gives 1:0; seconds are not zero-padded.
		/// </summary>
		void Timer_Tick(object sender, EventArgs e)
		{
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
		/// whose Dispose only marks itself as disposed.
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
		    System.Drawing.Color foreColor0 = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
		    this.PWProgressBar = new System.Windows.Forms.ProgressBar();
		    this.PleaseWaitTextBox1 = new System.Windows.Forms.TextBox();
		    this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		    this.TimerLabel = new System.Windows.Forms.Label();
		    this.CancelPWButton = new System.Windows.Forms.Button();
		    this.PleaseWaitPictureBox1 = new System.Windows.Forms.PictureBox();
		    this.tableLayoutPanel1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.PleaseWaitPictureBox1)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // PWProgressBar
		    // 
		    this.tableLayoutPanel1.SetColumnSpan(this.PWProgressBar, 2);
		    this.PWProgressBar.Dock = System.Windows.Forms.DockStyle.Top;
		    this.PWProgressBar.Location = new System.Drawing.Point(198, 152);
		    this.PWProgressBar.Margin = new System.Windows.Forms.Padding(5);
		    this.PWProgressBar.Name = "PWProgressBar";
		    this.PWProgressBar.Size = new System.Drawing.Size(240, 20);
		    this.PWProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
		    this.PWProgressBar.TabIndex = 3;
		    // 
		    // PleaseWaitTextBox1
		    // 
		    this.tableLayoutPanel1.SetColumnSpan(this.PleaseWaitTextBox1, 2);
		    this.PleaseWaitTextBox1.Dock = System.Windows.Forms.DockStyle.Top;
		    this.PleaseWaitTextBox1.Enabled = false;
		    this.PleaseWaitTextBox1.Location = new System.Drawing.Point(198, 74);
		    this.PleaseWaitTextBox1.Margin = new System.Windows.Forms.Padding(5);
		    this.PleaseWaitTextBox1.Multiline = true;
		    this.PleaseWaitTextBox1.Name = "PleaseWaitTextBox1";
		    this.PleaseWaitTextBox1.ReadOnly = true;
		    this.PleaseWaitTextBox1.Size = new System.Drawing.Size(240, 63);
		    this.PleaseWaitTextBox1.TabIndex = 12;
		    this.PleaseWaitTextBox1.Text = "Please wait ...";
		    this.PleaseWaitTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		    // 
		    // tableLayoutPanel1
		    // 
		    this.tableLayoutPanel1.ColumnCount = 2;
		    this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
		    this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		    this.tableLayoutPanel1.Controls.Add(this.PleaseWaitTextBox1, 1, 1);
		    this.tableLayoutPanel1.Controls.Add(this.PleaseWaitPictureBox1, 0, 0);
		    this.tableLayoutPanel1.Controls.Add(this.TimerLabel, 0, 3);
		    this.tableLayoutPanel1.Controls.Add(this.CancelPWButton, 1, 4);
		    this.tableLayoutPanel1.Controls.Add(this.PWProgressBar, 0, 2);
		    this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.tableLayoutPanel1.Enabled = false;
		    this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
		    this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(5);
		    this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		    this.tableLayoutPanel1.RowCount = 5;
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tableLayoutPanel1.Size = new System.Drawing.Size(444, 282);
		    this.tableLayoutPanel1.TabIndex = 14;
		    // 
		    // TimerLabel
		    // 
		    this.TimerLabel.BackColor = System.Drawing.Color.Transparent;
		    this.TimerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.TimerLabel.Location = new System.Drawing.Point(3, 182);
		    this.TimerLabel.Name = "TimerLabel";
		    this.TimerLabel.Size = new System.Drawing.Size(174, 95);
		    this.TimerLabel.TabIndex = 13;
		    this.TimerLabel.Text = "0:0";
		    this.TimerLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		    this.TimerLabel.Visible = false;
		    // 
		    // CancelPWButton
		    // 
		    this.CancelPWButton.Dock = System.Windows.Forms.DockStyle.Bottom;
		    this.CancelPWButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonFace;
		    this.CancelPWButton.FlatAppearance.BorderSize = 0;
		    this.CancelPWButton.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonFace;
		    this.CancelPWButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonFace;
		    this.CancelPWButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		    this.CancelPWButton.ForeColor = foreColor0;
		    this.CancelPWButton.Location = new System.Drawing.Point(363, 247);
		    this.CancelPWButton.Margin = new System.Windows.Forms.Padding(5, 10, 5, 5);
		    this.CancelPWButton.Name = "CancelPWButton";
		    this.CancelPWButton.Size = new System.Drawing.Size(71, 30);
		    this.CancelPWButton.TabIndex = 0;
		    this.CancelPWButton.Text = "取消";
		    this.CancelPWButton.UseVisualStyleBackColor = true;
		    this.CancelPWButton.Visible = false;
		    // 
		    // PleaseWaitPictureBox1
		    // 
		    this.PleaseWaitPictureBox1.BackColor = System.Drawing.Color.Transparent;
		    this.PleaseWaitPictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.PleaseWaitPictureBox1.Location = new System.Drawing.Point(3, 3);
		    this.PleaseWaitPictureBox1.Name = "PleaseWaitPictureBox1";
		    this.tableLayoutPanel1.SetRowSpan(this.PleaseWaitPictureBox1, 3);
		    this.PleaseWaitPictureBox1.Size = new System.Drawing.Size(174, 174);
		    this.PleaseWaitPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
		    this.PleaseWaitPictureBox1.TabIndex = 10;
		    this.PleaseWaitPictureBox1.TabStop = false;
		    // 
		    // PleaseWaitForm
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(444, 282);
		    this.Controls.Add(this.tableLayoutPanel1);
		    this.Font = new System.Drawing.Font("微软雅黑",9F, FontStyle.Regular,GraphicsUnit.Point, ((byte)(134)));
		    this.MinimumSize = new System.Drawing.Size(459, 119);
		    this.Name = "PleaseWaitForm";
		    this.Padding = new System.Windows.Forms.Padding(0);
		    this.Load += new System.EventHandler(this.AnimatedPleaseWaitForm_Load);
		    this.tableLayoutPanel1.ResumeLayout(false);
		    this.tableLayoutPanel1.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.PleaseWaitPictureBox1)).EndInit();
		    this.ResumeLayout(false);
		    this.BindControls();
		}
		#endregion

		/// <summary>
		/// Points the base form's PleaseWaitTextBox and PleaseWaitPictureBox at this form's
		/// controls. It runs from both InitializeComponent and the constructor, and the timer null
		/// check keeps the second run from creating another timer.
		/// </summary>
		private void BindControls()
		{
			PleaseWaitTextBox = PleaseWaitTextBox1;
			PleaseWaitPictureBox = PleaseWaitPictureBox1;
			if (timer == null)
			{
				timer = new System.Windows.Forms.Timer(components);
			}
		}

		internal override TextBox PleaseWaitTextBox { get; set; }
		internal override PictureBox PleaseWaitPictureBox { get; set; }

		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar PWProgressBar;
		internal System.Windows.Forms.TextBox PleaseWaitTextBox1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Button CancelPWButton;
		internal System.Windows.Forms.PictureBox PleaseWaitPictureBox1;
		private System.Windows.Forms.Label TimerLabel;
	}
}
