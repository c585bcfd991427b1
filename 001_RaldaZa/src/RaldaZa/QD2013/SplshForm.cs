/*
 * Splash form holding caption, version and status text, a loaded flag, a timer, and a load action
 * that receives a callback for reporting status strings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using RaldaZa.Framework.Core;



namespace RaldaZa.QD2013
{
    public class SplshForm : Form
    {
        private string captionText;

        private string versionText;

        private string statusText;

        private bool isLoaded;

        private Action<Action<string>> loadAction;

        private IContainer components;

        private System.Windows.Forms.Timer timer1;

        private PictureBox pictureBox1;

        private Label label1;

        private Label label2;
        private Label label3;
    }
}
