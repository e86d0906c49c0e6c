/*
 * Shows a fixed-size dialog where the user picks which sections a case presentation includes, in
 * what order, and whether to prompt for printing. The constructor first loads the saved list from
 * caseOutlineSetup.xml in the pated folder under the database path. It then appends each standard
 * section the file lacked, adding the two imaging sections only when the imaging service reports
 * support. Move Up and Move Down reorder the selected item and keep its check state, while
 * SelectedIndexChanged enables the buttons to suit the selection's position. OK rewrites the XML
 * file from the list, and Cancel closes without writing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

using Rallato.Shared.Nondb;
using Img.Image;
using Rallato.Chart.Engine2D;

namespace Rallato.Presenter
{
	public class CaseOutlineSetup : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton MoveUp;
		private Infragistics.Win.Misc.UltraButton Cancel;
		private Infragistics.Win.Misc.UltraButton OK;
		private Infragistics.Win.Misc.UltraButton MoveDown;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private System.Windows.Forms.CheckedListBox outlineCheckedListBox;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor printSelectedCase;
		/// <summary>
		/// Cached folder path. It stays null until first resolved and is reset to null after an
		/// access or I/O failure, so the next access tries again.
		/// </summary>
		private string m_PatEdFolder;
		private string PatientEducationFolder
		{
			get
			{
				#region Check for presence of Patient Education XML directory for a choice of clinics
				// The path ends in a backslash so callers can append a file name. On an access or
				// I/O failure the user sees a message and "" is returned, so callers fall back to
				// the bare file name as a relative path. Any other exception is only logged, and
				// the path is still cached and returned.
				if(m_PatEdFolder == null)
				{
					// non local data may not be visible for creating the pated folder,
					// hence the folder location at the database path is used
					m_PatEdFolder = RegFuncs.GetDatabasePath() + "pated\\";
					if(!System.IO.Directory.Exists(m_PatEdFolder))
					{
						try
						{
							System.IO.Directory.CreateDirectory(m_PatEdFolder);
						}
						catch (UnauthorizedAccessException ex) {
							System.Console.WriteLine("Error"+ex.Message);
							string m = "Not authorized to create the directory "+m_PatEdFolder+".";
							System.Windows.Forms.MessageBox.Show(m);
							m_PatEdFolder = null;
							return "";
						}
						catch(System.IO.IOException ioe){
							System.Console.WriteLine("Error"+ioe.Message); 
							System.Windows.Forms.MessageBox.Show(ioe.Message);
							m_PatEdFolder = null;
							return "";
						}
						catch {
							System.Console.WriteLine("Something bad and unexpected happened in PatientEducationFolder");
						}
					}
				}
				return m_PatEdFolder;
				#endregion
			}
		}
		private bool CanDoImaging
		{
			get
			{
				// Asked on every read, never cached, so the answer can differ between calls.
				if(Img.Image.RallatoImage.Service.CanDoImaging())
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		#region Design Components
		private System.ComponentModel.Container components = null;
		#endregion

		#region Presenter Outline Setup
		public CaseOutlineSetup()
		{
			InitializeComponent();

			// Both move buttons start disabled because nothing is selected yet.
			MoveDown.Enabled = false;
			MoveUp.Enabled = false;
			
			// Loading must come first so the saved order and check states win;
			// AddItemsToCheckedListBox only appends captions the file lacked, at the end of the
			// list.
			ReadXMLFile();
			AddItemsToCheckedListBox();
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.MoveUp = new Infragistics.Win.Misc.UltraButton();
			this.Cancel = new Infragistics.Win.Misc.UltraButton();
			this.OK = new Infragistics.Win.Misc.UltraButton();
			this.MoveDown = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.outlineCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.printSelectedCase = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.SuspendLayout();
			// 
			// MoveUp
			// 
			this.MoveUp.Location = new System.Drawing.Point(312, 40);
			this.MoveUp.Name = "MoveUp";
			this.MoveUp.Size = new System.Drawing.Size(88, 23);
			this.MoveUp.TabIndex = 0;
			this.MoveUp.Text = "Move &Up";
			this.MoveUp.Click += new System.EventHandler(this.MoveUp_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(312, 280);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(88, 23);
			this.Cancel.TabIndex = 1;
			this.Cancel.Text = "Cancel";
			// 
			// OK
			// 
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point(312, 248);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(88, 23);
			this.OK.TabIndex = 2;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// MoveDown
			// 
			this.MoveDown.Location = new System.Drawing.Point(312, 72);
			this.MoveDown.Name = "MoveDown";
			this.MoveDown.Size = new System.Drawing.Size(88, 23);
			this.MoveDown.TabIndex = 3;
			this.MoveDown.Text = "Move &Down";
			this.MoveDown.Click += new System.EventHandler(this.MoveDown_Click);
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(16, 8);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(376, 23);
			this.ultraLabel1.TabIndex = 4;
			this.ultraLabel1.Text = "Set the default content and sequence for Case Presentations:";
			// 
			// outlineCheckedListBox
			// 
			this.outlineCheckedListBox.CheckOnClick = true;
			this.outlineCheckedListBox.Location = new System.Drawing.Point(16, 40);
			this.outlineCheckedListBox.Name = "outlineCheckedListBox";
			this.outlineCheckedListBox.Size = new System.Drawing.Size(280, 259);
			this.outlineCheckedListBox.TabIndex = 5;
			this.outlineCheckedListBox.ThreeDCheckBoxes = true;
			this.outlineCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			// 
			// printSelectedCase
			// 
			this.printSelectedCase.Checked = true;
			this.printSelectedCase.CheckState = System.Windows.Forms.CheckState.Checked;
			this.printSelectedCase.Location = new System.Drawing.Point(16, 312);
			this.printSelectedCase.Name = "printSelectedCase";
			this.printSelectedCase.Size = new System.Drawing.Size(280, 20);
			this.printSelectedCase.TabIndex = 6;
			this.printSelectedCase.Text = "Prompt User to Print Selected Case";
			// 
			// CaseOutlineSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(410, 346);
			this.Controls.Add(this.printSelectedCase);
			this.Controls.Add(this.outlineCheckedListBox);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.MoveDown);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.MoveUp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CaseOutlineSetup";
			this.Text = "Case Presentation Outline Setup";
			this.ResumeLayout(false);

		}
		#endregion

		//enters default values if file IsEmpty
		public void AddItemsToCheckedListBox()
		{						
			// Each block below scans for one exact, case-sensitive caption by selecting every item
			// in turn. Each selection fires SelectedIndexChanged, so the move buttons end up
			// reflecting whichever item the last scan left selected. A saved caption with
			// different wording does not match, and the default is added beside it.
			bool Found = false;
			for(int i=0;i<outlineCheckedListBox.Items.Count;i++)
			{
				outlineCheckedListBox.SelectedIndex = i;
				if(outlineCheckedListBox.GetItemText(outlineCheckedListBox.SelectedItem).Equals("Patient Chart (Charting View)"))
				{
					Found = true;
					break;
				}
			}
			//if not found, add this item
			if(!Found)
			{
				// New defaults differ in starting state: Charting View, Education Topics, Case
				// Detail and Consent Forms start checked, the rest unchecked.
				outlineCheckedListBox.Items.Add("Patient Chart (Charting View)",CheckState.Checked);
			}
			Found = false;

			for(int i=0;i<outlineCheckedListBox.Items.Count;i++)
			{
				outlineCheckedListBox.SelectedIndex = i;
				if(outlineCheckedListBox.GetItemText(outlineCheckedListBox.SelectedItem).Equals("Patient Chart (Arch View)"))
				{
					Found = true;
					break;
				}
			}
			//if not found, add this item
			if(!Found)
			{
				outlineCheckedListBox.Items.Add("Patient Chart (Arch View)",CheckState.Unchecked);
			}
			Found = false;

			for(int i=0;i<outlineCheckedListBox.Items.Count;i++)
			{
				outlineCheckedListBox.SelectedIndex = i;
				if(outlineCheckedListBox.GetItemText(outlineCheckedListBox.SelectedItem).Equals("Patient Chart (Model View)"))
				{
					Found = true;
					break;
				}
			}
			//if not found, add this item
			if(!Found)
			{
				outlineCheckedListBox.Items.Add("Patient Chart (Model View)",CheckState.Unchecked);
			}
			// Only the adding of imaging captions is skipped without imaging support. Imaging
			// captions already loaded from the file stay in the list.
			if(CanDoImaging)
			{
				Found = false;
				for(int i=0;i<outlineCheckedListBox.Items.Count;i++)
				{
					outlineCheckedListBox.SelectedIndex = i;
					if(outlineCheckedListBox.GetItemText(outlineCheckedListBox.SelectedItem).Equals("Patient Images-Most Recent Exam"))
					{
						Found = true;
						break;
					}
				}
				//if not found, add this item
				if(!Found)
				{
					outlineCheckedListBox.Items.Add("Patient Images-Most Recent Exam",CheckState.Unchecked);
				}

				Found = false;
				for(int i=0;i<outlineCheckedListBox.Items.Count;i++)
				{
					outlineCheckedListBox.SelectedIndex = i;
					if(outlineCheckedListBox.GetItemText(outlineCheckedListBox.SelectedItem).Equals("Patient Images-Affected Teeth in Case"))
					{
						Found = true;
						break;
					}
				}
				//if not found, add this item
				if(!Found)
				{
					outlineCheckedListBox.Items.Add("Patient Images-Affected Teeth in Case",CheckState.Unchecked);
				}
			}
			Found = false;

			for(int i=0;i<outlineCheckedListBox.Items.Count;i++)
			{
				outlineCheckedListBox.SelectedIndex = i;
				if(outlineCheckedListBox.GetItemText(outlineCheckedListBox.SelectedItem).Equals("Patient Education Topics"))
				{
					Found = true;
					break;
				}
			}
			//if not found, add this item
			if(!Found)
			{
				outlineCheckedListBox.Items.Add("Patient Education Topics",CheckState.Checked);
			}
			Found = false;

			// Got to add a patient benefit info, add this item
			for(int i=0;i<outlineCheckedListBox.Items.Count;i++)
			{
				outlineCheckedListBox.SelectedIndex = i;
				if(outlineCheckedListBox.GetItemText(outlineCheckedListBox.SelectedItem).Equals("Insurance Benefit Information"))
				{
					Found = true;
					break;
				}
			}
			//if not found, add this item
			if(!Found)
			{
				outlineCheckedListBox.Items.Add("Insurance Benefit Information",CheckState.Unchecked);
			}
			
			Found = false;
			for(int i=0;i<outlineCheckedListBox.Items.Count;i++)
			{
				outlineCheckedListBox.SelectedIndex = i;
				if(outlineCheckedListBox.GetItemText(outlineCheckedListBox.SelectedItem).Equals("Case Detail"))
				{
					Found = true;
					break;
				}
			}
			//if not found, add this item
			if(!Found)
			{
				outlineCheckedListBox.Items.Add("Case Detail",CheckState.Checked);
			}

			Found = false;
			for(int i=0;i<outlineCheckedListBox.Items.Count;i++)
			{
				outlineCheckedListBox.SelectedIndex = i;
				if(outlineCheckedListBox.GetItemText(outlineCheckedListBox.SelectedItem).Equals("Informed Consent Form(s)"))
				{
					Found = true;
					break;
				}
			}
			
			//if not found, add this item
			if(!Found)
			{
				outlineCheckedListBox.Items.Add("Informed Consent Form(s)",CheckState.Checked);
			}
		}


		#region Arrows
		// Move Item UP in ListBox
		private void MoveUp_Click(object sender, System.EventArgs e)
		{
			// The check state lives with the list position and is lost on RemoveAt, so it is read
			// first and reapplied after the reinsert. For example, selected index 3 is removed,
			// reinserted at 2, rechecked if needed, and reselected at 2.
			if(outlineCheckedListBox.SelectedItem != null)
			{
				int indexOfSelected = outlineCheckedListBox.SelectedIndex;
				Object stringToMove = outlineCheckedListBox.SelectedItem;
				bool isChecked = outlineCheckedListBox.GetItemChecked(indexOfSelected);
				if(indexOfSelected!=0)
				{
					outlineCheckedListBox.Items.RemoveAt(indexOfSelected);
					//decrement indexOfSelected since listbox has shifted 
					indexOfSelected--;
					outlineCheckedListBox.Items.Insert(indexOfSelected,stringToMove);
					outlineCheckedListBox.SetItemChecked(indexOfSelected,isChecked);
					// Reselecting fires SelectedIndexChanged, which updates the button states for
					// the new position.
					outlineCheckedListBox.SelectedIndex = indexOfSelected;
				}
			}
		}
		// Move Item DOWN in ListBox
		private void MoveDown_Click(object sender, System.EventArgs e)
		{
			if(outlineCheckedListBox.SelectedItem != null)
			{
				int indexOfSelected = outlineCheckedListBox.SelectedIndex;
				Object stringToMove = outlineCheckedListBox.SelectedItem;
				bool isChecked = outlineCheckedListBox.GetItemChecked(indexOfSelected);
				// A last item cannot move down, so nothing happens. The same reinsert and recheck
				// sequence then moves the item one place later.
				if(indexOfSelected!=outlineCheckedListBox.Items.Count-1)
				{
					outlineCheckedListBox.Items.RemoveAt(indexOfSelected);
					//increment indexOfSelected since listbox has shifted 
					indexOfSelected++;
					outlineCheckedListBox.Items.Insert(indexOfSelected,stringToMove);
					outlineCheckedListBox.SetItemChecked(indexOfSelected,isChecked);
					outlineCheckedListBox.SelectedIndex = indexOfSelected;
				}
			}
		}
		#endregion
		
		#region outlineCheckedListBox
		private void SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(outlineCheckedListBox.SelectedItem != null)
			{
				MoveDown.Enabled = true;
				MoveUp.Enabled = true;

				int indexOfSelected = outlineCheckedListBox.SelectedIndex;
				// last item on list 
				if(indexOfSelected==outlineCheckedListBox.Items.Count-1)
				{
					MoveDown.Enabled = false;
				}		
				// first item on list
				else if (indexOfSelected ==0)
				{
					MoveUp.Enabled = false;
				}
				return;
			}
			// nothing is selected
			else
			{
				// Nothing is selected, so neither button can act.
				MoveDown.Enabled = false;
				MoveUp.Enabled = false;
				return;
			}
		}
		#endregion

		private void ReadXMLFile()
		{
			// Depends on PatientEducationFolder ending in a backslash, or returning "" on failure.
			string path = PatientEducationFolder+"caseOutlineSetup.xml";
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, external resources such as DTDs referenced by the file are not
			// fetched.
			xmlDoc.XmlResolver = null;
			try
			{
			// Only a missing file is treated as "no saved setup". Any other load error leaves this
			// method by exception and reaches the constructor.
			xmlDoc.Load(path);
			}
			catch(System.IO.FileNotFoundException){
				return;
			}
			XmlTextReader reader = new XmlTextReader(path);
			reader.GetAttribute("PromptUserToPrint");

			XmlNodeList promptNodeList = xmlDoc.GetElementsByTagName("PromptUserToPrint");
			if (promptNodeList != null)
			{
				// Only the first PromptUserToPrint element counts. Any text other than exactly
				// "true" unchecks the print prompt.
				XmlNode promptUserToPrintNode = promptNodeList[0];
				if (promptUserToPrintNode != null)
				{
					string printInnerText = promptUserToPrintNode.InnerText;
					if (printInnerText == "true")
					{
						printSelectedCase.Checked = true;
					}
					else
					{
						printSelectedCase.Checked = false;
					}
				}
			}

			// Stays 0 when the element is missing or its text won't parse, so no items load and
			// every default gets appended.
			int NoOfItems = 0;
			XmlNodeList noOfItemList = xmlDoc.GetElementsByTagName("NoOfItems");
			if (noOfItemList != null)
			{
				XmlNode noOfItemNode = noOfItemList[0];
				if (noOfItemNode != null)
				{
					string noOfItemsInnerText = noOfItemNode.InnerText;
					try
					{
						NoOfItems = Int32.Parse(noOfItemsInnerText);
					}
					catch(System.Exception ex)
					{
						System.Console.WriteLine("an unexcepted error occured in the parse : "+ex.Message);
					}
				}
			}

			// Items are looked up by name, item0 to item{N-1}, so list order follows the number in
			// the name, not document position. For example, NoOfItems 3 with only item0 and item2
			// present loads two items.
			for(int i=0;i<NoOfItems;i++)
			{
				XmlNodeList theList = xmlDoc.GetElementsByTagName("item"+i.ToString());
				if (theList != null)
				{
					XmlNode curNode = theList[0];
					if(curNode !=null)
					{
						try
						{
							string theCaption = curNode.InnerText;
							XmlNode selectedNode = curNode.Attributes.GetNamedItem("selected");
							// A missing "selected" attribute, or any value other than "true",
							// loads the caption unchecked.
							if (selectedNode != null && selectedNode.InnerText == "true")
							{
								outlineCheckedListBox.Items.Add(theCaption,CheckState.Checked);
							}
							else
							{
								outlineCheckedListBox.Items.Add(theCaption,CheckState.Unchecked);
							}
						}
						catch(System.Exception e1)
						{
							System.Console.WriteLine("Error caught in ReadXMLFile : "+e1.Message);
						}
					}
				}
			}
		}

		private void WriteToXMLFile()
		{
			string path = PatientEducationFolder+"caseOutlineSetup.xml";		
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			// Both branches leave the file holding only a declaration and an empty Root element,
			// then reload it into doc. Closing the writer closes the open Root element, so the
			// file is well-formed. Exceptions other than a missing file propagate to OK_Click.
			try
			{
				doc.Load(path);
				doc.RemoveAll();
				XmlTextWriter newWriter = new XmlTextWriter(path,System.Text.Encoding.UTF8);
				newWriter.Formatting = Formatting.Indented;
				newWriter.WriteProcessingInstruction("xml","version='1.0' encoding='UTF-8'");
				newWriter.WriteStartElement("Root");
				newWriter.Close();
				doc.Load(path);
			}
			catch(System.IO.FileNotFoundException){
				XmlTextWriter newWriter = new XmlTextWriter(path,System.Text.Encoding.UTF8);
				newWriter.Formatting = Formatting.Indented;
				newWriter.WriteProcessingInstruction("xml","version='1.0' encoding='UTF-8'");
				newWriter.WriteStartElement("Root");
				newWriter.Close();
				doc.Load(path);
			}
			
			XmlNode root = doc.DocumentElement;
			int counter = 0;
			// counter always equals i, so element names run item0, item1 and onward, matching the
			// names ReadXMLFile looks up. Selecting each item to read its text leaves the last
			// item selected.
			for(int i=0;i<outlineCheckedListBox.Items.Count;i++)
			{				
				string nodeName = "item"+counter;
				XmlElement item = doc.CreateElement(nodeName);
				
				// write values
				outlineCheckedListBox.SelectedIndex = i;
				XmlText caption = doc.CreateTextNode(outlineCheckedListBox.GetItemText(outlineCheckedListBox.SelectedItem));
				if(outlineCheckedListBox.GetItemChecked(i))
				{
					item.SetAttribute("selected","true");
				}
				else
				{
					item.SetAttribute("selected","false");
				}

				root.AppendChild(item);
				item.AppendChild(caption);
				
				counter++;
			}

			// Written after the items. The reader finds it by tag name, so its position in the
			// file does not matter.
			XmlElement noOfItem = doc.CreateElement("NoOfItems");
			XmlText count = doc.CreateTextNode(counter.ToString());
			noOfItem.AppendChild(count);
			root.AppendChild(noOfItem);

			XmlElement promptUserToPrint = doc.CreateElement("PromptUserToPrint");
			// Written as exactly "true" or "false", the only form ReadXMLFile treats as checked
			// being "true".
			XmlText printVal = doc.CreateTextNode(printSelectedCase.Checked?"true":"false");
			promptUserToPrint.AppendChild(printVal);
			root.AppendChild(promptUserToPrint);

			// Replaces the placeholder file written above with the full document.
			doc.Save(path);
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			// The OK button's DialogResult closes the dialog once this handler returns.
			WriteToXMLFile();
		}

	}
}
