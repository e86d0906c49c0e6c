/*
 * Builds the XML document that feeds a Flash report viewer: subclasses fill the shared m_xmlDoc
 * through the protected helpers, which escape text, fill empty values with a non-breaking space
 * and format colors as "0x" hex strings. GetXMLString or SaveXML2File then reads the finished
 * document. ClearBaseMemory drops it, after which GetXMLString returns "" and SaveXML2File writes
 * nothing, while the Add helpers throw because they call m_xmlDoc.CreateElement.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

using System.Drawing;

namespace Rallato.ReportBase
{
	public class FlashFormatterBase
	{
		private const int m_largePargraphSize = 500;
		private const int m_maxPargraphSize = 650;

		/// <summary>
		/// Every helper creates its elements from this one document, so nodes from different
		/// formatter instances cannot be mixed in one tree.
		/// </summary>
		protected XmlDocument m_xmlDoc;

		public FlashFormatterBase()
		{
			m_xmlDoc = new XmlDocument();
		}

		public void ClearBaseMemory()
		{
			m_xmlDoc = null;
		}

		protected void AddNode(XmlElement parentNode, String nodeName, String nodeValue)
		{
			XmlElement newNode = m_xmlDoc.CreateElement(nodeName);
			// A null value becomes a single non-breaking space, so the element is never empty.
			if (nodeValue != null) 
			{ 
				// The text is pre-escaped and InnerText escapes the ampersand again, so a "<" is
				// stored as the literal text "&lt;" rather than as a markup character.
				nodeValue = nodeValue.Replace("<","&lt;");
				nodeValue = nodeValue.Replace(">","&gt;");
				newNode.InnerText = nodeValue;
			}
			else
			{
				newNode.InnerText = "\u00A0";
			}
			parentNode.AppendChild(newNode);	
		}

		protected void AddNodeAndAttribute(
			XmlElement parentNode, 
			String nodeName, 
			String nodeValue,
			String attributeName, 
			String attributeValue)
		{
			XmlElement newNode = m_xmlDoc.CreateElement(nodeName);
			newNode.SetAttribute(attributeName, attributeValue);
			// Unlike AddNode, the value is not pre-escaped and null is not replaced.
			newNode.InnerText = nodeValue;
			parentNode.AppendChild(newNode);	
		}

		protected String GetTrueFalseString(bool boolValue)
		{
			String retValue;
			if (boolValue == true)
				retValue = "True";
			else
				retValue = "False";
			return retValue;
		}

        protected String ConvertToHex(Int32 color, Int32 strSize)
		{
			// Left-pads the hex digits to strSize with zeros. For example, color 255 with strSize
			// 6 gives "FF", then "0000FF", then "0x0000FF".
			String hexText = color.ToString("X");
			while (hexText.Length < strSize)
			{
				hexText = '0' + hexText; 
			}
			hexText = "0x" + hexText;
			return hexText;
		}

		protected String ReplaceSlashes(String path)
		{
			String newPath;
			// Each backslash becomes "_5C", so "a\b" gives "a_5Cb".
			newPath = path.Replace("\\","_5C");
			return newPath;
		}

		protected String GetOnOffString(bool option)
		{
			String value = "Off";
			if (option == true)
				value = "On";
			return value;
		}

		//copies file "filename" from "source" to "destination," returns false if invalid
		protected Boolean CopyFile(String filename, String source, String destination){
			Boolean result = false;  //assume failure
			// The parts are joined with no separator, so source and destination must already end
			// with one.
			String fromloc = source + filename;
			String toloc = destination + filename;
			try{
				if(File.Exists(fromloc)){  //don't waste time if source doesn't exist
					// An existing target file is overwritten. If the source is missing, nothing is
					// copied and false is returned.
					File.Copy(fromloc, toloc, true);  //copy and overwrite
					result = true;
				}
			} catch {
				System.Console.WriteLine("unable to copy file");
			}
			return result;
		}

		protected void AddDisplayImages(XmlElement  parentElement)
		{
			XmlElement  imageElement = m_xmlDoc.CreateElement("DisplayImages");

            String docPath = global::Rallato.Shared.Nondb.RegFuncs.GetDocPath();
			String imagePath = Utilities.GetImagePath()+"\\";

            String fileName = "ReportCoverImage.png";
			// The copy result is ignored, so each node is added with its path even when the image
			// was not copied.
			CopyFile(fileName, docPath, imagePath);
			AddNode(imageElement, "ReportCover", imagePath+fileName);
			
            fileName = "ReportHeaderImage1.png";
			CopyFile(fileName, docPath, imagePath);
			AddNode(imageElement, "ReportHeaderImage1", imagePath+fileName);

			fileName = "ReportHeaderImage2.png";
			CopyFile(fileName, docPath, imagePath);
			AddNode(imageElement, "ReportHeaderImage2", imagePath+fileName);

			fileName = "ReportHeaderImage3.png";
			CopyFile(fileName, docPath, imagePath);
			AddNode(imageElement, "ReportHeaderImage3", imagePath+fileName);

			parentElement.AppendChild(imageElement);
		}

        public void SaveXML2File(string fileName)
        {
            if (m_xmlDoc != null)
            {
                m_xmlDoc.Save(fileName);
            }
        }

        public String GetXMLString()
		{
			String rString = "";

			if (m_xmlDoc != null)
			{
				rString = m_xmlDoc.InnerXml;
			}

			return rString;
		}

		protected String GetColorXMLString(Color colorValue)
		{
			// Each channel is written as two hex digits, with a zero added below 16, and alpha is
			// dropped. For example, R=10, G=200, B=0 gives "0x0AC800".
			String returnValue = "0x";
			Int32 hexValue = 0;
			
			//red
			hexValue = colorValue.R;
			if (hexValue < 16)
			{
				returnValue += "0";
			}
			returnValue += hexValue.ToString("X");

			//green
			hexValue = colorValue.G;
			if (hexValue < 16)
			{
				returnValue += "0";
			}
			returnValue += hexValue.ToString("X");

			//blue
			hexValue = colorValue.B;
			if (hexValue < 16)
			{
				returnValue += "0";
			}
			returnValue += hexValue.ToString("X");

			return returnValue;
		}

        protected void AddParagraphNode(XmlElement parentNode, String nodeName, String EntireText, 
			bool RemoveNewLineChar)
		{
			String nodeValue;
			nodeValue = "\u00A0"; //init to nonbreaking space
			XmlElement newNode = m_xmlDoc.CreateElement(nodeName);

			if(EntireText != null)
			{
				String paragraphText = EntireText;

                if (RemoveNewLineChar)
				{
					// Only "\n" is removed, so a "\r" in the text is kept.
					paragraphText = paragraphText.Replace("\n","");
				}
                
				// Non-null text always produces exactly one Paragraph child, so NumParagraphs is
				// "1" here and "0" in the null case.
				newNode.SetAttribute("NumParagraphs", "1");
				AddNode(newNode, "Paragraph", paragraphText);
			}
			else
			{
				newNode.SetAttribute("NumParagraphs", "0");
				newNode.InnerText = nodeValue;
			}
			parentNode.AppendChild(newNode);
		}
	}
}
