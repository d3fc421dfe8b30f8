/*
 * Asks how to repeat a clone that has already been run, offering three radio choices, and hands
 * the choice back by appending "0", "1" or "2" to the caller's ArrayList when the form closes.
 * Load replaces the designer texts with localized strings, and the hover handlers swap the OK
 * button's background image.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DALNETOR.MessageForms
{
	public partial class RdoTreeMessageLink : Form
	{
		private ArrayList arr = new ArrayList();

		public RdoTreeMessageLink()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Keeps the caller's list by reference, so the value added at closing is visible to the
		/// caller afterwards. The parameterless constructor leaves a private empty list instead.
		/// </summary>
		public RdoTreeMessageLink(ArrayList arr)
		{
			this.InitializeComponent();
			base.Text = Main.porjTitle;
			base.Icon = Main.mainUI.Icon;
			this.arr = arr;
		}

		private void MessageLink_Load(object sender, EventArgs e)
		{
			this.btn_Ok.Text = ReadXmlSource.ReadNodeString(1, "Button_OK");
			this.rdo_one.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node1");
			this.rdo_Two.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node2");
			this.rdo_Shree.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node3");
			this.lbl_node.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title");
		}

		private void Btn_Next_MouseEnter(object sender, EventArgs e)
		{
			Button button = sender as Button;
			try
			{
				// The old image is disposed only after the new one loads, so a failed load keeps
				// it shown.
				Image old = button.BackgroundImage;
				button.BackgroundImage = Image.FromFile(Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Hover.png");
				if (old != null) old.Dispose();
			}
			catch (Exception)
			{
				Program.WriteLog(1, "Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
			}
		}

		private void Btn_Next_MouseLeave(object sender, EventArgs e)
		{
			Button button = sender as Button;
			try
			{
				Image old = button.BackgroundImage;
				button.BackgroundImage = Image.FromFile(Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Normal.png");
				if (old != null) old.Dispose();
			}
			catch (Exception)
			{
				Program.WriteLog(1, "Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
			}
		}

		private void btn_Ok_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Runs on any close, including the window's close box, so a value is added even without
		/// OK. Because rdo_one starts checked, the default is "0".
		/// </summary>
		private void RdoTreeMessageLink_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.rdo_one.Checked)
			{
				this.arr.Add("0");
			}
			else
			{
				if (this.rdo_Two.Checked)
				{
					this.arr.Add("1");
				}
				else
				{
					if (this.rdo_Shree.Checked)
					{
						this.arr.Add("2");
					}
				}
			}
		}
	}
}
