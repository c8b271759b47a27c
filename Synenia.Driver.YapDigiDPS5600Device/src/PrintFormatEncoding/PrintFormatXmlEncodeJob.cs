/*
 * Serialises a YapDigiPrintFormatFile into an XML format document and writes it to a stream. A
 * FORMATDATA root holds one FORMATCODE element with label size and feed settings, followed by two
 * FORMATTYPE sections (type 0 and type 1). Both sections are filled with the same printable
 * fields. Each field's XML comes from a PrintFormatXmlWriter as text and is parsed back into an
 * element before being attached. The device type sets a labeler flag that also decides the label
 * type and the preprint value.
 */
using System;
using System.Xml.Linq;
using System.IO.Ports;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;

using Synenia.Driver.YapDigiFiles;
using Dps5600Labels;

namespace PrintFormatEncoding
{
	internal sealed class PrintFormatXmlEncodeJob : Dps5600EncodeJobBase
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PrintFormatXmlEncodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice YapDevice)  : base (YapDevice) { }
			
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile DeviceData, Stream InterfaceData)
		{
            // skip is 1 only for device type "DPS5600LL" and 0 otherwise. It is written directly
            // as labelertype, written doubled as labeltype (0 or 2), and forces preprint to 0.
            int skip = 0;
            if (Device.DeviceType  == "DPS5600LL")
            {
                skip = 1;
            }
        
			// The as cast gives null for any other file type, so DeviceData must be a
			// YapDigiPrintFormatFile or the first member access below throws.
			YapDigiPrintFormatFile TmpDeviceData = DeviceData as YapDigiPrintFormatFile;
			// XDocument.ToString leaves out the declaration, which is why it is prepended by hand
			// when the text is written.
			XDocument wyn = new XDocument(
                      new XDeclaration("1.0", "utf-8", "yes"),
                      new XDocumentType("AW56FORMAT", null, null, string.Empty));

            XElement root = new XElement("FORMATDATA",
                                new XAttribute("version", "03.40"));
            wyn.Add(root);
           
			XElement wyn2 = new XElement("FORMATCODE",
                                         new XAttribute("code", TmpDeviceData.PrintFormatNumber));
            root.Add(wyn2);
            // The numbers here are concatenated with the current culture, unlike the en-US values
            // below. A width of 60 and a height of 40 end the name with "60X40".
            wyn2.Add(new XElement("formatname",
                                  new XText(TmpDeviceData.Name + " - " + TmpDeviceData.LabelType.ToString() + " - " + TmpDeviceData.PrintFormatWidth + "X" + TmpDeviceData.PrintFormatHeight)));
            // en-US formatting keeps a dot as the decimal separator on any machine, so 57.5 is
            // written as "57.5".
            wyn2.Add(new XElement("labelwidth",
                                  new XText((TmpDeviceData.PrintFormatWidth).ToString(new System.Globalization.CultureInfo("en-US")))));
            wyn2.Add(new XElement("labelheight",
                                  new XText((TmpDeviceData.PrintFormatHeight).ToString(new System.Globalization.CultureInfo("en-US")))));
            wyn2.Add(new XElement("formatangle",
                                  new XText((ParseAbgle(TmpDeviceData.PrintFormatAngle)).ToString(new System.Globalization.CultureInfo("en-US")))));
            wyn2.Add(new XElement("labelertype",
                                  new XText(skip.ToString())));
            wyn2.Add(new XElement("labeltype",
                                  new XText((skip * 2).ToString())));
            // Math.Round with no mode rounds halves to even, so 2.5 gives "2" and 3.5 gives "4".
            wyn2.Add(new XElement("gapsize",
                                  new XText(Math.Round(TmpDeviceData.GAP, 0).ToString())));
            wyn2.Add(new XElement("backfeed",
                                  new XText(TmpDeviceData.UseBackFeed ? "1":"0")));
            // preprint is 0 for the labeler device. Otherwise it is BackFeed when back feed is on
            // and PrePrint when it is off, so only one of the two values reaches the output.
            if (skip > 0)
            {
                wyn2.Add(new XElement("preprint",
                                  new XText(0.ToString())));
            }
            else
            {

                if (TmpDeviceData.UseBackFeed)
                {
                    wyn2.Add(new XElement("preprint",
                                      new XText(TmpDeviceData.BackFeed.ToString(new System.Globalization.CultureInfo("en-US")))));
                }
                else
                {
                    wyn2.Add(new XElement("preprint",
                                       new XText(TmpDeviceData.PrePrint.ToString(new System.Globalization.CultureInfo("en-US")))));
                }
            }
            // These five settings are always written as 0.
            wyn2.Add(new XElement("pasteposiotion",
                                  new XText("0")));
            wyn2.Add(new XElement("beltlabel",
                                  new XText("0")));
            wyn2.Add(new XElement("taglabel",
                                  new XText("0")));
            wyn2.Add(new XElement("rearfeed",
                                  new XText("0")));
            wyn2.Add(new XElement("frontfeed",
                                  new XText("0")));
                                  
            // The type 0 and type 1 sections receive identical content: every field whose Status
            // is not NoPrint, in list order.
            XElement wyn3 = new XElement("FORMATTYPE", new XAttribute("type", 0));
            wyn2.Add(wyn3);
            foreach (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.YapDigiPrintFormatField fild in TmpDeviceData.Fields)
            {
				if (fild.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapStatusTypes.NoPrint)
				{
                	String TmpInterfaceData = String.Empty;
                    // A fresh writer per field returns its XML through the ref string.
                    // XElement.Parse throws if that text is not a single well-formed element.
                    PrintFormatXml.PrintFormatXmlWriter je = new PrintFormatXml.PrintFormatXmlWriter(Device);
                    je.ProcessJob(fild, ref TmpInterfaceData);

                    XElement wyn4 = XElement.Parse(TmpInterfaceData);
                    wyn3.Add(wyn4);
				}
            
            }
            XElement wyn6 = new XElement("FORMATTYPE", new XAttribute("type", 1));
            wyn2.Add(wyn6);
           
            foreach (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.YapDigiPrintFormatField fild in TmpDeviceData.Fields)
            {
                if (fild.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapStatusTypes.NoPrint)
                {
                    String TmpInterfaceData = String.Empty;
                    PrintFormatXml.PrintFormatXmlWriter je = new PrintFormatXml.PrintFormatXmlWriter(Device);
                    je.ProcessJob(fild, ref TmpInterfaceData);
                    XElement wyn4 = XElement.Parse(TmpInterfaceData);
                    wyn6.Add(wyn4);
                }

            }
            // The writer uses the code page in Device.EncodingCharacters. It is flushed but not
            // closed, leaving InterfaceData open for the caller.
            StreamWriter TmpFilePath = new StreamWriter(InterfaceData, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));

            // After the declaration and the document comes an extra CRLF, and WriteLine then adds
            // its own line terminator.
            TmpFilePath.WriteLine(wyn.Declaration.ToString() + wyn.ToString()+"\r\n");
			TmpFilePath.Flush();
		}
		
		/// <summary>
		/// Maps the four rotation values to degrees. Any other value returns 0, the same as Obrot0.
		/// </summary>
		private Int32 ParseAbgle(Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes abgle)
		{
			if (abgle == Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes.Obrot0)
			{
				return 0;
			}
			else if (abgle == Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes.Obrot90)
			{
				return 90;
			}
			else if (abgle == Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes.Obrot270)
			{
				return 270;
			}
			else if (abgle == Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes.Obrot180)
			{
				return 180;
			}
			return 0;
		}
	}
}
