// Stand-in for the case-presentation show player that Presenter copies into a show folder and starts
// ("Launch Show", "Burn CD"): it lists the items of the folder's show.xml and shows each picture or text.
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace Rallato.Presenter.Show
{
	/// <summary>
	/// The case presentation show: the practice and patient of show.xml on top, its items
	/// (welcome page, chart, case detail, insurance benefits, topics, snapshots, images) in a list,
	/// and the selected item's picture or text. Item files are in the show.xml "datapath" folder.
	/// </summary>
	public class ShowForm : Form
	{
		private readonly Label header = new Label();
		private readonly ListBox items = new ListBox();
		private readonly PictureBox picture = new PictureBox();
		private readonly TextBox text = new TextBox();
		private readonly Button previous = new Button();
		private readonly Button next = new Button();
		private string dataFolder;

		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			string folder = args.Length > 0 ? args[0] : Environment.CurrentDirectory;
			Application.Run(new ShowForm(folder));
		}

		public ShowForm(string folder)
		{
			Text = "Case Presentation";
			Size = new Size(900, 650);
			header.Dock = DockStyle.Top;
			header.Height = 48;
			header.Font = new Font(Font.FontFamily, 11f, FontStyle.Bold);
			items.Dock = DockStyle.Left;
			items.Width = 240;
			items.SelectedIndexChanged += (s, e) => Present(items.SelectedItem as ShowItem);
			picture.Dock = DockStyle.Fill;
			picture.SizeMode = PictureBoxSizeMode.Zoom;
			text.Dock = DockStyle.Fill;
			text.Multiline = true;
			text.ReadOnly = true;
			text.ScrollBars = ScrollBars.Vertical;
			Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
			previous.Text = "< Previous";
			previous.Location = new Point(4, 4);
			previous.Click += (s, e) => { if (items.SelectedIndex > 0) items.SelectedIndex--; };
			next.Text = "Next >";
			next.Location = new Point(84, 4);
			next.Click += (s, e) => { if (items.SelectedIndex < items.Items.Count - 1) items.SelectedIndex++; };
			buttons.Controls.AddRange(new Control[] { previous, next });
			Controls.Add(picture);
			Controls.Add(text);
			Controls.Add(items);
			Controls.Add(buttons);
			Controls.Add(header);
			LoadShow(Path.Combine(folder, "show.xml"), folder);
		}

		private void LoadShow(string showXml, string folder)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.Load(showXml);
			}
			catch (Exception ex)
			{
				header.Text = "The show could not be read: " + ex.Message;
				return;
			}
			XmlElement root = doc.DocumentElement;
			string datapath = root.SelectSingleNode("datapath") != null ? root.SelectSingleNode("datapath").InnerText : "";
			dataFolder = Path.Combine(folder, datapath);
			header.Text = Value(root, "dentistinfo/company") + Environment.NewLine + Value(root, "patientinfo/name");
			XmlNode media = root.SelectSingleNode("pated");
			if (media != null)
				foreach (XmlNode node in media.ChildNodes)
				{
					XmlElement item = node as XmlElement;
					if (item != null && item.HasAttribute("display"))
						items.Items.Add(new ShowItem(item.GetAttribute("display"), item.GetAttribute("file")));
				}
			if (items.Items.Count > 0)
				items.SelectedIndex = 0;
		}

		private static string Value(XmlElement root, string path)
		{
			XmlNode node = root.SelectSingleNode(path);
			return node == null ? "" : node.InnerText;
		}

		private void Present(ShowItem item)
		{
			picture.Image = null;
			picture.Visible = false;
			text.Visible = true;
			if (item == null)
				return;
			string file = Path.Combine(dataFolder, item.File.TrimStart('\\', '/').Replace('\\', Path.DirectorySeparatorChar));
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (!File.Exists(file))
			{
				text.Text = item.Display + Environment.NewLine + Environment.NewLine + "(" + item.File + " is not in the show)";
			}
			else if (ext == ".jpg" || ext == ".jpeg" || ext == ".bmp" || ext == ".png" || ext == ".gif")
			{
				using (FileStream stream = File.OpenRead(file))
					picture.Image = Image.FromStream(stream);
				picture.Visible = true;
				text.Visible = false;
			}
			else if (ext == ".htm" || ext == ".html" || ext == ".xml" || ext == ".txt")
			{
				string html = File.ReadAllText(file);
				html = Regex.Replace(html, @"<(br|/tr|/p|/div|/h\d)[^>]*>", Environment.NewLine, RegexOptions.IgnoreCase);
				html = Regex.Replace(html, @"<style.*?</style>|<[^>]+>", " ", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				text.Text = item.Display + Environment.NewLine + Environment.NewLine + System.Net.WebUtility.HtmlDecode(html).Trim();
			}
			else
			{
				text.Text = item.Display + Environment.NewLine + Environment.NewLine + "(" + item.File + ")";
			}
		}

		private class ShowItem
		{
			public readonly string Display;
			public readonly string File;
			public ShowItem(string display, string file) { Display = display; File = file; }
			public override string ToString() { return Display; }
		}
	}
}
